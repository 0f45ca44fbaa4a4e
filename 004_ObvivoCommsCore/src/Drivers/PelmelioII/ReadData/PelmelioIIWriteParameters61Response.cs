/*
 * Cuts a parameter byte array into write packets and tracks progress. Each packet starts with a
 * four-byte offset and a two-byte data length, followed by at most MaxPacketLength data bytes.
 * Query advances the Address cursor with each call, and Percent reports how far that cursor has
 * moved through the array. The caller builds the object with the array, then calls Query until it
 * returns an empty array. Build only checks that each reply is at least six bytes.
 */
using System;
using System.Linq;
using System.Text;

namespace Obvivo.Comms.Core.Drivers.PelmelioII.ReadData
{
    class PelmelioIIWriteParameters61Response : IBuildableObject
    {
        private uint m_Address;
        public uint Address
        {
            get { return m_Address; }
            private set { m_Address = value; }
        }

        private ushort m_MaxPacketLength;
        public ushort MaxPacketLength
        {
            get { return m_MaxPacketLength; }
            private set { m_MaxPacketLength = value; }
        }

        private byte[] m_ArrayParam;
        public byte[] ArrayParam
        {
            get { return m_ArrayParam; }
            private set { m_ArrayParam = value; }
        }

        /// <summary>
        /// Clear runs first, so the Address cursor starts at 0 before the array is attached.
        /// </summary>
        public PelmelioIIWriteParameters61Response(byte[] _ParamArray, int _MaxPacketLength)
        {
            Clear();
            MaxPacketLength = (ushort)_MaxPacketLength;
            ArrayParam = _ParamArray;
        }

        public override string ToString()
        {
            return "<ADDR>" + ArrayParam.Length + "</ADDR><MAXLEN>" + MaxPacketLength +  "</MAXLEN><PERCENT>" + Percent + "</PERCENT>";
        }

        public void Clear()
        {
            ArrayParam = new byte[0];
            Address = 0;
        }

        #region IBuildableObject Members

        public void Build(byte[] buildData)
        {
            if (buildData.Length < 6)
                throw new Exception();
        }

        #endregion

        public byte[] Query()
        {
            // An empty array marks that every byte has been handed out.
            if (Address >= ArrayParam.Length)
                return new byte[] { };
            // With a 10-byte array and a maximum of 4, successive calls give 4, 4 and then 2 data
            // bytes, so the packets are 10, 10 and 8 bytes long.
            byte[] Packet = new byte[6 + Math.Min(ArrayParam.Length - (int)Address, MaxPacketLength)];
            // BitConverter writes in the platform's byte order, which is little-endian on x86.
            Buffer.BlockCopy(BitConverter.GetBytes(Address), 0, Packet, 0, 4);
            // Only the low two bytes of the int length are copied.
            Buffer.BlockCopy(BitConverter.GetBytes(Packet.Length - 6), 0, Packet, 4, 2);
            Buffer.BlockCopy(ArrayParam, (int)Address, Packet, 6, Packet.Length - 6);
            // The cursor moves past the bytes just copied, so the next call continues where this
            // one ended.
            Address += (uint)(Packet.Length - 6);
            return Packet;
        }

        public Byte Percent 
        {
            get 
            {
                // For example, Address 8 of a 10-byte array gives 80.
                Byte percent = (Byte)(100d * Address / ArrayParam.Length);
                return percent; 
            }
        }
    }
}
