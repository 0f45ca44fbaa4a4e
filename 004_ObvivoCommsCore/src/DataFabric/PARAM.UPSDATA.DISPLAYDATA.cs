/*
 * Extends the UPSDATA binary layout with one trailing address byte. Deserialize reads the base
 * part first and then the byte. Serialize writes them in the same order and then calls ZapisDelku
 * with 0. Delka reports 4 unless it is set internally.
 */
namespace Obvivo.Comms.Core.DataFabric
{
    using System.Diagnostics;
    using System.IO;
    using System.Xml.Serialization;

    public partial class PARAM
    {
        public class DISPLAYDATA : UPSDATA
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            private byte _adresa;

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            private ushort _delka = 4;

            public byte Adresa
            {
                get
                {
                    byte address_u = _adresa;
                    return address_u;
                }
                set
                {
                    _adresa = value;
                }
            }

            [XmlIgnore]
            public override ushort Delka
            {
                get
                {
                    ushort delka_u = _delka;
                    return delka_u;
                }
                internal set
                {
                    _delka = value;
                }
            }

            public DISPLAYDATA()
            {
            }

            public DISPLAYDATA(MemoryStream memStream, OBJEKTDATA parent, TreeStructure treeStructure) : base(memStream, parent, treeStructure)
            {
            }

            /// <summary>
            /// Returns the stream position just after the address byte. A caller can use it to
            /// continue reading the next record.
            /// </summary>
            public override long Deserialize(MemoryStream memStream)
            {
                // The reader is deliberately not disposed, because disposing a BinaryReader by
                // default closes the MemoryStream that the caller still uses.
                var binaryReader = new BinaryReader(memStream);
                // The base part must come first, since the address byte follows it in the layout;
                // Serialize keeps the same order.
                base.Deserialize(memStream);
                Adresa = binaryReader.ReadByte();
                var position = memStream.Position;
                return position;
            }

            public override MemoryStream Serialize(MemoryStream memStream)
            {
                var binaryWriter = new BinaryWriter(memStream);
                base.Serialize(memStream);
                binaryWriter.Write(Adresa);
                // Runs only after all of this record's bytes, including the address, are in the
                // stream.
                ZapisDelku(memStream, 0);
                return memStream;
            }
        }
    }
}
