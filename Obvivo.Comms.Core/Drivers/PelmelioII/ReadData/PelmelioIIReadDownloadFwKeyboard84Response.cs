/*
 * Keeps any reply as Data and never throws. It sets IsError only for a one-byte reply other than
 * 0x90.
 */
namespace Obvivo.Comms.Core.Drivers.PelmelioII.ReadData
{
    class PelmelioIIReadDownloadFwKeyboard84Response : IBuildableObject
    {
        public byte[] Data { get; private set; }

        public bool IsError = false;

        public void Build(byte[] buildData)
        {
            Data = buildData;
            if (buildData != null && buildData.Length == 1 && buildData[0] != 0x90) IsError = true;
            else IsError = false;
        }
    }
}
