/*
 * Partial definitions of device parameter records that are laid out as fixed binary blocks.
 * PARAMEDT92 writes its fields in device byte order. PARAMELCOR2 reads and writes its block in one
 * shared field order. PARAMMINIELCOR and its subclass PARAMMAXIELCOR hold fields, raw buffers and
 * channel helpers. Before any read or write, Align gives the raw byte buffers their layout lengths
 * and creates the four-entry DOImpTime and KonstantaVFPretoceni arrays, which the read and write
 * loops step through. ClearKanaly zeroes channel settings and then runs Align again, and
 * RebuildParent links the nested channel entries back to their owning record.
 */
using System;
using System.IO;
using System.Linq;
using System.Text;
using System.Xml.Serialization;
using static Obvivo.Comms.Core.DataFabric.Enums;

namespace Obvivo.Comms.Core.DataFabric
{
	public partial class PARAM
	{

        public partial class PARAMEDT92 : PARAM.EntityModul
        {
            /// <summary>
            /// Writes the record field by field at the stream's current position and returns the
            /// same stream, left after the last byte. Field order and sizes must match what the
            /// device expects, so inserting, removing or resizing a field shifts every later
            /// offset.
            /// </summary>
            public override MemoryStream Serialize(MemoryStream memStream)
            {
                // BinaryWriter is little-endian, so multi-byte numbers are passed through
                // ProhodLong, ProhodShort or FloatToMidaraFloat to get the device byte order.
                var write = new BinaryWriter(memStream);
                // StartPosition marks where this record begins. The checksum and the final Delka
                // are both measured from it, so it must be captured before the first write.
                StartPosition = memStream.Position;
                // TimeStamp records the local time at which the record was last written.
                TimeStamp = DateTime.Now;
                // Align runs before any write so that the raw byte buffers written directly below
                // have their expected lengths.
                Align();
                // verze firmwaru
                write.Write(this.VerzeHWRaw);
                // verze softwaru
                write.Write(this.VerzeSWRaw);
                // výrobní číslo
                write.Write(PelmelioConvert.ProhodLong(VyrobniCislo));
                // vnitřní konfigurace
                write.Write((Byte)0x00); // hi byte zabírá verze přístroje ... zatím vždy 0
                // nastavený typ snímače
                write.Write((byte)TypSnimace);
                // nevyužito
                write.Write(this.Nevyuzito);
                // nastavené pracovní meze tlaku
                write.Write(PelmelioConvert.FloatToMidaraFloat(TlakDolniPrac));
                // The lower limit is written before the upper one. Swapping these two lines would
                // swap the limits in the written block.
                write.Write(PelmelioConvert.FloatToMidaraFloat(TlakHorniPrac));
                // nastavené pracovní meze teploty
                write.Write(PelmelioConvert.FloatToMidaraFloat(TeplotaDolniPrac));
                write.Write(PelmelioConvert.FloatToMidaraFloat(TeplotaHorniPrac));
                // nevyužito
                write.Write(Nevyuzito2);
                // hodnoty dolní a horní meze tlaku a teploty provedeného měření (zjištěné kalibrací)
                write.Write(PelmelioConvert.FloatToMidaraFloat(TlakDolniMer));
                // The measured limits keep the same order as the working limits above: pressure
                // low, pressure high, temperature low, temperature high.
                write.Write(PelmelioConvert.FloatToMidaraFloat(TlakHorniMer));
                write.Write(PelmelioConvert.FloatToMidaraFloat(TeplotaDolniMer));
                write.Write(PelmelioConvert.FloatToMidaraFloat(TeplotaHorniMer));
                // Velikost vstupních napětí pro pracovní rozsahy
                // v mV
                write.Write(PelmelioConvert.FloatToMidaraFloat(Upmin));
                // The voltages are written as minimum-then-maximum pairs: first the Up pair, then
                // the Ut pair, then the plain U pair.
                write.Write(PelmelioConvert.FloatToMidaraFloat(Upmax));
                write.Write(PelmelioConvert.FloatToMidaraFloat(Utmin));
                write.Write(PelmelioConvert.FloatToMidaraFloat(Utmax));
                write.Write(PelmelioConvert.FloatToMidaraFloat(Umin));
                write.Write(PelmelioConvert.FloatToMidaraFloat(Umax));
                // datum a čas
                write.Write(DatumCasRaw);
                // kategorie CMK
                write.Write(KategorieRaw);
                // kategorie CMK s korekcí - změne při změně parametrů skutečného měření v km!
                write.Write(KategorieUpravenaRaw);
                // nevyužito
                write.Write(Nevyuzito3);

                // kalibrační koeficienty pro přepočet vstupních mV na tlak a teplotu (pac soubor)
                for (int n = 0; n < TlakKalibKoef.Length; n++) write.Write(PelmelioConvert.FloatToMidaraFloat(TlakKalibKoef[n]));
                // How many coefficients are written depends on the current Length of each array,
                // so the block size follows the arrays. The pressure coefficients always come
                // before the temperature coefficients.
                for (int n = 0; n < TeplotaKalibKoef.Length; n++) write.Write(PelmelioConvert.FloatToMidaraFloat(TeplotaKalibKoef[n]));
                // nevyužito
                write.Write(Nevyuzito4);
                // korekce nuly tlakového a teplotního signálu z převodníků - z pracovní paměti
                write.Write(PelmelioConvert.FloatToMidaraFloat(TlakOffset));
                // The pressure offset and digit pair comes before the temperature pair. All four
                // values pass through FloatToMidaraFloat like the other floats.
                write.Write(PelmelioConvert.FloatToMidaraFloat(TlakDigit));
                write.Write(PelmelioConvert.FloatToMidaraFloat(TeplotaOffset));
                write.Write(PelmelioConvert.FloatToMidaraFloat(TeplotaDigit));
                // nevyužito
                write.Write(Nevyuzito5);
                // kontrolní součet
                SUM = ComputeSUM(memStream, StartPosition);
                // SUM is computed from the stream and StartPosition only after every field above
                // has been written. It is stored in the object and then written in device order
                // with ProhodShort.
                write.Write(PelmelioConvert.ProhodShort(SUM));
                // výchozí hodnoty z převodníků
                write.Write(PelmelioConvert.FloatToMidaraFloat(TlakRaw));
                // These transducer values are written after the checksum. They are therefore not
                // yet in the stream when ComputeSUM is called.
                write.Write(PelmelioConvert.FloatToMidaraFloat(TeplotaRaw));
                // Up, Ut and Ur are 16-bit values, swapped to device order with ProhodShort just
                // like SUM.
                write.Write(PelmelioConvert.ProhodShort(Up));
                write.Write(PelmelioConvert.ProhodShort(Ut));
                write.Write(PelmelioConvert.ProhodShort(Ur));
                // Delka is the number of bytes written since StartPosition, including the checksum
                // and the trailing values. For example, starting at position 40 and ending at 200
                // gives 160.
                Delka = (UInt16)(memStream.Position - StartPosition);
                return memStream;
            }
        }

