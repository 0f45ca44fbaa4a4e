/*
 * Holds the raw payload of an archive read reply: Build throws a bare exception for any buffer
 * shorter than three bytes and otherwise keeps the array as given.
 */
using static Obvivo.Comms.Core.Enums;

namespace Obvivo.Comms.Core.Drivers.ElgasII.ReadData
{
    internal class ElgasIIReadArchives91Response:IBuildableObject
    {
        private byte[] _Data=new byte[0];

        public void Build(byte[] buildData)
        {
            if (buildData.Length<3)
                throw new System.Exception();
            Data=buildData;
        }

        public byte[] Data { get =>_Data; private set => _Data=value; }
    }
}
