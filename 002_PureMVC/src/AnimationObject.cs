/*
 * Wraps one character body prefab. It loads the prefab asynchronously by resource name, parents it
 * under a given transform and plays Spine animations on it. Bodies without a SkeletonAnimation are
 * also handled by reading named child transforms. The animation name, loop flag, time scale and
 * completion callback are cached, so a request made before the body exists, or while it is being
 * swapped, is replayed by LoadBodyComplete. Fire and hit points come from the E_Shoot and E_Chest
 * bones or child transforms.
 */
using Spine;
using UnityEngine;

public class AnimationObject{

    private Transform m_Parent;

    private string m_BodyRes;
    private GameObject m_Body;
    private Skeleton m_Skeleton;
    public SkeletonAnimation m_Animation;
    /// <summary>
    /// Set by AniComplete and cleared by each PlayAnimation call that has a name. IsPlayEnd reads
    /// it.
    /// </summary>
    private bool m_AnimationComplete = false;
    private System.Action<AnimationObject> m_PlayAniComplete;

    private System.Func<bool> m_OnBodyLoadComplete = null;

    /// <summary>
    /// True from the load request until LoadBodyComplete. While it is true, PlayAnimation caches
    /// the name without calling Spine.
    /// </summary>
    private bool m_bChangingBody = false;

    private Bone m_FireBone;
    private Transform m_FireTransform;
    private Bone m_HitBone;
    private Transform m_HitTransform;

    private string m_HeadRes;
    private string m_HandRes;
    private string m_FootRes;
    private AtlasRegionAttacher m_PartAttacher;

    private float m_TimeScale = 1.0f;
    private string m_AnimationName = string.Empty;
    private bool m_bIsLoop = true;

    private string m_SkinName = "default";
    public AnimationObject(Transform parent, string skinName = "default")
    {
        m_Parent = parent;
        m_SkinName = skinName;
    }
    /// <summary>
    /// 获取当前播放动画名
    /// </summary>
    public string GetCurrentAniName()
    {
        return m_AnimationName;
    }
    /// <summary>
    /// 获取当前动画是否循环
    /// </summary>
    public bool GetIsLoop()
    {
        return m_bIsLoop;
    }
    /// <summary>
    /// 设置身体
    /// </summary>
    public void SetBody(GameObject body)
    {
        // A null body is ignored and the current body is kept.
        if (body != null)
        {
            if (m_Body != null)
            {
                UnityEngine.Object.Destroy(m_Body);
                m_Body = null;
            }
            m_Body = body;
            // Recording the name means a later string SetBody with the same resource does not
            // reload it.
            m_BodyRes = m_Body.name;
            m_Animation = m_Body.GetComponent<SkeletonAnimation>();
            if (m_Animation)
            {
                m_Skeleton = m_Animation.skeleton;
                m_FireBone = m_Skeleton.FindBone("E_Shoot");
                m_HitBone = m_Skeleton.FindBone("E_Chest");
                m_Animation.state.Complete += AniComplete;
            }
            else
            {
                m_HitTransform = GlobalFunctions.FindChildTransform(m_Body.transform, "E_Chest");
                m_FireTransform = GlobalFunctions.FindChildTransform(m_Body.transform, "E_Shoot");
            }
        }
    }
    /// <summary>
    /// 通过动画名设置身体
    /// </summary>
    /// <param name="bodyRes">身体资源</param>
    /// <param name="aniName">动画名</param>
    /// <param name="bLoop">动画是否循环</param>
    /// <param name="OnBodyLoadComplete">回调</param>
    public bool SetBody(string bodyRes, string aniName, bool bLoop, System.Func<bool> OnBodyLoadComplete)
    {
        if (string.IsNullOrEmpty(bodyRes))
        {
            return false;
        }

        // With the same resource nothing loads, false is returned and OnBodyLoadComplete is never
        // invoked.
        if(!bodyRes.Equals(m_BodyRes))
        {
            m_BodyRes = bodyRes;
            m_OnBodyLoadComplete = OnBodyLoadComplete;
            m_AnimationName = aniName;
            m_bChangingBody = true;
            m_bIsLoop = bLoop;
            // The old body stays in place until LoadBodyComplete destroys it.
            HPrefabPacker.PackPrefab(m_BodyRes, LoadBodyComplete, null, 2);
            return true;
        }
        else
        {
            return false;
        }
        
    }

    private void LoadBodyComplete(GameObject obj)
    {
        m_bChangingBody = false;
        if(m_Body != null)
        {
            UnityEngine.Object.Destroy(m_Body);
            m_Body = null;
        }
        if(m_Parent == null)//回调时，已经将他Destroy
        {
            // The loaded object is discarded, and neither the cached animation nor the callback
            // runs.
            UnityEngine.Object.Destroy(obj.gameObject);
            return;
        }
        m_Body = obj;
        m_Body.transform.parent = m_Parent;
        m_Body.transform.localPosition = Vector3.zero;
        m_Body.transform.localRotation = Quaternion.identity;
        m_Body.transform.localScale = Vector3.one;
        m_Animation = m_Body.GetComponent<SkeletonAnimation>();
        if (m_Animation)
        {
            m_Skeleton = m_Animation.skeleton;
            m_FireBone = m_Skeleton.FindBone("E_Shoot");
            m_HitBone = m_Skeleton.FindBone("E_Chest");
            m_Animation.state.Complete += AniComplete;
        }
        else
        {
            m_HitTransform = GlobalFunctions.FindChildTransform(m_Body.transform, "E_Chest");
            m_FireTransform = GlobalFunctions.FindChildTransform(m_Body.transform, "E_Shoot");
        }

        // Applies the skin name from the constructor or the last SetSkinName to the new skeleton.
        SetSkinName(m_SkinName);

        // Replays the cached request, including one made while the body was changing.
        PlayAnimation(m_AnimationName, m_bIsLoop, m_TimeScale, m_PlayAniComplete);

        if (m_OnBodyLoadComplete != null)
        {
            m_OnBodyLoadComplete();
        }
    }

