/*
 * Maps a 284-byte parameter block holding two quantities, named Tlak and Teplota, onto public
 * fields. Each quantity has its own unit, working and measuring limits, calculation format,
 * calibration coefficients and Digit/Offset scale. Deserialize and Serialize walk the same layout
 * in the same order; Align must size the arrays first, and both constructors reach it. The
 * VELICINADATA overrides choose a quantity by analog.Cislo, 0 for Tlak and 1 for Teplota, and
 * return fixed offsets inside that layout. The Tlak and Teplota properties turn the raw 16-bit
 * readings into values with Raw * Digit + Offset.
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
        /// Tlakomer a teploměr bez displeje
        /// </summary>
        public class PARAMEDT129 : PARAM.EntityModul
        {
            #region Konstruktory/destruktory

            /// <summary>
            /// Inicializace
            /// </summary>
            public PARAMEDT129()
            {
                // Align allocates the arrays the VerzeHW/VerzeSW setters and serialization index;
                // XmlSerializer also creates objects through this parameterless constructor.
                Align();
            }

            /// <summary>
            /// Inicializace
            /// </summary>
            /// <param name="memStream"></param>
            public PARAMEDT129(MemoryStream memStream)
            {
                // Deserialize sizes the arrays itself and leaves the stream after the 284-byte
                // block.
                Deserialize(memStream);
            }
            #endregion Konstruktory/destruktory

            #region Public fields

            /// <summary>
            /// Offset 0, then VerzeSWRaw at 2; both reach XML only as the VerzeHW and VerzeSW text.
            /// </summary>
            [XmlIgnore]
            public byte[] VerzeHWRaw;

            [XmlIgnore]
            public byte[] VerzeSWRaw;

            /// <summary>
            /// Offset 4, four bytes through ProhodLong; TypSnimace follows at 8 and Serialize
            /// writes it as a zero byte plus the enum byte.
            /// </summary>
            public uint VyrobniCislo;
            public Enums.EDTSnimac TypSnimace;

            [XmlIgnore]
            public byte[] Nevyuzito;

            /// <summary>
            /// Offset 12; unlike TypSnimace, the unit fields are written back as a full 16-bit
            /// value through ProhodShort.
            /// </summary>
            public Enums.UNIT TlakJednotky;

            /// <summary>
            /// Offsets 14-29, then TeplotaJednotky at 30 and the Teplota limits at 32-47.
            /// </summary>
            public float TlakDolniPrac;
            public float TlakHorniPrac;
            public float TlakDolniMer;
            public float TlakHorniMer;
            public Enums.UNIT TeplotaJednotky;

            public float TeplotaDolniPrac;
            public float TeplotaHorniPrac;
            public float TeplotaDolniMer;
            public float TeplotaHorniMer;

            /// <summary>
            /// Offsets 48-71, 24 spare bytes.
            /// </summary>
            [XmlIgnore]
            public byte[] Nevyuzito2;

            /// <summary>
            /// Offset 72, with 25 coefficients at 74-173; TeplotaVypocet is at 174 and its 15
            /// coefficients at 176-235.
            /// </summary>
            public Enums.EDTFormatKoef TlakVypocet;

            [XmlArrayItem("TlakKalibKoef")]
            public float[] TlakKalibKoef = new float[25];
            public Enums.EDTFormatKoef TeplotaVypocet;


            [XmlArrayItem("TeplotaKalibKoef")]
            public float[] TeplotaKalibKoef = new float[15];
            /// <summary>
            /// Declared Digit first, but the block stores TlakOffset (236), TlakDigit (240),
            /// TeplotaOffset (244) and TeplotaDigit (248); KalibData reads at 236 and 244.
            /// </summary>
            public float TlakDigit;
            public float TlakOffset;
            public float TeplotaDigit;
            public float TeplotaOffset;
            /// <summary>
            /// Offset 253, after a pad byte at 252; Skupina is at 254, and Rezim at 257 after
            /// another pad byte.
            /// </summary>
            public byte AdresaModulu;
            public ushort Skupina;
            public Enums.EDTRezimPoZap Rezim;

            [XmlIgnore]
            public byte[] Nevyuzito4;

            /// <summary>
            /// Offset 262, four bytes through ProhodLong, between 4 spare bytes on each side.
            /// </summary>
            public uint KomunikacniHeslo;

            [XmlIgnore]
            public byte[] Nevyuzito5;

            /// <summary>
            /// Offsets 270, 272 and 274, followed by 2 spare bytes.
            /// </summary>
            public ushort Up;
            public ushort Ut;
            public ushort Ur;

            [XmlIgnore]
            public byte[] Nevyuzito6;

            /// <summary>
            /// Offsets 278 and 280, the addresses AdresaActual returns; kept out of XML, which
            /// carries the scaled Tlak and Teplota properties instead.
            /// </summary>
            [XmlIgnore]
            public ushort TlakRaw;

            [XmlIgnore]
            public ushort TeplotaRaw;

            /// <summary>
            /// Offset 282, the last two bytes of the block.
            /// </summary>
            public ushort Status;
            #endregion Public fields

            #region Properties
            public string VerzeHW
            {
                // Formats major.minor with the minor part padded to two digits, e.g. bytes {2, 3}
                // give "2.03".
                get { return VerzeHWRaw[0].ToString() + "." + VerzeHWRaw[1].ToString("00"); }
                set
                {
                    // The value must contain a '.', otherwise vers[1] is out of range; parts after
                    // a second '.' are ignored.
                    string[] vers = value.Split('.');
                    VerzeHWRaw[0] = EntityFabric.GetByteSafe(vers[0]);
                    VerzeHWRaw[1] = EntityFabric.GetByteSafe(vers[1]);
                }
            }

            public string VerzeSW
            {
                // Same major.minor format and setter rules as VerzeHW.
                get { return VerzeSWRaw[0].ToString() + "." + VerzeSWRaw[1].ToString("00"); }
                set
                {
                    string[] vers = value.Split('.');
                    VerzeSWRaw[0] = EntityFabric.GetByteSafe(vers[0]);
                    VerzeSWRaw[1] = EntityFabric.GetByteSafe(vers[1]);
                }
            }

            [XmlIgnore]
            public double iVerzeHW { get { return EntityFabric.GetDoubleSafe(VerzeHW); } }

            [XmlIgnore]
            public double iVerzeSW { get { return EntityFabric.GetDoubleSafe(VerzeSW); } }

            /// <summary>
            /// Get, e.g. TlakRaw 1000, TlakDigit 0.01, TlakOffset -5: 1000 * 0.01 - 5 = 5. Set
            /// inverts this in double, (5 - (-5)) / 0.01 = 1000, and the ushort cast drops any
            /// fraction; both directions depend on TlakDigit and TlakOffset already holding the
            /// scale.
            /// </summary>
            public double Tlak { get { return TlakRaw * TlakDigit + TlakOffset; } set { TlakRaw = (ushort)(((double)value - (double)TlakOffset) / (double)TlakDigit); } }

            /// <summary>
            /// Same scaling as Tlak, using the Teplota pair.
            /// </summary>
            public double Teplota { get { return TeplotaRaw * TeplotaDigit + TeplotaOffset; } set { TeplotaRaw = (ushort)(((double)value - (double)TeplotaOffset) / (double)TeplotaDigit); } }
            #endregion Properties

            #region Inherited members
            /// <summary>
            /// Field sizes in layout order; the 6 is pad, AdresaModulu, Skupina (2), pad and Rezim,
            /// and 2 * 3 is Up, Ut and Ur, for a total of 284.
            /// </summary>
            ushort _Delka = 2 + 2 + 4 + 2 + 2 + 2 + 16 + 2 + 16 + 24 + 2 + 25 * 4 + 2 + 15 * 4 + 4 * 4 + 6 + 4 + 4 + 4 + 2 * 3 + 2 + 2 + 2 + 2;
            /// <summary>
            /// RAM délka entity
            /// </summary>
            [XmlIgnore]
            public override ushort Delka { get { return _Delka; } internal set { _Delka = value; } }

            /// <summary>
            /// Zobrazení
            /// </summary>
            /// <returns></returns>
            public override string ToString()
            {
                return "EDT129 HW " + VerzeHW + " SW " + VerzeSW + " SN " + VyrobniCislo.ToString();
            }

            /// <summary>
            /// Vymazání kanálové dat (tarify a zásobníky)
            /// </summary>
            public override void ClearKanaly()
            {
            }

            /// <summary>
            /// Ziska koeficient a offset dle veličiny
            /// </summary>
            /// <param name="analog"></param>
            /// <param name="_digit"></param>
            /// <param name="_offset"></param>
            public override void GetDigitOffset(PARAM.VELICINADATA analog, ref float _digit, ref float _offset)
            {
                // Cislo 0 selects the Tlak pair and 1 the Teplota pair; any other value leaves
                // _digit and _offset as the caller passed them.
                if (analog.Cislo == 0)
                {
                    _digit = TlakDigit;
                    _offset = TlakOffset;
                }
                if (analog.Cislo == 1)
                {
                    _digit = TeplotaDigit;
                    _offset = TeplotaOffset;
                }
            }

            public override void SetDigitOffset(PARAM.VELICINADATA analog, float _digit, float _offset)
            {
                // Other Cislo values change nothing.
                if (analog.Cislo == 0)
                {
                    TlakDigit = _digit;
                    TlakOffset = _offset;
                }
                if (analog.Cislo == 1)
                {
                    TeplotaDigit = _digit;
                    TeplotaOffset = _offset;
                }
            }

            public override byte[] KalibData(PARAM.VELICINADATA analog, ref ushort AdresaRAM)
            {
                // Serializes the current fields and reads 8 bytes at the chosen quantity's offset:
                // 236 holds TlakOffset then TlakDigit, and 244 holds TeplotaOffset then
                // TeplotaDigit.
                BinaryReader br = new BinaryReader(this.Serialize());
                if (analog.Cislo == 0)
                    AdresaRAM = 236;
                if (analog.Cislo == 1)
                    AdresaRAM = 244;
                // For a Cislo other than 0 or 1, AdresaRAM keeps the value the caller passed in,
                // and the read starts there.
                br.BaseStream.Position = AdresaRAM;
                byte[] answer = br.ReadBytes(8);
                return answer;
            }

            public override byte AdresaCidla(PARAM.VELICINADATA analog)
            {
                // Both quantities share the module address.
                byte answer = AdresaModulu;
                return answer;
            }

            /// <summary>
            /// Adresa ram aktualni hodnoty daneho cidla
            /// </summary>
            /// <param name="analog"></param>
            /// <returns></returns>
            public override uint AdresaActual(PARAM.VELICINADATA analog)
            {
                // 278 and 280 are the block offsets of TlakRaw and TeplotaRaw; any other quantity
                // gets 0.
                if (analog.Cislo == 0)
                    return 278;
                else if (analog.Cislo == 1)
                    return 280;
                else
                    return 0;
            }
            #endregion Inherited members

            /// <summary>
            /// Vyrovnání poli
            /// </summary>
            public void Align()
            {
                // Sizes follow the layout: 2-byte versions; 2, 24, 4, 4 and 2 spare bytes; and 25
                // and 15 coefficients. Resize truncates or zero-pads an XML-loaded array to that
                // count.
                EntityFabric.Align(ref VerzeHWRaw, 2);
                EntityFabric.Align(ref VerzeSWRaw, 2);
                EntityFabric.Align(ref Nevyuzito, 2);
                EntityFabric.Align(ref Nevyuzito2, 24);
                EntityFabric.Align(ref Nevyuzito4, 4);
                EntityFabric.Align(ref Nevyuzito5, 4);
                EntityFabric.Align(ref Nevyuzito6, 2);
                Array.Resize<float>(ref TlakKalibKoef, 25);
                Array.Resize<float>(ref TeplotaKalibKoef, 15);
            }

            /// <summary>
            /// Inicializace z pole bytu
            /// </summary>
            /// <param name="memStream"></param>
            /// <returns></returns>
            public override long Deserialize(MemoryStream memStream)
            {
                BinaryReader br = new BinaryReader(memStream);
                // StartPosition marks the block start in a shared stream; TimeStamp records when
                // it was read.
                StartPosition = memStream.Position;
                TimeStamp = DateTime.Now;
                // Must run before the reads, because the byte fields are read with their arrays'
                // current Lengths.
                Align();
                VerzeHWRaw = br.ReadBytes(VerzeHWRaw.Length);
                VerzeSWRaw = br.ReadBytes(VerzeHWRaw.Length);
                VyrobniCislo = PelmelioConvert.ProhodLong(br.ReadUInt32());
                TypSnimace = (Enums.EDTSnimac)PelmelioConvert.ProhodShort(br.ReadUInt16());
                Nevyuzito = br.ReadBytes(Nevyuzito.Length);
                TlakJednotky = (Enums.UNIT)PelmelioConvert.ProhodShort(br.ReadUInt16());
                TlakDolniPrac = PelmelioConvert.HonzaFloatToFloat(br.ReadBytes(4), 0);
                TlakHorniPrac = PelmelioConvert.HonzaFloatToFloat(br.ReadBytes(4), 0);
                TlakDolniMer = PelmelioConvert.HonzaFloatToFloat(br.ReadBytes(4), 0);
                TlakHorniMer = PelmelioConvert.HonzaFloatToFloat(br.ReadBytes(4), 0);
                TeplotaJednotky = (Enums.UNIT)PelmelioConvert.ProhodShort(br.ReadUInt16());
                TeplotaDolniPrac = PelmelioConvert.HonzaFloatToFloat(br.ReadBytes(4), 0);
                TeplotaHorniPrac = PelmelioConvert.HonzaFloatToFloat(br.ReadBytes(4), 0);
                TeplotaDolniMer = PelmelioConvert.HonzaFloatToFloat(br.ReadBytes(4), 0);
                TeplotaHorniMer = PelmelioConvert.HonzaFloatToFloat(br.ReadBytes(4), 0);
                Nevyuzito2 = br.ReadBytes(Nevyuzito2.Length);
                TlakVypocet = (Enums.EDTFormatKoef)PelmelioConvert.ProhodShort(br.ReadUInt16());
                for (int i = 0; i < TlakKalibKoef.Length; i++)
                {
                    TlakKalibKoef[i] = PelmelioConvert.HonzaFloatToFloat(br.ReadBytes(4), 0);
                }
                TeplotaVypocet = (Enums.EDTFormatKoef)PelmelioConvert.ProhodShort(br.ReadUInt16());
                for (int i = 0; i < TeplotaKalibKoef.Length; i++)
                {
                    TeplotaKalibKoef[i] = PelmelioConvert.HonzaFloatToFloat(br.ReadBytes(4), 0);
                }
                TlakOffset = PelmelioConvert.HonzaFloatToFloat(br.ReadBytes(4), 0);
                TlakDigit = PelmelioConvert.HonzaFloatToFloat(br.ReadBytes(4), 0);
                TeplotaOffset = PelmelioConvert.HonzaFloatToFloat(br.ReadBytes(4), 0);
                TeplotaDigit = PelmelioConvert.HonzaFloatToFloat(br.ReadBytes(4), 0);
                // Pad byte at 252 is discarded, as is the one at 256 before Rezim; Serialize
                // writes 0 in both places.
                br.ReadByte();
                AdresaModulu = br.ReadByte();
                // Skupina is read and written without ProhodShort, so unlike the other 16-bit
                // fields it keeps BinaryReader's little-endian order.
                Skupina = br.ReadUInt16();
                br.ReadByte();
                Rezim = (Enums.EDTRezimPoZap)br.ReadByte();
                Nevyuzito4 = br.ReadBytes(Nevyuzito4.Length);
                KomunikacniHeslo = PelmelioConvert.ProhodLong(br.ReadUInt32());
                Nevyuzito5 = br.ReadBytes(Nevyuzito5.Length);
                Up = PelmelioConvert.ProhodShort(br.ReadUInt16());
                Ut = PelmelioConvert.ProhodShort(br.ReadUInt16());
                Ur = PelmelioConvert.ProhodShort(br.ReadUInt16());
                Nevyuzito6 = br.ReadBytes(Nevyuzito6.Length);
                TlakRaw = PelmelioConvert.ProhodShort(br.ReadUInt16());
                TeplotaRaw = PelmelioConvert.ProhodShort(br.ReadUInt16());
                Status = PelmelioConvert.ProhodShort(br.ReadUInt16());
                // For a complete read this is start + 284, so the caller can continue with the
                // next entity.
                long result = memStream.Position;
                return result;
            }
            
            /// <summary>
            /// Serializace do pole bytu
            /// </summary>
            /// <param name="memStream"></param>
            /// <returns></returns>
            public override MemoryStream Serialize(MemoryStream memStream)
            {
                BinaryWriter br = new BinaryWriter(memStream);
                StartPosition = memStream.Position;
                TimeStamp = DateTime.Now;
                Align();
                // Same order and offsets as Deserialize; there is no CRC step in this layout.
                br.Write(VerzeHWRaw);
                br.Write(VerzeSWRaw);
                br.Write(PelmelioConvert.ProhodLong(VyrobniCislo));
                // TypSnimace takes two bytes: a zero byte, then the enum value as a byte.
                br.Write((byte)0);
                br.Write((byte)TypSnimace);
                br.Write(Nevyuzito);
                br.Write(PelmelioConvert.ProhodShort((ushort)TlakJednotky));
                br.Write(PelmelioConvert.FloatToHonzaFloat(TlakDolniPrac));
                br.Write(PelmelioConvert.FloatToHonzaFloat(TlakHorniPrac));
                br.Write(PelmelioConvert.FloatToHonzaFloat(TlakDolniMer));
                br.Write(PelmelioConvert.FloatToHonzaFloat(TlakHorniMer));
                br.Write(PelmelioConvert.ProhodShort((ushort)TeplotaJednotky));
                br.Write(PelmelioConvert.FloatToHonzaFloat(TeplotaDolniPrac));
                br.Write(PelmelioConvert.FloatToHonzaFloat(TeplotaHorniPrac));
                br.Write(PelmelioConvert.FloatToHonzaFloat(TeplotaDolniMer));
                br.Write(PelmelioConvert.FloatToHonzaFloat(TeplotaHorniMer));
                br.Write(Nevyuzito2);
                br.Write(PelmelioConvert.ProhodShort((ushort)TlakVypocet));
                for (int i = 0; i < TlakKalibKoef.Length; i++)
                {
                    br.Write(PelmelioConvert.FloatToHonzaFloat(TlakKalibKoef[i]));
                }
                br.Write(PelmelioConvert.ProhodShort((ushort)TeplotaVypocet));
                for (int i = 0; i < TeplotaKalibKoef.Length; i++)
                {
                    br.Write(PelmelioConvert.FloatToHonzaFloat(TeplotaKalibKoef[i]));
                }
                br.Write(PelmelioConvert.FloatToHonzaFloat(TlakOffset));
                br.Write(PelmelioConvert.FloatToHonzaFloat(TlakDigit));
                br.Write(PelmelioConvert.FloatToHonzaFloat(TeplotaOffset));
                br.Write(PelmelioConvert.FloatToHonzaFloat(TeplotaDigit));
                // Pad bytes at 252 and 256 go out as 0 around AdresaModulu and Skupina.
                br.Write((byte)0);
                br.Write(AdresaModulu);
                br.Write(Skupina);
                br.Write((byte)0);
                br.Write((byte)Rezim);
                br.Write(Nevyuzito4);
                br.Write(PelmelioConvert.ProhodLong(KomunikacniHeslo));
                br.Write(Nevyuzito5);
                br.Write(PelmelioConvert.ProhodShort(Up));
                br.Write(PelmelioConvert.ProhodShort(Ut));
                br.Write(PelmelioConvert.ProhodShort(Ur));
                br.Write(Nevyuzito6);
                // The raw readings and Status are written back as well, so the block ends with
                // their current values.
                br.Write(PelmelioConvert.ProhodShort(TlakRaw));
                br.Write(PelmelioConvert.ProhodShort(TeplotaRaw));
                br.Write(PelmelioConvert.ProhodShort(Status));
                // Returns the caller's stream, positioned after the block.
                return memStream;
            }
        }
    }
}
