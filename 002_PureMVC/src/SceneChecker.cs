/*
 * Singleton trigger that tags and layers itself SceneChecker at Start; the load, background and
 * fly-warning triggers look for this tag. While checking is on, each collider entering or leaving
 * gets OnEnterToView or OnExitToView by SendMessage, with no receiver required. Entering colliders
 * are also passed to the one registered BaseObject listener.
 */
using UnityEngine;

public class SceneChecker : MonoBehaviour
{
    private static SceneChecker instance;
    private bool m_bCheck;
    private BaseObject m_Listener;

    public static SceneChecker GetInstance()
    {
        if (!instance)
        {
            Object go = FindObjectOfType(typeof(SceneChecker));
            if (go != null)
            {
                instance = go as SceneChecker;
            }
        }
        return instance;
    }

    void Start()
    {
        tag = "SceneChecker";
        gameObject.layer = LayerMask.NameToLayer("SceneChecker");
    }

    void OnDrawGizmos()
    {
        if (collider)
        {
            Gizmos.color = Color.blue;
            Gizmos.DrawWireCube(collider.bounds.center, collider.bounds.size);
        }
    }

    void OnTriggerEnter(Collider other)
    {
        if (m_bCheck)
        {
            other.SendMessage("OnEnterToView", SendMessageOptions.DontRequireReceiver);
            if (m_Listener)
            {
                m_Listener.ReceiveObjEnterView(other);
            }
        }
    }

    void OnTriggerExit(Collider other)
    {
        if (m_bCheck)
        {
            other.SendMessage("OnExitToView", SendMessageOptions.DontRequireReceiver);
        }
    }

    /// <summary>
    /// Only one listener is held; adding another replaces it.
    /// </summary>
    public void AddListener(BaseObject obj)
    {
        m_Listener = obj;
    }

    public void RemoveListener()
    {
        if (m_Listener)
        {
            m_Listener = null;
        }
    }

    /// <summary>
    /// m_bCheck starts false, so nothing is reported until this is called with true.
    /// </summary>
    public void StartOrEndCheck(bool bCheck)
    {
        m_bCheck = bCheck;
    }
}
