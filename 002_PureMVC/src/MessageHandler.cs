/*
 * Drains server messages queued by Enqueue, possibly from another thread, handling one per Update
 * call. Each message becomes a notification named by its leading short. The same Update watches
 * RespondHandler for requests that waited too long and sends the player back to login.
 */
using System.Collections.Generic;
using UnitySocket;
using UnityEngine;

public class MessageHandler
{
	public static MessageHandler GetInstance()
	{
		if (MessageHandler.obj == null)
		{
			MessageHandler.obj = new MessageHandler();
		}
		return MessageHandler.obj;
	}

	public void Update()
	{
		MessageResponse messageResponse = this.Dequeue();
		if (messageResponse != null)
		{
			// Rewinds so the id is decoded from the start of the stream.
			messageResponse.bytes.Position = 0;
			GlobalFunctions.SendNotification(DeCodeMsg.DecodeShort(messageResponse.bytes).ToString(), messageResponse.bytes);
			// Any incoming message clears every pending wait, not just one with a matching id.
			RespondHandler.GetInstance().RemoveAllRespond();
		}
		if (RespondHandler.GetInstance().ExistsTimeOutMsg())
		{
			GlobalFunctions.SendTipMsg(7047, delegate()
			{
				GlobalVariables.beOffline = true;
				UIController.GetInstance().HideWindow(WindowID.WindowID_WaitPanel);
				// Before the first login the offline role is set up as a start with --offline does (EnterGame opens the login window).
				if (GlobalFunctions.GetRoleData().id <= 0) GlobalFunctions.GetProxy<GameProxy>().EnterGame();
				else GlobalFunctions.OpenPanel(WindowID.WindowID_LoginPanel, null, false);
				GlobalFunctions.SendNotification("EXCEPTION_EXIT_LEVEL");
			});
			// Clearing at once keeps the timeout tip from firing again on the next frame.
			RespondHandler.GetInstance().RemoveAllRespond();
		}
	}

	private MessageResponse Dequeue()
	{
		lock (MessageHandler.messageQueue)
		{
			if (MessageHandler.messageQueue.Count > 0)
			{
				return MessageHandler.messageQueue.Dequeue();
			}
			return null;
		}
	}

	public void Enqueue(MessageResponse msg)
	{
		lock (MessageHandler.messageQueue)
		{
			MessageHandler.messageQueue.Enqueue(msg);
		}
	}

	/// <summary>
	/// Static and locked on every access, since Enqueue and Update may run on different threads.
	/// </summary>
	private static Queue<MessageResponse> messageQueue = new Queue<MessageResponse>();

	private static MessageHandler obj;
}