        public partial class PARAMMINIELCOR : PARAMZarizeni
        {

            /// <summary>
            /// Korekce hodin reálného času
            /// </summary>
            public short KorekceCasu;
            public float KorekcePT1000_AI11;
            public float KorekceVstupuAI12;
            public float KorekceVstupuAI13;
            public float KorekceTlakuUp_AI10;
            public float KorekceTlakuUt;
            public int KorekceBaromTlaku;
            public byte NFSmerKonfig;
            public byte Nevyuzito1;
            /// <summary>
            /// DO_imp_stime, DO_imp_alevel and DO_imp_type are zeroed by ClearKanaly together with
            /// the other channel settings.
            /// </summary>
            public ushort DO_imp_stime;
            public byte DO_imp_alevel;
            public byte DO_imp_type;
            public ushort Status_Hi;
            /// <summary>
            /// DO5_imp_dluh to DO8_imp_dluh are 16-bit values that ClearKanaly leaves untouched.
            /// </summary>
            public ushort DO5_imp_dluh;
            public ushort DO6_imp_dluh;
            public ushort DO7_imp_dluh;
            public ushort DO8_imp_dluh;
            public ushort StatusAnalogovehoMereni;
            /// <summary>
            /// These measured values are not reset by ClearKanaly, which clears only configuration.
            /// </summary>
            public float Tlak;
            public float TeplotaTlakovehoCidla;
            public float TeplotaPt1000;
            public float AnalogVstupAI12;
            public float AnalogVstupAI13;
            public UInt32 BaromTlak;
            public UInt32 TeplotaBaromSnimace;
            public UInt16 AnalogDatovehoVstupu;

