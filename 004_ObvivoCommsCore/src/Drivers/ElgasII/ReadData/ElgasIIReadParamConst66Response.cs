/*
 * Assembles the constant-parameter block from a series of replies and builds the request for each
 * next chunk. Build appends each reply's payload to ArrayConstParam and advances Address by the
 * bytes added. It then reads the total Size from the first two bytes collected, and once Address
 * reaches Size, parses the collected bytes into ConstParam. Query sends the current Address and
 * MaxPacketLength, so Query and Build alternate until ConstParam is set. Clear resets the buffer,
 * the counters and the result.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using static Obvivo.Comms.Core.DataFabric.PARAM;
using static Obvivo.Comms.Core.Enums;

namespace Obvivo.Comms.Core.Drivers.ElgasII.ReadData
{
    internal class ElgasIIReadParamConst66Response : IBuildableObject
    {
        public ElgasIIReadParamConst66Response(int _MaxPacketLength)
        {
            Clear();
            MaxPacketLength = (ushort)_MaxPacketLength;
        }

        public override string ToString()
        {
            return "Addr:" + Size + " " + Percent + "%" + " Vyr.C.Pristr: " + ConstParam?.VyrobniCisloPristroje + " Vyr.C.Desky: " + ConstParam?.VyrobniCisloDesky + " " + ConstParam;
        }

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

            // Only the first reply is taken whole, and only when its first two bytes are both
            // nonzero. Every later reply, or a first one with a zero in either byte, loses its
            // first six bytes; for example, a 100-byte reply adds 94 bytes.
            if (Address == 0
                && buildData[0] != 0
                && buildData[1] != 0)
            {
                ArrayConstParam.AddRange(buildData);
                Address += (uint)(buildData.Length);
            }
            else
            {
                ArrayConstParam.AddRange(SubArray<byte>(buildData,6, buildData.Length - 6));
                Address += (uint)(buildData.Length - 6);
            }
            // Size is re-read after every reply from the first two collected bytes, in
            // BitConverter's byte order.
            Size = BitConverter.ToUInt16(ArrayConstParam.ToArray(), 0);
            if (Address >= Size)
            {
                ConstParam = new SYSTEMDATAKONST(ArrayConstParam.ToArray());
            }

        }

        public byte[] Query()
        {
            byte[] fileQry = new byte[6]; //4 bajtová adresa + 2 bajtová velikost
            
            Buffer.BlockCopy(BitConverter.GetBytes(Address), 0, fileQry, 0, 4);
            Buffer.BlockCopy(BitConverter.GetBytes(MaxPacketLength), 0, fileQry, 4, 2);
            return fileQry;
        }

        

        public byte Percent
        {
            get
            {
                // Gives Address as a percentage of Size, truncated by the byte cast; for example,
                // 300 of 400 bytes gives 75.
                return (byte)((100.0 * Address) / Size);
            }
        }

        public uint Address { get; private set; } = 0;

        public uint Size { get; private set; } = 0;

        public ushort MaxPacketLength { get; private set; } = 0;

        public List<byte> ArrayConstParam { get; private set; } = new List<byte> { };

        public SYSTEMDATAKONST ConstParam { get; private set; }
    }
}
