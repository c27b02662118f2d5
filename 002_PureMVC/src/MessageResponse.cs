/*
 * Holds one received message's byte stream until MessageHandler dispatches it.
 */
using UnitySocket;

public class MessageResponse
{
	public MessageResponse(ByteArray bytes)
	{
		this.bytes = bytes;
	}

	public ByteArray bytes;
}
