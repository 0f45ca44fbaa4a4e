using System.IO;

namespace Obvivo.Comms.Core.DataFabric
{
    public partial class PARAM
    {
        /// <summary>
        ///     /* datovy typ SCADA_PRUTOKPREPDATA */
        ///     /* data pro SCADA prutok prepocteny */
        ///     typedef struct _scada_prutokdataprep_pamet {
        ///         WORD Delka; /* delka struktury v bajtech */
        ///         BYTE Typ;   /* SCADA_PRUTOKPREP_TYP*/
        ///         BYTE Cislo; /* Poradove cislo skupiny hodnot SCADA PRUTOK; */
        ///         WORD IDVDatabazi; /* ID, pod kterym se hodnota ulozi do Databaze.*/
        ///         WORD AdrOkam;         /* Okamzita hodnota */
        ///         WORD AdrArchiv;       /* Archivni hodnota */
        ///         BYTE BitControl;      /* prislusny bit CTRL_NAKONFIG… */
        ///         BYTE Nazev[];         /* Nazev */
        ///         BYTE Jednotky[];      /* Jednotky */
        ///         BYTE PoradiPrutoku;   /* index do struktury SCADA_PRUTOKDATA_PAMET_t Prutok[] */
        ///         BYTE PoradiPrepoctu;  /* index do struktury SCADA_PREVODDATA_PAMET_t */
        ///         WORD AdrDen;          /* adr Den archive PrutokP.Den */
        ///         WORD AdrMesic;        /* adr Mesic archive PrutokP.Mesic */
        ///         BYTE Desetiny;
        ///     } SCADA_PRUTOKPREPDATA_PAMET_t;
        /// </summary>
        public class SCADA_PRUTOKPREPDATA : SCADA_item
        {
            /// <summary>
            /// Same layout as SCADA_PRUTOKDATA up to JednotkyRaw. After that come two index bytes
            /// instead of the embedded error counters.
            /// </summary>
            public ushort IDVDatabazi; /* ulozi do Databaze.*/
            public ushort AdrOkam;         /* Okamzita hodnota */
            public ushort AdrArchiv;       /* Archivni hodnota */
            public byte BitControl;      /* prislusny bit CTRL_NAKONFIG… */
            [System.Xml.Serialization.XmlIgnore]
            public byte[] NazevRaw;
            [System.Xml.Serialization.XmlIgnore]
            public byte[] JednotkyRaw;
            /// <summary>
            /// Index into the flow records (Prutok[] in the struct above). It is stored as a single
            /// byte, so it ranges from 0 to 255.
            /// </summary>
            public byte PoradiPrutoku;   /* index do struktury SCADA_PRUTOKDATA_PAMET_t Prutok[] */
            /// <summary>
            /// Index into the conversion records, also a single byte.
            /// </summary>
            public byte PoradiPrepoctu;  /* index do struktury SCADA_PREVODDATA_PAMET_t */
            public ushort AdrDen;          /* adr Den archive PrutokP.Den */
            public ushort AdrMesic;        /* adr Mesic archive PrutokP.Mesic */
            public byte Desetiny;
            [System.Xml.Serialization.XmlIgnore]
            public override ushort Delka { get; internal set; } = 50;

            public SCADA_PRUTOKPREPDATA()
            {
            }

            public SCADA_PRUTOKPREPDATA(System.IO.MemoryStream memStream) : base(memStream)
            {

            }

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
            /// Nazev takes 23 bytes and Jednotky takes 8. Deserialize sizes its ReadBytes calls
            /// from these buffers, so this must run before reading.
            /// </summary>
            public void Align()
            {
                JednotkyRaw = EntityFabric.Align(JednotkyRaw, 8);
                NazevRaw = EntityFabric.Align(NazevRaw, 23);
            }

            /// <summary>
            /// Align comes first so that the string buffers have their wire widths, and then the
            /// base class reads the common header.
            /// </summary>
            public override long Deserialize(System.IO.MemoryStream memStream)
            {
                System.IO.BinaryReader br = new System.IO.BinaryReader(memStream);
                Align();
                base.Deserialize(memStream);

                IDVDatabazi = br.ReadUInt16();
                AdrOkam = br.ReadUInt16();
                AdrArchiv = br.ReadUInt16();
                BitControl = br.ReadByte();
                // A short stream leaves this buffer shorter than 23 bytes, and the following reads
                // then also hit the end of the stream.
                NazevRaw = br.ReadBytes(NazevRaw.Length);
                JednotkyRaw = br.ReadBytes(JednotkyRaw.Length);
                // These two single-byte indices take the place that the 6-byte Chyby block has in
                // SCADA_PRUTOKDATA.
                PoradiPrutoku = br.ReadByte();
                PoradiPrepoctu = br.ReadByte();
                AdrDen = br.ReadUInt16();
                AdrMesic = br.ReadUInt16();
                Desetiny = br.ReadByte();

                return memStream.Position;
            }

            /// <summary>
            /// The write order mirrors Deserialize exactly. The header goes first through the base
            /// class, then the fields in struct order.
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
                // The buffers are written at their aligned widths of 23 and 8 bytes, keeping every
                // later offset fixed.
                bw.Write(NazevRaw);
                bw.Write(JednotkyRaw);
                bw.Write(PoradiPrutoku);
                bw.Write(PoradiPrepoctu);
                bw.Write(AdrDen);
                bw.Write(AdrMesic);
                bw.Write(Desetiny);

                return memStream;
            }
        }
    }
}