            /// <summary>
            /// XmlIgnore keeps this padding byte out of the XML produced by XmlSerializer, while it
            /// still exists as a field for the binary layout.
            /// </summary>
            [XmlIgnore()]
            public byte Nevyuzito5;

            [XmlIgnore()]
            public byte Nevyuzito7;
            /// <summary>
            /// These counters and ChyboveBity are single bytes, except the 16-bit
            /// DobaBehuZeZalozniBaterie. None of them is marked XmlIgnore, so they appear in XML
            /// output.
            /// </summary>
            public UInt16 DobaBehuZeZalozniBaterie;
            public byte PocetTvrdychResetu;
            public byte PocetPrechoduNaZalohu;
            public byte PocetPrechodemNaZalohu;
            public byte PocetNadprouduFlagem;
            public byte ChyboveBity;

            [XmlIgnore()]
            public byte Nevyuzito9;


            /// <summary>
            /// The initial sizes of these buffers equal the sizes Align passes for them, so a newly
            /// constructed object already has the expected lengths.
            /// </summary>
            [XmlIgnore()]
            public byte[] Nevyuzito = new byte[8];

            [XmlIgnore()]
            public byte[] Nevyuzito2 = new byte[12];

            [XmlIgnore()]
            public byte[] Nevyuzito3 = new byte[4];

            [XmlIgnore()]
            public byte[] Nevyuzito4 = new byte[16];

            [XmlIgnore()]
            public byte[] Nevyuzito6 = new byte[4];

            /// <summary>
            /// These three six-byte raw timestamps are hidden from XML. The public DateTime
            /// properties below convert to and from them, and those properties are what
            /// XmlSerializer writes.
            /// </summary>
            [XmlIgnore()]
            public byte[] CasPoslednihoTvrdehoResetuRaw = new byte[6];

            [XmlIgnore()]
            public byte[] CasPoslednihoPrechoduNaZalohuRaw = new byte[6];

            [XmlIgnore()]
            public byte[] CasPoslednihoNadprouduRaw = new byte[6];

            [XmlIgnore()]
            public byte[] Nevyuzito8 = new byte[2];

            /// <summary>
            /// Align fills the buffers and the four DOImpTime and KonstantaVFPretoceni entries, so
            /// a new object can be used without a prior read.
            /// </summary>
            public PARAMMINIELCOR()
            {
                Align();
            }

            /// <summary>
            /// Fills the object by calling Deserialize on the stream at its current position. Align
            /// is not called here directly.
            /// </summary>
            public PARAMMINIELCOR(MemoryStream memStream)
            {
                Deserialize(memStream);
            }

            /// <summary>
            /// Decodes CasPoslednihoTvrdehoResetuRaw on every read. Setting the property replaces
            /// that field with the array returned by DateTimeToModbusKratky.
            /// </summary>
            public DateTime CasPoslednihoTvrdehoResetu
            {
                get
                {
                    return PelmelioConvert.ModbusKratkyToDateTime(CasPoslednihoTvrdehoResetuRaw);
                }
                set
                {
                    CasPoslednihoTvrdehoResetuRaw = PelmelioConvert.DateTimeToModbusKratky(value);
                }
            }

            /// <summary>
            /// The same raw-to-DateTime mapping as above, applied to
            /// CasPoslednihoPrechoduNaZalohuRaw.
            /// </summary>
            public DateTime CasPoslednihoPrechoduNaZalohu
            {
                get
                {
                    return PelmelioConvert.ModbusKratkyToDateTime(CasPoslednihoPrechoduNaZalohuRaw);
                }
                set
                {
                    CasPoslednihoPrechoduNaZalohuRaw = PelmelioConvert.DateTimeToModbusKratky(value);
                }
            }

            /// <summary>
            /// The same mapping again, for CasPoslednihoNadprouduRaw.
            /// </summary>
            public DateTime CasPoslednihoNadproudu
            {
                get
                {
                    return PelmelioConvert.ModbusKratkyToDateTime(CasPoslednihoNadprouduRaw);
                }
                set
                {
                    CasPoslednihoNadprouduRaw = PelmelioConvert.DateTimeToModbusKratky(value);
                }
            }

            /// <summary>
            /// The default record length is 358 bytes. XmlIgnore keeps it out of XML, and the
            /// internal setter lets only code in this assembly change it.
            /// </summary>
            [XmlIgnore()]
            public override UInt16 Delka
            {
                get;
                internal set;
            } = 358;

