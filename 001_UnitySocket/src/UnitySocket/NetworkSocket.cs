/*
 * Runs one TCP client connection on a background thread and splits the incoming byte stream into
 * length-prefixed packets. Connect stores the address and an optional 16-byte key, then starts
 * ConnectThread. ConnectThread begins a non-blocking connect and loops on Socket.Select until the
 * socket becomes writable (connected), reports an error, or has data to read. Received bytes
 * accumulate in m_Buffer, with m_CurrCount as the fill level, and RecvHandle hands each complete
 * packet to rereceiveDataHandler, decrypting it with AESDecrypt when its flag byte equals CRYPT.
 * Close sets the exit flag that the loop checks, and the connect, close and receive handlers run
 * on that worker thread.
 */
using System;
using System.Net.Sockets;
using System.Collections;
using System.IO;
using System.Security.Cryptography;
using System.Threading;

namespace UnitySocket
{
	public class NetworkSocket
    {

        /// <summary>
        /// Size of the receive buffer, and also the largest packet length RecvHandle accepts.
        /// </summary>
        private const int BUFF_SIZE = 4096;
        //包类型(1) 长度(4) 内容(...)
        private const int PACKAGE_HEAD_SIZE = 5;
        /// <summary>
        /// Passed to Socket.Select as the timeout; a negative value makes Select wait with no time
        /// limit.
        /// </summary>
        private const int CONNECT_TIME_OUT = -1;
        /// <summary>
        /// Value of a packet's fifth byte that marks its body as AES-encrypted.
        /// </summary>
        private const byte CRYPT = 1;
        private const int MAX_CYBTEXT_SIZE = 16;
        /// <summary>
        /// Receive accumulator: bytes from index 0 up to m_CurrCount have been received but not yet
        /// consumed as whole packets.
        /// </summary>
        private byte[] m_Buffer = new byte[BUFF_SIZE];
        private byte[] m_CybContent = new byte[BUFF_SIZE];
        /// <summary>
        /// Holds the 128-bit AES key used for encrypted packets; Connect fills it.
        /// </summary>
        private byte[] m_cybText = new byte[MAX_CYBTEXT_SIZE];
        public delegate void CloseHandler(NetworkSocket socket);
        public CloseHandler closeHandler;
		

        public delegate void ExceptionHandler(NetworkSocket socket, Exception e);
        public ExceptionHandler exceptionHandler;
		

        public delegate void ConnectSuccessHandler(NetworkSocket socket);
        public ConnectSuccessHandler connectSuccessHandler;

        public delegate void ConnectFailureHandler(NetworkSocket socket);
        public ConnectFailureHandler connectFailureHandler;


        /// <summary>
        /// Receives each packet body with the 5-byte header removed, already decrypted when the
        /// packet is flagged.
        /// </summary>
        public delegate void RereceiveDataHandler(byte[] bytes);
        public RereceiveDataHandler rereceiveDataHandler;



        private Socket m_socket;
        private Thread m_Thread;

        private int m_CurrCount = 0;

        /// <summary>
        /// Set once Select reports the socket writable, so the error branch can tell a dropped
        /// connection from a failed connect.
        /// </summary>
        private bool m_bConnect = false;
        /// <summary>
        /// Checked by the worker loop on each pass; Close sets it so the loop stops and a resulting
        /// exception is not reported.
        /// </summary>
        private bool m_bThreadExit = false;

        private string m_ip;
        private UInt16 m_port;

        public bool NetConnected
        {
            get { return m_bConnect; }
        }

