using System.IO;

namespace Obvivo.Comms.Core.Drivers.PelmelioII.ReadData
{
    /// <summary>
    /// Reply to group 0x75: status byte, command byte and, for a written block (6 bytes), the block address.
    /// </summary>
    public class RemoteDownloadAnswer
    {
        public uint? adresa;

        public RemoteDownloadAnswer(MemoryStream data)
        {
            if (data.Length >= 6)
            {
                data.Position = 2;
                adresa = new BinaryReader(data).ReadUInt32();
            }
        }
    }
}
