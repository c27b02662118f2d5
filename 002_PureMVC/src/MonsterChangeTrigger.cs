/*
 * Scene-wide trigger, found lazily through FindObjectOfType, that swaps the body of each enemy or
 * building entering it to a fixed model. m_bCheck starts false, so nothing changes until
 * StartCheck(true) is called.
 */
using UnityEngine;

/// <summary>
/// 怪物形象变化
/// </summary>
public class MonsterChangeTrigger : MonoBehaviour
{
    private static MonsterChangeTrigger instance;
    private bool m_bCheck;

    public static MonsterChangeTrigger GetInstance()
    {
        // Unity's overloaded bool test also treats a destroyed instance as missing, so it is
        // searched for again.
        if (!instance)
        {
            Object go = FindObjectOfType(typeof(MonsterChangeTrigger));
            if (go != null)
            {
                instance = go as MonsterChangeTrigger;
            }
        }
        return instance;
    }

    void OnTriggerEnter(Collider col)
    {
        if (!m_bCheck)
        {
            return;
        }

        if (col.CompareTag("Enemy") || col.CompareTag("Building"))
        {
            col.transform.GetComponent<BaseObject>().ChangeBody("C_Monster_Baoxiang_01");
        }
    }

    public void StartCheck(bool value)
    {
        m_bCheck = value;
    }
}
