/*
 * Stores a firmware-download reply and sets IsError only when the reply is exactly one byte other
 * than 0x90; null, longer replies and 0x90 clear it.
 */
using static Obvivo.Comms.Core.Enums;

namespace Obvivo.Comms.Core.Drivers.ElgasII.ReadData
{
    internal class ElgasIIReadDownloadFwKeyboard84Response : IBuildableObject
    {
        public void Build(byte[] buildData)
        {
            Data = buildData;
            if (buildData != null 
                && buildData.Length==1 
                && buildData[0]!=0x90)
                IsError = true;
            else IsError = false;
        }

        public byte[] Data { get; private set; }
        public bool IsError;
    }
}