        public void Connect(string ip, UInt16 port, byte[] cybText = null)
        {
            m_ip = (ip);
            m_port = port;

            m_socket = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
            // Lingering on with zero seconds makes Close reset the connection at once instead of
            // waiting to flush unsent data.
            m_socket.LingerState = new LingerOption(true, 0);
            m_socket.ReceiveTimeout = 5 * 1000;
            m_socket.SendTimeout = 5 * 1000;
            m_bThreadExit = false;
            // The key is copied only when exactly 16 bytes are given; otherwise m_cybText keeps
            // its earlier contents.
            if (cybText != null && cybText.Length == 16)
            {
                System.Array.Copy(cybText, 0, m_cybText, 0, 16);
            }
            m_Thread = new Thread(new ParameterizedThreadStart(ConnectThread));
            // The instance is passed as the thread argument because ConnectThread is static.
            m_Thread.Start(this);
        }

        private static void ConnectThread(System.Object obj)
        {
            NetworkSocket networkSocket = obj as NetworkSocket;
            //异步连接
            networkSocket.m_socket.Blocking = false;
            try
            {
                // In non-blocking mode Connect normally throws WouldBlock or InProgress while the
                // handshake continues. Those codes fall through to the Select loop; any other code
                // is an immediate failure.
                networkSocket.m_socket.Connect(networkSocket.m_ip, networkSocket.m_port);
            }
            catch (System.Net.Sockets.SocketException e)
            {
                if (e.SocketErrorCode != SocketError.WouldBlock && e.SocketErrorCode != SocketError.InProgress)
                {
                networkSocket.Close();
                if (networkSocket.connectFailureHandler != null)
                {
                    networkSocket.connectFailureHandler(networkSocket);
                }               
                return;
                }
            }

            //连接成功 改为同步模式
            networkSocket.m_socket.Blocking = true;
            // Select removes from each list the sockets that are not ready, so after each call a
            // non-empty list means that event happened. The read list starts empty, and the write
            // and error lists are watched first to learn how the pending connect ends.
            ArrayList readlist = new ArrayList();
            ArrayList checkWrite = new ArrayList();
            checkWrite.Add(networkSocket.m_socket);
            ArrayList checkError = new ArrayList();
            checkError.Add(networkSocket.m_socket);

            try
            {
            while (!networkSocket.m_bThreadExit)
            {
                //Socket.Select参数和内核真正通过select()交互时使用的参数完全一致
                //如果你需要保持所有socket可用, 只能使用Socket对象的Poll来循环轮训
                Socket.Select(readlist, checkWrite, checkError, CONNECT_TIME_OUT);
                // Receives into the free tail of m_Buffer, after the m_CurrCount bytes still
                // waiting; zero or fewer bytes means the peer closed.
                for (int i = 0; i < readlist.Count; i++)
                {
                    SocketError error;
                    int receivenum = (readlist[i] as Socket).Receive(networkSocket.m_Buffer, networkSocket.m_CurrCount, BUFF_SIZE - networkSocket.m_CurrCount, SocketFlags.None, out error);
                    if (receivenum <= 0)
                    {
                        networkSocket.Close();
                        if (networkSocket.closeHandler != null)
                        {
                            networkSocket.closeHandler(networkSocket);
                        }
                        return;
                    }

                    networkSocket.m_CurrCount += receivenum;
                    // Consumes every complete packet and moves any partial remainder to the start
                    // of the buffer.
                    networkSocket.RecvHandle();
                }

                //客户端异常
                if (checkError.Count > 0)
                {
                    //连接被关闭
                    if (networkSocket.m_bConnect)
                    {
                        networkSocket.Close();
                        if (networkSocket.closeHandler != null)
                        {
                            networkSocket.closeHandler(networkSocket);
                        }

                    }
                    else //连接失败
                    {
                        networkSocket.Close();
                        if (networkSocket.connectFailureHandler != null)
                        {
                            networkSocket.connectFailureHandler(networkSocket);
                        }
                    }
                    return;
                }

                //连接成功
                if (checkWrite.Count > 0 && !networkSocket.m_bConnect)
                {
                    // A connected socket stays writable, so it is taken off the write list and
                    // watched for reading instead; m_bConnect also keeps this branch from running
                    // twice.
                    checkWrite.Clear();
                    readlist.Add(networkSocket.m_socket);
                    networkSocket.m_bConnect = (true);
                    if (networkSocket.connectSuccessHandler != null)
                    {
                        networkSocket.connectSuccessHandler(networkSocket);
                    }

                }            
            }
            }
            catch (Exception e)
            {
                // An exception raised after Close has set the exit flag is dropped without a
                // handler call.
                if (!networkSocket.m_bThreadExit)
                {
                    networkSocket.Close();
                    if (networkSocket.exceptionHandler != null)
                    {
                        networkSocket.exceptionHandler(networkSocket, e);
                    }
                }
            }
        }

