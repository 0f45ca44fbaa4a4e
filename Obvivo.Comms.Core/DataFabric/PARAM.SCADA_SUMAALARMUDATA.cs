using System.IO;

namespace Obvivo.Comms.Core.DataFabric
{
    public partial class PARAM
    {
        /// <summary>
        /// /* datovy typ SCADA_SUMAALARMUDATA */
        /// typedef struct _scada_sumaalarmudata_pamet {
        ///     WORD Delka; /* delka struktury v bajtech */
        ///     BYTE Typ; /* SCADA_SUMAALARMU_TYP; */
        ///     BYTE Cislo; /* Poradove cislo skupiny hodnot SCADA; */
        ///     WORD IDVDatabazi; /* ID, pod kterym se hodnota vypoctu ulozi do Databaze.*/
        ///     WORD PoradiBituOkam;  /* Prislusne poradi bitu pro okamzite hodnoty */
        ///     WORD PoradiBituArchiv;/* Prislusne poradi bitu pro archivni hodnoty */
        ///     WORD PoradiBituBinar; /* Prislusne poradi bitu pro binarni hodnoty */
        ///     BYTE BitControl;      /* prislusny bit CTRL_NAKONFIG… */
        ///     BYTE Nazev[];         /* Nazev */
        ///     BYTE AkcePriZmene;    /* Sumy alarmu pri zmene hodnoty: AKCE_* */
        ///     BYTE TextProLog0[];   /* text pro Log */
        ///     BYTE TextProLog1[];   /* text pro Log */
        /// } SCADA_SUMAALARMU_PAMET_t;
        /// </summary>
        public class SCADA_SUMAALARMUDATA : SCADA_item
        {
            /// <summary>
            /// Same leading layout as SCADA_SETPOINTDATA. It has no float limit and no quantity
            /// type and index bytes, so AkcePriZmene follows Nazev directly.
            /// </summary>
            public ushort IDVDatabazi; /* ulozi do Databaze.*/

            public ushort PoradiBituOkam;
            public ushort PoradiBituArchiv;
            public ushort PoradiBituBinar;
            public byte BitControl;
            [System.Xml.Serialization.XmlIgnore]
            public byte[] NazevRaw;
            /// <summary>
            /// A single action byte. The struct comment refers to AKCE_* values for it.
            /// </summary>
            public byte AkcePriZmene;    /* vhodny Event, ktery je vyvolan pri zmene hodnoty*/
            [System.Xml.Serialization.XmlIgnore]
            public byte[] TextProLog0Raw;
            [System.Xml.Serialization.XmlIgnore]
            public byte[] TextProLog1Raw;

            [System.Xml.Serialization.XmlIgnore]
            public override ushort Delka { get; internal set; } = 64;

            public SCADA_SUMAALARMUDATA()
            {

            }

            public SCADA_SUMAALARMUDATA(System.IO.MemoryStream memStream) : base(memStream)
            {

            }

            public string Nazev
            {
                get => GetString(NazevRaw);
                set => StringToArray(value, NazevRaw);
            }

            public string TextProLog0
            {
                get => GetString(TextProLog0Raw);
                set => StringToArray(value, TextProLog0Raw);
            }
            public string TextProLog1
            {
                get => GetString(TextProLog1Raw);
                set => StringToArray(value, TextProLog1Raw);
            }

            public override string ToString()
            {
                return "Typ=" + Typ.ToString() + ", Cislo=" + Cislo.ToString() + ", Nazev=" + Nazev;
            }


            /// <summary>
            /// Nazev takes 23 bytes and each log text takes 13. These lengths set how many bytes
            /// Deserialize reads and Serialize writes.
            /// </summary>
            public void Align()
            {
                NazevRaw = EntityFabric.Align(NazevRaw, 23);
                TextProLog0Raw = EntityFabric.Align(TextProLog0Raw, 13);
                TextProLog1Raw = EntityFabric.Align(TextProLog1Raw, 13);
            }
            /// <summary>
            /// Align runs before the header is read so that the buffer lengths used by ReadBytes
            /// are the wire widths.
            /// </summary>
            public override long Deserialize(System.IO.MemoryStream memStream)
            {
                System.IO.BinaryReader br = new System.IO.BinaryReader(memStream);
                Align();
                base.Deserialize(memStream);

                IDVDatabazi = br.ReadUInt16();
                PoradiBituOkam = br.ReadUInt16();
                PoradiBituArchiv = br.ReadUInt16();
                PoradiBituBinar = br.ReadUInt16();
                BitControl = br.ReadByte();
                // Nazev is followed directly by one action byte and then the two 13-byte log
                // texts.
                NazevRaw = br.ReadBytes(NazevRaw.Length);
                AkcePriZmene = br.ReadByte();
                TextProLog0Raw = br.ReadBytes(TextProLog0Raw.Length);
                TextProLog1Raw = br.ReadBytes(TextProLog1Raw.Length);

                return memStream.Position;
            }

            /// <summary>
            /// This must mirror Deserialize field for field, because there are no separators and
            /// every offset depends on the widths before it.
            /// </summary>
            public override System.IO.MemoryStream Serialize(System.IO.MemoryStream memStream)
            {
                System.IO.BinaryWriter bw = new System.IO.BinaryWriter(memStream);
                Align();
                base.Serialize(memStream);

                bw.Write(IDVDatabazi);
                bw.Write(PoradiBituOkam);
                bw.Write(PoradiBituArchiv);
                bw.Write(PoradiBituBinar);
                bw.Write(BitControl);
                bw.Write(NazevRaw);
                bw.Write(AkcePriZmene);
                // Both log buffers are written at their aligned width of 13 bytes each.
                bw.Write(TextProLog0Raw);
                bw.Write(TextProLog1Raw);

                return memStream;
            }
        }

    }
}
