/*
 * IMPVYSTUPDATA is a pulse output record of declared length 79 built on CITACPERIODAMERENIDATA.
 * After the base part it stores two one-byte times, the label and a second control byte
 * BitControl0, and Deserialize and Serialize keep that order. Flags come from both control bytes,
 * and values are read as 32-bit unsigned counts scaled by Digit.
 */
using System.IO;
using Obvivo.Comms.Core.DataFabric;

namespace Obvivo.Comms.Core.DataFabric
{
    public partial class PARAM
    {
        public class IMPVYSTUPDATA : CITACPERIODAMERENIDATA
        {
            [System.Xml.Serialization.XmlIgnore]
            public override ushort Delka { get; internal set; } = 79;

            public IMPVYSTUPDATA()
            {
            }

            public IMPVYSTUPDATA(MemoryStream memStream, OBJEKTDATA parent, TreeStructure treeStructure) : base(
                memStream, parent, treeStructure)
            {
            }

            public byte CasSepnuti { get; set; }
            public byte CasRozepnuti { get; set; }
            /// <summary>
            /// Second control byte, stored after the label at the end of the record.
            /// </summary>
            public byte BitControl0 { get; set; }

            /// <summary>
            /// Uses mask 64 of the inherited BitControl, while Bit_KratkyPuls uses mask 1 of
            /// BitControl0.
            /// </summary>
            public bool Bit_AktivniUroven
            {
                get => EntityFabric.GetBool(BitControl, 64);
                set => BitControl = EntityFabric.SetBool(BitControl, 64, value);
            }

            public bool Bit_KratkyPuls
            {
                get => EntityFabric.GetBool(BitControl0, 1);
                set => BitControl0 = EntityFabric.SetBool(BitControl0, 1, value);
            }

            /// <summary>
            /// True exactly when CasRozepnuti is 0; setting false always writes 1, so an earlier
            /// value such as 5 is replaced by 1 rather than kept.
            /// </summary>
            public bool promennyNeaktivniCas
            {
                get => CasRozepnuti == 0;
                set
                {
                    if (value)
                        CasRozepnuti = 0;
                    else
                        CasRozepnuti = 1;
                }
            }

            public override double GetValueFull(BinaryReader reader)
            {
                // A raw count of 250 with Digit 0.01, for example, gives 2.5.
                return reader.ReadUInt32() * Digit;
            }

            public override long Deserialize(MemoryStream memStream)
            {
                var binaryReader = new BinaryReader(memStream);

                Align();
                base.Deserialize(memStream);
                CasSepnuti = binaryReader.ReadByte();
                CasRozepnuti = binaryReader.ReadByte();
                OznaceniRaw = binaryReader.ReadBytes(OznaceniRaw.Length);
                // BitControl0 is read after the label, matching where Serialize writes it.
                BitControl0 = binaryReader.ReadByte();
                return memStream.Position;
            }

            public override MemoryStream Serialize(MemoryStream memStream)
            {
                var binaryWriter = new BinaryWriter(memStream);

                Align();
                base.Serialize(memStream);
                binaryWriter.Write(CasSepnuti);
                binaryWriter.Write(CasRozepnuti);
                binaryWriter.Write(OznaceniRaw);
                binaryWriter.Write(BitControl0);
                ZapisDelku(memStream);
                return memStream;
            }
        }
    }
}