    public void PlayAnimation(string aniName, bool bLoop = false, float timeScale = 1f, System.Action<AnimationObject> playComplete = null)
    {
        if(m_Body != null)
        {
            if (!string.IsNullOrEmpty(aniName))
            {
                if (m_Animation != null)
                {
                    m_AnimationComplete = false;
                    m_Animation.state.TimeScale = timeScale;
                    if (!m_bChangingBody)//身体正在切换的时候，会出现：动画名Error
                    {
                        m_Animation.state.SetAnimation(0, aniName, bLoop);
                    }
                    m_AnimationName = aniName;
                    m_bIsLoop = bLoop;
                    m_TimeScale = timeScale;
                }
            }
            else
            {
                // An empty name updates only speed and loop and leaves the current animation
                // playing.
                if (m_Animation != null)
                {
                    m_Animation.state.TimeScale = timeScale;
                }
                m_TimeScale = timeScale;
                m_bIsLoop = bLoop;
            }
        }
        else//针对主角在身体未实例化前飞行，导致spine报错误
        {
            // Only the request is cached here. LoadBodyComplete plays it once the body arrives.
            m_AnimationName = aniName;
            m_bIsLoop = bLoop;
            m_TimeScale = timeScale;
        }
        // The callback is replaced on every call, so passing null clears an earlier one.
        m_PlayAniComplete = playComplete;
    }

    public void SetSkinName(string skinName)
    {
        m_SkinName = skinName;
        if (m_Skeleton != null)
        {
            try
            {
                // Spine throws ArgumentException for an unknown skin. The exception is logged as a
                // warning rather than propagated.
                m_Skeleton.SetSkin(m_SkinName);
            }
            catch (System.ArgumentException e)
            {
                Debug.LogWarning(m_BodyRes + " set skin is error\n" + e.Message);
            }
        }
    }

    public void AniComplete(Spine.AnimationState state, int trackIndex, int loopCount)
    {
        m_AnimationComplete = true;
        m_Animation.state.TimeScale = m_TimeScale;
        if (m_PlayAniComplete != null)
        {
            // Spine raises Complete at the end of every loop, so a looping animation fires this
            // repeatedly.
            m_PlayAniComplete(this);
        }
    }
    /// <summary>
    /// 动画是否播放完成
    /// </summary>
    public bool IsPlayEnd()
    {
        return m_AnimationComplete;
    }

    /// <summary>
    /// 射击点的位置
    /// </summary>
    public Vector3 GetFirePosition(Vector3 pos)
    {
        // A child transform already gives a world position. Otherwise the bone's skeleton-space
        // offset is added to pos: pos (100, 50) with bone (20, 80) gives (120, 130, 0).
        if(m_FireTransform != null)
        {
            return m_FireTransform.position;
        }
        else
        {
            return new Vector3(pos.x + GetFireBoneX(), pos.y + GetFireBoneY(), 0);
        }
        
    }

    /// <summary>
    /// 胸的位置
    /// </summary>
    public Vector3 GetHitPosition(Vector3 pos)
    {
        if (m_HitTransform != null)
        {
            return m_HitTransform.position;
        }
        else
        {
            return new Vector3(pos.x + GetHitBoneX(), pos.y + GetHitBoneY(), 0);
        }
    }

    private float GetFireBoneX()
    {
        // Returns 0 when the bone is missing, so the point falls back to pos itself. The same
        // holds for the three getters below.
        if (m_FireBone != null)
        {
            return m_FireBone.WorldX;
        }
        return 0;
    }

    private float GetFireBoneY()
    {
        if (m_FireBone != null)
        {
            return m_FireBone.WorldY;
        }
        return 0;
    }

    private float GetHitBoneX()
    {
        if (m_HitBone != null)
        {
            return m_HitBone.WorldX;
        }
        return 0;
    }

    private float GetHitBoneY()
    {
        if (m_HitBone != null)
        {
            return m_HitBone.WorldY;
        }
        return 0;
    }
    public GameObject Body
    {
        get { return m_Body; }
    }
    /// <summary>
    /// 设置部分控制
    /// </summary>
    public void SetPart(string headRes, string handRes, string footRes)
    {
        // These are only stored here. UpdatePart applies them.
        m_HeadRes = headRes;
        m_HandRes = handRes;
        m_FootRes = footRes;
    }

    private void UpdatePart()
    {
        if (m_PartAttacher == null)
        {
            // The attacher is added once, with its atlas taken from FashionProxy.
            m_PartAttacher = m_Body.AddComponent<AtlasRegionAttacher>();
            var proxy = GlobalFunctions.GetProxy<FashionProxy>();
            m_PartAttacher.atlasAsset = proxy.GetFashionAtlas();
        }
        GlobalFunctions.SetPartShow(m_PartAttacher,m_HeadRes, m_HandRes, m_FootRes);
        // After a reset the skeleton needs the cached animation played again.
        m_Animation.Reset();
        PlayAnimation(m_AnimationName, m_bIsLoop, m_TimeScale, m_PlayAniComplete);
    } 
}
