/*
 * FTPKLIENTDATA holds the settings of an FTP upload client and moves them to and from a binary
 * record of declared length 169. Fixed-size raw buffers hold the address, user name, password,
 * path and file name, with string properties converting them through GetEncoding; XML sees those
 * properties, not the raw fields. Flags live in BitControl and in the VyberHodnot mask, and the
 * data depth is a single count of seconds exposed as day, hour, minute and second parts. Align
 * must run before buffers are read or written, and the password buffer goes through
 * XorujUZIVATELSKE around every read and write.
 */
using System.IO;
using System.Net;
using Obvivo.Comms.Core.DataFabric;

namespace Obvivo.Comms.Core.DataFabric
{
	public partial class PARAM
	{
		public class FTPKLIENTDATA : OBJEKTCISLODATA
		{
		    /// <summary>
		    /// Raw fields are excluded from XML; the string and numeric properties below carry
		    /// their values instead.
		    /// </summary>
		    [System.Xml.Serialization.XmlIgnore] public byte BitControl;
		    [System.Xml.Serialization.XmlIgnore] public byte[] IPAdresaRaw;
		    [System.Xml.Serialization.XmlIgnore] public byte[] UzivatelskeJmenoRaw;
		    [System.Xml.Serialization.XmlIgnore] public byte[] UzivatelskeHesloRaw;
		    [System.Xml.Serialization.XmlIgnore] public byte[] CestaRaw;
		    [System.Xml.Serialization.XmlIgnore] public byte[] NazevSouboruRaw;
		    /// <summary>
		    /// Selection mask for values and archives; the six Bit_ properties that use it each own
		    /// one bit.
		    /// </summary>
		    [System.Xml.Serialization.XmlIgnore] public ushort VyberHodnot;
		    /// <summary>
		    /// Data depth in seconds, split into parts by the Depth_ properties.
		    /// </summary>
		    [System.Xml.Serialization.XmlIgnore] public uint HloubkaDat;
		
		    [System.Xml.Serialization.XmlIgnore] public override ushort Delka { get; internal set; } = 169;
		
		    public FTPKLIENTDATA()
		    {
		    }
		
		    public FTPKLIENTDATA(MemoryStream memStream, OBJEKTDATA parent, TreeStructure treeStructure) : base(memStream,
		        parent, treeStructure)
		    {
		    }
		
		    public string IPAdresa
		    {
		        // IPAddress accepts only a 4- or 16-byte array, so this relies on IPAdresaRaw
		        // holding its aligned 4 bytes, which format as dotted IPv4 text.
		        get => new IPAddress(IPAdresaRaw).ToString();
		        set => IPAdresaRaw = PelmelioConvert.ParseIP(value);
		    }
		
		    public ushort IPPort { get; set; }
		    public byte FormatSouboru { get; set; }
		
		    [System.Xml.Serialization.XmlIgnore]
		    public string FormatsouboruStr => Constants.TxtPoleFormatSouboruFTP[FormatSouboru];
		
		    /// <summary>
		    /// Whole days of HloubkaDat; for example 93784 s reads as 1 day, 2 hours, 3 minutes and
		    /// 4 seconds across the four getters. The byte cast keeps only the low eight bits, so
		    /// more than 255 days wraps.
		    /// </summary>
		    public byte Depth_Day // ve dnech
		    {
		        get => (byte) (HloubkaDat / 86400);
		        // Each setter rebuilds HloubkaDat from its new part plus the other three parts as
		        // the getters currently return them, so the rest of the depth is kept.
		        set => HloubkaDat = (uint) (value * 86400 + Depth_Hour * 3600 + Depth_Minute * 60 + Depth_Second);
		    }
		
		    public byte Depth_Hour // v hodinach
		    {
		        get => (byte) (HloubkaDat / 3600 % 24);
		        // The hour is not reduced modulo 24: with 1 day, 3 min, 4 s, setting 30 hours
		        // gives 194584 s, which then reads as 2 days and 6 hours.
		        set => HloubkaDat = (uint) (Depth_Day * 86400 + value * 3600 + Depth_Minute * 60 + Depth_Second);
		    }
		
