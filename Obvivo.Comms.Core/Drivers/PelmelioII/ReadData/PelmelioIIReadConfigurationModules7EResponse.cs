/*
 * Reads the module configuration over several packets. Query builds each request from the last
 * module received so far, and Build appends the modules from each reply. Address and Size track
 * progress, which Percent reports.
 */
using System;
using System.IO;
using static Obvivo.Comms.Core.DataFabric.PARAM;

namespace Obvivo.Comms.Core.Drivers.PelmelioII.ReadData
{
    class PelmelioIIReadConfigurationModules7EResponse : IBuildableObject
    {
        public UInt32 Address { get; private set; }
        public UInt32 Size { get; private set; }
        public UInt16 MaxPacketLength { get; private set; }
        public MODULYINFO Moduly = new MODULYINFO();

        /// <summary>
        /// Clear resets the counters and the module list. The packet limit is stored separately and
        /// truncated to 16 bits.
        /// </summary>
        public PelmelioIIReadConfigurationModules7EResponse(int _MaxPacketLength)
        {
            Clear();
            MaxPacketLength = (UInt16) _MaxPacketLength;
        }

        public override string ToString()
        {
            return "size=" + Size.ToString() +
                   " [" + Percent.ToString() + "%]";
        }

        public void Clear()
        {
            Address = 0;
            Size = 0;
            Moduly = new MODULYINFO();
        }

        public void Build(byte[] buildData)
        {
            // Null replies and replies of five bytes or fewer throw. A first byte other than 1 or
            // 2 is accepted but adds nothing.
            if (buildData != null && buildData.Length > 5) //kontrola delky dat: 5+1modul=6
            {
                if (buildData[0] == 1 || buildData[0] == 2) //1-nasleduju data, 2-cteni je ukonceno vracim data
                {
                    MemoryStream stream = new MemoryStream(buildData);
                    // Module records start after a 5-byte header.
                    stream.Position = 5;
                    Moduly.Append(stream);
                    Address += (UInt32) Moduly.Moduly.Count;
                    Size = Address;
                    // While more packets follow (code 1), Size stays one above Address, so Percent
                    // stays below 100. Only code 2 makes the two equal.
                    if (buildData[0] != 2) Size++;
                }
            }
            else throw new Exception();
        }

        /// <summary>
        /// The request is 4 bytes: the type and address of the last known module, or 0xFF, 0x00
        /// before any module, then the packet limit as a UInt16 in machine byte order.
        /// </summary>
        public byte[] Query()
        {
            byte[] request = new byte[4];
            if (Moduly.Moduly?.Count > 0)
            {
                request[0] = (byte) Moduly.Moduly[Moduly.Moduly.Count - 1].Typ; //typ posledniho modulu
                request[1] = Moduly.Moduly[Moduly.Moduly.Count - 1].Address; //adresa posledniho modulu [poradove cislo modulu]
            }
            else
            {
                request[0] = 0xFF;
                request[1] = 0x00;
            }

            Buffer.BlockCopy(BitConverter.GetBytes(MaxPacketLength), 0, request, 2, sizeof(UInt16));
            return request;
        }

        /// <summary>
        /// A whole percentage of Address over Size; for example, 5 of 6 gives 83.
        /// </summary>
        public byte Percent => (byte) (100.0 * Address / Size);
    }
}
