/*
 * Reads the device parameter block in chunks and assembles it into a parameter tree. Query asks
 * for the next chunk: it sends the current Address as 4 bytes and MaxPacketLength as 2 bytes.
 * Build appends each reply to ParamStream and advances Address. After every chunk, Size is re-read
 * from the first two bytes of the data collected so far. Once Address reaches Size, the CRC is
 * checked and the stream is parsed into Param.
 */
using System;
using System.IO;
using Obvivo.Comms.Core.Communication;
using Obvivo.Comms.Core.DataFabric;
using static Obvivo.Comms.Core.DataFabric.PARAM;

namespace Obvivo.Comms.Core.Drivers.PelmelioII.ReadData
{
    public class PelmelioIIReadParameters60Response : IBuildableObject
    {
        public PelmelioIIReadParameters60Response(SYSTEMDATAKONST _ConstParam, int _MaxPacketLength)
        {
            // Clear also sets ConstParam to null, so ConstParam has to be assigned after this
            // call.
            Clear();
            MaxPacketLength = (ushort)_MaxPacketLength;
            ConstParam = _ConstParam;
        }

        public override string ToString()
        {
            return "size=" + Size + " [" + Percent + "%], pristroj=" + ConstParam?.VyrobniCisloPristroje + ", nazev=" + Param?.SystemData.NazevStanice + ", " + Param;
        }

        public void Clear()
        {
            ParamStream = new MemoryStream();
            Address = 0;
            Size = 0;
            ConstParam = null;
            Param = null;
        }

        public byte Percent
        {
            get { return (byte)(100.0 * Address / Size); }
        }

        public uint Address { get; private set; }

        public uint Size { get; private set; }

        public ushort MaxPacketLength { get; private set; }

        public MemoryStream ParamStream { get; private set; }

        public SYSTEMDATAKONST ConstParam { get; private set; }

        public TreeStructure Param { get; private set; }

        public void Build(byte[] buildData)
        {
            if (buildData.Length < 6)
                throw new Exception();
            // A first reply whose first two bytes are nonzero is stored whole. Any other reply has
            // its 6-byte header dropped first.
            if (Address == 0 && buildData[0] != 0 && buildData[1] != 0)
            {
                ParamStream.Write(buildData, 0, buildData.Length);
                Address += (uint)buildData.Length;
            }
            else
            {
                ParamStream.Write(buildData, 6, buildData.Length - 6);
                Address += (uint)(buildData.Length - 6);
            }
            // Size is re-read from the collected data after every chunk. For example, if Size is
            // 1000 and two chunks of 400 payload bytes have arrived, Address is 800 and Percent is
            // 80.
            Size = BitConverter.ToUInt16(ParamStream.ToArray(), 0);
            if (Address >= Size)
            {
                ParamStream.Position = 0;
                // On a CRC mismatch the user is asked whether to continue. Only a No answer aborts
                // with a NackException; otherwise parsing goes ahead.
                if (!PARAM.IsOkParametersCRCFromDT(ParamStream))
                    if (PARAM.CallOnUserRequest(new MyProgressChangedEventArgs(Enums.TYPEMESSAGE.ERROR_YES_NO, Enums.TYPEERRORCOMMUNICATION.ERROR_CRC_PARAMETERS, null, ResourceString.GetString("S_ERR_ERROR_CRC_PARAMETERS") + ResourceString.GetString("SPokracovat"))) == EventReturn.No)
                        throw new NackException(Enums.TYPEERRORCOMMUNICATION.ERROR_CRC_PARAMETERS, PacketGroup.ReadParameters60);
                // The CRC check reads the stream, so it is rewound again before TreeStructure
                // parses it.
                ParamStream.Position = 0;
                Param = new TreeStructure(ParamStream, ConstParam);
            }
        }

        public byte[] Query()
        {
            byte[] sendData = new byte[6];
            Buffer.BlockCopy(BitConverter.GetBytes(Address), 0, sendData, 0, 4);
            Buffer.BlockCopy(BitConverter.GetBytes(MaxPacketLength), 0, sendData, 4, 2);
            return sendData;
        }
    }
}
