/*
 * Keeps the reply only when it is exactly seven bytes long. Otherwise Data is left as it was, with
 * no error.
 */
namespace Obvivo.Comms.Core.Drivers.PelmelioII.ReadData
{
    class PelmelioIIReadFwKeyboard93Response : IBuildableObject
    {
        public byte[] Data { get; private set; }

        public void Build(byte[] buildData)
        {
            if (buildData.Length == 7)
                Data = buildData;
        }
    }
}
