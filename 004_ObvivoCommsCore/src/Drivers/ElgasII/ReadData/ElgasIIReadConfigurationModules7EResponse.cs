/*
 * Collects module descriptions from a series of configuration replies and builds the request for
 * each next reply. Build parses modules from each reply, starting after a five-byte header, into
 * Moduly and sets Address to the running module count. Query sends the type and address of the
 * last module received, or 255 and 0 before any have arrived, followed by MaxPacketLength. Clear
 * resets the counters and the module list, and the constructor calls it before storing the length.
 */
using System;
using System.IO;
using System.Linq;
using System.Text;
using static Obvivo.Comms.Core.DataFabric.PARAM;

namespace Obvivo.Comms.Core.Drivers.ElgasII.ReadData
{
    internal class ElgasIIReadConfigurationModules7EResponse : IBuildableObject
    {
        public MODULYINFO Moduly = new MODULYINFO();
        public ElgasIIReadConfigurationModules7EResponse(int _MaxPacketLength)
        {
            Clear();
            MaxPacketLength = (ushort)_MaxPacketLength;
        }

        public override string ToString()
        {
            return "Paket ADR:" + Size + " " + Percent + "%";
        }

 

        public void Clear()
        {
            Address = 0;
            Size = 0;
            Moduly = new MODULYINFO();
        }

        public void Build(byte[] buildData)
        {
            if (buildData != null
                && buildData.Length > 5)
            {
                // Replies whose first byte is neither 1 nor 2 are ignored without error; only a
                // null buffer or one of five bytes or fewer throws.
                if (buildData[0] == 1
                    || buildData[0] == 2)
                {
                    MemoryStream ms = new MemoryStream(buildData);
                    ms.Position = 5;
                    Moduly.Append(ms);
                    Address += (uint)Moduly.Moduly.Count;
                    Size = Address;
                    // With a first byte of 1, Size stays one above Address, so Percent stays below
                    // 100. For example, 4 modules give Size 5 and 80%. With 2, the two are equal
                    // and Percent reads 100.
                    if (buildData[0] != 2)
                    {
                        var tmpSize = Size + 1;
                        Size = tmpSize;
                    }
                }
            }
            else
                throw new System.Exception();
        }

        public byte[] Query()
        {
            byte[] fileQry = new byte[4]; 
            if (Moduly.Moduly != null
                && Moduly.Moduly.Count > 0)
            {
                fileQry[0] = (byte)Moduly.Moduly[Moduly.Moduly.Count - 1].Typ;
                fileQry[1] = Moduly.Moduly[Moduly.Moduly.Count - 1].Address;
            }
            else
            {
                fileQry[0] = 255;
                fileQry[1] = 0;
            }
          
            // Bytes 2 and 3 carry MaxPacketLength in BitConverter's byte order.
            System.Buffer.BlockCopy(BitConverter.GetBytes(MaxPacketLength), 0, fileQry, 2, 2);

            return fileQry;
        }

        

        public byte Percent
        {
            get
            {
                return (byte)((100.0 * Address) / Size);
            }
        }

        public uint Address { get; private set; } = 0;

        public uint Size { get; private set; } = 0;

        public ushort MaxPacketLength { get; private set; } = 0;
    }
}