		    public byte Depth_Minute // v minutach
		    {
		        get => (byte) (HloubkaDat % 3600 / 60);
		        // Minutes are reduced modulo 60, so 75 stores 15 minutes and the extra hour is
		        // dropped; the seconds setter does the same.
		        set => HloubkaDat = (uint) (Depth_Day * 86400 + Depth_Hour * 3600 + value % 60 * 60 + Depth_Second);
		    }
		
		    public byte Depth_Second // v sekundach
		    {
		        get => (byte) (HloubkaDat % 60);
		        set => HloubkaDat = (uint) (Depth_Day * 86400 + Depth_Hour * 3600 + Depth_Minute * 60 + value % 60);
		    }
		
		    public byte FormatStruktury
		    {
		        get => (byte) EntityFabric.GetBit(BitControl, 14);
		        set => BitControl = (byte) EntityFabric.SetBit(BitControl, 14, value);
		    }
		
		    public string UzivatelskeJmeno
		    {
		        get => GetString(UzivatelskeJmenoRaw, GetEncoding());
		        set => StringToArray(value, UzivatelskeJmenoRaw, GetEncoding());
		    }
		
		    /// <summary>
		    /// Unlike the other text fields, the password is left out of XML output.
		    /// </summary>
		    [System.Xml.Serialization.XmlIgnore]
		    public string UzivatelskeHeslo
		    {
		        // Decodes the buffer as held in memory, that is after the XorujUZIVATELSKE pass
		        // made at the end of Deserialize.
		        get => GetString(UzivatelskeHesloRaw, GetEncoding());
		        set => StringToArray(value, UzivatelskeHesloRaw, GetEncoding());
		    }
		
		    public string Cesta
		    {
		        get => GetString(CestaRaw, GetEncoding());
		        set => StringToArray(value, CestaRaw, GetEncoding());
		    }
		
		    public string NazevSouboru
		    {
		        get => GetString(NazevSouboruRaw, GetEncoding());
		        set => StringToArray(value, NazevSouboruRaw, GetEncoding());
		    }
		
		    [System.Xml.Serialization.XmlIgnore]
		    public string FormatStrukturyStr
		    {
		        // Converts FormatStruktury to and from its text in TxtPoleFormatStrukturyFTP
		        // through ResourceString.
		        get => ResourceString.GetStringPole(Constants.TxtPoleFormatStrukturyFTP, FormatStruktury);
		        set => FormatStruktury = ResourceString.GetIdArray(value, Constants.TxtPoleFormatStrukturyFTP);
		    }
		
		    public bool Bit_CasVeJmene
		    {
		        // Uses mask 1 of BitControl; the value and archive choices below use VyberHodnot
		        // instead.
		        get => EntityFabric.GetBool(BitControl, 1);
		        set => BitControl = EntityFabric.SetBool(BitControl, 1, value);
		    }
		
