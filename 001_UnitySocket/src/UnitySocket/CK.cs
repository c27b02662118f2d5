/*
 * Holds one connection-key header in memory: a version byte, three strategy bytes, then timestamp,
 * lifetime and uid as uints and a 16-byte ciphertext. DeCodeMsg.DecodeCK fills it and
 * EnCodeMsg.EncodeCK writes it, both in this same field order.
 */
namespace UnitySocket
{
    public class CK
    {
        public byte _version;          //协议版本
        public byte _head1;  //策略字节
        public byte _head2; //策略字节
        public byte _head3; //策略字节
        public uint _timeStamp;        //时间戳
        public uint _expired;           //生命期 单位(s)
        public uint _uid;               //UID
        /// <summary>
        /// Starts as a zeroed 16-byte array, and the encode and decode loops always touch exactly
        /// 16 entries.
        /// </summary>
        public byte[] _cyberText = new byte[16];       //密文


        public CK()
        {     
        }

        public CK(byte _version, byte _head1, byte _head2, byte _head3, uint _timeStamp, uint _expired, uint _uid, byte[] _cyberText)
        {
            this._version = _version;
            this._head1 = _head1;
            this._head2 = _head2;
            this._head3 = _head3;
            this._timeStamp = _timeStamp;
            this._expired = _expired;
            this._uid = _uid;
            // Stores the caller's array reference, so later changes to that array show up here;
            // EncodeCK needs it to hold at least 16 bytes.
            this._cyberText = _cyberText;
        }

        public string toString()
        {
            string str = string.Empty;
            str += "version:" + _version + "\n";
            str += "unused:" + _head1.ToString() + _head2.ToString() + _head3.ToString() + "\n";
            str += "timeStamp:" + _timeStamp + "\n";
            str += "expired:" + _expired + "\n";
            str += "uid:" + _uid + "\n";
            str += "cyberText:" + (_cyberText == null ? string.Empty : System.BitConverter.ToString(_cyberText)) + "\n";
            return str;
        }
    }
}
