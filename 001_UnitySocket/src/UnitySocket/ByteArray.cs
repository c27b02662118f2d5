/*
 * Growable byte buffer of the network layer. Writes always append at the end and never move
 * Position; reads start at Position and advance it, so BytesAvailable is what is left to read and
 * Data is exactly the bytes held. Numbers are big-endian until setIsBigORLittle(false) switches
 * this buffer to little-endian. A UTF string is a uint16 byte length followed by UTF-8 bytes.
 * Reading past the end throws, as the list it reads from does.
 */
using System;
using System.Collections.Generic;
using System.Text;

namespace UnitySocket
{
    public class ByteArray
    {
        private List<byte> m_Bytes;
        private int m_Position;
        private bool m_IsBig = true;

        public ByteArray()
        {
            m_Bytes = new List<byte>();
        }

        public ByteArray(byte[] bytes, int length)
        {
            m_Bytes = new List<byte>(length);
            WriteBytes(bytes, 0, length);
        }

        public int Position
        {
            get { return m_Position; }
            set { m_Position = value; }
        }

        public int BytesAvailable
        {
            get { return m_Bytes.Count - m_Position; }
        }

        public byte[] Data
        {
            get { return m_Bytes.ToArray(); }
        }

        public void setIsBigORLittle(bool isBig)
        {
            m_IsBig = isBig;
        }

        private void WriteNumber(ulong value, int size)
        {
            for (int i = 0; i < size; i++)
            {
                m_Bytes.Add((byte)(value >> (m_IsBig ? 8 * (size - 1 - i) : 8 * i)));
            }
        }

        private ulong ReadNumber(int size)
        {
            ulong value = 0;
            for (int i = 0; i < size; i++)
            {
                value |= (ulong)m_Bytes[m_Position + i] << (m_IsBig ? 8 * (size - 1 - i) : 8 * i);
            }
            m_Position += size;
            return value;
        }

        public void WriteByte(byte value)
        {
            m_Bytes.Add(value);
        }

        public void WriteShort(short value)
        {
            WriteNumber((ushort)value, 2);
        }

        public void WriteInt(int value)
        {
            WriteNumber((uint)value, 4);
        }

        public void WriteUInt(uint value)
        {
            WriteNumber(value, 4);
        }

        public void WriteLong(long value)
        {
            WriteNumber((ulong)value, 8);
        }

        public void WriteULong(ulong value)
        {
            WriteNumber(value, 8);
        }

        public void WriteFloat(float value)
        {
            WriteNumber(BitConverter.ToUInt32(BitConverter.GetBytes(value), 0), 4);
        }

        public void WriteBytes(byte[] bytes, int offset, int length)
        {
            for (int i = 0; i < length; i++)
            {
                m_Bytes.Add(bytes[offset + i]);
            }
        }

        public void WriteUTF(string value)
        {
            byte[] bytes = Encoding.UTF8.GetBytes(value);
            if (bytes.Length > ushort.MaxValue)
            {
                throw new ArgumentException("ByteArray: UTF string longer than 65535 bytes");
            }
            WriteNumber((ushort)bytes.Length, 2);
            WriteBytes(bytes, 0, bytes.Length);
        }

        public byte ReadByte()
        {
            return (byte)ReadNumber(1);
        }

        public uint ReadUInt()
        {
            return (uint)ReadNumber(4);
        }

        public string ReadUTF()
        {
            int length = (int)ReadNumber(2);
            string value = Encoding.UTF8.GetString(m_Bytes.GetRange(m_Position, length).ToArray());
            m_Position += length;
            return value;
        }
    }
}
