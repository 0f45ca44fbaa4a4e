/*
 * Decodes the device's stack, heap and CRC reply into four public fields, and formats them as hex
 * for logging.
 */
using System;
using System.IO;
using Obvivo.Comms.Core.Communication;

namespace Obvivo.Comms.Core.Drivers.PelmelioII.ReadData
{
    public class PelmelioIIReadStackCRCResponse : IBuildableObject
    {
        public uint STACK, Heap, CRC1, CRC2;

        public void Build(byte[] buildData)
        {
            // A single-byte reply is a negative acknowledgement, and that byte is passed on as the
            // error code.
            if (buildData.Length == 1)
                throw new NackException(buildData[0], PacketGroup.ReadStackCRC06);

            var s = new BinaryReader(new MemoryStream(buildData));
            // The reply length selects the layout: 6 and 10 byte replies use a 16-bit heap field and
            // leave the missing CRCs at zero; 16 bytes gives four 32-bit values.
            switch (buildData.Length)
            {
                // 6 bytes gives a 4-byte stack value followed by a 2-byte heap value.
                case 6:
                    STACK = s.ReadUInt32();
                    Heap = s.ReadUInt16();
                    CRC1 = 0;
                    CRC2 = 0;
                    break;
                case 10:
                    STACK = s.ReadUInt32();
                    Heap = s.ReadUInt16();
                    CRC1 = s.ReadUInt32();
                    CRC2 = 0;
                    break;
                case 16:
                    STACK = s.ReadUInt32();
                    Heap = s.ReadUInt32();
                    CRC1 = s.ReadUInt32();
                    CRC2 = s.ReadUInt32();
                    break;
                // Any other length, including an empty reply, is rejected.
                default:
                    throw new Exception();
            }
        }

        /// <summary>
        /// The heap and stack are printed as unpadded hex and both CRCs as 8 hex digits. CRC1 is
        /// labelled App and CRC2 is labelled Mtr.
        /// </summary>
        public override string ToString()
        {
            return "STACK=0x" + STACK.ToString("X") + ", Heap=0x" + Heap.ToString("X") + ", CRC(App)=0x" + CRC1.ToString("X8") + ", CRC(Mtr)=0x" + CRC2.ToString("X8");
        }
    }
}
