/*
 * Runs the in-game tutorial. Guide rows from Guide_Config become GuideItems queued in a GuideStep
 * and played one at a time. m_CurStep holds the single step in progress, so a new trigger replaces
 * it. roleGuide lists ids already finished and must be filled by LoadRoleGuide before an online
 * trigger reads it. Finished ids are sent to the server with message 1035. OnGuideItemEnd advances
 * to the next item, and CheckWaitStep retries an item whose panel was not ready. A step with no
 * items left is recorded as done, unpauses the game and hides the guide panel. Each of the three
 * triggers returns at once when offline.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using PureMVC.Interfaces;
using PureMVC.Patterns;

public class GuideProxy : Proxy, IConfigProxy
{
    public static string Proxy_Name = "GuideProxy";
    private const string GUIDE_CONFIG = "Guide_Config";
    private Dictionary<int, GuideData> m_GuideConfig;
    /// <summary>
    /// The step being played, or null. Each trigger replaces it, and OnGuideItemEnd clears it once
    /// its items run out.
    /// </summary>
    private GuideStep m_CurStep;
    public GuideProxy() : base(Proxy_Name)
    {
        m_GuideConfig = new Dictionary<int, GuideData>();
    }

    public void LoadData(Action<bool> LoadComplete)
    {
        Singleton<QueueLoader>.instance.PushLoader(QueueLoadData.Create(GUIDE_CONFIG, ResType.ResType_Text, OnGuideLoaded));
    }

    private void OnGuideLoaded(HResource resouce)
    {
        m_GuideConfig = ConfigTools.ParseConfig<GuideData>((resouce as HText).m_Text);
        // The dictionary is already built at this point, so the text resource can be released.
        Singleton<ResourceManager>.instance.DestoryRes(GUIDE_CONFIG, false);
    }

    public RoleGuide roleGuide { get; set; }

    public void SaveRoleGuide(List<int> ids)
    {
        GlobalFunctions.SendMsg("1035", ids);
    }

    public void LoadRoleGuide(UnitySocket.ByteArray bytes)
    {
        roleGuide = new RoleGuide();
        // Each call builds a fresh RoleGuide from a short count followed by that many int ids.
        short num = UnitySocket.DeCodeMsg.DecodeShort(bytes);
        for (int i = 0; i < num; i++)
        {
            roleGuide.m_GuideDic.Add(UnitySocket.DeCodeMsg.DecodeInt(bytes));
        }
    }

    public void CheckStepTigger(EVENT_GUIDE_TYPE type)
    {

        if (GlobalVariables.beOffline)
            return;
        int id = (int) type;
        // A guide whose id is already in roleGuide does not start again.
        if (roleGuide.m_GuideDic.Contains(id)) return;

        // A running step with another id has its current item torn down first; one with the same
        // id is simply replaced.
        if (m_CurStep != null && m_CurStep.m_iStepId != id)
        {
            m_CurStep.Destory();
        }
        // If no row has this groupId, the step is empty. StartExcuteGuide then finishes it at once
        // and saves the id as done.
        m_CurStep = CreateStepById(id);
        m_CurStep.StartExcuteGuide(false);
    }

    public void CheckCardGuideTrigger()
    {
        if (GlobalVariables.beOffline)
            return;
        int id = 98;
        m_CurStep = CreateStepByCard(id);
        // No new card guide exists, so the step is dropped and the game stays unpaused.
        if (m_CurStep.m_ItemQueue.Count <= 0)
        {
            m_CurStep = null;
            return;
        }
        GlobalFunctions.SetGamePause(true);
        m_CurStep.StartExcuteGuide(false);
    }

    public void CheckGainItemTrigger(int guideId)
    {

        if (GlobalVariables.beOffline)
            return;
        int id = 97;
        m_CurStep = new GuideStep();
        m_CurStep.m_iStepId = id;
        // A guideId of 0, or one already done, adds no item. A queued id is marked done and sent
        // right away, before the player sees it.
        if (!roleGuide.m_GuideDic.Contains(guideId) && guideId != 0)
        {
            GuideItem item = CreateGuideItem(guideId, id);
            if (item != null)
            {
                m_CurStep.m_ItemQueue.Enqueue(item);
                roleGuide.m_GuideDic.Add(guideId);
                List<int> list = new List<int>();
                list.Add(guideId);
                SaveRoleGuide(list);
            }
        }
        if (m_CurStep.m_ItemQueue.Count <= 0)
        {
            m_CurStep = null;
            return;
        }
        GlobalFunctions.SetGamePause(true);
        m_CurStep.StartExcuteGuide(false);
    }

    private GuideStep CreateStepById(int id)
    {
        GuideStep step = new GuideStep();
        step.m_iStepId = id;

        // Items are queued in the order the dictionary enumerates its values; no sort by id is
        // applied.
        foreach (GuideData data in m_GuideConfig.Values)
        {
            if (data.groupId == id)
            {
                GuideItem item = new GuideItem();
                item.guidename = data.name;
                item.m_iStepId = id;
                item.m_PanelName = data.parentName;
                item.m_CompName = data.controlName;
                item.m_Msg = data.tip;
                item.beOver = data.beOver == 1;
                item.offVec = GlobalTools.strToFloatArray(data.offposition);
                item.m_eState = GuideItemState.NONE;
                item.beLog = data.beLog == 1;
                step.m_ItemQueue.Enqueue(item);
            }
        }

        return step;
    }

    public GuideStep CreateStepByCard(int id)
    {
        GuideStep step = new GuideStep();
        step.m_iStepId = id;
        RoleData roleData = GlobalFunctions.GetRoleData();

        // Integer division maps a card id to a guide id, for example 12345 gives 123. Card ids
        // below 100 give 0 and are skipped. Mount, pet and skill cards are checked in that order.
        int cardClassId = roleData.mountCardId / 100;
        List<int> guideids = new List<int>();
        if (!roleGuide.m_GuideDic.Contains(cardClassId) && cardClassId != 0)
        {
            GuideItem item = CreateGuideItem(cardClassId, id);
            if (item != null)
            {
                step.m_ItemQueue.Enqueue(item);
                roleGuide.m_GuideDic.Add(cardClassId);
                guideids.Add(cardClassId);
            }
        }

        cardClassId = roleData.petCardId / 100;
        if (!roleGuide.m_GuideDic.Contains(cardClassId) && cardClassId != 0)
        {
            GuideItem item = CreateGuideItem(cardClassId, id);
            if (item != null)
            {
                step.m_ItemQueue.Enqueue(item);
                roleGuide.m_GuideDic.Add(cardClassId);
                guideids.Add(cardClassId);
            }
        }

        cardClassId = roleData.skillCardId / 100;
        if (!roleGuide.m_GuideDic.Contains(cardClassId) && cardClassId != 0)
        {
            GuideItem item = CreateGuideItem(cardClassId, id);
            if (item != null)
            {
                step.m_ItemQueue.Enqueue(item);
                roleGuide.m_GuideDic.Add(cardClassId);
                guideids.Add(cardClassId);
            }
        }

        // Sent even when guideids is empty.
        SaveRoleGuide(guideids);

        return step;
    }

    private GuideItem CreateGuideItem(int guideId, int stepId)
    {
        GuideData data;
        // An id missing from m_GuideConfig logs a warning and yields null, so the caller queues
        // nothing.
        m_GuideConfig.TryGetValue(guideId, out data);
        if (data == null)
        {
            Debug.LogWarning("不存在的引导项id:" + guideId);
            return null;
        }
        GuideItem item = new GuideItem();
        item.guidename = data.name;
        item.m_iStepId = stepId;
        item.m_PanelName = data.parentName;
        item.m_CompName = data.controlName;
        item.m_Msg = data.tip;
        item.beOver = data.beOver == 1;
        item.offVec = GlobalTools.strToFloatArray(data.offposition);
        item.m_eState = GuideItemState.NONE;
        item.beLog = data.beLog == 1;
        return item;
    }

    public void OnGuideItemEnd()
    {
        Debug.Log("OnGuideItemEnd");
        if (m_CurStep != null)
        {
            // The default argument destroys the finished item and plays the next one; a false
            // result means the step is over.
            bool bRes = m_CurStep.StartExcuteGuide();
            if (!bRes)
            {
                m_CurStep = null;
            }
        }
    }

    public void CheckWaitStep()
    {

        if (m_CurStep != null)
        {
            GuideItem item = m_CurStep.m_CurItem;
            // Only an item in the WAIT state is replayed. Passing false keeps that same item
            // instead of moving on.
            if (item != null && item.m_eState == GuideItemState.WAIT)
            {
                m_CurStep.StartExcuteGuide(false);
            }
        }
    }

    public void SaveGuideId(int id)
    {
        RoleGuide roleGuide = GlobalFunctions.GetProxy<GuideProxy>().roleGuide;
        // Skips when roleGuide is not loaded or already holds the id, so this method sends each id
        // at most once.
        if (roleGuide != null && !roleGuide.m_GuideDic.Contains(id))
        {
            roleGuide.m_GuideDic.Add(id);
            string msgId = "1035";
            List<int> ids = new List<int>();
            ids.Add(id);
            GlobalFunctions.SendMsg(msgId, ids);
        }
    }
}

/// <summary>
/// One guide step: a queue of pending items plus m_CurItem, the item on screen or waiting.
/// </summary>
public class GuideStep
{
    public int m_iStepId;
    public Queue<GuideItem> m_ItemQueue;
    public GuideItem m_CurItem;
    public GuideStep()
    {
        m_ItemQueue = new Queue<GuideItem>();
    }

    /// <summary>
    /// 开始引导步骤
    /// </summary>
    public bool StartExcuteGuide(bool bExcuteNext = true)
    {
        GlobalVariables.InGuide = true;
        // With bExcuteNext, the current item is torn down and the next one is taken; without it, a
        // current item is kept.
        if (bExcuteNext)
        {
            if (m_CurItem != null)
            {
                m_CurItem.Destory();
            }
            m_CurItem = null;
        }

        // A kept item is replayed only in WAIT. An item in START is left showing, and true is
        // returned.
        if (m_CurItem != null)//重新
        {
            if (m_CurItem.m_eState == GuideItemState.WAIT)
            {
                m_CurItem.Excute();
            }
        }
        else
        {
            m_CurItem = GetNextItem();
            // The queue is exhausted. The step id is saved as done, guide state is cleared, the
            // game is unpaused and the guide panel is hidden; false tells the caller the step has
            // finished.
            if (m_CurItem == null)
            {
                GlobalFunctions.GetProxy<GuideProxy>().SaveGuideId(m_iStepId);
                GlobalVariables.InGuide = false;
                GlobalFunctions.SetGamePause(false);

                UIController.GetInstance().HideWindow(WindowID.WindowID_GuidePanel);
                return false;
            }
            m_CurItem.Excute();

        }

        return true;
        
    }

    public bool IsEmpty()
    {
        return m_ItemQueue.Count <= 0;
    }

    public GuideItem GetNextItem()
    {
        if (IsEmpty())
        {
            return null;
        }
        return m_ItemQueue.Dequeue();
    }

    public void Destory()
    {
        if (m_CurItem != null)
        {
            m_CurItem.Destory();
        }

    }
}

public class GuideItem
{
    public string guidename;
    public int m_iStepId;
    public GuideItemState m_eState;
    public string m_PanelName;
    public string m_CompName;
    public string m_Msg;
    public float[] offVec;
    public bool beOver;
    public bool beLog;
    /// <summary>
    /// Sets lockCompName, using Btn_OK when no component is named. It then requires the named
    /// panel, and the component inside it, to exist and be active under the UI root.
    /// </summary>
    public void Excute()
    {
        if (string.Empty.Equals(m_CompName))
        {
            GlobalVariables.lockCompName = "Btn_OK";
        }
        else
        {
            GlobalVariables.lockCompName = m_CompName;
        }

        if (!string.Empty.Equals(m_PanelName))
        {
            Transform panelTrans = GlobalFunctions.FindChildTransform(GlobalFunctions.GetUIRoot(), m_PanelName);
            // Not ready: the item waits with the guide panel hidden, and CheckWaitStep retries it
            // later.
            if (panelTrans == null || !panelTrans.gameObject.activeSelf)
            {
                m_eState = GuideItemState.WAIT;
                UIController.GetInstance().HideWindowDirectly(WindowID.WindowID_GuidePanel);
                return;
            }
            if (!string.Empty.Equals(m_CompName))
            {
                Transform compTrans = GlobalFunctions.FindChildTransform(panelTrans, m_CompName);
                if (compTrans == null || !compTrans.gameObject.activeSelf)
                {
                    m_eState = GuideItemState.WAIT;
                    UIController.GetInstance().HideWindowDirectly(WindowID.WindowID_GuidePanel);
                    return;
                }
            }
        }

        if (beLog)
        {
            DCEvent.onEvent(guidename);
        }

        // With beOver, the step id is recorded as done when this item starts, not when the step
        // ends.
        if (beOver)
        {
            GlobalFunctions.GetProxy<GuideProxy>().SaveGuideId(m_iStepId);
        }
        m_eState = GuideItemState.START;
        // The item itself is handed to the guide panel.
        GlobalFunctions.OpenPanel(WindowID.WindowID_GuidePanel, this);
    }

    public virtual void Destory()
    {
        // Clears the component lock that Excute set.
        GlobalVariables.lockCompName = string.Empty;
    }    
}

public class GuideData
{
    public int id;
    public int groupId;
    public string name;
    public string parentName;
    public string controlName;
    public string tip;
    public int beOver;
    public string offposition;
    public string linkStepId;
    public int beLog;
}

[Serializable]
public class RoleGuide
{
    /// <summary>
    /// Ids of finished guides. It is a List, so Contains scans it linearly.
    /// </summary>
    public List<int> m_GuideDic;
    public RoleGuide()
    {
        m_GuideDic = new List<int>();
    }
}