		    public bool Bit_OkamziteHodnoty
		    {
		        // VyberHodnot flags use masks 1, 2, 4, 8, 16 and 32, one bit each, so any
		        // combination of the six selections can be stored.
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
		
		    public bool Bit_MesicniArchiv
		    {
		        get => EntityFabric.GetBool(VyberHodnot, 8);
		        set => VyberHodnot = EntityFabric.SetBool(VyberHodnot, 8, value);
		    }
		
		    public bool Bit_FakturacniArchiv
		    {
		        get => EntityFabric.GetBool(VyberHodnot, 16);
		        set => VyberHodnot = EntityFabric.SetBool(VyberHodnot, 16, value);
		    }
		
		    public bool Bit_BinarniArchiv
		    {
		        get => EntityFabric.GetBool(VyberHodnot, 32);
		        set => VyberHodnot = EntityFabric.SetBool(VyberHodnot, 32, value);
		    }
		
		    /// <summary>
		    /// Sets the buffer sizes that drive both the ReadBytes counts and the written lengths:
		    /// 4, 49, 17, 41 and 41 bytes.
		    /// </summary>
		    public void Align()
		    {
		        IPAdresaRaw = EntityFabric.Align(IPAdresaRaw, 4);
		        UzivatelskeJmenoRaw = EntityFabric.Align(UzivatelskeJmenoRaw, 49);
		        UzivatelskeHesloRaw = EntityFabric.Align(UzivatelskeHesloRaw, 17);
		        CestaRaw = EntityFabric.Align(CestaRaw, 41);
		        NazevSouboruRaw = EntityFabric.Align(NazevSouboruRaw, 41);
		    }
		
		    public override long Deserialize(MemoryStream memStream)
		    {
		        var binaryReader = new BinaryReader(memStream);
		        // Align must come first because the read counts below are the current buffer
		        // lengths.
		        Align();
		        base.Deserialize(memStream);
		        BitControl = binaryReader.ReadByte();
		        OznaceniRaw = binaryReader.ReadBytes(OznaceniRaw.Length);
		        IPAdresaRaw = binaryReader.ReadBytes(IPAdresaRaw.Length);
		        IPPort = binaryReader.ReadUInt16();
		        UzivatelskeJmenoRaw = binaryReader.ReadBytes(UzivatelskeJmenoRaw.Length);
		        UzivatelskeHesloRaw = binaryReader.ReadBytes(UzivatelskeHesloRaw.Length);
		        CestaRaw = binaryReader.ReadBytes(CestaRaw.Length);
		        NazevSouboruRaw = binaryReader.ReadBytes(NazevSouboruRaw.Length);
		        FormatSouboru = binaryReader.ReadByte();
		        VyberHodnot = binaryReader.ReadUInt16();
		
		        // HloubkaDat is read only while the bytes consumed since StartPosition are still
		        // fewer than Delka, so a record that ends before this field leaves HloubkaDat at
		        // its previous value.
		        if (memStream.Position - StartPosition < Delka)
		        {
		            HloubkaDat = binaryReader.ReadUInt32();
		        }
		
		        // The password buffer is transformed in place after reading, so
		        // UzivatelskeHesloRaw does not keep the bytes exactly as received.
		        XorujUZIVATELSKE(UzivatelskeHesloRaw, UzivatelskeHesloRaw.Length);
		
		        return memStream.Position;
		    }
		
		    public override MemoryStream Serialize(MemoryStream memStream)
		    {
		        var binaryWriter = new BinaryWriter(memStream);
		        Align();
		        // The transform follows Align, which may assign a new array, so it acts on the
		        // buffer that is then written.
		        XorujUZIVATELSKE(UzivatelskeHesloRaw, UzivatelskeHesloRaw.Length);
		        base.Serialize(memStream);
		        binaryWriter.Write(BitControl);
		        binaryWriter.Write(OznaceniRaw);
		        binaryWriter.Write(IPAdresaRaw);
		        binaryWriter.Write(IPPort);
		        binaryWriter.Write(UzivatelskeJmenoRaw);
		        binaryWriter.Write(UzivatelskeHesloRaw);
		        binaryWriter.Write(CestaRaw);
		        binaryWriter.Write(NazevSouboruRaw);
		        binaryWriter.Write(FormatSouboru);
		        binaryWriter.Write(VyberHodnot);
		        // HloubkaDat is always written, although Deserialize reads it only when the record
		        // still has room.
		        binaryWriter.Write(HloubkaDat);
		
		        ZapisDelku(memStream);
		
		        // The same call is made again after writing, applied to the in-memory buffer
		        // before returning.
		        XorujUZIVATELSKE(UzivatelskeHesloRaw, UzivatelskeHesloRaw.Length);
		        return memStream;
		    }
		}
	}
}
