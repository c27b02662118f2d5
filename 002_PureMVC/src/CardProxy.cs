/*
 * Holds card configuration and the player's card collection, and applies server card messages to
 * it. LoadData queues four text configs whose parse callbacks fill the lookup dictionaries.
 * ParseData also builds one CardInfo per card group under each card type, and updates need those
 * entries to exist. Most S2C handlers decode a short count followed by that many CardResult
 * records and pass each one through UpdateCardInfo. UpdateCardInfo rewrites the group's entry,
 * adjusts CardNum and the new/level-up flags, and keeps the role's equipped card ids in step; the
 * handler then opens panels or sends notifications. Saved records are stored per type under keys
 * that include the login name.
 */
#region

using System.Collections.Generic;
using PureMVC.Interfaces;
using PureMVC.Patterns;
using UnitySocket;

#endregion

public class CardProxy : Proxy, IConfigProxy
{
    private const string CARD_CONFIG = "Card";
    private const string LCARD_CONFIG = "Drawone";
    private const string RISING_CONFIG = "Rising_Config";
    private const string SYNTHETISE_CONFIG = "Synthetise_Config";

    public static string Proxy_Name = "CardProxy";

    /// <summary>
    /// Set by C2SCardLottery when a draw is requested and read by S2CCardLottery for the reply,
    /// which then resets it to 0.
    /// </summary>
    private int PreLotteryType;

    private Dictionary<int, CardData> m_CardDataDic = new Dictionary<int, CardData>();

    private Dictionary<int, LotteryCardData> m_LCardDataDic = new Dictionary<int, LotteryCardData>();

    private Dictionary<int, RisingData> m_CardRisingDic = new Dictionary<int, RisingData>();

    private Dictionary<int, SynthesizeData> m_CardSynthesizeDic = new Dictionary<int, SynthesizeData>();

    /// <summary>
    /// Per card type, a list with one CardInfo per card group; the entry's configId tracks the
    /// config the player holds for that group.
    /// </summary>
    private Dictionary<int, List<CardInfo>> m_CardsByType = new Dictionary<int, List<CardInfo>>();

    public CardProxy()
        : base(Proxy_Name)
    {
    }

    public void SaveCardRecord()
    {
        // Each type's list is saved under "RoleCard_" + type number + login name, so a type keyed
        // 3 is stored as "RoleCard_3" followed by the login name, and records of different logins
        // do not collide.
        foreach (var pair in m_CardsByType)
        {
            StateStorage.GetInstance().SaveData<List<CardInfo>>("RoleCard_" + pair.Key + GlobalVariables.LoginName,
                pair.Value);
        }
    }

    public void LoadCardRecord()
    {
        // Only the Mount, Pet and Skill lists are restored. Each loaded list replaces that type's
        // whole list, and its entries with a nonzero configId are added to CardNum without
        // resetting it first.
        List<CardInfo> dataList =
            StateStorage.GetInstance()
                .LoadData<List<CardInfo>>("RoleCard_" + (int)CardType.Mount + GlobalVariables.LoginName);
        if (dataList != null)
        {
            CardNum += dataList.FindAll((obj) => { return (obj.configId != 0); }).Count;
            m_CardsByType[(int)CardType.Mount] = dataList;
        }

        dataList = StateStorage.GetInstance().LoadData<List<CardInfo>>("RoleCard_" + (int)CardType.Pet + GlobalVariables.LoginName);
        if (dataList != null)
        {
            CardNum += dataList.FindAll((obj) => { return (obj.configId != 0); }).Count;
            m_CardsByType[(int)CardType.Pet] = dataList;
        }

        dataList = StateStorage.GetInstance().LoadData<List<CardInfo>>("RoleCard_" + (int)CardType.Skill + GlobalVariables.LoginName);
        if (dataList != null)
        {
            CardNum += dataList.FindAll((obj) => { return (obj.configId != 0); }).Count;
            m_CardsByType[(int) CardType.Skill] = dataList;
        }
    }

