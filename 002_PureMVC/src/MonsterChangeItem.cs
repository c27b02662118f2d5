/*
 * Gain item with no own behaviour; collecting it applies skillId.
 */
using UnityEngine;

public class MonsterChangeItem : GainItem
{

}
