/*
 * Reads SCADA parameters into the scada object. Query sends 4 bytes: the number of items received
 * so far as a ushort, then the low two bytes of MaxPacketLength. Build deserializes each reply
 * into the same scada object.
 */
using System;
using System.IO;
using Obvivo.Comms.Core.DataFabric;

namespace Obvivo.Comms.Core.Drivers.PelmelioII.ReadData
{
    class ReadParametersSCADA70Response : IBuildableObject
    {
        private int MaxPacketLength;

        public SCADA scada = new SCADA();

        public ReadParametersSCADA70Response(int _MaxPacketLength)
        {
            MaxPacketLength = _MaxPacketLength;
            scada.Clear();
        }

        public override string ToString()
        {
            return scada.ToString();
        }

        public void Build(byte[] buildData)
        {
            // A reply shorter than the header length is ignored without an error.
            if (buildData.Length >= scada.Head.Delka)
                scada.Deserialize(new MemoryStream(buildData), false);
        }

        public byte[] Query()
        {
            var sendData = new byte[4];
            Buffer.BlockCopy(BitConverter.GetBytes((ushort)scada.Items.Count), 0, sendData, 0, 2);
            Buffer.BlockCopy(BitConverter.GetBytes(MaxPacketLength), 0, sendData, 2, 2);

            return sendData;
        }

        public byte Percent
        {
            get
            {
                // Once Head.Finish is 1 this returns 100. Before that it returns the item count
                // cast to a byte, not a true percentage.
                if (scada.Head.Finish == 1)
                    return 100;
                else
                    return (byte)scada.Items.Count;
            }
        }
    }
}