        /// <summary>
        /// 接受处理
        /// </summary>
        private int RecvHandle()
        {
            // Waits until at least the 5-byte header is buffered; the return value is always 0.
            if (m_CurrCount == 0)
            {
                return 0;
            }

            if (m_CurrCount < PACKAGE_HEAD_SIZE)
            {
                return 0;
            }

            //客户端通信的是大端字节序
            int lastReceiveLeng = BytesToInt(m_Buffer);
            // A length outside 5..4096 cannot be framed, so everything buffered is discarded.
            if (lastReceiveLeng > BUFF_SIZE || lastReceiveLeng < PACKAGE_HEAD_SIZE)
            {
                m_CurrCount = 0;
                return 0;
            }
            int offset = 0;
            // Each pass handles one packet starting at offset; the loop ends when fewer bytes
            // remain than the next packet's length.
            while (m_CurrCount >= lastReceiveLeng)
            {
                // A packet of exactly 5 bytes has no body and is skipped without a handler call.
                if (lastReceiveLeng > PACKAGE_HEAD_SIZE)
                {
                    // The byte after the four length bytes is the flag that decides whether the
                    // body is decrypted.
                    byte flag = m_Buffer[offset + 4];
                    byte[] content = new byte[lastReceiveLeng - PACKAGE_HEAD_SIZE];

                    Array.Copy(m_Buffer, (offset + PACKAGE_HEAD_SIZE), content, 0, lastReceiveLeng - PACKAGE_HEAD_SIZE);

                    if (flag == CRYPT)
                    {
                        if (rereceiveDataHandler != null)
                        {
                            rereceiveDataHandler(AESDecrypt(content, m_cybText));                            
                        }
                    }
                    else
                    {
                        if (rereceiveDataHandler != null)
                        {
                            rereceiveDataHandler(content);
                        }
                    }

                }

                offset += (lastReceiveLeng);
                m_CurrCount -= lastReceiveLeng;

                // The next length is read only if a full header remains. Otherwise lastReceiveLeng
                // keeps its previous value, which is at least 5, so the loop condition ends the
                // loop.
                if (m_CurrCount >= PACKAGE_HEAD_SIZE)
                {
                    lastReceiveLeng = BytesToInt(m_Buffer, offset);
                    // An invalid next length stops framing but, unlike the first check, keeps the
                    // remaining bytes.
                    if (lastReceiveLeng > BUFF_SIZE || lastReceiveLeng < PACKAGE_HEAD_SIZE)
                    {
                        break;
                    }
                }
            }

            // Shifts the unconsumed tail to index 0 so the next Receive appends after it. For
            // example, with 30 bytes buffered and one 21-byte packet, 9 bytes move from offset 21
            // to 0.
            if (m_CurrCount > 0 && offset > 0)
            {

                Array.Copy(m_Buffer, offset, m_Buffer, 0, m_CurrCount);
            }

            return 0;
        }

        #region 字节流转int
        public int BytesToInt(byte[] bytes, int nOffset = 0)    //大端字节序
        {
            // Big-endian: the byte at nOffset is most significant, so 00 00 01 00 gives 256.
            int num = (bytes[nOffset] & 0xFF) << 24
                | (bytes[nOffset + 1] & 0xFF) << 16
                | (bytes[nOffset + 2] & 0xFF) << 8
                | (bytes[nOffset + 3] & 0xFF);
            return num;
        }
        #endregion

