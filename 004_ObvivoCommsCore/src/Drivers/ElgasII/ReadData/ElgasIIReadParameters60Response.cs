/*
 * Assembles a parameter image that the device sends over several packets. Each payload is appended
 * to a memory stream until the stored byte count reaches the total size held in the image's first
 * two bytes. Query builds each request from the current offset and packet limit, Build consumes
 * the reply, and Percent reports progress between the two. Once the image is complete, its CRC is
 * checked, and the user may choose to go on despite a mismatch. The stream is then parsed into a
 * TreeStructure together with the constant system data.
 */
using System;
using System.IO;
using static Obvivo.Comms.Core.DataFabric.PARAM;
using Obvivo.Comms.Core.Communication;
using static Obvivo.Comms.Core.Enums;
using Obvivo.Comms.Core.DataFabric;

namespace Obvivo.Comms.Core.Drivers.ElgasII.ReadData
{
    public class ElgasIIReadParameters60Response : IBuildableObject
    {
        /// <summary>
        /// Clear must run first because it resets ConstParam to null, so the assignment after it
        /// keeps the supplied value. The ushort cast keeps only the low 16 bits of
        /// _MaxPacketLength.
        /// </summary>
        public ElgasIIReadParameters60Response(SYSTEMDATAKONST _ConstParam, int _MaxPacketLength)
        {
            Clear();
            MaxPacketLength = (ushort)_MaxPacketLength;
            ConstParam = _ConstParam;
        }

        public override string ToString()
        {
            return MainObvivoCommsCoreResources.DRIVERS_ELGAS_II_READ_DATA_60_ELGAS_II_READ_PARAMETERS_6_0_RESPONSE_ADDRESS +
                 Size + MainObvivoCommsCoreResources.DRIVERS_ELGAS_II_READ_DATA_60_ELGAS_II_READ_PARAMETERS_6_0_RESPONSE_PERCENTS + Percent +
                 MainObvivoCommsCoreResources.DRIVERS_ELGAS_II_READ_DATA_60_ELGAS_II_READ_PARAMETERS_6_0_RESPONSE_NR_DEV + ConstParam?.VyrobniCisloPristroje +
                  MainObvivoCommsCoreResources.DRIVERS_ELGAS_II_READ_DATA_60_ELGAS_II_READ_PARAMETERS_6_0_RESPONSE_STATION_NAME + Param?.SystemData.NazevStanice +
                  MainObvivoCommsCoreResources.DRIVERS_ELGAS_II_READ_DATA_60_ELGAS_II_READ_PARAMETERS_6_0_RESPONSE_PARAM_CLEAR_DATA +
                  Param?.ToString();
        }

        /// <summary>
        /// Restarts the transfer at offset zero with an empty stream. It also drops ConstParam, so
        /// a later parse after Clear hands null to TreeStructure.
        /// </summary>
        public void Clear()
        {
            ParamStream = new MemoryStream();
            Address = 0;
            Size = 0;
            ConstParam = null;
            Param = null;
        }

        public void Build(Byte[] buildData)
        {
            // Rejecting packets under 6 bytes also keeps the 6-byte skip below from going
            // negative.
            if (buildData.Length < 6)
            {
                throw new Exception();
            }

            // A first packet whose first two bytes are both nonzero is stored whole. Every other
            // packet, including a first one starting with a zero byte, loses its first 6 bytes.
            // Address counts only stored bytes, so it is also the offset for the next Query.
            if (Address == 0 && buildData[0] != 0 && buildData[1] != 0)
            {
                ParamStream.Write(buildData, 0, buildData.Length);
                Address = Address + (uint)buildData.Length;
            }
            else
            {
                ParamStream.Write(buildData, 6, buildData.Length - 6);
                Address = Address + (uint)(buildData.Length - 6);
            }

            // Size is re-read from the first two stored bytes in machine byte order. For example,
            // stored bytes 0x00 0x04 give 1024 on a little-endian host.
            Size = BitConverter.ToUInt16(ParamStream.ToArray(), 0);
            if (Address >= Size)
            {
                // The stream is rewound here and again before parsing, because the CRC check reads
                // from the current position.
                ParamStream.Position = 0;
                if (!PARAM.IsOkParametersCRCFromDT(this.ParamStream))
                {
                    // On a CRC mismatch, only a No answer aborts with NackException. Any other
                    // answer parses the data anyway.
                    if (PARAM.CallOnUserRequest(new MyProgressChangedEventArgs(TYPEMESSAGE.ERROR_YES_NO, TYPEERRORCOMMUNICATION.ERROR_CRC_PARAMETERS, null, ResourceString.GetString(MainObvivoCommsCoreResources.DRIVERS_ELGAS_II_MSG1) + ResourceString.GetString(MainObvivoCommsCoreResources.DRIVERS_ELGAS_II_MSG2))) == EventReturn.No)
                    {
                        throw new NackException(TYPEERRORCOMMUNICATION.ERROR_CRC_PARAMETERS, PacketGroup.ReadParameters60);
                    }
                }
                ParamStream.Position = 0;
                Param = new TreeStructure(this.ParamStream, this.ConstParam);
            }
        }

        /// <summary>
        /// Example: Address 512 and MaxPacketLength 256 give 00 02 00 00 00 01 on a little-endian
        /// host.
        /// </summary>
        public Byte[] Query()
        {
            Byte[] data = new Byte[6];
            Byte[] d = data;
            Buffer.BlockCopy(BitConverter.GetBytes(Address), 0, d, 0, 4);
            Buffer.BlockCopy(BitConverter.GetBytes(MaxPacketLength), 0, d, 4, 2);
            return d;
        }

        public Byte Percent
        {
            get
            {
                // Example: Address 300 and Size 1200 give 25.
                Byte percent = (Byte)(100.0 * Address / Size);
                return percent;
            }
        }

        public UInt32 Address
        {
            get;
            private set;
        }

        public UInt32 Size
        {
            get;
            private set;
        }

        public UInt16 MaxPacketLength
        {
            get;
            private set;
        }

        public MemoryStream ParamStream
        {
            get;
            private set;
        }

        public SYSTEMDATAKONST ConstParam
        {
            get;
            private set;
        }

        public TreeStructure Param
        {
            get;
            private set;
        }
    }
}
