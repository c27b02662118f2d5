/*
 * Fills one row of a star-reward list from a LevelStartConfig: the star target, progress capped at
 * that target, up to three reward icons, and one of three states, which are a claim button, a
 * claimed marker or an unfinished label. Reward ids 1 and 2 use the gold and diamond sprites, and
 * any other id takes its small icon from ItemProxy.
 */
using UnityEngine;

public class StarRawComponent : MonoBehaviour {

	public UILabel LabelNum;
	public UISprite RewardIcon_1;
	public UISprite RewardIcon_2;
	public UISprite RewardIcon_3;
	public UILabel LabelStar;
	public UILabel LabelProgress;
	public UIButton BtnGet;

	public Transform SprHasGet;
	public UILabel LabelUnComplete;

	/// <summary>
	/// 主窗口会调用.
	/// </summary>
	public void UpdateItem(int nowStart, int nextId, LevelStartConfig config)
	{
		LabelNum.text = LabelStar.text = config.num.ToString ();
		string strProgress = nowStart + "/" + config.num;
		// With nowStart 12 and num 10 the label reads 10/10 rather than 12/10.
		if(nowStart >= config.num)
		{
			strProgress = config.num +"/"+ config.num;
		}
		LabelProgress.text = strProgress;

        // All three slots are hidden first, so slots beyond the reward count stay hidden when the
        // row is updated again with fewer rewards.
        RewardIcon_1.gameObject.SetActive(false);
		RewardIcon_2.gameObject.SetActive(false);
		RewardIcon_3.gameObject.SetActive(false);

        //显示奖励
        int[][] rewardList = config.getRewardList();
        UISprite[] arrRewardIcon = new UISprite[] { RewardIcon_1, RewardIcon_2, RewardIcon_3 };
        for (int i = 0; i < rewardList.Length; i++)
        {
            int rewardId = rewardList[i][0];
            int rewardNum = rewardList[i][1];
            UISprite rewardIcon = arrRewardIcon[i];
            string spriteName = string.Empty;
            if (rewardId == 1)
            {
                spriteName = EnumHandler.GetDescription(ResEnum.Gold);
            }
            else if (rewardId == 2)
            {
                spriteName = EnumHandler.GetDescription(ResEnum.Diamond);
            }
            else
            {
                ItemData data = GlobalFunctions.GetProxy<ItemProxy>().GetData(rewardId);
                if (data != null)
                {
                    spriteName = data.iconSmall;
                }
            }
            rewardIcon.gameObject.SetActive(true);
            rewardIcon.spriteName = spriteName;
            rewardIcon.transform.FindChild("LabelNum").GetComponent<UILabel>().text = rewardNum.ToString();
        }

        // A card reward takes the third slot with a count of 1, replacing whatever a third listed
        // reward put there.
        if (config.getCards() != null && config.getCards().Length > 0)
        {
            RewardIcon_3.gameObject.SetActive(true);
            RewardIcon_3.spriteName = EnumHandler.GetDescription(ResEnum.Card);
            RewardIcon_3.transform.FindChild("LabelNum").GetComponent<UILabel>().text = "1";
        }
        //基础按钮初始化
        BtnGet.gameObject.SetActive(false);
		SprHasGet.gameObject.SetActive(false);
		LabelUnComplete.gameObject.SetActive(false);

		// The button shows only on the row whose Id equals nextId once enough stars are reached. A
		// nextId past this row, or 0, with enough stars marks the row as claimed. Clicking sends
		// message "1039" with nextId.
		if(nextId == config.Id && nowStart >= config.num)
		{
		    BtnGet.gameObject.SetActive(true);
			EventDelegate.Set(BtnGet.onClick, () => {
				GlobalFunctions.SendMsg("1039", nextId);
			});

        }
        else if ((nextId > config.Id || nextId == 0) && nowStart >= config.num)
		{
            SprHasGet.gameObject.SetActive(true);
        }
        else
		{
            LabelUnComplete.gameObject.SetActive(true);
        }
	}
}
