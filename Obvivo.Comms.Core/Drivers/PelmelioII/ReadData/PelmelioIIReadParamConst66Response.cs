/*
 * Collects the constant parameters over several packets. Query asks for the next chunk starting at
 * the current Address, and Build appends each reply's payload. Once Address reaches the size held
 * in the buffer's first two bytes, the whole buffer is parsed into SYSTEMDATAKONST.
 */
using System;
using System.Collections.Generic;
using static Obvivo.Comms.Core.DataFabric.PARAM;

namespace Obvivo.Comms.Core.Drivers.PelmelioII.ReadData
{
    class PelmelioIIReadParamConst66Response : IBuildableObject
    {
        public UInt16 MaxPacketLength { get; private set; }
        public UInt32 Address { get; private set; }
        public UInt32 Size { get; private set; }
        /// <summary>
        /// Kostantni parametry cidel
        /// </summary>
        public List<byte> ArrayConstParam { get; private set; }
        /// <summary>
        /// Vcetne parametru cidel
        /// </summary>
        public SYSTEMDATAKONST ConstParam { get; private set; }

        public PelmelioIIReadParamConst66Response(int _MaxPacketLength)
        {
            Clear();
            MaxPacketLength = (UInt16)_MaxPacketLength;
        }

        public override string ToString()
        {
            return "size=" + Size.ToString() +
                   " [" + Percent.ToString() + "%], pristroj=" + ConstParam?.VyrobniCisloPristroje.ToString() +
                   ", deska=" + ConstParam?.VyrobniCisloDesky.ToString() + ", " + ConstParam?.ToString();
        }

        /// <summary>
        /// Resets the buffer, the counters and the parsed result. Build appends to the buffer and
        /// to Address, so a new read needs a fresh start; the constructor calls this.
        /// </summary>
        public void Clear()
        {
            ArrayConstParam = new List<byte>();
            Address = 0;
            Size = 0;
            ConstParam = null;
        }

        public void Build(byte[] buildData)
        {
            if (buildData.Length < 6)
                throw new Exception();
            // The first reply is taken whole when both of its first two bytes are non-zero.
            // Otherwise, and for every later reply, a 6-byte header is dropped first.
            if (Address == 0 && buildData[0] != 0 && buildData[1] != 0)
            {
                //verze novejch CPU
                ArrayConstParam.AddRange(buildData);
                Address = Address + (UInt32)(buildData.Length);
            }
            else
            {
                //verze starych CPU
                ArrayConstParam.AddRange(Enums.SubArray(buildData, 6, buildData.Length - 6));
                Address = Address + (UInt32)(buildData.Length - 6);
            }
            // Size is read again on each call from bytes 0 and 1 of the collected buffer. Example:
            // on a little-endian machine a buffer starting 0x20, 0x01 gives 288, so Address must
            // reach 288 before parsing happens.
            Size = BitConverter.ToUInt16(ArrayConstParam.ToArray(), 0);
            if (Address >= Size)
                ConstParam = new SYSTEMDATAKONST(ArrayConstParam.ToArray());
        }

        /// <summary>
        /// The request is Address as 4 bytes followed by the packet limit as 2 bytes, both in
        /// machine byte order.
        /// </summary>
        public byte[] Query()
        {
            //dotaz na cteni dat
            byte[] q = new byte[6];
            Buffer.BlockCopy(BitConverter.GetBytes(Address), 0, q, 0, sizeof(UInt32));
            Buffer.BlockCopy(BitConverter.GetBytes(MaxPacketLength), 0, q, 4, sizeof(UInt16));
            return q;
        }

        /// <summary>
        /// A whole percentage; for example, Address 144 of Size 288 gives 50.
        /// </summary>
        public byte Percent => (byte)(100.0 * Address / Size);
    }
}
