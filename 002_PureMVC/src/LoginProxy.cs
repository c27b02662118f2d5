/*
 * Handles the login reply by decoding the player's profile into RoleData, reusing the instance
 * RoleProxy already holds or creating one. Fields are read strictly in wire order, with GuideProxy
 * and RoleProxy reading their own sections of the same buffer midway. Any change to the message
 * layout must keep all these reads in step. After storing the data, it requests several follow-up
 * messages, marks the session logged in, and records the level and VIP tag with DCAccount. It then
 * either starts the new-player guide or opens the main panel.
 */
using PureMVC.Interfaces;
using PureMVC.Patterns;
using UnitySocket;
using UnityEngine;

public class LoginProxy : Proxy
{
	public static string Proxy_Name = "LoginProxy";
	public LoginProxy() : base(Proxy_Name) {}

	//2007
	public void S2CLoginUser(ByteArray bytes)
	{
		long playerId=DeCodeMsg.DecodeLong( bytes );
		RoleProxy pro = GlobalFunctions.GetProxy<RoleProxy>();
		RoleData data= pro.GetRoleData;
		if(data==null)
		{
			data=new RoleData();
		}
		
		data.id = playerId;
		data.headIcon =DeCodeMsg.DecodeString( bytes );
		data.gold = DeCodeMsg.DecodeInt( bytes );
		data.diamond = DeCodeMsg.DecodeInt( bytes );
		data.rdiamond = DeCodeMsg.DecodeInt( bytes );
		data.power = DeCodeMsg.DecodeInt( bytes );
		data.mountCardId = DeCodeMsg.DecodeInt( bytes );
		data.skillCardId = DeCodeMsg.DecodeInt( bytes );
		data.petCardId = DeCodeMsg.DecodeInt( bytes );
		data.powerTime = DeCodeMsg.DecodeInt( bytes );
		data.roleId = DeCodeMsg.DecodeInt( bytes );
		data.level = DeCodeMsg.DecodeShort( bytes );
		data.name = DeCodeMsg.DecodeString( bytes );
		data.exp = DeCodeMsg.DecodeInt( bytes );
		data.points = DeCodeMsg.DecodeInt( bytes );
		
		data.wjpoints=DeCodeMsg.DecodeInt( bytes );
		data.clothes = DeCodeMsg.DecodeInt( bytes );
		data.head = DeCodeMsg.DecodeInt( bytes );
		data.hand = DeCodeMsg.DecodeInt( bytes );
		data.foot = DeCodeMsg.DecodeInt( bytes );
		
		data.athleticsGoldTimes = DeCodeMsg.DecodeShort( bytes );
		data.athleticsGoldVictoryTimes = DeCodeMsg.DecodeInt( bytes );
		data.athleticsDiamondTimes = DeCodeMsg.DecodeShort( bytes );
		data.athleticsDiamondVictoryTimes = DeCodeMsg.DecodeInt( bytes );
		
		// Short flags become booleans: any positive value is true, and zero or negative is false.
		data.vip = DeCodeMsg.DecodeShort( bytes )>0;
		
		data.isFirstLogin = DeCodeMsg.DecodeShort( bytes )>0;
		GlobalVariables.IsNeedShowSignIn = DeCodeMsg.DecodeShort( bytes )>0;
		
		data.isFck=DeCodeMsg.DecodeShort( bytes )>0;
		data.isUpJs=DeCodeMsg.DecodeShort( bytes )>0;
		data.isUpkp=DeCodeMsg.DecodeShort( bytes )>0;
		data.isBuyhj=DeCodeMsg.DecodeShort( bytes )>0;
		
		//加载引导信息
		GlobalFunctions.GetProxy<GuideProxy>().LoadRoleGuide(bytes);
		//加载购买体力次数
		data.buyPowerCount = DeCodeMsg.DecodeInt( bytes );
		//初始化已领取礼包
		GlobalFunctions.GetProxy<RoleProxy>().LoadGiftList( bytes );
		
		//猛烈飞行次数
		data.mffhCount=DeCodeMsg.DecodeInt( bytes );
		
		// Assigned back even when it is the same instance, which is what installs a newly created
		// RoleData.
		pro.GetRoleData = data;
		
		GlobalFunctions.SendUpdteUserPro ();
		GlobalFunctions.SendMsg("2001");	
		GlobalFunctions.SendMsg("3001");
		GlobalFunctions.SendMsg("1005");
		GlobalFunctions.SendMsg("1013");
		GlobalFunctions.SendMsg("5007");
		GlobalFunctions.SendMsg("1037");
		
		GlobalVariables.IsLogin=true;
		UIController.GetInstance().HideWindow(WindowID.WindowID_WaitPanel);
		
		//统计工具，统计登录角色的等级信息
		DCAccount.setLevel(data.level);
		if(data.vip)
		{
			DCAccount.addTag("付费玩家","VIP");
		}
		else
		{
			DCAccount.addTag("非付费玩家","");
		}
		if(data.isFirstLogin)
		{
			//删除上个角色的引导状态和新手数据
			pro.GetStateObj.ClearData("RoleRecord"+GlobalVariables.LoginName,false);
			//将当前角色为新手
			pro.GetStateObj.ClearData("RoleGuide"+GlobalVariables.LoginName,true);
			
			//播放新手动画
			SendNotification("PLAY_GUIDE_ANIMATION");
			// Reset locally after the guide starts, so the flag acts only once per received login.
			data.isFirstLogin=false;
			GlobalVariables.InGuide=true;
		}
		else
		{
			//打开主界面
			GlobalFunctions.OpenPanel (WindowID.WindowID_MainPanel);
		}
		
		//玩家登陆上来发送命令到SDK保存推送ID
		GlobalFunctions.SendNotification("ANYSDK_XGPUSH");
	}
}