        #region 整型转字节流
        public byte[] IntToBytes(byte[] src, int value)    //大端字节序
        {
            // Writes value into the first four bytes of src in big-endian order and returns the
            // same array.
            src[0] = (byte)((value >> 24) & 0xFF);
            src[1] = (byte)((value >> 16) & 0xFF);
            src[2] = (byte)((value >> 8) & 0xFF);
            src[3] = (byte)(value & 0xFF);
            return src;
        }
        #endregion


        /// <summary>
        /// Sends the first size bytes of the array. Only a SocketException is caught; it closes the
        /// connection and runs exceptionHandler on the caller's thread.
        /// </summary>
        public void SendMessage(byte[] bytes, int size)
        {
            try
            {
                m_socket.Send(bytes, size, SocketFlags.None);
            }
            catch (System.Net.Sockets.SocketException e)
            {
                UnityEngine.Debug.Log("socket 异常 : " + e.Message);
                Close();
                if (exceptionHandler != null)
                {
                    exceptionHandler(this, e);
                }
            }
        }

        /// <summary>
        /// Does nothing if Connect was never called. Otherwise it resets the connection state and
        /// buffer count and closes the socket, which also ends the worker loop.
        /// </summary>
        public void Close()
        {
            if (m_socket != null)
            {
                m_bConnect = false;
                m_bThreadExit = true;
                m_CurrCount = 0;
                m_socket.Close();
            }

        }

        /// <summary>
        /// Uses AES-128 in ECB mode with PKCS7 padding; strKey must be 16 bytes.
        /// </summary>
        public byte[] AESDecrypt(byte[] cipherText, byte[] strKey)
        {
            MemoryStream ms = new MemoryStream(cipherText);

            RijndaelManaged mAES = new RijndaelManaged();
            mAES.Mode = CipherMode.ECB;
            mAES.Padding = PaddingMode.PKCS7;
            mAES.KeySize = 128;
            mAES.Key = strKey;
            CryptoStream decryptStream = new CryptoStream(ms, mAES.CreateDecryptor(), CryptoStreamMode.Read);

            try
            {
                // Decrypted output is never longer than the cipher text, so this buffer is large
                // enough. The bytes that one Read call returns are copied into an array of exactly
                // that length.
                byte[] decryBuff = new byte[cipherText.Length + 32];
                int decryLen = decryptStream.Read(decryBuff, 0, cipherText.Length + 32);

                byte[] decryLenByte = new byte[decryLen];
                Array.Copy(decryBuff, 0, decryLenByte, 0, decryLen);
                return decryLenByte;
            }
            finally
            {
                decryptStream.Close();
                ms.Close();
                mAES.Clear();
            }
        }

        /// <summary>
        /// Counterpart of AESDecrypt with the same mode, padding and key size; FlushFinalBlock adds
        /// the padding block before the stream's bytes are taken.
        /// </summary>
        public byte[] AESEncrypt(byte[] Data, byte[] Key)
        {
            MemoryStream mStream = new MemoryStream();
            RijndaelManaged aes = new RijndaelManaged();
            Byte[] toEncrypt = Data;
            aes.Mode = CipherMode.ECB;
            aes.Padding = PaddingMode.PKCS7;
            aes.KeySize = 128;
            aes.Key = Key;
            CryptoStream cryptoStream = new CryptoStream(mStream, aes.CreateEncryptor(), CryptoStreamMode.Write);
            try
            {
                cryptoStream.Write(toEncrypt, 0, toEncrypt.Length);
                cryptoStream.FlushFinalBlock();
                return mStream.ToArray();
            }
            finally
            {
                cryptoStream.Close();
                mStream.Close();
                aes.Clear();
            }
        }



    }
}
