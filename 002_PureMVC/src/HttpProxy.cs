/*
 * Sends client messages through an HttpHandler and queues the replies. InitHttp must run before
 * any send, since it creates the handler and hooks its receive and error callbacks. The object
 * overload of SendMsg encodes the payload by runtime type. The ByteArray overload frames it as a
 * short message id, then the role id when there is one, then the payload. Replies longer than two
 * bytes become MessageResponse entries on the MessageHandler queue.
 */
using System;
using UnityEngine;
using System.Collections;
using PureMVC.Patterns;
using UnitySocket;

public class HttpProxy : Proxy
{
    public static string Proxy_Name = "HttpProxy";

    public HttpProxy() : base(Proxy_Name)
    {

    }

    private HttpHandler httphandler;

    private int kb;

    public void InitHttp(string url)
    {
        httphandler = new HttpHandler(url);
        httphandler.rereceiveDataHandler += RereceiveData;
        httphandler.exceptionHandler += ExceptionHandler;
    }

    /// <summary>
    /// 回调
    /// </summary>
    /// <param name="bytes"></param>
    private void RereceiveData(byte[] bytes)
    {
        ByteArray byteArray = new ByteArray(bytes,bytes.Length);

        // Replies of two bytes or fewer are dropped without being queued.
        if (byteArray.BytesAvailable > 2)
            MessageHandler.GetInstance().Enqueue(new MessageResponse(byteArray));
    }

    public void SendMsg(string msgId, object obj)
    {
        //两个字节
        ByteArray byteArray = new ByteArray();
        // A null obj leaves the payload empty, so only the header is sent.
        if (obj != null)
        {
            //注意：list属于IList   不能随意写，由于case生成会强制编译成非引用类型，下次生成记得对比
            if (obj is ulong)
                EnCodeMsg.EncodeULong(byteArray, (ulong)obj);
            else if (obj is long)
                EnCodeMsg.EncodeLong(byteArray, (long)obj);
            else if (obj is short)
                EnCodeMsg.EncodeShort(byteArray, (short)obj);
            else if (obj is Int32)
                EnCodeMsg.EncodeInt(byteArray, (Int32)obj);
            else if (obj is uint)
                EnCodeMsg.EncodeUInt(byteArray, (uint)obj);
            else if (obj is byte)
                EnCodeMsg.EncodeByte(byteArray, (byte)obj);
            else if (obj is string)
                EnCodeMsg.EncodeString(byteArray, (string)obj);
            else if (obj is System.Collections.Generic.List<Int32>)
            {
                // This branch comes before the IList one, so an int list is written as a byte
                // count followed by plain ints. Other lists go through NetTools element by
                // element.
                System.Collections.Generic.List<Int32> list = (System.Collections.Generic.List<Int32>)obj;
                // The count is cast to one byte, so only counts up to 255 are kept intact; 300 is
                // written as 44.
                EnCodeMsg.EncodeByte(byteArray, (byte)list.Count);
                for (int j = 0; j < list.Count; ++j)
                {
                    Int32 data = list[j];
                    EnCodeMsg.EncodeInt(byteArray, data);
                }
            }
            else if (obj is System.Collections.IList)
            {
                System.Collections.IList list = (System.Collections.IList)obj;
                EnCodeMsg.EncodeByte(byteArray, (byte)list.Count);
                for (int j = 0; j < list.Count; ++j)
                {
                    object data = list[j];
                    ByteArray tmpByte = NetTools.GetByteArray(data);
                    byteArray.WriteBytes(tmpByte.Data, 0, tmpByte.BytesAvailable);
                }
            }
            else if (obj is object)
            {
                // The test obj is object holds for every non-null value, so any other type lands
                // here and byteArray is replaced by NetTools' encoding.
                byteArray = NetTools.GetByteArray(obj);
            }
        }
        SendMsg(msgId, byteArray);
    }

    public void SendMsg(string msgId, ByteArray bytes)
    {
        //两个字节
        short _msgId = Int16.Parse(msgId);

        // When AddRespond returns true, nothing is sent.
        if (RespondHandler.GetInstance().AddRespond(_msgId))
            return;

        ByteArray byteArray = new ByteArray();
        byteArray.WriteShort(_msgId);
        // Message 1001 never carries the role id. Other messages carry it only when role data
        // exists and its id is above 0.
        if (msgId != "1001")
        {
            long tmpid = GlobalFunctions.GetRoleData() == null ? 0 : GlobalFunctions.GetRoleData().id;
            if (tmpid > 0)
            {
                byteArray.WriteLong(tmpid);
            }
        }

        if (bytes.BytesAvailable > 0)
            byteArray.WriteBytes(bytes.Data, 0, bytes.BytesAvailable);

        httphandler.SendMessage(byteArray.Data);//不能把数据进行保存，只有在成功操作后再进行保存
    }

    /// <summary>
    /// 处理异常
    /// </summary>
    /// <param name="ex"></param>
    private void ExceptionHandler(System.Net.WebException ex)
    {
        if (ex != null)
        {
            Debug.LogError("断开连接!" + ex.ToString());
        }
    }
}