            /// <summary>
            /// Sets channel configuration back to zero, empty or TYPENKODERU.NENI, then calls
            /// Align. Measured values, counters and identification fields keep their values.
            /// </summary>
            public override void ClearKanaly()
            {
                // nuluje všechny kanálové parametry
                Direction = 0x0000; 										//* Kodovac/SF vstup- Troj-stav
                PeriodaProbouzeni = 0x0000; 						//* Odhad doby probouzeni
                DOKonfig = 0x00; 												// * Konfigurace DO imp - Aktivni hodnota log. 0 nebo log. 1
                DIKonfig = 0x00; 												// * Konfigurace vstupu - Analog, Kondenzat./Rezonanc. nebo Napeti.
                Encoder = 0x00;  										// * Enkoder/DI konfigurace kanalu - DI ano/ne
                DIImpKonfig_Namur = 0x00;  									// * Namur Def 0=NPN, Namur je 1=PNP
                TypEncoderu = TYPENKODERU.NENI;
                BI_AktivniUroven = 0x00;  										// ** BI- Aktivni uroven LOG 0 nebo LOG 1
                // Nulling both arrays discards all per-channel entries. The Align call at the end
                // recreates four new default objects in each array.
                DOImpTime = null;
                KonstantaVFPretoceni = null;  // odmazani konstant pretoceni
                ProudVystup = 0;
                NFSmerKonfig = 0;
                PeriodaMereni = 0;
                AnalogKonfig = 0;
                DatovyVstup = 0;
                SFImpVstup = 0;
                PeriodaMereniEncoderu = 0;
                DO_imp_stime = 0; 		 // pro BI perioda na kterou se nastavi DO, kdyz jsme v alarmu.
                DO_imp_alevel = 0; 	 // aktivní úroveň pro DO při alarmu z BI - log 0 nebo log 1.
                DO_imp_type = 0; 	 // normální nebo impuls
                // This call must stay last. Without it, DOImpTime and KonstantaVFPretoceni would
                // stay null until the next Align call.
                Align();
            }

            /// <summary>
            /// Builds a six-line summary. CRCProgramu is printed as four uppercase hex digits, so
            /// 4660 becomes 1234 and 10 becomes 000A.
            /// </summary>
            public override string ToString()
            {
                return String.Concat("Verze HW: ", VerzeHW
                                     , "\nVerze SW: ", VerzeSW
                                     , "\nVýrobní číslo: ", VyrobniCislo.ToString()
                                     , "\nCRC Programu: ", CRCProgramu.ToString("X4")
                                     , "\nDatum a čas: ", Cas.ToString()
                                     , "\nTeplota: ", InterniTeplota.ToString()
                                    );
            }

		    /// <summary>
		    /// Runs the base linking first, then points each nested DOImpTime and
		    /// KonstantaVFPretoceni entry back to this object. A null array counts as length 0 and
		    /// null entries are skipped, so this also works before Align has ever run.
		    /// </summary>
		    public override void RebuildParent(OBJEKTDATA parent)
            {
                base.RebuildParent(parent);
                // assign parents
                for (int i = 0; i < (DOImpTime?.Length ?? 0); i++) DOImpTime[i]?.RebuildParent(this);
                for (int i = 0; i < (KonstantaVFPretoceni?.Length ?? 0); i++) KonstantaVFPretoceni[i]?.RebuildParent(this);
            }

