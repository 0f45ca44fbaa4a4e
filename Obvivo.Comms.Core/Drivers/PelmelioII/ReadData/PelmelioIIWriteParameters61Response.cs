/*
 * Sends a parameter array to the device in chunks. Each Query returns a 6-byte header (4-byte
 * offset, 2-byte chunk length) followed by up to MaxPacketLength data bytes, and advances Address.
 * Once everything has been sent, Query returns an empty array. Build only checks that the reply is
 * at least 6 bytes.
 */
using System;

namespace Obvivo.Comms.Core.Drivers.PelmelioII.ReadData
{
    class PelmelioIIWriteParameters61Response : IBuildableObject
    {
        public PelmelioIIWriteParameters61Response(byte[] _ParamArray, int _MaxPacketLength)
        {
            // Clear resets ArrayParam, so the supplied array must be assigned after this call.
            Clear();
            MaxPacketLength = (ushort)_MaxPacketLength;
            ArrayParam = _ParamArray;
        }

        public override string ToString()
        {
            return "size=" + ArrayParam.Length + " [" + Percent + "%]";
        }

        public void Clear()
        {
            ArrayParam = new byte[0];
            Address = 0;
        }

        public byte Percent
        {
            get { return (byte)(100.0 * Address / ArrayParam.Length); }
        }

        public uint Address { get; private set; }

        public ushort MaxPacketLength { get; private set; }

        public byte[] ArrayParam { get; private set; }


        public void Build(byte[] buildData)
        {
            if (buildData.Length < 6)
                throw new Exception();
        }

        public byte[] Query()
        {
            // An empty result means the whole array has been sent.
            if (Address >= ArrayParam.Length)
                return new byte[] { };
            // For example, a 1000-byte array with MaxPacketLength 256 is sent at offsets 0, 256,
            // 512 and 768, and the last chunk holds 232 bytes.
            int bufferCountData = (int)Math.Min(ArrayParam.Length - Address, MaxPacketLength);
            var sendData = new byte[6 + bufferCountData];
            Buffer.BlockCopy(BitConverter.GetBytes(Address), 0, sendData, 0, 4);
            // Only the first two bytes of the int's BitConverter representation are copied into
            // the length field.
            Buffer.BlockCopy(BitConverter.GetBytes(sendData.Length - 6), 0, sendData, 4, 2);
            Buffer.BlockCopy(ArrayParam, (int)Address, sendData, 6, sendData.Length - 6);
            Address += (uint)(sendData.Length - 6);
            return sendData;
        }
    }
}