    public CardData GetData(int cardId)
    {
        CardData data = null;
        // TryGetValue leaves data null on a miss, so an unknown id logs a warning and returns
        // null.
        m_CardDataDic.TryGetValue(cardId, out data);
        if (null == data)
        {
            Debug.LogWarning("不存在的卡牌配置:" + cardId);
        }
        return data;
    }

    public LotteryCardData GetLData(int type)
    {
        // Linear scan over the values: with several rows of the same lotterytype, whichever the
        // dictionary enumerates first wins, and null comes back when none matches.
        foreach (LotteryCardData data in m_LCardDataDic.Values)
        {
            if (data.lotterytype == type)
            {
                return data;
            }
        }
        return null;
    }

    /// <summary>
    /// Each config is pushed to the shared QueueLoader with its own parse callback; the
    /// dictionaries change only when those callbacks run.
    /// </summary>
    public void LoadData(System.Action<bool> LoadComplete)
    {
        Singleton<QueueLoader>.instance.PushLoader(QueueLoadData.Create(CARD_CONFIG, ResType.ResType_Txt, ParseData));
        Singleton<QueueLoader>.instance.PushLoader(QueueLoadData.Create(LCARD_CONFIG, ResType.ResType_Txt, ParseData2));
        Singleton<QueueLoader>.instance.PushLoader(
            QueueLoadData.Create(RISING_CONFIG, ResType.ResType_Txt, ParseData4));
        Singleton<QueueLoader>.instance.PushLoader(
            QueueLoadData.Create(SYNTHETISE_CONFIG, ResType.ResType_Txt, ParseData5));
    }

    public void ParseData(HResource resource)
    {
        // Replaces the whole card config dictionary with the parsed text.
        m_CardDataDic = ConfigTools.ParseConfig<CardData>((resource as HText).m_Text);
        List<CardInfo> cardinfolist = null;
        CardInfo info = null;
        // m_CardsByType is not cleared, so configs sharing a groupId collapse into one entry, and
        // a second parse finds the groups already present and adds nothing.
        foreach (CardData cd in m_CardDataDic.Values)
        {
            if (!m_CardsByType.ContainsKey(cd.type))
            {
                cardinfolist = new List<CardInfo>();
                m_CardsByType.Add(cd.type, cardinfolist);
            }
            else
            {
                cardinfolist = m_CardsByType[cd.type];
            }
            info = cardinfolist.Find((ci) => { return (ci.groupId == cd.groupId); });
            if (info == null)
            {
                info = new CardInfo();
                info.groupId = cd.groupId;
                cardinfolist.Add(info);
                // Counts distinct groups, not config rows: three configs in one group add 1.
                TotalCardNum++;
            }
        }
    }

    public void ParseData2(HResource resource)
    {
        m_LCardDataDic = ConfigTools.ParseConfig<LotteryCardData>((resource as HText).m_Text);
    }

    public void ParseData4(HResource resource)
    {
        m_CardRisingDic = ConfigTools.ParseConfig<RisingData>((resource as HText).m_Text);
    }

    public void ParseData5(HResource resource)
    {
        m_CardSynthesizeDic = ConfigTools.ParseConfig<SynthesizeData>((resource as HText).m_Text);
    }

    public SynthesizeData GetSynthesizeData(int groupid)
    {
        SynthesizeData data;
        m_CardSynthesizeDic.TryGetValue(groupid, out data);
        return data;
    }

    /// <summary>
    /// True when a recipe exists for the target group and each of its three material groups has an
    /// entry that is owned at star 5 or higher. A missing recipe returns false, and the checks stop
    /// at the first failing material.
    /// </summary>
    public bool CheckCardCombine(int groupid)
    {
        SynthesizeData data = GetSynthesizeData(groupid);
        if (data == null)
        {
            return false;
        }
        CardInfo ci = GetCardInfoByGroup(data.materialGroup1);
        if (CheckCombineState(ci) == false)
        {
            return false;
        }
        ci = GetCardInfoByGroup(data.materialGroup2);
        if (CheckCombineState(ci) == false)
        {
            return false;
        }
        ci = GetCardInfoByGroup(data.materialGroup3);
        if (CheckCombineState(ci) == false)
        {
            return false;
        }
        return true;
    }

