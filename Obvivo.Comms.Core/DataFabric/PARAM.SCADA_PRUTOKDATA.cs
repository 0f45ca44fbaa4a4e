using System.IO;

namespace Obvivo.Comms.Core.DataFabric
{
    public partial class PARAM
    {
        /// <summary>
        ///     /* datovy typ SCADA_PRUTOKDATA */
        ///     /* data pro SCADA prutok */
        ///     typedef struct _scada_prutokdata_pamet {
        ///         WORD Delka; /* delka struktury v bajtech */
        ///         BYTE Typ;   /* SCADA_PRUTOK_TYP; */
        ///         BYTE Cislo; /* Poradove cislo skupiny hodnot SCADA PRUTOK; */
        ///         WORD IDVDatabazi; /* ID, pod kterym se hodnota vypoctu ulozi do Databaze.*/
        ///         WORD AdrOkam;         /* Okamzita hodnota */
        ///         WORD AdrArchiv;       /* Archivni hodnota */
        ///         BYTE BitControl;      /* prislusny bit CTRL_NAKONFIG… */
        ///         BYTE Nazev[];         /* Nazev */
        ///         BYTE Jednotky[];      /* Jednotky */
        ///         HASP_PARAM_SCADA_PORADICHYB Chyby; /* statistika chyb: pocty jednotlivych chyb */
        ///         WORD AdrDen;          /* adr Den archive PrutokV.Den */
        ///         WORD AdrMesic;        /* adr Mesic archive PrutokV.Mesic */
        ///         BYTE Desetiny;
        ///     } SCADA_PRUTOKDATA_PAMET_t;
        /// </summary>
        public class SCADA_PRUTOKDATA : SCADA_item
        {
            public ushort IDVDatabazi; /* ulozi do Databaze.*/
            public ushort AdrOkam;         /* Okamzita hodnota */
            public ushort AdrArchiv;       /* Archivni hodnota */
            public byte BitControl;      /* prislusny bit CTRL_NAKONFIG… */
            [System.Xml.Serialization.XmlIgnore]
            public byte[] NazevRaw;
            [System.Xml.Serialization.XmlIgnore]
            public byte[] JednotkyRaw;
            public ushort AdrDen;          /* adr Den archive PrutokV.Den */
            public ushort AdrMesic;        /* adr Mesic archive PrutokV.Mesic */
            public byte Desetiny;
            /// <summary>
            /// This record is embedded inside SCADA_PRUTOKDATA and occupies 6 bytes between
            /// JednotkyRaw and AdrDen.
            /// </summary>
            public SCADA_PORADICHYB Chyby = new SCADA_PORADICHYB();
            [System.Xml.Serialization.XmlIgnore]
            public override ushort Delka { get; internal set; } = 54;

            public SCADA_PRUTOKDATA()
            {

            }

            public SCADA_PRUTOKDATA(System.IO.MemoryStream memStream) : base(memStream)
            {

            }

            /// <summary>
            /// The text views read and write through the fixed-width raw buffers. Their width comes
            /// from Align, not from the string.
            /// </summary>
            public string Nazev
            {
                get => GetString(NazevRaw);
                set => StringToArray(value, NazevRaw);
            }

            public string Jednotky
            {
                get => GetString(JednotkyRaw);
                set => StringToArray(value, JednotkyRaw);
            }

            public override string ToString()
            {
                return "Typ=" + Typ.ToString() + ", Cislo=" + Cislo.ToString() + ", Nazev=" + Nazev + ", Jednotky=" + Jednotky;
            }

            /// <summary>
            /// Fixes the buffer widths: Nazev takes 23 bytes and Jednotky takes 8. The string reads
            /// in Deserialize use these lengths, and Serialize writes the whole buffers, so both
            /// methods must call this first.
            /// </summary>
            public void Align()
            {
                JednotkyRaw = EntityFabric.Align(JednotkyRaw, 8);
                NazevRaw = EntityFabric.Align(NazevRaw, 23);
            }

            /// <summary>
            /// Align runs before base.Deserialize so that NazevRaw and JednotkyRaw already have
            /// their wire lengths when ReadBytes sizes its reads from them.
            /// </summary>
            public override long Deserialize(System.IO.MemoryStream memStream)
            {
                System.IO.BinaryReader br = new System.IO.BinaryReader(memStream);
                Align();
                // The base class reads the common header (Delka, Typ and Cislo in the struct
                // above) before the type-specific fields.
                base.Deserialize(memStream);

                IDVDatabazi = br.ReadUInt16();
                AdrOkam = br.ReadUInt16();
                AdrArchiv = br.ReadUInt16();
                BitControl = br.ReadByte();
                // ReadBytes may return fewer bytes at the end of the stream, and the buffer then
                // takes that shorter length.
                NazevRaw = br.ReadBytes(NazevRaw.Length);
                JednotkyRaw = br.ReadBytes(JednotkyRaw.Length);
                // The nested counters read from the same stream position, in the middle of this
                // record, and consume 6 bytes.
                Chyby.Deserialize(memStream);
                AdrDen = br.ReadUInt16();
                AdrMesic = br.ReadUInt16();
                Desetiny = br.ReadByte();

                return memStream.Position;
            }

            /// <summary>
            /// Writes the fields in exactly the order Deserialize reads them, with the header first
            /// through the base class.
            /// </summary>
            public override System.IO.MemoryStream Serialize(System.IO.MemoryStream memStream)
            {
                System.IO.BinaryWriter bw = new System.IO.BinaryWriter(memStream);
                Align();
                base.Serialize(memStream);

                bw.Write(IDVDatabazi);
                bw.Write(AdrOkam);
                bw.Write(AdrArchiv);
                bw.Write(BitControl);
                // The padded 23-byte and 8-byte buffers are written whole, so the field boundaries
                // stay fixed whatever the string length.
                bw.Write(NazevRaw);
                bw.Write(JednotkyRaw);
                Chyby.Serialize(memStream);
                bw.Write(AdrDen);
                bw.Write(AdrMesic);
                bw.Write(Desetiny);

                return memStream;
            }
        }
    }
}