            /// <summary>
            /// Brings every raw buffer and both channel arrays to the sizes the binary layout uses.
            /// The numbers are byte counts for the buffers and entry counts for the arrays.
            /// </summary>
            public void Align()
            {
                EntityFabric.Align(ref VerzeHWRaw, 2);
                EntityFabric.Align(ref VerzeSWRaw, 2);
                EntityFabric.Align(ref Nevyuzito, 8);
                EntityFabric.Align(ref Nevyuzito2, 12);
                EntityFabric.Align(ref Nevyuzito3, 4);
                EntityFabric.Align(ref Nevyuzito4, 16);
                EntityFabric.Align(ref Nevyuzito6, 4);
                EntityFabric.Align(ref Nevyuzito8, 2);
                EntityFabric.Align(ref CasRaw, 8);
                EntityFabric.Align(ref CasNulovaniRaw, 8);
                EntityFabric.Align(ref BinArchiv, 72);
                EntityFabric.Align(ref CasPoslednihoTvrdehoResetuRaw, 6);
                EntityFabric.Align(ref CasPoslednihoPrechoduNaZalohuRaw, 6);
                EntityFabric.Align(ref CasPoslednihoNadprouduRaw, 6);
                // Array.Resize keeps up to four existing entries and pads with nulls, which the
                // loop then fills. For example, a two-entry array grows to four with two new
                // DO_IMP_TIME objects, a six-entry array is cut to its first four, and a null
                // field gets a new four-entry array.
                Array.Resize(ref DOImpTime, 4);
                for (int i = 0; i < DOImpTime.Length; i++)
                    if (DOImpTime[i] == null)
                        DOImpTime[i] = new DO_IMP_TIME();
                // The same resize-and-fill step for KonstantaVFPretoceni, again to four entries.
                Array.Resize(ref KonstantaVFPretoceni, 4);
                for (int i = 0; i < KonstantaVFPretoceni.Length; i++)
                    if (KonstantaVFPretoceni[i] == null)
                        KonstantaVFPretoceni[i] = new KONSTANTAVFPRETOCENI();
            }
        }
        /// <summary>
        /// A parameter block with a 270-byte default length that reads and writes its own binary
        /// layout. Fields used here but not declared in this class, such as Direction or
        /// StavPocitadla1, come from PARAMZarizeni.
        /// </summary>
        public class PARAMELCOR2 : PARAMZarizeni
        {

            /// <summary>
            /// Padding buffers are marked XmlIgnore so XML holds only the other fields. The binary
            /// read and write still pass over them, which keeps every later offset in place.
            /// </summary>
            [XmlIgnore()]
            public byte[] Nevyuzito1 = new byte[6];


            /// <summary>
            /// Korekce hodin reálného času
            /// </summary>
            public short KorekceCasu;

            [XmlIgnore()]
            public byte[] Nevyuzito3 = new byte[6];

            [XmlIgnore()]
            public byte[] Nevyuzito4 = new byte[2];

            [XmlIgnore()]
            public byte Nevyuzito2;

            [XmlIgnore()]
            public byte[] Nevyuzito5 = new byte[4];
            /// <summary>
            /// The four DO imp dluh counters sit in the layout right after Prutok4.
            /// </summary>
            public UInt16 DO5_imp_dluh;
            public UInt16 DO6_imp_dluh;
            public UInt16 DO7_imp_dluh;
            public UInt16 DO8_imp_dluh;


            [XmlIgnore()]
            public byte Nevyuzito6;

            [XmlIgnore()]
            public byte[] Nevyuzito7 = new byte[4];

            [XmlIgnore()]
            public byte Nevyuzito8;

            [XmlIgnore()]
            public byte[] Nevyuzito9 = new byte[30];

            /// <summary>
            /// Align prepares the buffers and nested entries so a new object can be serialized
            /// without first being read.
            /// </summary>
            public PARAMELCOR2()
            {
                Align();
            }
            /// <summary>
            /// Builds the object straight from the stream through Deserialize, which runs Align
            /// itself before reading.
            /// </summary>
            public PARAMELCOR2(MemoryStream memStream)
            {
                Deserialize(memStream);
            }

            /// <summary>
            /// The default record length is 270. Deserialize overwrites it with the number of bytes
            /// actually consumed.
            /// </summary>
            [XmlIgnore()]
            public override UInt16 Delka
            {
                get;
                internal set;
            } = 270;

            /// <summary>
            /// Formats the same six-line summary as PARAMMINIELCOR, with CRCProgramu shown as four
            /// hex digits.
            /// </summary>
            public override string ToString()
            {
                return String.Concat("Verze HW: ", VerzeHW
                                        , "\nVerze SW: ", VerzeSW
                                        , "\nVýrobní číslo: ", VyrobniCislo.ToString()
                                        , "\nCRC Programu: ", CRCProgramu.ToString("X4")
                                        , "\nDatum a čas: ", Cas.ToString()
                                        , "\nTeplota: ", InterniTeplota.ToString()
                                      );
            }

            /// <summary>
            /// Links the nested entries to this object after the base linking. Null arrays and null
            /// entries are skipped.
            /// </summary>
            public override void RebuildParent(OBJEKTDATA parent)
            {
                base.RebuildParent(parent);
                // assign parents
                for (int i = 0; i < (DOImpTime?.Length ?? 0); i++) DOImpTime[i]?.RebuildParent(this);
                for (int i = 0; i < (KonstantaVFPretoceni?.Length ?? 0); i++) KonstantaVFPretoceni[i]?.RebuildParent(this);
            }

