using System.IO;

namespace Obvivo.Comms.Core.DataFabric
{
    public partial class PARAM
    {
        /// <summary>
        ///     /* datovy typ SCADA_SETPOINTDATA */
        ///     /* data pro SCADA Setpoint */
        ///     typedef struct _scada_setpointdata_pamet {
        ///         WORD Delka; /* delka struktury v bajtech */
        ///         BYTE Typ;   /* SCADA_SETPOINT_TYP; */
        ///         BYTE Cislo; /* Poradove cislo skupiny hodnot SCADA; */
        ///         WORD IDVDatabazi; /* ID, pod kterym se hodnota ulozi do Databaze.*/
        ///         WORD PoradiBituOkam;  /* Prislusne poradi bitu pro okamzite hodnoty */
        ///         WORD PoradiBituArchiv;/* Prislusne poradi bitu pro archivni hodnoty */
        ///         WORD PoradiBituBinar; /* Prislusne poradi bitu pro binarni hodnoty */
        ///         BYTE BitControl;      /* prislusny bit CTRL_NAKONFIG… */
        ///         BYTE Nazev[];         /* Nazev */
        ///         REAL HodnotaMeze;     /* pro alarm */
        ///         BYTE TypVeliciny;     /* TypAnalogVstup_e nebo TypFreqVstup_e nebo TypFlagu_e*/
        ///         BYTE PoradVeliciny;   /* pro ovladani AA nebo FF, cislo zavisi na typu*/
        ///         BYTE AkcePriZmene;    /* vhodny Event, ktery je vyvolan pri zmene hodnoty*/
        ///         BYTE TextProLog0[];   /* text pro Log */
        ///         BYTE TextProLog1[];   /* text pro Log */
        ///     } SCADA_SETPOINTDATA_PAMET_t;
        /// </summary>
        public class SCADA_SETPOINTDATA : SCADA_item
        {
            /// <summary>
            /// Unlike the flow records, this layout has three bit-position words and a 4-byte float
            /// limit, followed by two log texts.
            /// </summary>
            public ushort IDVDatabazi; /* ulozi do Databaze.*/

            public ushort PoradiBituOkam;
            public ushort PoradiBituArchiv;
            public ushort PoradiBituBinar;
            public byte BitControl;
            [System.Xml.Serialization.XmlIgnore]
            public byte[] NazevRaw;
            /// <summary>
            /// A 4-byte IEEE single, read and written little-endian.
            /// </summary>
            public float HodnotaMeze;     /* pro alarm */
            /// <summary>
            /// The meaning of this byte depends on the enum the struct comment lists. PoradVeliciny
            /// is interpreted according to this type.
            /// </summary>
            public byte TypVeliciny;     /* TypAnalogVstup_e / TypFreqVstup_e / TypFlagu_e */
            public byte PoradVeliciny;   /* pro ovladani AA nebo FF, cislo zavisi na typu*/
            public byte AkcePriZmene;    /* vhodny Event, ktery je vyvolan pri zmene hodnoty*/
            [System.Xml.Serialization.XmlIgnore]
            public byte[] TextProLog0Raw;
            [System.Xml.Serialization.XmlIgnore]
            public byte[] TextProLog1Raw;

            public SCADA_PORADICHYB Chyby = new SCADA_PORADICHYB();
            [System.Xml.Serialization.XmlIgnore]
            public override ushort Delka { get; internal set; } = 70;

            public SCADA_SETPOINTDATA()
            {

            }

            public SCADA_SETPOINTDATA(System.IO.MemoryStream memStream) : base(memStream)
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
            /// Nazev takes 23 bytes and each log text takes 13. Deserialize and Serialize both
            /// depend on these widths being set first.
            /// </summary>
            public void Align()
            {
                NazevRaw = EntityFabric.Align(NazevRaw, 23);
                TextProLog0Raw = EntityFabric.Align(TextProLog0Raw, 13);
                TextProLog1Raw = EntityFabric.Align(TextProLog1Raw, 13);
            }

            /// <summary>
            /// Reads the header through the base class, then the fields in struct order. The read
            /// lengths for Nazev and the two log texts come from Align.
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
                // The 23-byte name sits between BitControl and HodnotaMeze. A wrong width here
                // would shift the float and every field after it.
                NazevRaw = br.ReadBytes(NazevRaw.Length);
                HodnotaMeze = br.ReadSingle();
                TypVeliciny = br.ReadByte();
                PoradVeliciny = br.ReadByte();
                AkcePriZmene = br.ReadByte();
                // The two 13-byte log texts are the last fields read by this method.
                TextProLog0Raw = br.ReadBytes(TextProLog0Raw.Length);
                TextProLog1Raw = br.ReadBytes(TextProLog1Raw.Length);


                return memStream.Position;
            }

            /// <summary>
            /// Writes in the same order as Deserialize. Each text buffer is emitted at its full
            /// aligned width.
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
                // BinaryWriter.Write(float) emits 4 bytes, matching ReadSingle in Deserialize.
                bw.Write(HodnotaMeze);
                bw.Write(TypVeliciny);
                bw.Write(PoradVeliciny);
                bw.Write(AkcePriZmene);
                bw.Write(TextProLog0Raw);
                bw.Write(TextProLog1Raw);

                return memStream;
            }
        }
    }
}
