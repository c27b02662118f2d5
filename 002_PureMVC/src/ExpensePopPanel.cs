/*
 * Confirmation popup for spending. ExpensePanelData.Create packs the message, resource type,
 * amount, OK label and callbacks, and the caller passes the result as window data.
 * RefreshWindowData copies it into the labels and stores the callbacks. BtnHandler runs the
 * matching callback before hiding the popup.
 */
using UnityEngine;
using System;

/// <summary>
/// 生成界面传入的数值类
/// </summary>
public struct ExpensePanelData
{
    public string info;
    public int type;
    /// <summary>
    /// 消耗数值
    /// </summary>
    public float consume;
    public string strOk;

    public Action okAction;
    public Action cancelAction;

    /// <summary>
    /// info: 需要显示的消息; type: 消费类型，参考ResEnum; value: 消费数值
    /// okAction: 消耗执行的操作; cancelAction: 如果取消执行的操作，如果没有传入null
    /// </summary>

    public static ExpensePanelData Create(int type, float value,string info,Action okAction , Action cancelAction = null , string strOk="确定")
    {
        // cancelAction defaults to null and strOk defaults to "确定".
        return new ExpensePanelData() { type = type, consume = value, info = info, strOk = strOk, okAction = okAction, cancelAction = cancelAction };
    }
}

/// <summary>
/// 消费确认弹窗
/// </summary>
public class ExpensePopPanel : BaseWindow
{
    public UILabel LabelInfo;
    public UILabel LabelOk;
    public UISprite SprExpense;
    public UILabel LabelExpense;
    public UIButton BtnOk;
    public UIButton BtnCancel;

    private Action okAction;
    private Action cancelAction;

    public override void InitWindowOnAwake()
    {
        windowID = WindowID.WindowID_ExpensePopPanel;
        base.InitWindowOnAwake();
        openinfo.windowType = UIWindowType.PopUp;
    }

    private void Start()
    {
        // Both buttons share BtnHandler, which tells them apart by the GameObject name.
        EventDelegate.Add(BtnOk.onClick, BtnHandler);
        EventDelegate.Add(BtnCancel.onClick, BtnHandler);
    }

    private void BtnHandler()
    {
        // A button whose name is neither "BtnOk" nor "BtnCancel" runs no callback but still closes
        // the popup.
        switch (UIButton.current.name)
        {
            case "BtnOk":
                if (okAction != null)
                    okAction();
                break;
            case "BtnCancel":
                if (cancelAction != null)
                    cancelAction();
                break;
        }
        UIController.GetInstance().HideWindow(windowID, null);
    }

    public override void RefreshWindowData()
    {
        // The unboxing cast requires WindowData to be an ExpensePanelData; any other type throws.
        ExpensePanelData data = (ExpensePanelData)this.WindowData;
        LabelInfo.text = data.info;
        LabelOk.text = data.strOk;
        LabelExpense.text = data.consume.ToString();
        // The icon sprite name is the ResEnum description, looked up with the type number as a
        // string.
        SprExpense.spriteName = EnumHandler.GetDescription(typeof(ResEnum), data.type.ToString());
        okAction = data.okAction;
        cancelAction = data.cancelAction;
    }
}
