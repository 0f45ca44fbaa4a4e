/*
 * Exposes the raw stored fields of SYSTEMDATA as typed values for editing and display: single
 * control bytes, fixed-length byte buffers, index fields and the bytes of the billing switch time
 * become booleans, enums, numbers, strings and a DateTime. Most pairs are symmetric: a getter
 * decodes a raw field through an EntityFabric, ResourceString or extension-method helper, and the
 * setter encodes back into the same field, so the raw fields remain the only state. Several
 * properties share one storage field, such as flags packed into one BitControl byte or the five
 * bytes of CasPrepnutiFakturaceRaw, so writing one property can change what another reads. Some
 * conversions depend on other members at call time: many string buffers are encoded with the code
 * page chosen by JazykPristroje, and split buffers are joined or not according to capability flags
 * of OwnerTreeStructure.ConstParam.
 */
using System;
using System.Xml.Serialization;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;

namespace Obvivo.Comms.Core.DataFabric
{
    public partial class PARAM
    {
        /// <summary>            
        /// Třída systémových dat.
        /// </summary>
        public partial class SYSTEMDATA : OBJEKTDATA
        {
            /// <summary>
            /// Protokol_IRHlavice: textový řetězec.
            /// </summary>
            public string Protokol_IRHlaviceStr
            {
                // Returns the localized name of the stored protocol: the enum value is the key
                // into Constants.TxtPoleProtokolu, and ResourceString resolves the resource key
                // found there.
                get
                {
                    return ResourceString.GetString(Constants.TxtPoleProtokolu[Protokol_IRHlavice]);
                }
                set
                {
                    // The protocol is reset first, so a string with no matching localized name
                    // leaves PELMELIO in place rather than the previous protocol.
                    Protokol_IRHlavice = Enums.PROTOCOLS.PELMELIO;	// aby byla výchozí hodnota

                    // Matching compares localized text, so the accepted strings are whatever
                    // ResourceString.GetString returns for each key at the time of the call; the
                    // first matching enum value wins and the break ends the search.
                    foreach (Enums.PROTOCOLS enumValue in Enum.GetValues(typeof(Enums.PROTOCOLS)))
                    {
                        if (ResourceString.GetString(Constants.TxtPoleProtokolu[enumValue]) == value)
                        {
                            Protokol_IRHlavice = enumValue;
                            break;
                        }
                    }
                }

            }

            /// <summary>
            /// Rychlost_0: hodnota rychlosti v jednotkách Baud.
            /// </summary>
            public int Rychlost_0Baud
            {
                // Rychlost_0 holds a position, not a rate: the getter casts it to int and reads
                // the baud value stored at that position of Constants.Rychlosti.
                get
                {
                    return Constants.Rychlosti[(int)Rychlost_0];
                }
                set
                {
                    // EntityFabric.GetIdArray turns the baud value into the position the getter
                    // expects; both sides use the same Constants.Rychlosti table, so they must be
                    // changed together.
                    Rychlost_0 = EntityFabric.GetIdArray<int>(value, Constants.Rychlosti);
                }
            }

            /// <summary>
            /// Protokol_0: textový řetězec.
            /// </summary>
            public string Protokol_0Str
            {
                get
                {
                    // The same key-then-resource lookup as Protokol_IRHlaviceStr, applied to the
                    // protocol of port 0.
                    return ResourceString.GetString(Constants.TxtPoleProtokolu[Protokol_0]);
                }
                set
                {
                    Protokol_0 = Enums.PROTOCOLS.PELMELIO;	// aby byla výchozí hodnota

                    // Enum.GetValues returns values in ascending order of their underlying
                    // numbers, so if two protocols share a localized name, the lower-valued one is
                    // chosen. Text with no match leaves PELMELIO from the line above.
                    foreach (Enums.PROTOCOLS enumValue in Enum.GetValues(typeof(Enums.PROTOCOLS)))
                    {
                        if (ResourceString.GetString(Constants.TxtPoleProtokolu[enumValue]) == value)
                        {
                            Protokol_0 = enumValue;
                            break;
                        }
                    }
                }

            }

            /// <summary>
            /// Rychlost_1: hodnota rychlosti v jednotkách Baud.
            /// </summary>
            public int Rychlost_1Baud
            {
                get
                {
                    // Port 1 follows the same position-in-table scheme as port 0: Rychlost_1 is a
                    // position in Constants.Rychlosti.
                    return Constants.Rychlosti[(int)Rychlost_1];
                }
                set
                {
                    // Writes only Rychlost_1; the rates of the other ports are independent fields.
                    Rychlost_1 = EntityFabric.GetIdArray<int>(value, Constants.Rychlosti);
                }
            }

            /// <summary>
            /// Protokol_1: textový řetězec.
            /// </summary>
            public string Protokol_1Str
            {
                get
                {
                    // Port 1 protocol name, looked up through Constants.TxtPoleProtokolu and
                    // ResourceString.
                    return ResourceString.GetString(Constants.TxtPoleProtokolu[Protokol_1]);
                }
                set
                {
                    Protokol_1 = Enums.PROTOCOLS.PELMELIO;	// aby byla výchozí hodnota

                    // Same localized-text search as for port 0; PELMELIO assigned just above is
                    // what remains when nothing matches.
                    foreach (Enums.PROTOCOLS enumValue in Enum.GetValues(typeof(Enums.PROTOCOLS)))
                    {
                        if (ResourceString.GetString(Constants.TxtPoleProtokolu[enumValue]) == value)
                        {
                            Protokol_1 = enumValue;
                            break;
                        }
                    }
                }

            }

            /// <summary>
            /// Rychlost_2: hodnota rychlosti v jednotkách Baud.
            /// </summary>
            public int Rychlost_2Baud
            {
                get
                {
                    // Port 2 rate, read as a position in Constants.Rychlosti.
                    return Constants.Rychlosti[(int)Rychlost_2];
                }
                set
                {
                    // Converted back to a position by EntityFabric.GetIdArray over the same table
                    // the getter reads.
                    Rychlost_2 = EntityFabric.GetIdArray<int>(value, Constants.Rychlosti);
                }
            }

            /// <summary>
            /// Protokol_2: textový řetězec.
            /// </summary>
            public string Protokol_2Str
            {
                get
                {
                    // Port 2 protocol name through the shared protocol text table.
                    return ResourceString.GetString(Constants.TxtPoleProtokolu[Protokol_2]);
                }
                set
                {
                    Protokol_2 = Enums.PROTOCOLS.PELMELIO;	// aby byla výchozí hodnota

                    // Same search as for the other ports; an unmatched string leaves Protokol_2 at
                    // PELMELIO.
                    foreach (Enums.PROTOCOLS enumValue in Enum.GetValues(typeof(Enums.PROTOCOLS)))
                    {
                        if (ResourceString.GetString(Constants.TxtPoleProtokolu[enumValue]) == value)
                        {
                            Protokol_2 = enumValue;
                            break;
                        }
                    }
                }

            }

