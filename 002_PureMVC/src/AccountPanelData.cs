/*
 * Plain data handed to AccountUpgradePanel as WindowData; the panel reads the first three tasks of
 * list.
 */
using UnityEngine;
using System.Collections.Generic;

public class AccountPanelData
{
    public short accountLv;
    public int accountExp;
    public List<TaskInfo> list;
}