    bool CheckCombineState(CardInfo cardInfo)
    {
        // Both conditions are required: star at least 5 and state equal to CardStateType.Own.
        return cardInfo.cardstar >= 5 && (cardInfo.StateType == (int) CardStateType.Own);
    }

    public RisingData GetRisingData(int id)
    {
        RisingData data = null;
        m_CardRisingDic.TryGetValue(id, out data);
        return data;
    }

    /// <summary>
    /// Unlike the full list push below, these updates keep the IsNew and IsLevelUp flags that
    /// UpdateCardInfo sets.
    /// </summary>
    public void S2CgetNewCard(ByteArray bytes)
    {
        short count = DeCodeMsg.DecodeShort(bytes);
        for (int i = 0; i < count; i++)
        {
            CardResult data = NetTools.ByteArray2Object<CardResult>(bytes);
            CardInfo cardinfo = UpdateCardInfo(data);
        }
    }

    public void S2CCardListBytype(ByteArray bytes)
    {
        short count = DeCodeMsg.DecodeShort(bytes);
        Debug.Log("=======Card Push Start=======");
        for (int i = 0; i < count; i++)
        {
            CardResult data = NetTools.ByteArray2Object<CardResult>(bytes);
            CardInfo cardinfo = UpdateCardInfo(data);
            // A full list push is a sync rather than a gain, so the flags UpdateCardInfo just set
            // are cleared for every record.
            cardinfo.IsNew = false;
            cardinfo.IsLevelUp = false;
        }
        // Replaces the running total built from increments with a fresh count of Own entries
        // across all types.
        CardNum = 0;
        foreach (List<CardInfo> list in m_CardsByType.Values)
        {
            CardNum += list.FindAll((obj) => { return (obj.StateType == (int)CardStateType.Own); }).Count;
        }
        Debug.Log("=======Card Push End=======");
    }

    /// <summary>
    /// 卡牌数量
    /// </summary>
    public int CardNum
    {
        get;
        set;
    }

    /// <summary>
    /// 总卡牌数量
    /// </summary>
    public int TotalCardNum
    {
        get;
        private set;
    }

    /// <summary>
    /// The record's configId selects the config, whose type and groupId locate the single CardInfo
    /// entry for that group.
    /// </summary>
    public CardInfo UpdateCardInfo(CardResult data, out CardUpdateType updateType)
    {
        updateType = CardUpdateType.Update;
        CardData cd = GetData(data.configId);
        List<CardInfo> cardinfolist = null;
        m_CardsByType.TryGetValue(cd.type, out cardinfolist);
        CardInfo info = cardinfolist.Find((ci) => { return (ci.groupId == cd.groupId); });
        if (info == null)
        {
            Debug.LogError("no card:" + cd.groupId);
            return null;
        }
        // Gain: the incoming record has a config and state 2 while the entry was not already in
        // state 2; CardNum rises and the result is Add.
        if (data.configId != 0 && info.StateType != 2 && data.StateType == 2)
        {
            CardNum++;
            updateType = CardUpdateType.Add;
            info.IsNew = true;
        }
        else if (info.configId != 0 && data.StateType != 2)
        {
            // Loss: the entry held a config and the incoming state is not 2. CardNum drops and
            // data.configId is zeroed, which clears the entry below and also changes the caller's
            // CardResult.
            CardNum--;
            data.configId = 0;
            updateType = CardUpdateType.Reduce;
            info.IsNew = false;
        }
        else
        {
            info.IsNew = false;
        }

        // The star comparison runs after the gain/loss check and overrides its updateType. A lower
        // incoming star gives StarReduce, and a higher one gives StarAdd only when the card is not
        // newly gained. For example, a new card arriving at star 1 over a stored star 0 keeps Add,
        // and IsLevelUp stays false.
        if (info.cardstar > data.cardstar)
        {
            updateType = CardUpdateType.StarReduce;
            info.IsLevelUp = false;
        }
        else if (info.cardstar < data.cardstar && !info.IsNew)
        {
            updateType = CardUpdateType.StarAdd;
            info.IsLevelUp = true;
        }
        else
        {
            info.IsLevelUp = false;
        }
        info.configId = data.configId;
        info.cardexp = data.cardexp;
        info.cardstar = data.cardstar;
        info.Carried = data.Carried;
        info.StateType = data.StateType;
        // If the role's equipped id for this card type belongs to this group, it is replaced with
        // the new configId, which is 0 after a loss. The group is id / 100: an equipped petCardId
        // of 1203 is group 12, so an update to group 12 with config 1204 sets petCardId to 1204.
        RoleData roleData = GlobalFunctions.GetRoleData();
        int group = 0;
        if (cd.type == (int) CardType.Pet)
        {
            group = roleData.petCardId/100;
            if (group == info.groupId)
            {
                roleData.petCardId = info.configId;
            }
        }
        else if (cd.type == (int) CardType.Skill)
        {
            group = roleData.skillCardId/100;
            if (group == info.groupId)
            {
                roleData.skillCardId = info.configId;
            }
        }
        else if (cd.type == (int) CardType.Mount)
        {
            group = roleData.mountCardId/100;
            if (group == info.groupId)
            {
                roleData.mountCardId = info.configId;
            }
        }

        return info;
    }