            /// <summary>
            /// [Deprecated] Minimální perioda měření v sekundách.
            /// </summary>
            [Obsolete("This property is Deprecated. Use NejmensiPeriodaSekund and function PeriodMeasureChange()")]
            public ushort _NejmensiPerioda
            {
                get
                {
                    // Reads through NejmensiPeriodaSekund, so it reports seconds, not the index
                    // stored in NejmensiPerioda.
                    return NejmensiPeriodaSekund;
                }
                set
                {
                    // The write is gated by a yes/no prompt raised through CallOnUserRequest,
                    // whose text joins two resource strings with a blank line. Only an
                    // EventReturn.Yes answer passes the value to PeriodMeasureChange together with
                    // this object; any other answer skips the call, and the value is dropped.
                    if (CallOnUserRequest(new MyProgressChangedEventArgs(Enums.TYPEMESSAGE.INFORMATION_YES_NO, Enums.TYPEERRORCOMMUNICATION.TEXT_INFORMATION, null,
                        ResourceString.GetString("SUpravitPeriodaMereniVsechZarizeni") + "\n\n" + ResourceString.GetString("SPokracovat"))) == EventReturn.Yes)
                        PeriodMeasureChange(this, value);
                }
            }

            /// <summary>
            /// Pomocná proměnná pro minutu času přepnutí fakturace.
            /// </summary>
            public byte _CasPrepnutiFakturaceMin
            {
                // As used by these helpers and by CasPrepnutiFakturace, CasPrepnutiFakturaceRaw
                // holds minute at index 0, hour at 1, day at 2, month at 3 and year at 4. This
                // helper reads index 0 through HexToBcd.
                get
                {
                    return CasPrepnutiFakturaceRaw[0].HexToBcd();
                }
                set
                {
                    // Writes only index 0; the other four bytes of the switch time keep their
                    // values.
                    CasPrepnutiFakturaceRaw[0] = value.BcdToHex();
                }
            }

            /// <summary>
            /// Pomocná proměnná pro den času přepnutí fakturace.
            /// </summary>
            public byte _CasPrepnutiFakturaceDen
            {
                get
                {
                    // Day of the switch time, index 2, read without any offset.
                    return CasPrepnutiFakturaceRaw[2].HexToBcd();
                }
                set
                {
                    // Changes only the day byte at index 2.
                    CasPrepnutiFakturaceRaw[2] = value.BcdToHex();
                }
            }

            /// <summary>
            /// Pomocná proměnná pro měsíc času přepnutí fakturace.
            /// </summary>
            public byte _CasPrepnutiFakturaceMes
            {
                get
                {
                    // Month of the switch time, index 3, read without any offset.
                    return CasPrepnutiFakturaceRaw[3].HexToBcd();
                }
                set
                {
                    CasPrepnutiFakturaceRaw[3] = value.BcdToHex();
                }
            }

            /// <summary>
            /// Pomocná proměnná pro hodinu času přepnutí fakturace.
            /// </summary>
            public byte _CasPrepnutiFakturaceHod
            {
                get
                {
                    // A raw byte of 255 marks an unset hour and reads as 0. Any other byte is
                    // decoded and raised by one, so a set hour never reads as 0. Example: a byte
                    // that HexToBcd decodes to 7 reads as 8.
                    return CasPrepnutiFakturaceRaw[1] == 255 ? (byte)0 : (byte)(CasPrepnutiFakturaceRaw[1].HexToBcd() + 1);
                }
                set
                {
                    // Inverse of the getter: 0 stores the 255 marker, and any other value is
                    // lowered by one before encoding, so writing 8 stores the encoding of 7. The
                    // inner assignment writes the same element that the outer assignment then
                    // writes again.
                    CasPrepnutiFakturaceRaw[1] = value == 0 ? (byte)255 : (CasPrepnutiFakturaceRaw[1] = ((byte)(value - 1)).BcdToHex());
                }
            }

            /// <summary>
            /// Pomocná proměnná pro rok času přepnutí fakturace.
            /// </summary>
            public byte _CasPrepnutiFakturaceRok
            {
                get
                {
                    // Same 255-as-unset rule as the hour, but the decoded year is lowered by 9: a
                    // byte that decodes to 24 reads as 15.
                    return CasPrepnutiFakturaceRaw[4] == 255 ? (byte)0 : (byte)(CasPrepnutiFakturaceRaw[4].HexToBcd() - 9);
                }
                set
                {
                    // Writing 15 stores the encoding of 24, and 0 stores the 255 marker. The byte
                    // cast of value + 9 wraps, so inputs above 246 wrap to small numbers before
                    // encoding.
                    CasPrepnutiFakturaceRaw[4] = value == 0 ? (byte)255 : (CasPrepnutiFakturaceRaw[4] = ((byte)(value + 9)).BcdToHex());
                }
            }

            /// <summary>
            /// Bit řízení - využívat binární archiv.
            /// </summary>
            public bool Bit_BinarniArchiv
            {
                get
                {
                    // BitControl packs independent settings. On BitControl this class uses masks
                    // 1, 2, 32, 64 and 128 for booleans and 12 for Bit_VyznamPrepinace, so none of
                    // them overlap.
                    return EntityFabric.GetBool(BitControl, 1);
                }
                set
                {
                    // SetBool's return value replaces the whole BitControl byte, so it must carry
                    // the other flags through unchanged for them to survive this write.
                    BitControl = EntityFabric.SetBool(BitControl, 1, value);
                }
            }

            /// <summary>
            /// Bit řízení - využívat datový archiv.
            /// </summary>
            public bool Bit_DatovyArchiv
            {
                get
                {
                    // Mask 2 of BitControl.
                    return EntityFabric.GetBool(BitControl, 2);
                }
                set
                {
                    BitControl = EntityFabric.SetBool(BitControl, 2, value);
                }
            }

            /// <summary>
            /// Bit řízení - plynárenská hodina bez LC.
            /// </summary>
            public bool Bit_PlynarenskaHodinaBezLC
            {
                get
                {
                    // Mask 32 of BitControl.
                    return EntityFabric.GetBool(BitControl, 32);
                }
                set
                {
                    BitControl = EntityFabric.SetBool(BitControl, 32, value);
                }
            }

