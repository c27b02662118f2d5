/*
 * Base for pickups: OnFrame runs each frame only between entering and leaving view, and OnCollect
 * can pull the item toward a collector by attaching a FlyToTarget. When the player, or an object
 * carrying the tag saved in OnCollect, enters the trigger, the flight stops and OnHitPlayer then
 * StartDestory run once. Subclasses override these hooks. OnEnable resets the touched and started
 * flags and reshows the model, so a reactivated item can be picked up again.
 */
using UnityEngine;

public class CollectableItem : SceneObject
{
    public int collectScore;
    public GameObject model;

    protected bool m_bStart;
    protected bool m_bTouched;
    /// <summary>
    /// 类型
    /// </summary>
    public CollectType m_Type;
    protected bool m_bProtected;
    protected bool m_bFlying;
    protected bool m_bFlyed;//是否已经飞行过
    protected Vector3 m_InitPos = Vector3.zero;
    string m_HitTag;//碰撞的标签
    // Use this for initialization
    void Start()
    {
        m_bFlying = false;
        m_bFlyed = false;
        tag = "Item";
        gameObject.layer = LayerMask.NameToLayer("Item");

        
        Init();
    }

    public virtual void AbortCurrent()
    {

    }

    protected virtual void Init()
    {
        
    }

    void OnEnable()
    {
        m_bTouched = false;
        m_bStart = false;
        if (model && !model.activeSelf)
        {
            model.SetActive(true);
        }
    }
    // Update is called once per frame
    void Update()
    {
        if (m_bStart)
        {
            OnFrame();
        }
    }
    protected virtual void OnFrame()
    {
       
    }
    /// <summary>
    /// Ignored while protected or already flying. AbortCurrent runs first so a subclass can stop
    /// its own motion before FlyToTarget takes over, and m_InitPos is saved so a reusable subclass
    /// can put the item back.
    /// </summary>
    public void OnCollect(BaseObject obj)
    {
        if (m_bProtected || m_bFlying)
        {
            return;
        }
        AbortCurrent();
        m_HitTag = obj.gameObject.tag;
        
        FlyToTarget ft = NGUITools.AddMissingComponent<FlyToTarget>(gameObject);
        //保存初始位置
        m_InitPos = transform.localPosition;
        ft.StartOrEndFly(obj.transform);
        m_bFlying = true;
        m_bFlyed = true;
    }

    void OnTriggerEnter(Collider other)
    {
        if (other.CompareTag("Player") || other.CompareTag(m_HitTag))
        {
            // m_bTouched stops a second trigger contact from granting the pickup twice before the
            // item is gone.
            if (!m_bTouched)
            {
                if (m_bProtected)
                {
                    return;
                }
                FlyToTarget ft = gameObject.GetComponent<FlyToTarget>();
                if (ft != null)
                {
                    ft.StartOrEndFly(null);
                }
                m_HitTag = string.Empty;
                OnHitPlayer();
                StartDestory();
                m_bTouched = true;
            }
        }
    }

    protected virtual void StartDestory()
    {
        Destroy(gameObject);
    }
    protected virtual void OnHitPlayer()
    {

    }

    protected override void OnEnterToView()
    {
        base.OnEnterToView();
        m_bStart = true;
    }

    /// <summary>
    /// Leaving view destroys the item only when its x is smaller than the hero's; items on the
    /// other side just stop running OnFrame.
    /// </summary>
    protected override void OnExitToView()
    {
        Hero hero = Hero.GetInstance();
        if (hero != null)
        {
            if (transform.position.x < Hero.GetInstance().transform.position.x)
            {
                StartDestory();
                base.OnExitToView();
            }
        }
        m_bStart = false;
    }

    public bool IsFlying
    {
        get { return m_bFlying;}
    }
}
