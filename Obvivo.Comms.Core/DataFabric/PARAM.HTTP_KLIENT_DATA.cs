/*
 * Reads and writes an HTTP client parameter record on a binary stream and exposes its raw byte
 * buffers as strings, an IP address and bit flags. Align fixes each buffer's size, and Deserialize
 * and Serialize both call it first, because the read and write lengths come from those sizes.
 * After the base class handles the common header, both methods walk the fields in the same fixed
 * order. The password buffer holds plain text in memory and is XOR-encoded only on the wire.
 */
using System.IO;
using System.Net;
using Obvivo.Comms.Core.DataFabric;

namespace Obvivo.Comms.Core.DataFabric
{
	public partial class PARAM
	{
		/// <summary>
		/// HTTP upload client record, 128 bytes long. It has the same layout as the FTP client,
		/// with a single application path instead of path and file name, and no data depth.
		/// </summary>
		public class HTTPKLIENTDATA : OBJEKTCISLODATA
		{
		    [System.Xml.Serialization.XmlIgnore]
		    public byte BitControl;
		    [System.Xml.Serialization.XmlIgnore]
		    public byte[] IPAdresaRaw;
		    [System.Xml.Serialization.XmlIgnore]
		    public byte[] UzivatelskeJmenoRaw;
		    [System.Xml.Serialization.XmlIgnore]
		    public byte[] UzivatelskeHesloRaw;
		    [System.Xml.Serialization.XmlIgnore]
		    public byte[] UzivatelskaAplikaceRaw;
		    [System.Xml.Serialization.XmlIgnore]
		    public ushort VyberHodnot;
		
		    /// <summary>
		    /// Unlike the FTP record, Deserialize never checks this length, because there is no
		    /// optional trailing field.
		    /// </summary>
		    [System.Xml.Serialization.XmlIgnore]
		    public override ushort Delka { get; internal set; } = 128;
		
		    public HTTPKLIENTDATA()
		    {
		    }
		
		    public HTTPKLIENTDATA(MemoryStream memStream, OBJEKTDATA parent, TreeStructure treeStructure) : base(
		        memStream, parent, treeStructure)
		    {
		    }
		
		    public string IPAdresa
		    {
		        // IPAddress accepts only 4- or 16-byte arrays, so this getter relies on Align or
		        // Deserialize having sized the buffer to 4 bytes.
		        get => new IPAddress(IPAdresaRaw).ToString();
		        set => IPAdresaRaw = PelmelioConvert.ParseIP(value);
		    }
		
		    public ushort IPPort { get; set; }
		    public byte FormatSouboru { get; set; }
		
		    [System.Xml.Serialization.XmlIgnore]
		    public string FormatSouboruStr => Constants.TxtPoleFormatSouboruHTTP[FormatSouboru];
		
		    // VyberHodnot
		    public bool Bit_OkamziteHodnoty
		    {
		        // Each flag is one bit of VyberHodnot. Example: instant values plus daily archive
		        // gives 1 + 4 = 5. Bits 64 and above are not touched here, but they survive a
		        // round trip because the whole ushort is written back.
		        get => EntityFabric.GetBool(VyberHodnot, 1);
		        set => VyberHodnot = EntityFabric.SetBool(VyberHodnot, 1, value);
		    }
		
		    public bool Bit_DatovyArchiv
		    {
		        get => EntityFabric.GetBool(VyberHodnot, 2);
		        set => VyberHodnot = EntityFabric.SetBool(VyberHodnot, 2, value);
		    }
		
		    public bool Bit_DenniArchiv
		    {
		        get => EntityFabric.GetBool(VyberHodnot, 4);
		        set => VyberHodnot = EntityFabric.SetBool(VyberHodnot, 4, value);
		    }
		
		    public bool Bit_LogOperaci
		    {
		        get => EntityFabric.GetBool(VyberHodnot, 8);
		        set => VyberHodnot = EntityFabric.SetBool(VyberHodnot, 8, value);
		    }
		
		    public bool Bit_CasSynchronizace
		    {
		        get => EntityFabric.GetBool(VyberHodnot, 16);
		        set => VyberHodnot = EntityFabric.SetBool(VyberHodnot, 16, value);
		    }
		
		    public bool Bit_Prikazy
		    {
		        get => EntityFabric.GetBool(VyberHodnot, 32);
		        set => VyberHodnot = EntityFabric.SetBool(VyberHodnot, 32, value);
		    }
		