            /// <summary>
            /// Resets a smaller set of channel settings than PARAMMINIELCOR does, including
            /// IMP_INF_Smer. It then rebuilds the nulled arrays through Align.
            /// </summary>
            public override void ClearKanaly()
            {
                Direction = 0;
                PeriodaProbouzeni = 0;
                DOKonfig = 0;
                DIKonfig = 0;
                Encoder = 0;
                DIImpKonfig_Namur = 0;
                DOImpTime = null;
                KonstantaVFPretoceni = null;
                ProudVystup = 0;
                IMP_INF_Smer = 0;
                Align();
            }

            /// <summary>
            /// Each buffer length here decides how many bytes Deserialize reads and Serialize
            /// writes for it, because both use the array's Length. Changing a number here therefore
            /// changes the record layout.
            /// </summary>
            public void Align()
            {
                EntityFabric.Align(ref VerzeHWRaw, 2);
                EntityFabric.Align(ref VerzeSWRaw, 2);
                EntityFabric.Align(ref Nevyuzito1, 6);
                EntityFabric.Align(ref Nevyuzito3, 6);
                EntityFabric.Align(ref Nevyuzito4, 2);
                EntityFabric.Align(ref Nevyuzito5, 4);
                EntityFabric.Align(ref Nevyuzito7, 4);
                EntityFabric.Align(ref Nevyuzito9, 30);
                EntityFabric.Align(ref CasRaw, 8);
                EntityFabric.Align(ref CasNulovaniRaw, 8);
                EntityFabric.Align(ref BinArchiv, 72);
                Array.Resize(ref DOImpTime, 4);
                for (int i = 0; i < DOImpTime.Length; i++)
                    if (DOImpTime[i] == null)
                        DOImpTime[i] = new DO_IMP_TIME();
                Array.Resize(ref KonstantaVFPretoceni, 4);
                for (int i = 0; i < KonstantaVFPretoceni.Length; i++)
                    if (KonstantaVFPretoceni[i] == null)
                        KonstantaVFPretoceni[i] = new KONSTANTAVFPRETOCENI();
            }

