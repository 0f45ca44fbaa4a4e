/*
 * Decodes a reply holding stack, heap and up to two CRC values, choosing the layout only from the
 * reply length. A one-byte reply becomes a NackException carrying that byte. ToString formats the
 * four values with resource format strings.
 */
using System;
using System.IO;
using Obvivo.Comms.Core.Communication;
using static Obvivo.Comms.Core.Enums;

namespace Obvivo.Comms.Core.Drivers.ElgasII.ReadData
{
    public class ElgasIIReadStackCRCResponse : IBuildableObject
    {
        /// <summary>
        /// Every successful Build overwrites all four fields, and CRCs absent from the reply are
        /// set to zero.
        /// </summary>
        public UInt32 STACK;
        public UInt32 Heap;
        public UInt32 CRC1;
        public UInt32 CRC2;

        public void Build(Byte[] buildData)
        {
            if (buildData.Length == 1)
            {
                // The single byte becomes the error code, tagged with the ReadStackCRC06 packet
                // group.
                throw new NackException(buildData[0], PacketGroup.ReadStackCRC06);
            }

            // BinaryReader always reads little-endian, whatever the host byte order.
            BinaryReader binaryReader = new BinaryReader(new MemoryStream(buildData));
            switch (buildData.Length)
            {
                // 6 bytes: a 4-byte stack and a 2-byte heap, with no CRC.
                case 6:
                    STACK = binaryReader.ReadUInt32();
                    Heap = binaryReader.ReadUInt16();
                    CRC1 = 0;
                    CRC2 = 0;
                    break;
                // 10 bytes: 4-byte stack, 2-byte heap, 4-byte CRC1.
                case 10:
                    STACK = binaryReader.ReadUInt32();
                    Heap = binaryReader.ReadUInt16();
                    CRC1 = binaryReader.ReadUInt32();
                    CRC2 = 0;
                    break;
                // 16 bytes: four 4-byte values, with the heap read at full width here.
                case 16:
                    STACK = binaryReader.ReadUInt32();
                    Heap = binaryReader.ReadUInt32();
                    CRC1 = binaryReader.ReadUInt32();
                    CRC2 = binaryReader.ReadUInt32();
                    break;
                // Any other length, including zero, throws before any field is assigned, so the
                // previous values remain.
                default:
                    throw new Exception();
            }
        }

        public override string ToString()
        {
            return MainObvivoCommsCoreResources.DRIVERS_ELGAS_II_READ_DATA_06_ELGAS_II_READ_STACK_CRC_RESPONSE_INFO5 + STACK.ToString(MainObvivoCommsCoreResources.DRIVERS_ELGAS_II_READ_DATA_06_ELGAS_II_READ_STACK_CRC_RESPONSE_HEX) +
                   MainObvivoCommsCoreResources.DRIVERS_ELGAS_II_READ_DATA_06_ELGAS_II_READ_STACK_CRC_RESPONSE_INFO6 + Heap.ToString(MainObvivoCommsCoreResources.DRIVERS_ELGAS_II_READ_DATA_06_ELGAS_II_READ_STACK_CRC_RESPONSE_HEX) +
                   MainObvivoCommsCoreResources.DRIVERS_ELGAS_II_READ_DATA_06_ELGAS_II_READ_STACK_CRC_RESPONSE_INFO7 + CRC1.ToString(MainObvivoCommsCoreResources.DRIVERS_ELGAS_II_READ_DATA_06_ELGAS_II_READ_STACK_CRC_RESPONSE_HEX5) +
                   MainObvivoCommsCoreResources.DRIVERS_ELGAS_II_READ_DATA_06_ELGAS_II_READ_STACK_CRC_RESPONSE_INFO8 + CRC2.ToString(MainObvivoCommsCoreResources.DRIVERS_ELGAS_II_READ_DATA_06_ELGAS_II_READ_STACK_CRC_RESPONSE_HEX5);
        }
    }
}