            /// <summary>
            /// Bit řízení - ořezávat čítače.
            /// </summary>
            public bool Bit_UrezavatCitace
            {
                get
                {
                    // Mask 64 of BitControl.
                    return EntityFabric.GetBool(BitControl, 64);
                }
                set
                {
                    BitControl = EntityFabric.SetBool(BitControl, 64, value);
                }
            }

            /// <summary>
            /// Bit řízení - chránit menu heslem.
            /// </summary>
            public bool Bit_ChranitMenuHeslem
            {
                get
                {
                    // Mask 128 of BitControl, the highest bit of the byte.
                    return EntityFabric.GetBool(BitControl, 128);
                }
                set
                {
                    BitControl = EntityFabric.SetBool(BitControl, 128, value);
                }
            }

            /// <summary>
            /// Bit 0 řízení - kryptovat.
            /// </summary>
            public bool Bit0_Kryptovat
            {
                get
                {
                    // BitControl0 uses masks 1, 2, 4, 8, 16, 32 and 128 in this class; 64 has no
                    // property here.
                    return EntityFabric.GetBool(BitControl0, 1);
                }
                set
                {
                    BitControl0 = EntityFabric.SetBool(BitControl0, 1, value);
                }
            }

            /// <summary>
            /// Bit 0 řízení - vypínat modem.
            /// </summary>
            public bool Bit0_VypinatModem
            {
                get
                {
                    // _AdresaVstBituOvlModemu also drives this flag: writing 0 there clears it,
                    // and any other value sets it. The state of this flag decides whether that
                    // property reads as 0.
                    return EntityFabric.GetBool(BitControl0, 2);
                }
                set
                {
                    BitControl0 = EntityFabric.SetBool(BitControl0, 2, value);
                }
            }

            /// <summary>
            /// Bit 0 řízení - posílat alarm.
            /// </summary>
            public bool Bit0_PoslatAlarm
            {
                get
                {
                    // Mask 4 of BitControl0.
                    return EntityFabric.GetBool(BitControl0, 4);
                }
                set
                {
                    BitControl0 = EntityFabric.SetBool(BitControl0, 4, value);
                }
            }

            /// <summary>
            /// Bit 0 řízení - SMS posílat.
            /// </summary>
            public bool Bit0_SMSPosilat
            {
                get
                {
                    // Mask 8 of BitControl0.
                    return EntityFabric.GetBool(BitControl0, 8);
                }
                set
                {
                    BitControl0 = EntityFabric.SetBool(BitControl0, 8, value);
                }
            }

            /// <summary>
            /// Bit 0 řízení - interní modem.
            /// </summary>
            public bool Bit0_InterniModem
            {
                get
                {
                    // Mask 16 of BitControl0.
                    return EntityFabric.GetBool(BitControl0, 16);
                }
                set
                {
                    BitControl0 = EntityFabric.SetBool(BitControl0, 16, value);
                }
            }

            /// <summary>
            /// Bit 0 řízení - posílat fakturační archiv.
            /// </summary>
            public bool Bit0_PosilatFaktArchiv
            {
                get
                {
                    // Mask 32 of BitControl0.
                    return EntityFabric.GetBool(BitControl0, 32);
                }
                set
                {
                    BitControl0 = EntityFabric.SetBool(BitControl0, 32, value);
                }
            }

            /// <summary>
            /// Bit 0 řízení - úsporný režim obrazovky.
            /// </summary>
            public bool Bit0_UspornyRezimObr
            {
                get
                {
                    // Mask 128 of BitControl0.
                    return EntityFabric.GetBool(BitControl0, 128);
                }
                set
                {
                    BitControl0 = EntityFabric.SetBool(BitControl0, 128, value);
                }
            }

            /// <summary>
            /// Bit 1 řízení - archivovat komunikaci.
            /// </summary>
            public bool Bit1_ArchivKomunikace
            {
                get
                {
                    // BitControl1 booleans use masks 1, 2, 4 and 128; masks 8 and 16 are left to
                    // DateFormat.
                    return EntityFabric.GetBool(BitControl1, 1);
                }
                set
                {
                    BitControl1 = EntityFabric.SetBool(BitControl1, 1, value);
                }
            }

            /// <summary>
            /// Bit 1 řízení - rozšířené hlavní zobrazení.
            /// </summary>
            public bool Bit1_RozsireneHlavniZobrazeni
            {
                get
                {
                    // Mask 2 of BitControl1.
                    return EntityFabric.GetBool(BitControl1, 2);
                }
                set
                {
                    BitControl1 = EntityFabric.SetBool(BitControl1, 2, value);
                }
            }

            /// <summary>
            /// Bit 1 řízení - nové schéma Vs.
            /// </summary>
            public bool Bit1_NoveSchemaVs
            {
                get
                {
                    // Mask 4 of BitControl1.
                    return EntityFabric.GetBool(BitControl1, 4);
                }
                set
                {
                    BitControl1 = EntityFabric.SetBool(BitControl1, 4, value);
                }
            }

            /// <summary>
            /// Bit 1 řízení - formát datumu.
            /// </summary>
            public Enums.FORMATDST DateFormat
            {
                get
                {
                    // GetBit is called with 24, which is 0x18, the sum of masks 8 and 16 that no
                    // boolean on BitControl1 uses. The result is cast to Enums.FORMATDST, so the
                    // enum's numbers must match what GetBit returns for that field.
                    return (Enums.FORMATDST)EntityFabric.GetBit(BitControl1, 24);
                }
                set
                {
                    // SetBit receives the enum's number for the same 24 field, and its result is
                    // narrowed back to byte before storing.
                    BitControl1 = (byte)EntityFabric.SetBit(BitControl1, 24, (byte)value);
                }
            }

            /// <summary>
            /// Bit 1 řízení - ovládání jedním tlačítkem.
            /// </summary>
            public bool Bit1_OvladaniJednimTlacitkem
            {
                get
                {
                    // Mask 128 of BitControl1. It shares the byte with the date format field, so
                    // both are rewritten through the same BitControl1 assignment pattern.
                    return EntityFabric.GetBool(BitControl1, 128);
                }
                set
                {
                    BitControl1 = EntityFabric.SetBool(BitControl1, 128, value);
                }
            }

            /// <summary>
            /// Bit_0 řízení - kryptovat.
            /// </summary>
            public bool Bit_0_Kryptovat
            {
                get
                {
                    // BitControl_0, BitControl_1, BitControl_2 and BitControl_IRHlavice share one
                    // layout in this class: mask 1 for encryption, the field 6 for the modem, 16
                    // for logging and 32 for address matching. Only ports 1 and 2 also use mask 8,
                    // for the master-port flag.
                    return EntityFabric.GetBool(BitControl_0, 1);
                }
                set
                {
                    BitControl_0 = EntityFabric.SetBool(BitControl_0, 1, value);
                }
            }

