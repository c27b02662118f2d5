/*
 * Loads the "FrozenEffect" prefab through HPrefabPacker on Awake and places it at this object's
 * origin. ShowOrHide toggles it and does nothing before the model arrives.
 */
using UnityEngine;

public class FrozenEffect : MonoBehaviour 
{
    GameObject m_Model;

	// Use this for initialization


    void Awake()
    {
        LoadModel();
    }

    void LoadModel()
    {
        HPrefabPacker.PackPrefab("FrozenEffect", ( obj) => 
        {
            m_Model = obj;
            m_Model.transform.parent = transform;
            m_Model.transform.localPosition = Vector3.zero;
        });
    }

    public void ShowOrHide(bool bShow)
    {
        if (m_Model)
        {
            m_Model.SetActive(bShow);
        }
    }


}