    /// <summary>
    /// Same state, flag and equipped-id logic as the overload above, without reporting the update
    /// type.
    /// </summary>
    public CardInfo UpdateCardInfo(CardResult data)
    {
        CardData cd = GetData(data.configId);
        List<CardInfo> cardinfolist = null;
        m_CardsByType.TryGetValue(cd.type, out cardinfolist);
        CardInfo info = cardinfolist.Find((ci) => { return (ci.groupId == cd.groupId); });
        if (info == null)
        {
            Debug.LogError("no card:" + cd.groupId);
            return null;
        }
        if (data.configId != 0 && info.StateType != 2 && data.StateType == 2)
        {
            CardNum++;
            info.IsNew = true;
        }
        else if (info.configId != 0 && data.StateType != 2)
        {
            CardNum--;
            data.configId = 0;
            info.IsNew = false;
        }
        else
        {
            info.IsNew = false;

        }

        if (info.cardstar > data.cardstar)
        {
            info.IsLevelUp = false;
        }
        else if (info.cardstar < data.cardstar && !info.IsNew)
        {
            info.IsLevelUp = true;
        }
        else
        {
            info.IsLevelUp = false;
        }
        info.configId = data.configId;
        info.cardexp = data.cardexp;
        info.cardstar = data.cardstar;
        info.Carried = data.Carried;
        info.StateType = data.StateType;
        RoleData roleData = GlobalFunctions.GetRoleData();
        int group = 0;
        if (cd.type == (int)CardType.Pet)
        {
            group = roleData.petCardId / 100;
            if (group == info.groupId)
            {
                roleData.petCardId = info.configId;
            }
        }
        else if (cd.type == (int)CardType.Skill)
        {
            group = roleData.skillCardId / 100;
            if (group == info.groupId)
            {
                roleData.skillCardId = info.configId;
            }
        }
        else if (cd.type == (int)CardType.Mount)
        {
            group = roleData.mountCardId / 100;
            if (group == info.groupId)
            {
                roleData.mountCardId = info.configId;
            }
        }

        return info;
    }

    public List<CardInfo> GetCardListByType(int type)
    {
        List<CardInfo> results = null;
        m_CardsByType.TryGetValue(type, out results);
        return results;
    }