            /// <summary>
            /// Bit_0 řízení - modem.
            /// </summary>
            public Enums.BitControl_Modem Bit_0_Modem
            {
                get
                {
                    // 6 is 0x06, the sum of masks 2 and 4, which no boolean on BitControl_0 uses.
                    // The result is cast to Enums.BitControl_Modem.
                    return (Enums.BitControl_Modem)EntityFabric.GetBit(BitControl_0, 6);
                }
                set
                {
                    BitControl_0 = (byte)EntityFabric.SetBit(BitControl_0, 6, (byte)value);
                }
            }

            /// <summary>
            /// Bit_0 řízení - logovat.
            /// </summary>
            public bool Bit_0_Logovat
            {
                get
                {
                    // Mask 16 of BitControl_0.
                    return EntityFabric.GetBool(BitControl_0, 16);
                }
                set
                {
                    BitControl_0 = EntityFabric.SetBool(BitControl_0, 16, value);
                }
            }

            /// <summary>
            /// Bit_0 řízení - nerozoznávat adresu zařízení.
            /// </summary>
            public bool Bit_0_Nerozoznavat_Adresu
            {
                get
                {
                    // Mask 32 of BitControl_0.
                    return EntityFabric.GetBool(BitControl_0, 32);
                }
                set
                {
                    BitControl_0 = EntityFabric.SetBool(BitControl_0, 32, value);
                }
            }

            /// <summary>
            /// Bit_1 řízení - kryptovat.
            /// </summary>
            public bool Bit_1_Kryptovat
            {
                get
                {
                    return EntityFabric.GetBool(BitControl_1, 1);
                }
                set
                {
                    BitControl_1 = EntityFabric.SetBool(BitControl_1, 1, value);
                }
            }

            /// <summary>
            /// Bit_1 řízení - modem.
            /// </summary>
            public Enums.BitControl_Modem Bit_1_Modem
            {
                get
                {
                    // Same 6 field as port 0, read from BitControl_1.
                    return (Enums.BitControl_Modem)EntityFabric.GetBit(BitControl_1, 6);
                }
                set
                {
                    BitControl_1 = (byte)EntityFabric.SetBit(BitControl_1, 6, (byte)value);
                }
            }

            /// <summary>
            /// Bit_1 řízení - master port.
            /// </summary>
            public bool Bit_1_MasterPort
            {
                get
                {
                    // Mask 8 lies between the modem field (2 and 4) and the logging flag (16), so
                    // it overlaps neither.
                    return EntityFabric.GetBool(BitControl_1, 8);
                }
                set
                {
                    BitControl_1 = EntityFabric.SetBool(BitControl_1, 8, value);
                }
            }

            /// <summary>
            /// Bit_1 řízení - logovat.
            /// </summary>
            public bool Bit_1_Logovat
            {
                get
                {
                    return EntityFabric.GetBool(BitControl_1, 16);
                }
                set
                {
                    BitControl_1 = EntityFabric.SetBool(BitControl_1, 16, value);
                }
            }

            /// <summary>
            /// Bit_1 řízení - nerozoznávat adresu zařízení.
            /// </summary>
            public bool Bit_1_Nerozoznavat_Adresu
            {
                get
                {
                    return EntityFabric.GetBool(BitControl_1, 32);
                }
                set
                {
                    BitControl_1 = EntityFabric.SetBool(BitControl_1, 32, value);
                }
            }

            /// <summary>
            /// Bit_2 řízení - kryptovat.
            /// </summary>
            public bool Bit_2_Kryptovat
            {
                get
                {
                    return EntityFabric.GetBool(BitControl_2, 1);
                }
                set
                {
                    BitControl_2 = EntityFabric.SetBool(BitControl_2, 1, value);
                }
            }

            /// <summary>
            /// Bit_2 řízení - modem.
            /// </summary>
            public Enums.BitControl_Modem Bit_2_Modem
            {
                get
                {
                    // Same 6 field, read from BitControl_2.
                    return (Enums.BitControl_Modem)EntityFabric.GetBit(BitControl_2, 6);
                }
                set
                {
                    BitControl_2 = (byte)EntityFabric.SetBit(BitControl_2, 6, (byte)value);
                }
            }

            /// <summary>
            /// Bit_2 řízení - master port.
            /// </summary>
            public bool Bit_2_MasterPort
            {
                get
                {
                    // Mask 8 of BitControl_2, the same master-port position as on port 1.
                    return EntityFabric.GetBool(BitControl_2, 8);
                }
                set
                {
                    BitControl_2 = EntityFabric.SetBool(BitControl_2, 8, value);
                }
            }

            /// <summary>
            /// Bit_2 řízení - logovat.
            /// </summary>
            public bool Bit_2_Logovat
            {
                get
                {
                    return EntityFabric.GetBool(BitControl_2, 16);
                }
                set
                {
                    BitControl_2 = EntityFabric.SetBool(BitControl_2, 16, value);
                }
            }

            /// <summary>
            /// Bit_2 řízení - nerozoznávat adresu zařízení.
            /// </summary>
            public bool Bit_2_Nerozoznavat_Adresu
            {
                get
                {
                    return EntityFabric.GetBool(BitControl_2, 32);
                }
                set
                {
                    BitControl_2 = EntityFabric.SetBool(BitControl_2, 32, value);
                }
            }

            /// <summary>
            /// Bit_IR řízení - kryptovat.
            /// </summary>
            public bool BitIR_Kryptovat
            {
                get
                {
                    return EntityFabric.GetBool(BitControl_IRHlavice, 1);
                }
                set
                {
                    BitControl_IRHlavice = EntityFabric.SetBool(BitControl_IRHlavice, 1, value);
                }
            }

            /// <summary>
            /// Bit_IR řízení - modem.
            /// </summary>
            public Enums.BitControl_Modem BitIR_Modem
            {
                get
                {
                    // The IR head byte has the modem field at 6 but no master-port flag at 8.
                    return (Enums.BitControl_Modem)EntityFabric.GetBit(BitControl_IRHlavice, 6);
                }
                set
                {
                    BitControl_IRHlavice = (byte)EntityFabric.SetBit(BitControl_IRHlavice, 6, (byte)value);
                }
            }

            /// <summary>
            /// Bit_IR řízení - logovat.
            /// </summary>
            public bool BitIR_Logovat
            {
                get
                {
                    return EntityFabric.GetBool(BitControl_IRHlavice, 16);
                }
                set
                {
                    BitControl_IRHlavice = EntityFabric.SetBool(BitControl_IRHlavice, 16, value);
                }
            }

