/*
 * Carries the input for AffirmPanel: the note text, the confirm callback and an optional cancel
 * callback, all filled in one call to Create.
 */
using UnityEngine;
using System;

/// <summary>
/// 二次确认数据
/// </summary>
public class ConfirmWindowData
{
    public string info;
    public System.Action<bool> callBack;
    /// <summary>
    /// Left null when Create gets no second callback, so cancel then only hides the panel.
    /// </summary>
    public System.Action<bool> callBack2;
    public static ConfirmWindowData Create(string p1, Action<bool> cb, Action<bool> cb2 = null)
    {
        ConfirmWindowData orgData = new ConfirmWindowData();
        orgData.info = p1;
        orgData.callBack = cb;
        orgData.callBack2 = cb2;
        return orgData;
    }
}
