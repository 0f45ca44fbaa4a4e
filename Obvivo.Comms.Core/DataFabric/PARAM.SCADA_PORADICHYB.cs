using Obvivo.Comms.Core.DataFabric;

namespace Obvivo.Comms.Core.DataFabric
{
    public partial class PARAM
    {

        /// <summary>
        ///     …/* statistika chyb */
        ///     typedef struct _HASP_PARAM_SCADA_PORADICHYB {      /* Pocty jednotlivych typu chyb */
        ///         WORD PoradiChybyVOkam;         /* Pocet chyb v poradich chyb SCADA prutokoveho vypoctu - Okamzite */
        ///         WORD PoradiChybyVBin;          /* Pocet chyb v poradich chyb SCADA prutokoveho vypoctu - Binarni */
        ///         WORD PoradiChybyVDat;          /* Pocet chyb v poradich chyb SCADA prutokoveho vypoctu - Dlouhodoby */
        ///     } HASP_PARAM_SCADA_PORADICHYB;
        /// </summary>
        public class SCADA_PORADICHYB : EntityFabric
        {
            /// <summary>
            /// Three 16-bit error counters, 6 bytes in all, which matches Delka. The field order is
            /// the wire order.
            /// </summary>
            public ushort PoradiChybyVOkam;
            public ushort PoradiChybyVBin;
            public ushort PoradiChybyVDat;
            [System.Xml.Serialization.XmlIgnore]
            public override ushort Delka { get; internal set; } = 6;

            public SCADA_PORADICHYB()
            {

            }

            public override string ToString()
            {
                return "PoradiChybyV [Okam=" + PoradiChybyVOkam.ToString() + ", Bin=" + PoradiChybyVBin.ToString() + ", Dat=" + PoradiChybyVDat.ToString() + "]";
            }

            /// <summary>
            /// Reads exactly 6 bytes from the current position, little-endian as BinaryReader
            /// always reads. It returns the stream position afterwards so the caller can continue
            /// from there.
            /// </summary>
            public override long Deserialize(System.IO.MemoryStream memStream)
            {
                // The reader is not disposed, because disposing it would close memStream, which
                // the caller and embedding records still use.
                System.IO.BinaryReader br = new System.IO.BinaryReader(memStream);

                PoradiChybyVOkam = br.ReadUInt16();
                PoradiChybyVBin = br.ReadUInt16();
                PoradiChybyVDat = br.ReadUInt16();

                return memStream.Position;
            }

            /// <summary>
            /// Writes the three counters in the same order Deserialize reads them. A round trip
            /// only works while both methods keep that order.
            /// </summary>
            public override System.IO.MemoryStream Serialize(System.IO.MemoryStream memStream)
            {
                System.IO.BinaryWriter bw = new System.IO.BinaryWriter(memStream);

                bw.Write(PoradiChybyVOkam);
                bw.Write(PoradiChybyVBin);
                bw.Write(PoradiChybyVDat);

                return memStream;
            }
        }
    }
}
