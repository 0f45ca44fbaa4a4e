/*
 * KODVSTUPUDATA is a code input record of declared length 49 that reads a variable-length code
 * list after the VELICINADATA part. The list takes PocetBytuKodu × PocetKodu bytes, and Align
 * resizes SeznamKodu to that product. Most Bit_ properties return fixed values; only Bit_iButton
 * reads and writes a BitControl bit.
 */
using System.IO;
using Obvivo.Comms.Core.DataFabric;

namespace Obvivo.Comms.Core.DataFabric
{
    public partial class PARAM
    {
        public partial class KODVSTUPUDATA : VELICINADATA
        {
            [System.Xml.Serialization.XmlIgnore]
            public override ushort Delka { get; internal set; } = 49;

            public ushort PoradiCitacePrep;
            public ushort PoradiBitu;
            public byte PocetBytuKodu;
            public byte PocetKodu;
            /// <summary>
            /// Starts empty so Align has an array to resize before any counts are known.
            /// </summary>
            public byte[] SeznamKodu = new byte[0];

            public KODVSTUPUDATA()
            {
            }

            public KODVSTUPUDATA(MemoryStream memStream, OBJEKTDATA parent, TreeStructure treeStructure) : base(
                memStream, parent, treeStructure)
            {
            }

            public bool Bit_iButton
            {
                get => EntityFabric.GetBool(BitControl, 16);
                set => BitControl = EntityFabric.SetBool(BitControl, 16, value);
            }

            /// <summary>
            /// Getter-only constants: these flags read the same for every instance whatever
            /// BitControl holds.
            /// </summary>
            public bool Bit_VelicinaMetrolog
            {
                get => false;
            }

            public bool Bit_VFVstup
            {
                get => false;
            }

            public bool Bit_VystupPovolen
            {
                get => true;
            }

            public bool Bit_Nepretacet
            {
                get => false;
            }

            public bool Bit_SmerWiegand
            {
                get => false;
            }

            public bool Bit_Aktivni
            {
                get => false;
            }

            public bool Bit_MaOkamHodnotu
            {
                get => false;
            }

            public bool Bit_Zobrazovat
            {
                get => false;
            }

            public void Align()
            {
                // Runs the base alignment before sizing the code list.
                base.Align();
                if (SeznamKodu == null)
                {
                    SeznamKodu = new byte[0];
                }

                // The byte counts multiply as int, so the size ranges from 0 to 255 × 255 = 65025;
                // 8-byte codes × 3 codes give 24 bytes.
                System.Array.Resize(ref SeznamKodu, PocetBytuKodu * PocetKodu);
            }

            public override long Deserialize(MemoryStream memStream)
            {
                var binaryReader = new BinaryReader(memStream);

                // Align here uses the counts held before this read; the list is then replaced by
                // the read below.
                Align();
                base.Deserialize(memStream);
                PoradiCitacePrep = binaryReader.ReadUInt16();
                PoradiBitu = binaryReader.ReadUInt16();
                PocetBytuKodu = binaryReader.ReadByte();
                PocetKodu = binaryReader.ReadByte();
                // Reads the product of the two counts just read, e.g. 4 × 10 = 40 bytes;
                // BinaryReader returns fewer if the stream ends first.
                SeznamKodu = binaryReader.ReadBytes(PocetBytuKodu * PocetKodu);

                // The label comes after the code list, so its offset moves with the list size.
                OznaceniRaw = binaryReader.ReadBytes(OznaceniRaw.Length);
                return memStream.Position;
            }
        }
    }
}