    //除储备区外的未装备卡牌
    public List<CardInfo> GetNoEquippedCarList(int exceptId)
    {
        // Collects owned, uncarried cards from the Mount, Skill and Pet lists in that order. It
        // skips entries with configId 0, configs of quality 4 or 5, and the config equal to
        // exceptId.
        List<CardInfo> result = new List<CardInfo>();

        List<CardInfo> cardList = GetCardListByType((int)CardType.Mount);
        cardList.ForEach(info =>
        {
            if (info.configId != 0)
            {
                var data = GetData(info.configId);
                if (info.StateType == (int)CardStateType.Own && info.Carried != 1 && data.quality != 4 && data.quality != 5 && info.configId != exceptId) result.Add(info);
            }
        });

        cardList = GetCardListByType((int)CardType.Skill);
        cardList.ForEach(info =>
        {
            if (info.configId != 0)
            {
                var data = GetData(info.configId);
                if (info.StateType == (int)CardStateType.Own && info.Carried != 1 && data.quality != 4 && data.quality != 5 && info.configId != exceptId) result.Add(info);
            }
        });

        cardList = GetCardListByType((int)CardType.Pet);
        cardList.ForEach(info =>
        {
            if (info.configId != 0)
            {
                var data = GetData(info.configId);
                if (info.StateType == (int)CardStateType.Own && info.Carried != 1 && data.quality != 4 && data.quality != 5 && info.configId != exceptId) result.Add(info);
            }
        });

        return result;
    }

    public CardInfo GetCardInfoById(int id)
    {
        CardData cd = GetData(id);
        List<CardInfo> cardinfolist = GetCardListByType(cd.type);
        // Matches on the entry's current configId, so the id of a config the player does not hold
        // at that moment returns null with a log.
        CardInfo ci = cardinfolist.Find((i) => { return (i.configId == id); });
        if (ci == null)
        {
            Debug.Log("No CardInfo:" + id);
        }
        return ci;
    }

    public CardInfo GetCardInfoByGroup(int groupid)
    {
        // Config groupid * 100 + 1 is looked up only to learn the card type; group 12 reads config
        // 1201. The entry itself is then matched by groupId.
        CardData cd = GetData(groupid*100 + 1);
        List<CardInfo> cardinfolist = GetCardListByType(cd.type);
        CardInfo ci = cardinfolist.Find((i) => {
            return (i.groupId == groupid);
        });
        return ci;
    }

    public void S2CCardPutOn(ByteArray bytes)
    {
        // Put-on replies carry one CardResult with no count prefix.
        CardResult cardResult = NetTools.ByteArray2Object<CardResult>(bytes);
        UpdateCardInfo(cardResult);  
    }

    public void S2CCardUnlock(ByteArray bytes)
    {
        // Message layout: a group id, then a count of CardResult records.
        short groupId = DeCodeMsg.DecodeShort(bytes);

        short count = DeCodeMsg.DecodeShort(bytes);
        CardResult data = null;
        CardInfo goalCard = null;
        for (int i = 0; i < count; i++)
        {
            data = NetTools.ByteArray2Object<CardResult>(bytes);
            // goalCard ends as the last record's entry, or null when the count is 0.
            goalCard = UpdateCardInfo(data);
        }

        GlobalFunctions.SendNotification("REFRESHCARD", new object[] {groupId, goalCard});
        GlobalFunctions.SendUpdteUserPro();
    }

    public void S2CCardLevelUp(ByteArray bytes)
    {
        short value = DeCodeMsg.DecodeShort(bytes);

        short count = DeCodeMsg.DecodeShort(bytes);
        // More than one record is treated as the eat case, which sends CARD_EAT instead of
        // CARD_LEVELUP.
        bool isEat = count > 1;
        CardResult data = null;
        CardInfo goalCard = null;
        for (int i = 0; i < count; i++)
        {
            data = NetTools.ByteArray2Object<CardResult>(bytes);
            goalCard = UpdateCardInfo(data);
        }
        // Cleared on every level-up reply, whichever notification follows.
        GlobalFunctions.GetRoleData().isUpkp = false;
        if (!isEat)
            GlobalFunctions.SendNotification("CARD_LEVELUP", new object[] {value, goalCard});
        else
        {
            GlobalFunctions.SendNotification("CARD_EAT");
        }
        GlobalFunctions.SendUpdteUserPro();
    }

