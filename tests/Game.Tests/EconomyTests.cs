/*
 * Tests the shop, currency shortages, gift bundles, VIP, pre-run items and payment against a local
 * game server. Each test logs in and keeps the RoleData the proxy returns. Conditions wait on role
 * values and screen text together, since server replies update them over later frames.
 */
using UnityEngine;
using Xunit;

// The economy against the server stand-in: shop, shortages, gift bundles, VIP, pre-run items and payment.
[Collection("engine")]
public class EconomyTests : GameSession
{
	[Fact]
	public void ShopTabsSellForDiamondsAndCountDownALimitedItem()
	{
		RoleData role = LogIn();
		Do("tap BtnCoin");
		Assert.Contains("LabelNum: Gold x1000", Screen());
		Do("tap toggle3");
		// The third tab holds a limited item whose remaining count shows 3.
		Assert.True(Until(() => Screen().Contains("LabelNum: 剩余:3")), Screen());
		Do("tap Item(Clone)/BtnBuy");
		Do("tap BtnOk");
		// The buy takes diamonds from 20 to 0, sets power to 70 and counts the stock down to 2.
		// The life label catches up after that.
		Assert.True(Until(() => role.power == 70 && role.diamond == 0 && Screen().Contains("LabelNum: 剩余:2")), Screen());
		Assert.True(Until(() => Screen().Contains("LabelLife: 70")), Screen());
	}

	[Fact]
	public void TooLittleGoldTradesDiamondsAndTooLittleDiamondOffersTheDiamondGift()
	{
		RoleData role = LogIn("--skip-guide", "--passed", "5");
		Do("tap EndlessMode");
		Do("tap ButtonNext");
		// The purchase is sent in the same frame as the trade: the server must take them in that order, every time.
		for (int bought = 1; bought <= 4; bought++)
		{
			// The GM amount is 100 minus the current gold, so the first pass sends -9900 and each
			// later pass sends 100.
			GlobalFunctions.SendMsg("2700", "1," + (100 - role.gold));
			Assert.True(Until(() => role.gold == 100));
			Do("tap Go_Item_50101/ButtonBuy");
			// The item costs 300 against 100 gold, so the 200-gold shortfall is offered for 2
			// diamonds. After the trade and the buy, gold is 0.
			Assert.Contains("You need 200 more gold.\nTrade 2 diamonds for it?", Screen());
			Do("tap BtnOk");
			Assert.True(Until(() => Proxy<ItemProxy>().GetItemByConfigId(50101).count == bought && role.gold == 0), Screen());
		}
		// Four trades of 2 diamonds each take 20 down to 12.
		Assert.Equal(12, role.diamond);

		Do("tap BtnCoin");
		Do("tap BtnBuy");
		Do("tap BtnOk");
		// The coin tab's buy costs 10 diamonds, taking 12 down to 2, which is too few for a second
		// buy.
		Assert.True(Until(() => role.diamond == 2), Screen());
		Do("tap BtnBuy");
		Assert.True(Shown("ShopGiftPanel"), Screen());
		Do("tap ShopGiftPanel/Btn_Close");
		// With ForcePushDiamondGift at 0, the next shortage opens NomoneyPanel, offering 300
		// diamonds, instead of ShopGiftPanel.
		GlobalVariables.ForcePushDiamondGift = 0;
		Do("tap toggle2");
		Do("tap BtnBuy");
		Assert.True(Shown("NomoneyPanel"), Screen());
		Assert.Contains("Diamonds x300", Screen());
	}

	[Fact]
	public void PreRunItemIsBoughtPickedAndUsedAtTheStartOfTheRun()
	{
		RoleData role = LogIn("--skip-guide", "--passed", "5");
		// A SceneChecker is added under the main camera only when the scene has none.
		if (Object.FindObjectOfType(typeof(SceneChecker)) == null)
		{
			new GameObject("SceneChecker").AddComponent<SceneChecker>().transform.parent = Camera.main.transform;	// the first scene's view volume
		}
		Do("tap EndlessMode");
		Do("tap ButtonNext");
		Do("tap Go_Item_50101/ButtonBuy");
		// Buying takes 300 gold and selects the item for the run. Go then uses it up at the start.
		Assert.True(Until(() => role.gold == 9700 && Proxy<ItemProxy>().GetItemByConfigId(50101).count == 1), Screen());
		Assert.NotNull(GameObject.Find("Go_Item_50101/ItemSel"));
		Do("tap ButtonGo");
		Assert.True(Until(() => Proxy<ItemProxy>().GetItemByConfigId(50101).count == 0), Screen());
	}

	[Fact]
	public void UnpaidGiftAndVipChangeNothing()
	{
		RoleData role = LogIn();
		Do("tap BtnGift(Clone)");
		Assert.Contains("LabelTitleName: Starter Pack", Screen());
		Do("tap GiftPanel/BtnBuy");
		Do("tap BtnVip");
		Assert.Contains("ctrl_Label_Gold: 1000", Screen());
		Do("tap ctrl_Btn_Buy");
		// Without a paid answer from the payment code, neither purchase shows a reward or tip.
		// Gold, diamonds, VIP and gift ownership stay as they were.
		Assert.False(Shown("GiftPanel") || Shown("GetGiftAwardPanel") || Shown("PopupTextTipsPanel"), Screen());
		Assert.False(role.vip || Proxy<RoleProxy>().IsContainGift(60001));
		Assert.Equal(new[] { 10000, 20 }, new[] { role.gold, role.diamond });
	}

	[Fact]
	public void PaidDiamondsSendTheFollowUpWhichTheServerAsksToBeBackedByAPayment()
	{
		RoleData role = LogIn();
		try
		{
			// The flag is static, so it is reset in finally to keep later tests unpaid. With it
			// set, the follow-up the game sends ends in a network tip and diamonds stay at 20.
			anysdk.AnySDKIAP.answerPaid = true;
			Do("tap BtnDiamond");
			Do("tap BtnBuy");
			Do("tap BtnOk");
			Assert.True(Until(() => Shown("PopupTextTipsPanel")), Screen());
			Assert.Contains("No network", Screen());
			Assert.Equal(20, role.diamond);
		}
		finally
		{
			anysdk.AnySDKIAP.answerPaid = false;
		}
	}
}