            /// <summary>
            /// Bit_IR řízení - nerozoznávat adresu zařízení.
            /// </summary>
            public bool BitIR_Nerozoznavat_Adresu
            {
                get
                {
                    return EntityFabric.GetBool(BitControl_IRHlavice, 32);
                }
                set
                {
                    BitControl_IRHlavice = EntityFabric.SetBool(BitControl_IRHlavice, 32, value);
                }
            }

            /// <summary>
            /// Bit rolovat displej.
            /// </summary>
            public bool Bit_RolovatDisplay
            {
                get
                {
                    // The scroll setting has no bit in a control byte. It is stored as a whole
                    // address value in AdresaBituChybaSite, and 0xFFFFFFFF means on.
                    return AdresaBituChybaSite.Adresa == 0xFFFFFFFF;
                }
                set
                {
                    // Writing replaces any address held there: true stores 0xFFFFFFFF and false
                    // stores 0.
                    AdresaBituChybaSite.Adresa = (uint)(value ? 0xFFFFFFFF : 0);
                }
            }

            /// <summary>
            /// Umí bit rolovat displej.
            /// </summary>
            public bool Umi_RolovatDisplay
            {
                get
                {
                    // True only when the address holds one of the two values Bit_RolovatDisplay
                    // writes. Any other stored address makes this false, and in that case writing
                    // Bit_RolovatDisplay would overwrite that address.
                    return AdresaBituChybaSite.Adresa == 0xFFFFFFFF || AdresaBituChybaSite.Adresa == 0;
                }
            }

            /// <summary>
            /// Význam přepínače.
            /// </summary>            
            public Enums.PREPINAC Bit_VyznamPrepinace
            {
                get
                {
                    // 12 is 0x0C, masks 4 and 8, which no boolean on BitControl uses; the field is
                    // cast to Enums.PREPINAC.
                    return (Enums.PREPINAC)EntityFabric.GetBit(BitControl, 12);
                }
                set
                {
                    BitControl = (byte)EntityFabric.SetBit(BitControl, 12, (byte)value);
                }
            }

            /// <summary>
            /// Pomocná - doba pro vstup do ovládacího módu modemu.
            /// Pokud je vypnuto delší-než-normální okno pro vstup do ovládacího módu modemu,
            /// pak tato proměnná nabývá hodnotu 0.
            /// </summary>
            public uint _AdresaVstBituOvlModemu
            {
                get
                {
                    // The stored address alone cannot show the disabled state, so
                    // Bit0_VypinatModem decides it: a cleared flag gives 0, a set flag with a zero
                    // address gives 1, and otherwise the stored address is returned.
                    if (Bit0_VypinatModem == false)
                        return 0; // vypnuto delší okno
                    else if (AdresaVstBituOvlModemu.Adresa == 0)
                        return 1;
                    else
                        return AdresaVstBituOvlModemu.Adresa;
                }
                set
                {
                    // Encodes the first part of the three-way state: 0 clears Bit0_VypinatModem,
                    // and any other value sets it.
                    if (value == 0)
                        Bit0_VypinatModem = false;
                    else
                        Bit0_VypinatModem = true;

                    // 0 and 1 both store a zero address, because the getter rebuilds 1 from the
                    // flag. Example: writing 1 sets the flag and stores 0, and reading then
                    // returns 1. Writing 0 also erases any address stored before.
                    if ((value == 0) || (value == 1))
                        AdresaVstBituOvlModemu.Adresa = 0;
                    else
                        AdresaVstBituOvlModemu.Adresa = value;
                }
            }

            /// <summary>
            /// Minimální perioda měření sekundy.
            /// </summary>
            public ushort NejmensiPeriodaSekund
            {
                get
                {
                    // NejmensiPerioda stores an index. DejPerioduMereniSekund turns it into
                    // seconds and receives, as its second argument, the Constants.PeriodaArchivu
                    // entry at key 246.
                    return DejPerioduMereniSekund(NejmensiPerioda, Constants.PeriodaArchivu[(byte)246]);
                }
                set
                {
                    // DejPerioduMereniIndex turns seconds back into an index using the same 246 as
                    // the getter, so both sides must change together. This setter writes directly,
                    // with none of the confirmation that _NejmensiPerioda asks for.
                    NejmensiPerioda = DejPerioduMereniIndex(value, 246);
                }
            }

            /// <summary>
            /// Pomocná proměnná pro den datum přepnutí fakturace.
            /// </summary>
            public byte ArchivFakturaceDen
            {
                get
                {
                    // A single byte converted with HexToBcd on read and BcdToHex on write, the
                    // same helpers used for the switch time bytes.
                    return ArchivFakturaceDenRaw.HexToBcd();
                }
                set
                {
                    ArchivFakturaceDenRaw = value.BcdToHex();
                }
            }

            /// <summary>
            /// Pomocná proměnná pro měsíc datum přepnutí fakturace.
            /// </summary>
            public byte ArchivFakturaceMesic
            {
                get
                {
                    // The month byte of the billing archive, converted the same way as the day.
                    return ArchivFakturaceMesicRaw.HexToBcd();
                }
                set
                {
                    ArchivFakturaceMesicRaw = value.BcdToHex();
                }
            }

            /// <summary>
            /// Datum přepnutí fakturace.
            /// </summary>
            public DateTime CasPrepnutiFakturace
            {
                get
                {
                    // A year byte of 0xFF marks an unset switch time; it is reported as
                    // DateTime.MaxValue, and the other bytes are not read.
                    if (CasPrepnutiFakturaceRaw[4] == 0xFF)
                        return DateTime.MaxValue;

                    // Month and day are raised to at least 1, so zeroed bytes still build a valid
                    // DateTime, and an hour byte of 0xFF falls back to PlynarenskaHodina. Unlike
                    // the hour and year helpers, no +1 or -9 shift is applied: the decoded year
                    // byte is added to 2000. Other out-of-range values, such as a month that
                    // decodes to 13, make the DateTime constructor throw
                    // ArgumentOutOfRangeException.
                    return new DateTime(2000 + CasPrepnutiFakturaceRaw[4].HexToBcd(), Math.Max((byte)1, CasPrepnutiFakturaceRaw[3].HexToBcd()),
                        Math.Max((byte)1, CasPrepnutiFakturaceRaw[2].HexToBcd()), CasPrepnutiFakturaceRaw[1] == 0xFF ? PlynarenskaHodina : CasPrepnutiFakturaceRaw[1].HexToBcd(),
                        CasPrepnutiFakturaceRaw[0].HexToBcd(), 0);
                }
                set
                {
                    // Writes all five bytes and never the 0xFF markers, so any assignment clears
                    // an unset state. The year is stored as an offset from 2000 cast to byte,
                    // which wraps for years outside 2000 to 2255. Seconds are not stored, and the
                    // getter always returns 0 seconds.
                    CasPrepnutiFakturaceRaw[4] = ((byte)(value.Year - 2000)).BcdToHex();
                    CasPrepnutiFakturaceRaw[3] = ((byte)value.Month).BcdToHex();
                    CasPrepnutiFakturaceRaw[2] = ((byte)value.Day).BcdToHex();
                    CasPrepnutiFakturaceRaw[1] = ((byte)value.Hour).BcdToHex();
                    CasPrepnutiFakturaceRaw[0] = ((byte)value.Minute).BcdToHex();
                }
            }

