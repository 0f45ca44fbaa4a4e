/*
 * Holds the fields of one PARAM record type with a fixed length of 258, built on OBJEKTCISLODATA.
 * Codeword1 and Codeword2 show their raw byte arrays as text through GetEncoding. The XmlIgnore
 * attribute keeps the raw arrays and the numeric settings out of XML serialization, so only the
 * two codeword strings appear there.
 */
using System.IO;
using System.Text;

namespace Obvivo.Comms.Core.DataFabric;

using System.IO;
using System.Text;

public partial class PARAM
{
    public partial class DSFGKLIENTDATA : OBJEKTCISLODATA
    {
        /// <summary>
        /// Fixed record length in bytes for this object type.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public override ushort Delka { get; internal set; } = 258;
        public DSFGKLIENTDATA() { }
        public DSFGKLIENTDATA(MemoryStream memStream, OBJEKTDATA parent, TreeStructure treeStructure) : base(memStream, parent, treeStructure) { }
        [System.Xml.Serialization.XmlIgnore]
        public byte BitControl;
        [System.Xml.Serialization.XmlIgnore]
        public byte[] Codeword1Raw, Codeword2Raw;
        /// <summary>
        /// The getter decodes Codeword1Raw. The setter hands that same array to StringToArray by
        /// value, so it can only fill the array already held and never replaces it.
        /// </summary>
        public string Codeword1 { get { return EntityFabric.GetString(Codeword1Raw, GetEncoding()); } set { EntityFabric.StringToArray(value, Codeword1Raw, GetEncoding()); } }
        /// <summary>
        /// Works like Codeword1, but over Codeword2Raw.
        /// </summary>
        public string Codeword2 { get { return EntityFabric.GetString(Codeword2Raw, GetEncoding()); } set { EntityFabric.StringToArray(value, Codeword2Raw, GetEncoding()); } }
        [System.Xml.Serialization.XmlIgnore]
        public char[] instE_addresses;
        [System.Xml.Serialization.XmlIgnore]
        public byte[] busIdentificationRaw;

        /// <summary>
        /// The raw byte arrays are the stored form; the string arrays beside them are for display.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public byte[][] archGroupNamesRaw;
        [System.Xml.Serialization.XmlIgnore]
        public byte[][] ZentraleIDRaw;

        [System.Xml.Serialization.XmlIgnore]
        public ushort CRC_seed;
        [System.Xml.Serialization.XmlIgnore]
        public ushort GPRS_maxPaketSize;
        [System.Xml.Serialization.XmlIgnore]
        public string[] archGroupNames;
        [System.Xml.Serialization.XmlIgnore]
        public string[] ZentraleID;
    }
}
