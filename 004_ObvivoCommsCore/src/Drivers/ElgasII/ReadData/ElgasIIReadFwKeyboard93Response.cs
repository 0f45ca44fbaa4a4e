/*
 * Keeps a keyboard firmware reply only when it is exactly seven bytes long; any other length
 * leaves Data as it was.
 */
using static Obvivo.Comms.Core.Enums;

namespace Obvivo.Comms.Core.Drivers.ElgasII.ReadData
{
    internal class ElgasIIReadFwKeyboard93Response : IBuildableObject
    {
        public void Build(byte[] buildData)
        {
            if(buildData.Length==7)
            Data = buildData;
        }

        public byte[] Data { get; private set; }
    }
}
