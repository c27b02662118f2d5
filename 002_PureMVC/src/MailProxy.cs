/*
 * Keeps the player's mail list and turns mail messages into notifications. S2cGetEmailList
 * replaces the list and merges each mail's rewards by resource id. S2cGetEmailRaw decodes the
 * mails just claimed, drops them from the held list by Id and syncs the claimed resource ids.
 * S2cEmailTip forwards {type, count} pairs.
 */
using System;
using System.Collections.Generic;
using PureMVC.Interfaces;
using PureMVC.Patterns;
using UnitySocket;

public class MailProxy : Proxy 
{
	public static string Proxy_Name = "MailProxy";
	
	public MailProxy():base(MailProxy.Proxy_Name){
		
	}

	
	public enum EmailType
	{
		NONE=0,//未知
		GG,//公告
		SYS,//系统
		FRI,//好友
	}
	public List<MailData> GetMailList
	{
		get
		{
			return list;
		}
	}
	/// <summary>
	/// Null until the first S2cGetEmailList, and S2cGetEmailRaw relies on it having been set.
	/// </summary>
	private List<MailData> list;//记录一个邮箱的列表
	//2203
	public void S2cEmailTip(ByteArray bytes)
	{
		short count= DeCodeMsg.DecodeShort( bytes );
		List<int[]> values=new List<int[]>();
		for(int i=0;i<count;i++)
		{
			short emailtype= DeCodeMsg.DecodeShort( bytes );
			short num=DeCodeMsg.DecodeShort( bytes );
			values.Add( new int[]{emailtype,num} );
		}
		
		SendNotification("UPDATE_EMAILTIP",values );
	}
	
	//获取邮件列表2204
	public void S2cGetEmailList(ByteArray bytes)
	{
		short count= DeCodeMsg.DecodeShort( bytes );
		list=new List<MailData>();
		for(int i=0;i<count;i++)
		{

			MailData data=new MailData();
			data.Id = DeCodeMsg.DecodeLong(bytes);
			data.sendName=DeCodeMsg.DecodeString(bytes);
			data.sendIcon=DeCodeMsg.DecodeString(bytes);
			data.note=DeCodeMsg.DecodeString(bytes);
			data.isGet =DeCodeMsg.DecodeShort( bytes );
			data.emailType = DeCodeMsg.DecodeShort( bytes );
			short reswardcount= DeCodeMsg.DecodeShort( bytes );
			
			for(int j=0;j<reswardcount;j++)
			{
				int resid = DeCodeMsg.DecodeInt( bytes );
				int zyid=DeCodeMsg.DecodeInt( bytes );
				// Resource ids 7 and 8 count one per entry and keep the first entry's second int
				// in slot 0, so two type 8 entries with 501 and 502 give {501, 2}. Other ids add
				// up the second int, so amounts 100 and 50 give {100, 150}.
				int resNum=zyid;
				//为飞机的时候计算进入
				if(resid==7 || resid==8)
				{
					resNum=1;
				}
				
				if(data.GetRdic.ContainsKey(resid))
				{
					data.GetRdic [resid][1]=data.GetRdic [resid][1]+resNum;
				}
				else
				{
					data.GetRdic.Add(resid,new int[]{zyid,resNum});
				}
			}
			
			list.Add(data);
		}
		
		SendNotification("UPDATE_EMAIL",list);
	}

	//邮件716，需要领取奖励
	public void S2cGetEmailRaw(ByteArray bytes)
	{
		short newcount= DeCodeMsg.DecodeShort( bytes );
		
		List<MailData> newlist=new List<MailData>();
		List<int> getResIds=new List<int>();
		
		for(int i=0;i<newcount;i++)
		{
			
			MailData data=new MailData();
			data.Id = DeCodeMsg.DecodeLong(bytes);
			
			data.sendName=DeCodeMsg.DecodeString(bytes);
			data.sendIcon=DeCodeMsg.DecodeString(bytes);
			data.note=DeCodeMsg.DecodeString(bytes);
			data.isGet =DeCodeMsg.DecodeShort( bytes );
			
			data.emailType =DeCodeMsg.DecodeShort( bytes );
			
			short reswardcount= DeCodeMsg.DecodeShort( bytes );
			
			
			for(int j=0;j<reswardcount;j++)
			{
				int resid = DeCodeMsg.DecodeInt( bytes );
				int zyid=DeCodeMsg.DecodeInt( bytes );
				int resNum=zyid;
				
				//标记为飞机的时候计算进入
				if(resid==7 || resid==8)
				{
					resNum=1;
				}
				
				if(data.GetRdic.ContainsKey(resid))
				{
					data.GetRdic[resid][1]=data.GetRdic [resid][1]+resNum;
				}
				else
				{
					// Here slot 0 holds the resource id itself, unlike the list handler, which
					// stores the second int there.
					data.GetRdic.Add(resid,new int[]{resid,resNum});
				}
				
				
				if(!getResIds.Contains(resid))
				{
					getResIds.Add(resid);
				}
			}
			
			newlist.Add(data);
		}
		
		//将礼包中已领取的邮件去除
		foreach(MailData data in newlist)
		{
			// Claimed mails are matched by Id, and mails that are not in the held list are simply
			// not found.
			list.RemoveAll(obj=>obj.Id==data.Id);
		}
		
		SendNotification("UPDATE_EMAIL",list);
		//发送消息,查看增加的飞机数量
		GlobalFunctions.SendMsg("6005");
		//领取邮件中的资源
		GlobalFunctions.SendResSyn(getResIds);
	}
	

	
}
