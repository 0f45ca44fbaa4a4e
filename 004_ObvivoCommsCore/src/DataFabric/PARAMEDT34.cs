/*
 * Declares the fields of a module parameter block: version bytes, serial number, sensor type,
 * unit, working and measuring limits, 17 and 3 calibration coefficients with their format, one
 * Digit/Offset pair, module address, group, mode, password, and a raw reading with status. Delka
 * reports a fixed block length of 162 bytes.
 */
using System;
using System.IO;
using System.Xml.Serialization;
using Obvivo.Comms.Core.DataFabric;

namespace Obvivo.Comms.Core.DataFabric
{
    public partial class PARAM
    {
        /// <summary>
        /// Elektronický digitální přístrojový paměťový teploměr
        /// </summary>
        public partial class PARAMEDT34 : PARAM.EntityModul
        {
            #region Konstruktory/destruktory

            /// <summary>
            /// Inicializace
            /// </summary>
            public PARAMEDT34()
            {
                // Align prepares the arrays that VerzeHW and serialization index; XmlSerializer
                // also creates objects through this parameterless constructor.
                Align();
            }

            /// <summary>
            /// Inicializace
            /// </summary>
            /// <param name="memStream"></param>
            public PARAMEDT34(MemoryStream memStream)
            {
                // Fills the fields from the stream, starting at its current position.
                Deserialize(memStream);
            }
            #endregion Konstruktory/destruktory

            #region Public fields
            /// <summary>
            /// Raw version bytes, exposed to XML only through the VerzeHW text.
            /// </summary>
            [XmlIgnore]
            public byte[] VerzeHWRaw;

            [XmlIgnore]
            public byte[] VerzeSWRaw;

            public uint VyrobniCislo;
            public Enums.EDTSnimac TypSnimace;

            [XmlIgnore]
            public byte[] Nevyuzito;

            public Enums.UNIT Jednotky;

            public float DolniMezPrac;
            public float HorniMezPrac;
            public float DolniMezMer;
            public float HorniMezMer;

            [XmlIgnore]
            public byte[] Nevyuzito2;

            public ushort UpDigitOffset;
            public ushort UtDigitOffset;

            [XmlArrayItem("KalibKoef")]
            public float[] KalibKoef = new float[17];

            [XmlArrayItem("AKalibKoef")]
            public float[] AKalibKoef = new float[3];
            public Enums.EDTFormatKoef FormatKoef;

            [XmlIgnore]
            public byte[] Nevyuzito3;
            public float Offset;
            public float Digit;

            /// <summary>
            /// Raw fields marked XmlIgnore, such as DobaMereniRaw and NamerenoRaw, are left out of
            /// the XML form.
            /// </summary>
            [XmlIgnore]
            public ushort DobaMereniRaw;

            [XmlIgnore]
            public byte[] Nevyuzito4;
            public byte AdresaModulu;
            public ushort Skupina;
            public Enums.EDTRezimPoZap Rezim;

            [XmlIgnore]
            public byte[] Nevyuzito5;

            public uint KomunikacniHeslo;

            [XmlIgnore]
            public byte[] Nevyuzito6;

            public ushort Up;
            public ushort Ut;

            [XmlIgnore]
            public ushort NamerenoRaw;
            public ushort Status;
            #endregion Public fields

            #region Properties
            public string VerzeHW
            {
                // Formats major.minor with the minor part padded to two digits, e.g. bytes {3, 7}
                // give "3.07".
                get { return VerzeHWRaw[0].ToString() + "." + VerzeHWRaw[1].ToString("00"); }
                set
                {
                    // The value must contain a '.', otherwise vers[1] is out of range; each part
                    // goes through EntityFabric.GetByteSafe.
                    string[] vers = value.Split('.');
                    VerzeHWRaw[0] = EntityFabric.GetByteSafe(vers[0]);
                    VerzeHWRaw[1] = EntityFabric.GetByteSafe(vers[1]);
                }
            }
            #endregion Properties

            #region Inherited members
            /// <summary>
            /// Fixed at 162 rather than summed from field sizes; the internal setter of Delka can
            /// replace it.
            /// </summary>
            ushort _Delka = 162;

            /// <summary>
            /// RAM délka entity
            /// </summary>
            [XmlIgnore]
            public override ushort Delka { get { return _Delka; } internal set { _Delka = value; } }
            #endregion Inherited members
        }
    }
}