            /// <summary>
            /// Reads the record from the stream's current position in the same order Serialize
            /// writes it, and returns the position just after it. Multi-byte integers are converted
            /// with ProhodShort or ProhodLong and floats with MidaraFloatToFloat. Single bytes are
            /// taken as they are.
            /// </summary>
            public override long Deserialize(MemoryStream memStream)
            {
                var read = new BinaryReader(memStream);
                StartPosition = memStream.Position;
                TimeStamp = DateTime.Now;
                // Align must come before reading. It gives the buffers their layout lengths and
                // makes all eight nested entries exist, so the Deserialize calls below never meet
                // a null.
                Align();
                // verze firmwaru
                VerzeHWRaw = read.ReadBytes(VerzeHWRaw.Length);
                // verze softwaru
                VerzeSWRaw = read.ReadBytes(VerzeSWRaw.Length);
                // After the two version buffers come VyrobniCislo (32-bit) and then CRCProgramu,
                // OffsetInterniTeploty and KorekceCasu (16-bit each), each converted from device
                // order.
                VyrobniCislo = PelmelioConvert.ProhodLong(read.ReadUInt32());
                CRCProgramu = PelmelioConvert.ProhodShort(read.ReadUInt16());
                OffsetInterniTeploty = PelmelioConvert.ProhodShort(read.ReadInt16());
                KorekceCasu = PelmelioConvert.ProhodShort(read.ReadInt16());
                Nevyuzito1 = read.ReadBytes(Nevyuzito1.Length);
                // Eight single-byte configuration fields follow, including Nevyuzito2.
                Direction = read.ReadByte();
                PeriodaProbouzeni = read.ReadByte();
                DOKonfig = read.ReadByte();
                DIKonfig = read.ReadByte();
                Encoder = read.ReadByte();
                DIImpKonfig_Namur = read.ReadByte();
                Nevyuzito2 = read.ReadByte();
                BI_AktivniUroven = read.ReadByte();
                // Each nested entry reads its own bytes from the same stream. All four DOImpTime
                // entries come before the four KonstantaVFPretoceni entries, and the size of each
                // entry is set by its own class.
                for (int i = 0; i < DOImpTime.Length; i++) DOImpTime[i].Deserialize(memStream);
                for (int i = 0; i < KonstantaVFPretoceni.Length; i++) KonstantaVFPretoceni[i].Deserialize(memStream);
                ProudVystup = read.ReadByte();
                IMP_INF_Smer = read.ReadByte();
                Nevyuzito3 = read.ReadBytes(Nevyuzito3.Length);
                // CasRaw is kept as its eight raw bytes and is not decoded here.
                CasRaw = read.ReadBytes(CasRaw.Length);
                Stav_BinOut = read.ReadByte();
                Stav_BinIn = read.ReadByte();
                Status = PelmelioConvert.ProhodShort(read.ReadUInt16());
                Nevyuzito4 = read.ReadBytes(Nevyuzito4.Length);
                StatusBI_souctovy = read.ReadByte();
                StatusBI_okamzity = read.ReadByte();
                PocetZaznamu = read.ReadByte();
                PricinaProbuzeni = read.ReadByte();
                // Each of the four channels has StavPocitadla and TempStavVFPocitadla as 32-bit
                // values and then a 4-byte device float for Prutok, read in that order.
                StavPocitadla1 = PelmelioConvert.ProhodLong(read.ReadUInt32());
                TempStavVFPocitadla1 = PelmelioConvert.ProhodLong(read.ReadUInt32());
                Prutok1 = PelmelioConvert.MidaraFloatToFloat(read.ReadBytes(4));
                StavPocitadla2 = PelmelioConvert.ProhodLong(read.ReadUInt32());
                TempStavVFPocitadla2 = PelmelioConvert.ProhodLong(read.ReadUInt32());
                Prutok2 = PelmelioConvert.MidaraFloatToFloat(read.ReadBytes(4));
                StavPocitadla3 = PelmelioConvert.ProhodLong(read.ReadUInt32());
                TempStavVFPocitadla3 = PelmelioConvert.ProhodLong(read.ReadUInt32());
                Prutok3 = PelmelioConvert.MidaraFloatToFloat(read.ReadBytes(4));
                StavPocitadla4 = PelmelioConvert.ProhodLong(read.ReadUInt32());
                TempStavVFPocitadla4 = PelmelioConvert.ProhodLong(read.ReadUInt32());
                Prutok4 = PelmelioConvert.MidaraFloatToFloat(read.ReadBytes(4));
                DO5_imp_dluh = PelmelioConvert.ProhodShort(read.ReadUInt16());
                DO6_imp_dluh = PelmelioConvert.ProhodShort(read.ReadUInt16());
                DO7_imp_dluh = PelmelioConvert.ProhodShort(read.ReadUInt16());
                DO8_imp_dluh = PelmelioConvert.ProhodShort(read.ReadUInt16());
                InterniTeplotaRaw = PelmelioConvert.ProhodShort(read.ReadUInt16());
                Nevyuzito5 = read.ReadBytes(Nevyuzito5.Length);
                // KomunikacniHeslo is a 32-bit value in device order. It is followed by single
                // bytes and padding around AdresaModulu.
                KomunikacniHeslo = PelmelioConvert.ProhodLong(read.ReadUInt32());
                Nevyuzito6 = read.ReadByte();
                AdresaModulu = read.ReadByte();
                Nevyuzito7 = read.ReadBytes(Nevyuzito7.Length);
                BinarniPocetZaznamu = read.ReadByte();
                Nevyuzito8 = read.ReadByte();
                CasNulovaniRaw = read.ReadBytes(CasNulovaniRaw.Length);
                // BinArchiv is read as 72 raw bytes and Nevyuzito9 as 30, which closes the record.
                BinArchiv = read.ReadBytes(BinArchiv.Length);
                Nevyuzito9 = read.ReadBytes(Nevyuzito9.Length);
                // Delka becomes the number of bytes consumed. If the read starts at 0 and ends at
                // 270, Delka is 270, the same as the default.
                Delka = (UInt16)(memStream.Position - StartPosition);
                // Returning the position lets a caller go on with whatever follows this record in
                // the stream.
                return memStream.Position;
            }