		    public string UzivatelskeJmeno
		    {
		        get => GetString(UzivatelskeJmenoRaw, GetEncoding());
		        // The string is written into the existing buffer instead of replacing it, so the
		        // buffer's length, 49 bytes after Align, caps what is sent.
		        set => StringToArray(value, UzivatelskeJmenoRaw, GetEncoding());
		    }
		
		    /// <summary>
		    /// The password is excluded from XML so it is not persisted in plain text.
		    /// </summary>
		    [System.Xml.Serialization.XmlIgnore]
		    public string UzivatelskeHeslo
		    {
		        get => GetString(UzivatelskeHesloRaw, GetEncoding());
		        set => StringToArray(value, UzivatelskeHesloRaw, GetEncoding());
		    }
		
		    public string UzivatelskaAplikace
		    {
		        get => GetString(UzivatelskaAplikaceRaw, GetEncoding());
		        set => StringToArray(value, UzivatelskaAplikaceRaw, GetEncoding());
		    }
		
		    public void Align()
		    {
		        // These sizes are the wire widths used by Deserialize and Serialize, so changing
		        // one shifts every later field.
		        IPAdresaRaw = EntityFabric.Align(IPAdresaRaw, 4);
		        UzivatelskeJmenoRaw = EntityFabric.Align(UzivatelskeJmenoRaw, 49);
		        UzivatelskeHesloRaw = EntityFabric.Align(UzivatelskeHesloRaw, 17);
		        UzivatelskaAplikaceRaw = EntityFabric.Align(UzivatelskaAplikaceRaw, 41);
		    }
		
		    public override long Deserialize(MemoryStream memStream)
		    {
		        var binaryReader = new BinaryReader(memStream);
		        Align();
		        // The header is read from the shared stream first, and the reader below continues
		        // from where it stops.
		        base.Deserialize(memStream);
		        BitControl = binaryReader.ReadByte();
		        // This class's Align does not size OznaceniRaw, so its length comes from the base
		        // class.
		        OznaceniRaw = binaryReader.ReadBytes(OznaceniRaw.Length);
		        IPAdresaRaw = binaryReader.ReadBytes(IPAdresaRaw.Length);
		        IPPort = binaryReader.ReadUInt16();
		        UzivatelskeJmenoRaw = binaryReader.ReadBytes(UzivatelskeJmenoRaw.Length);
		        UzivatelskeHesloRaw = binaryReader.ReadBytes(UzivatelskeHesloRaw.Length);
		        UzivatelskaAplikaceRaw = binaryReader.ReadBytes(UzivatelskaAplikaceRaw.Length);
		        FormatSouboru = binaryReader.ReadByte();
		        // VyberHodnot is the last field, so the returned position marks the end of this
		        // record.
		        VyberHodnot = binaryReader.ReadUInt16();
		
		        // The password buffer is XOR-decoded after reading, so the string property returns
		        // plain text.
		        XorujUZIVATELSKE(UzivatelskeHesloRaw, UzivatelskeHesloRaw.Length);
		
		        return memStream.Position;
		    }
		
		    public override MemoryStream Serialize(MemoryStream memStream)
		    {
		        var binaryWriter = new BinaryWriter(memStream);
		        Align();
		        // Encoded in place only for the duration of the write. The second call below
		        // restores plain text, so an exception between the two calls leaves the password
		        // encoded.
		        XorujUZIVATELSKE(UzivatelskeHesloRaw, UzivatelskeHesloRaw.Length);
		        // The header is written after the password is encoded, but that order does not
		        // affect the header bytes.
		        base.Serialize(memStream);
		        binaryWriter.Write(BitControl);
		        binaryWriter.Write(OznaceniRaw);
		        binaryWriter.Write(IPAdresaRaw);
		        binaryWriter.Write(IPPort);
		        binaryWriter.Write(UzivatelskeJmenoRaw);
		        binaryWriter.Write(UzivatelskeHesloRaw);
		        binaryWriter.Write(UzivatelskaAplikaceRaw);
		        binaryWriter.Write(FormatSouboru);
		        binaryWriter.Write(VyberHodnot);
		
		        // Runs only after the last field, once the stream holds the whole record.
		        ZapisDelku(memStream);
		
		        XorujUZIVATELSKE(UzivatelskeHesloRaw, UzivatelskeHesloRaw.Length);
		        // The same stream instance that was passed in is returned, now positioned after
		        // this record.
		        return memStream;
		    }
		}
	}
}