            /// <summary>
            /// Název stanice.
            /// </summary>
            public string NazevStanice
            {
                get
                {
                    // Decoded with GetEncoding() but encoded with the code page that
                    // Constants.PrevodJazykaPristrojeNaKodovouStranku gives for JazykPristroje, so
                    // the setter's result depends on JazykPristroje at the moment of writing.
                    return NazevStaniceRaw.GetString(GetEncoding());
                }
                set
                {
                    value.StringToArray(NazevStaniceRaw, Constants.PrevodJazykaPristrojeNaKodovouStranku[(int)JazykPristroje]);
                }
            }

            /// <summary>
            /// Název stanice v adresářové formě.
            /// </summary>
            public string NazevStaniceJakoCesta
            {
                get
                {
                    // Replaces each character that matches the bracketed class with an underscore,
                    // so the station name can serve as a path segment. Letters, digits and spaces
                    // are not in the class and pass through unchanged.
                    return Regex.Replace(NazevStanice, "[!@#$%\\^&*\\(\\)-+=\\/\\\\\\{\\}\\[\\]\\|:;'<>,.\\?\\~`;\\x22]", "_");
                }
            }

            /// <summary>
            /// Inicializace modemu.
            /// </summary>
            public string ModemInicializace
            {
                get
                {
                    // The modem strings here pass no encoding in either direction, unlike the
                    // station name and the user texts, which pass a code page or GetEncoding().
                    return ModemInicializaceRaw.GetString();
                }
                set
                {
                    value.StringToArray(ModemInicializaceRaw);
                }
            }

            /// <summary>
            /// Vytočení pro modem.
            /// </summary>
            public string ModemVytoceni
            {
                get
                {
                    return ModemVytoceniRaw.GetString();
                }
                set
                {
                    value.StringToArray(ModemVytoceniRaw);
                }
            }

            /// <summary>
            /// Zavešení modemu.
            /// </summary>
            public string ModemZaveseni
            {
                get
                {
                    return ModemZaveseniRaw.GetString();
                }
                set
                {
                    value.StringToArray(ModemZaveseniRaw);
                }
            }

            /// <summary>
            /// Příkazový řežim modemu.
            /// </summary>
            public string ModemPrikazovyRezim
            {
                get
                {
                    return ModemPrikazovyRezimRaw.GetString();
                }
                set
                {
                    value.StringToArray(ModemPrikazovyRezimRaw);
                }
            }

            /// <summary>
            /// Speciální inicializace.
            /// </summary>
            public string SpecialInicializace
            {
                get
                {
                    // When OwnerTreeStructure.ConstParam reports UmiNovaGeneracePristrojuELCOR3 as
                    // false, the text spans both buffers. If it is true, or if OwnerTreeStructure
                    // is null (the ?. comparison then yields false), only SpecialInicializaceRaw
                    // is read.
                    return OwnerTreeStructure?.ConstParam.UmiNovaGeneracePristrojuELCOR3 == false ?
                        Enumerable.Concat(SpecialInicializaceRaw, SpecialInicializace1Raw).ToArray().GetString() :
                        SpecialInicializaceRaw.GetString();
                }
                set
                {
                    // The setter always encodes into a temporary buffer as long as both parts
                    // together and then splits it, so the second buffer is written even when the
                    // getter would ignore it. For example, with parts of 20 and 10 bytes, bytes 0
                    // to 19 go to the first buffer and 20 to 29 to the second.
                    byte[] newValue = new byte[SpecialInicializaceRaw.Length + SpecialInicializace1Raw.Length];

                    value.StringToArray(newValue);

                    Array.Copy(newValue, 0, SpecialInicializaceRaw, 0, SpecialInicializaceRaw.Length);
                    Array.Copy(newValue, SpecialInicializaceRaw.Length, SpecialInicializace1Raw, 0, SpecialInicializace1Raw.Length);
                }
            }

            /// <summary>
            /// Čísla SMS.
            /// </summary>
            public string CislaSMS
            {
                get
                {
                    return CislaSMSRaw.GetString();
                }
                set
                {
                    value.StringToArray(CislaSMSRaw);
                }
            }

            /// <summary>
            /// Číslo SIM karty. 
            /// </summary>
            public string ModemCisloSIM
            {
                get
                {
                    return ModemCisloSIMRaw.GetString();
                }
                set
                {
                    value.StringToArray(ModemCisloSIMRaw);
                }
            }

            /// <summary>
            /// Uživatelské jméno.
            /// </summary>
            public string UzivatelskeJmeno
            {
                get
                {
                    // Same split as SpecialInicializace but keyed on
                    // UmiDelsiUzivatelskeJmenoHeslo: false joins both buffers, while true or a
                    // null owner reads only the first. Both branches decode with GetEncoding().
                    return OwnerTreeStructure?.ConstParam.UmiDelsiUzivatelskeJmenoHeslo == false ?
                        Enumerable.Concat(UzivatelskeJmenoRaw, UzivatelskeJmeno1Raw).ToArray().GetString(GetEncoding()) :
                        UzivatelskeJmenoRaw.GetString(GetEncoding());
                }
                set
                {
                    byte[] newValue = new byte[UzivatelskeJmenoRaw.Length + UzivatelskeJmeno1Raw.Length];
                    // Encodes with the code page of the current JazykPristroje into a buffer
                    // covering both parts and then splits it, so UzivatelskeJmeno1Raw is rewritten
                    // on every assignment.
                    value.StringToArray(newValue, Constants.PrevodJazykaPristrojeNaKodovouStranku[(int)JazykPristroje]);

                    Array.Copy(newValue, 0, UzivatelskeJmenoRaw, 0, UzivatelskeJmenoRaw.Length);
                    Array.Copy(newValue, UzivatelskeJmenoRaw.Length, UzivatelskeJmeno1Raw, 0, UzivatelskeJmeno1Raw.Length);
                }
            }