            /// <summary>
            /// Writes the same fields in the same order as Deserialize, field for field, and
            /// returns the same stream positioned after the record.
            /// </summary>
            public override MemoryStream Serialize(MemoryStream memStream)
            {
                var write = new BinaryWriter(memStream);
                StartPosition = memStream.Position;
                TimeStamp = DateTime.Now;
                // Align runs first, so any null array or buffer is given its layout size and every
                // nested entry exists before writing.
                Align();
                // verze firmwaru
                write.Write(this.VerzeHWRaw);
                // verze softwaru
                write.Write(this.VerzeSWRaw);
                // výrobní číslo
                write.Write(PelmelioConvert.ProhodLong(VyrobniCislo));

                write.Write(PelmelioConvert.ProhodShort(CRCProgramu));
                write.Write(PelmelioConvert.ProhodShort(OffsetInterniTeploty));
                write.Write(PelmelioConvert.ProhodShort(KorekceCasu));
                write.Write(Nevyuzito1);
                write.Write(Direction);
                write.Write(PeriodaProbouzeni);
                write.Write(DOKonfig);
                write.Write(DIKonfig);
                write.Write(Encoder);
                write.Write(DIImpKonfig_Namur);
                write.Write(Nevyuzito2);
                write.Write(BI_AktivniUroven);
                // The nested entries write themselves into the same stream, between
                // BI_AktivniUroven and ProudVystup.
                for (int i = 0; i < DOImpTime.Length; i++) DOImpTime[i].Serialize(memStream);
                for (int i = 0; i < KonstantaVFPretoceni.Length; i++) KonstantaVFPretoceni[i].Serialize(memStream);
                write.Write(ProudVystup);
                write.Write(IMP_INF_Smer);
                write.Write(Nevyuzito3);
                write.Write(CasRaw);
                write.Write(Stav_BinOut);
                write.Write(Stav_BinIn);
                write.Write(PelmelioConvert.ProhodShort(Status));
                write.Write(Nevyuzito4);
                write.Write(StatusBI_souctovy);
                write.Write(StatusBI_okamzity);
                write.Write(PocetZaznamu);
                write.Write(PricinaProbuzeni);
                write.Write(PelmelioConvert.ProhodLong(StavPocitadla1));
                write.Write(PelmelioConvert.ProhodLong(TempStavVFPocitadla1));
                write.Write(PelmelioConvert.FloatToMidaraFloat(Prutok1));
                write.Write(PelmelioConvert.ProhodLong(StavPocitadla2));
                write.Write(PelmelioConvert.ProhodLong(TempStavVFPocitadla2));
                write.Write(PelmelioConvert.FloatToMidaraFloat(Prutok2));
                write.Write(PelmelioConvert.ProhodLong(StavPocitadla3));
                write.Write(PelmelioConvert.ProhodLong(TempStavVFPocitadla3));
                write.Write(PelmelioConvert.FloatToMidaraFloat(Prutok3));
                write.Write(PelmelioConvert.ProhodLong(StavPocitadla4));
                write.Write(PelmelioConvert.ProhodLong(TempStavVFPocitadla4));
                write.Write(PelmelioConvert.FloatToMidaraFloat(Prutok4));
                write.Write(PelmelioConvert.ProhodShort(DO5_imp_dluh));
                write.Write(PelmelioConvert.ProhodShort(DO6_imp_dluh));
                write.Write(PelmelioConvert.ProhodShort(DO7_imp_dluh));
                write.Write(PelmelioConvert.ProhodShort(DO8_imp_dluh));
                write.Write(PelmelioConvert.ProhodShort(InterniTeplotaRaw));
                write.Write(Nevyuzito5);
                write.Write(PelmelioConvert.ProhodLong(KomunikacniHeslo));
                write.Write(Nevyuzito6);
                write.Write(AdresaModulu);
                write.Write(Nevyuzito7);
                write.Write(BinarniPocetZaznamu);
                write.Write(Nevyuzito8);
                write.Write(CasNulovaniRaw);
                write.Write(BinArchiv);
                write.Write(Nevyuzito9);
                // Delka is not recomputed here. It keeps the default or the value from the last
                // Deserialize.
                return memStream;
            }
        }

        /// <summary>
        /// Inherits every field, buffer and the 358-byte default length from PARAMMINIELCOR, and
        /// adds only a parameterless constructor.
        /// </summary>
        public class PARAMMAXIELCOR : PARAMMINIELCOR
        {
            public PARAMMAXIELCOR()
            {
                // The base parameterless constructor has already called Align, so this runs it a
                // second time. The channel loops create entries only where they are null, so
                // entries from the first pass remain.
                Align();
            }
        }
	}
}
