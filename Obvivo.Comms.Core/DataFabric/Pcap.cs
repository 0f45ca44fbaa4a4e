using System.IO;

namespace Obvivo.Comms.Core.DataFabric
{
    /// <summary>
    /// libpcap file header of the communication archive: 24 bytes, read little-endian.
    /// </summary>
    public class PcapFileHeader
    {
        public uint magic;
        public ushort version_major, version_minor;
        public int thiszone;
        public uint sigfigs, snaplen, linktype;

        public PcapFileHeader(MemoryStream memStream)
        {
            BinaryReader br = new BinaryReader(memStream);
            magic = br.ReadUInt32();
            version_major = br.ReadUInt16();
            version_minor = br.ReadUInt16();
            thiszone = br.ReadInt32();
            sigfigs = br.ReadUInt32();
            snaplen = br.ReadUInt32();
            linktype = br.ReadUInt32();
        }
    }

    /// <summary>
    /// libpcap record header: 16 bytes (seconds, microseconds, captured length, packet length);
    /// the packet bytes follow it.
    /// </summary>
    public class PcapPkthdr
    {
        public uint time, usec, caplen, len;

        public PcapPkthdr(MemoryStream memStream)
        {
            BinaryReader br = new BinaryReader(memStream);
            time = br.ReadUInt32();
            usec = br.ReadUInt32();
            caplen = br.ReadUInt32();
            len = br.ReadUInt32();
        }
    }
}