            /// <summary>
            /// Uživatelské heslo.
            /// </summary>
            [XmlIgnore]
            public string Heslo
            {
                get
                {
                    // LINQ ToArray returns a new array, so the value being decoded never aliases
                    // HesloRaw.
                    byte[] heslo = HesloRaw.ToArray();

                    // The password can span up to three buffers. With
                    // UmiDelsiUzivatelskeJmenoHeslo false, HesloRaw and Heslo1Raw are joined; when
                    // UmiBytCORTEX is also false, Heslo2Raw is added. A null owner makes the first
                    // comparison false, so only HesloRaw is read.
                    if (OwnerTreeStructure?.ConstParam.UmiDelsiUzivatelskeJmenoHeslo == false)
                    {
                        heslo = Enumerable.Concat(HesloRaw, Heslo1Raw).ToArray();

                        if (OwnerTreeStructure?.ConstParam.UmiBytCORTEX == false)
                            heslo = Enumerable.Concat(Enumerable.Concat(HesloRaw, Heslo1Raw), Heslo2Raw).ToArray();
                    }

                    return heslo.GetString(GetEncoding());
                }
                set
                {
                    // Encodes into one buffer covering all three parts and copies consecutive
                    // slices into HesloRaw, Heslo1Raw and Heslo2Raw, so all three are written
                    // whatever the capability flags say. The [XmlIgnore] above keeps this property
                    // out of XmlSerializer output.
                    byte[] newValue = new byte[HesloRaw.Length + Heslo1Raw.Length + Heslo2Raw.Length];
                    value.StringToArray(newValue, Constants.PrevodJazykaPristrojeNaKodovouStranku[(int)JazykPristroje]);

                    Array.Copy(newValue, 0, HesloRaw, 0, HesloRaw.Length);
                    Array.Copy(newValue, HesloRaw.Length, Heslo1Raw, 0, Heslo1Raw.Length);
                    Array.Copy(newValue, HesloRaw.Length + Heslo1Raw.Length, Heslo2Raw, 0, Heslo2Raw.Length);
                }
            }

            /// <summary>
            /// PIN SIM karty.
            /// </summary>
            public string PIN
            {
                get
                {
                    return PINRaw.GetString();
                }
                set
                {
                    value.StringToArray(PINRaw);
                }
            }

            /// <summary>
            /// Verze FW.
            /// </summary>
            public string VerzeTelvesu
            {
                get
                {
                    return VerzeTelvesuRaw[0].ToString() + "." + VerzeTelvesuRaw[1].ToString() + "." + VerzeTelvesuRaw[2].ToString() + "." + VerzeTelvesuRaw[3].ToString();
                }
                set
                {
                    // Appending ".0.0.0.0" pads short input with zeros: "2.1" becomes
                    // "2.1.0.0.0.0", so the loop reads 2, 1, 0 and 0, and parts past the buffer
                    // length are ignored. byte.Parse throws FormatException for an empty or
                    // non-numeric part (a null or empty value leaves an empty first part) and
                    // OverflowException above 255. Bytes written before the failing part stay
                    // changed.
                    string[] verzetmp = (value + ".0.0.0.0").Split('.');

                    for (int i = 0; i < VerzeTelvesuRaw.Length; i++)
                        VerzeTelvesuRaw[i] = byte.Parse(verzetmp[i]);
                }
            }

            /// <summary>
            /// Textový řetězec definuje tlak zobrazovaný na displeji PC a PDA v zadané jednotce.
            /// </summary>
            public string TlakDefaultJednotka
            {
                get
                {
                    // Unit strings follow the station-name pattern: decoded with GetEncoding() and
                    // encoded with the code page for JazykPristroje.
                    return TlakDefaultJednotkaRaw.GetString(GetEncoding());
                }
                set
                {
                    value.StringToArray(TlakDefaultJednotkaRaw, Constants.PrevodJazykaPristrojeNaKodovouStranku[(int)JazykPristroje]);
                }
            }

            /// <summary>
            /// Textový řetězec definuje teplotu zobrazovanou na displeji PC a PDA v zadané jednotce.
            /// </summary>
            public string TeplotaDefaultJednotka
            {
                get
                {
                    return TeplotaDefaultJednotkaRaw.GetString(GetEncoding());
                }
                set
                {
                    value.StringToArray(TeplotaDefaultJednotkaRaw, Constants.PrevodJazykaPristrojeNaKodovouStranku[(int)JazykPristroje]);
                }
            }

            /// <summary>
            /// Textový řetězec definuje výšku zobrazovanou na displeji PC a PDA v zadané jednotce.
            /// </summary>
            public string VyskaDefaultJednotka
            {
                get
                {
                    return VyskaDefaultJednotkaRaw.GetString(GetEncoding());
                }
                set
                {
                    value.StringToArray(VyskaDefaultJednotkaRaw, Constants.PrevodJazykaPristrojeNaKodovouStranku[(int)JazykPristroje]);
                }
            }

            /// <summary>
            /// Textový řetězec definuje spalné teplo zobrazované na displeji PC a PDA v zadané jednotce.
            /// </summary>
            [XmlIgnore]
            public string SpalneTeploDefaultJednotka
            {
                get
                {
                    // Excluded from XmlSerializer output by [XmlIgnore], unlike the other unit
                    // strings in this group.
                    return SpalneTeploDefaultJednotkaRaw.GetString(GetEncoding());
                }
                set
                {
                    value.StringToArray(SpalneTeploDefaultJednotkaRaw, Constants.PrevodJazykaPristrojeNaKodovouStranku[(int)JazykPristroje]);
                }
            }

            /// <summary>
            /// Textový řetězec definuje hutnotu zobrazovanou na displeji PC a PDA v zadané jednotce.
            /// </summary>
            public string HutnotaDefaultJednotka
            {
                get
                {
                    return HutnotaDefaultJednotkaRaw.GetString(GetEncoding());
                }
                set
                {
                    value.StringToArray(HutnotaDefaultJednotkaRaw, Constants.PrevodJazykaPristrojeNaKodovouStranku[(int)JazykPristroje]);
                }
            }