    public void S2CCardCombine(ByteArray bytes)
    {
        short count = DeCodeMsg.DecodeShort(bytes);
        CardUpdateType updatetype = CardUpdateType.Update;
        CardInfo addCard=null;
        for (int i = 0; i < count; i++)
        {
            CardResult data = NetTools.ByteArray2Object<CardResult>(bytes);
            CardInfo cardinfo = UpdateCardInfo(data, out updatetype);
            // addCard ends as the last record reported as Add, or null if none; that value goes
            // out with CARD_COMBINED.
            if (updatetype == CardUpdateType.Add)
            {
                addCard = cardinfo;
            }
        }
        SendNotification("CARD_COMBINED",addCard);
        GlobalFunctions.SendNotification("REFRESH_CARDLIST");
        GlobalFunctions.SendMsg("2015");
        GlobalFunctions.SendMsg("1021");
    }

    public void S2CAddCard(ByteArray bytes)
    {
        LotteryResult result = new LotteryResult();
        result.resultList = new List<CardInfo>();
        int count = DeCodeMsg.DecodeShort(bytes);
        for (int i = 0; i < count; i++)
        {
            CardResult data = NetTools.ByteArray2Object<CardResult>(bytes);
            CardInfo info = UpdateCardInfo(data);
            // Only records arriving in state 2 are shown in the result panel, and the panel opens
            // only when at least one exists.
            if (data.StateType == 2)
            {
                result.resultList.Add(info);
            }
        }

        if (result.resultList.Count > 0)
            GlobalFunctions.OpenPanel(WindowID.WindowID_LotteryResultPanel, result);

        GlobalFunctions.SendMsg("2015");
        GlobalFunctions.SendNotification("REFRESH_CARDLIST");
    }

    public void C2SCardLottery(int type)
    {
        PreLotteryType = type;
        GlobalFunctions.SendMsg("2003", (short)type);
    }

    public void S2CCardLottery(ByteArray bytes)
    {
        DCEvent.onEvent("CardLottery" + PreLotteryType);
        GlobalFunctions.SendUpdteUserPro();

        LotteryResult result = new LotteryResult();
        result.resultList = new List<CardInfo>();
        result.lotteryType = PreLotteryType;
        result.needAgain = true;
        int count = DeCodeMsg.DecodeShort(bytes);
        for (int i = 0; i < count; i++)
        {
            CardResult data = NetTools.ByteArray2Object<CardResult>(bytes);
            result.resultList.Add(UpdateCardInfo(data));
        }
        // isFck acts as a one-shot switch: when set, the draw order is kept and the flag cleared;
        // otherwise the results are shuffled.
        if (!GlobalFunctions.GetRoleData().isFck)
        {
            GlobalFunctions.Shuffle(ref result.resultList);
        }
        else
        {
            GlobalFunctions.GetRoleData().isFck = false;
        }
        GlobalFunctions.OpenPanel(WindowID.WindowID_LotteryResultPanel, result);
        PreLotteryType = 0;

        GlobalFunctions.SendMsg("2015");
        GlobalFunctions.SendMsg("1021");
    }

    public void S2CBdLockCard(ByteArray bytes)
    {
        LotteryResult result = new LotteryResult();
        result.resultList = new List<CardInfo>();
        short count = DeCodeMsg.DecodeShort(bytes);

        for (int i = 0; i < count; i++)
        {
            CardResult data = NetTools.ByteArray2Object<CardResult>(bytes);
            CardInfo ci = UpdateCardInfo(data);
            if (data.StateType == 2)
            {
                result.resultList.Add(ci);
            }
        }

        if (result.resultList.Count > 0)
        {
            // Unlike S2CAddCard, this handler wraps the result in ShowWindowData before opening
            // the panel.
            ShowWindowData data = new ShowWindowData();
            data.data = result;
            GlobalFunctions.OpenPanel(WindowID.WindowID_LotteryResultPanel, data);
        }
        GlobalFunctions.SendNotification("REFRESH_CARDLIST");
        GlobalFunctions.GetProxy<RoleProxy>().SetTipState((int)RoleProxy.TipType.KPZB, true);
    }

    public void UpdateCardCarried(CardResult result, bool carried)
    {
        // Carried becomes 1 or 0. UpdateCardInfo can zero result.configId on its loss path, so the
        // caller's object may change.
        result.Carried = carried ? (short)1 : (short)0;
        UpdateCardInfo(result);
    }
}