            /// <summary>
            /// Vrací maximální počet záznamů buď pro ELCORe 3 nebo maximální pro RTU.
            /// </summary>	
            public int MaximalniPocetZarizeni
            {
                get
                {
                    // An unknown Typ returns 0 before any lookup. This check also guards the
                    // Constants.VlastnostiTypu[Typ] access below, and SYSTEMDATCOMK4 gets its K4
                    // count only if it is itself a key of the table.
                    if (!Constants.VlastnostiTypu.ContainsKey(Typ))
                        return 0;

                    // System DATACOM K4
                    if (Typ == Enums.TYP.SYSTEMDATCOMK4)
                        return Constants.VlastnostiTypu[Enums.TYP.HODNOTYCITACU].MaximalniPocetVelicinVeK4;

                    // All three counts come from the HODNOTYCITACU entry of
                    // Constants.VlastnostiTypu, not from Typ's own entry. Typ's entry only
                    // supplies JeSystemElcor3, which chooses between the ELCOR 3 count and the RTU
                    // count.
                    return Constants.VlastnostiTypu[Typ].JeSystemElcor3 ? Constants.VlastnostiTypu[Enums.TYP.HODNOTYCITACU].MaximalniPocetVelicinVeEL3 :
                        Constants.VlastnostiTypu[Enums.TYP.HODNOTYCITACU].MaximalniPocetVelicinVeRTU;
                }
            }

            /// <summary>
            /// Přepočet podle normy.
            /// </summary>
            [XmlIgnore]
            public string PrepocetPodleNormyStr
            {
                get
                {
                    // Umi_ELCOR3 picks which text table maps the enum's number, in both the getter
                    // and the setter. Changing Umi_ELCOR3 therefore changes which name the same
                    // stored value shows.
                    return ResourceString.GetStringPole(Umi_ELCOR3 ? Constants.TxtPoleTypyNorem : Constants.TxtPoleTypyNoremStara, (byte)PrepocetPodleNormy);
                }
                set
                {
                    PrepocetPodleNormy = (Enums.PREPOCETPODLENORMY)ResourceString.GetIdArray(value, Umi_ELCOR3 ? Constants.TxtPoleTypyNorem : Constants.TxtPoleTypyNoremStara);
                }
            }

            /// <summary>
            /// Jazyk přístroje.
            /// </summary>
            [XmlIgnore]
            public string JazykPristrojeStr
            {
                get
                {
                    // JazykPristroje is the index the string setters elsewhere in this class use
                    // to pick a code page, so changing it here changes how later writes of the
                    // station name, user name, password and unit strings are encoded.
                    return ResourceString.GetStringPole(Constants.TxtPoleJazykaPristroje, JazykPristroje);
                }
                set
                {
                    JazykPristroje = ResourceString.GetIdArray(value, Constants.TxtPoleJazykaPristroje);
                }
            }

            /// <summary>
            /// Typ modemu.
            /// </summary>
            [XmlIgnore]
            public string TypModemuStr
            {
                get
                {
                    // Each ...Str property from here on pairs GetStringPole, which finds text by
                    // the numeric value, with GetIdArray, which maps text back, over one shared
                    // table. The enum casts in both directions rely on the enum's numbers being
                    // the ones those helpers use for that table.
                    return ResourceString.GetStringPole(Constants.TxtPoleTypModemu, (byte)TypModemu);
                }
                set
                {
                    TypModemu = (Enums.TYPMODEMU)ResourceString.GetIdArray(value, Constants.TxtPoleTypModemu);
                }
            }

            /// <summary>
            /// Perioda posílání registrovaných hodnot a diagnostik.
            /// </summary>
            [XmlIgnore]
            public string PeriodaPosilaniRegistrDiagnStr
            {
                get
                {
                    // PeriodaPosilaniRegistrDiagn goes to the helpers without a cast, in both
                    // directions.
                    return ResourceString.GetStringPole(Constants.TxtPolePeriodaPosilaniRegistrDiagn, PeriodaPosilaniRegistrDiagn);
                }
                set
                {
                    PeriodaPosilaniRegistrDiagn = ResourceString.GetIdArray(value, Constants.TxtPolePeriodaPosilaniRegistrDiagn);
                }
            }

            /// <summary>
            /// Režim autentizace.
            /// </summary>
            [XmlIgnore]
            public string ModAutentizaceStr
            {
                get
                {
                    // Authentication mode name through Constants.TxtPoleModAutentizace, converted
                    // back with the same table.
                    return ResourceString.GetStringPole(Constants.TxtPoleModAutentizace, (byte)ModAutentizace);
                }
                set
                {
                    ModAutentizace = (Enums.TYPAUTHENTIC)ResourceString.GetIdArray(value, Constants.TxtPoleModAutentizace);
                }
            }

            /// <summary>
            /// Řízení použití DST.
            /// </summary>
            [XmlIgnore]
            public string RegionPouzitiStr
            {
                get
                {
                    // Reads text straight from Constants.TxtREGIONPOUZITI by the enum's byte
                    // value, with no ResourceString lookup, and has no setter, so this property is
                    // display-only.
                    return Constants.TxtREGIONPOUZITI[(byte)RegionPouziti];
                }
            }

            /// <summary>
            /// Řízení používaní DST.
            /// </summary>
            [XmlIgnore]
            public string RegionDSTStr
            {
                get
                {
                    // DST region name through Constants.TxtPoleDST, with the same table used by
                    // the setter.
                    return ResourceString.GetStringPole(Constants.TxtPoleDST, (byte)RegionDST);
                }
                set
                {
                    RegionDST = (Enums.REGIONDST)ResourceString.GetIdArray(value, Constants.TxtPoleDST);
                }
            }

            /// <summary>
            /// Perioda fakturacních archivu.
            /// </summary>
            [XmlIgnore]
            public string ArchivFakturacePeriodaStr
            {
                get
                {
                    // The billing archive period is stored as a number and shown through
                    // Constants.TxtPolePeriodaFakturacnihoArchivu.
                    return ResourceString.GetStringPole(Constants.TxtPolePeriodaFakturacnihoArchivu, ArchivFakturacePerioda);
                }
                set
                {
                    ArchivFakturacePerioda = ResourceString.GetIdArray(value, Constants.TxtPolePeriodaFakturacnihoArchivu);
                }
            }

            /// <summary>
            /// Příčina přepnutí fakturace.
            /// </summary>
            [XmlIgnore]
            public string PricinaPrepnutiFakturaceStr
            {
                get
                {
                    // The billing switch cause uses the Constants.TxtPoleCTR_TypeDateTime table in
                    // both directions.
                    return ResourceString.GetStringPole(Constants.TxtPoleCTR_TypeDateTime, (byte)PricinaPrepnutiFakturace);
                }
                set
                {
                    PricinaPrepnutiFakturace = (Enums.FA_BILL)ResourceString.GetIdArray(value, Constants.TxtPoleCTR_TypeDateTime);
                }
            }
        }
    }
}
