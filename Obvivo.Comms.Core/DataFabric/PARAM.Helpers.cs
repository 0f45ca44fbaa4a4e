/*
 * Static helpers for the PARAM data fabric. They map period bytes and quantity types onto table
 * indexes, and decode counter records from an archive stream into the cells of an ArchiveStructure
 * row, adding hidden columns for counters that have no column yet. They also build TreeStructure
 * and ActualStructure objects from DT streams after a CRC check, and compare the serialized data
 * of objects in two parameter trees. ListIdUserReq is shared static state: RegisterUserReq and
 * UnregisterUserReq key its entries by the current thread's hash code and the sender, and
 * CallOnUserRequest picks one entry and asks its delegate for an answer, for example when
 * CreateTreeStructureFromDT meets a CRC error.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Runtime.InteropServices;
using AHoHASP;

namespace Obvivo.Comms.Core.DataFabric {
/// <summary>
/// PARAMetry v MyELCOM
/// </summary>
public partial class PARAM {
    /// <summary>
    /// Process-wide list of user-request handlers. RegisterUserReq adds entries, UnregisterUserReq
    /// removes them, and CallOnUserRequest reads them; when no entry matches the current thread and
    /// sender, the last entry in the list is used.
    /// </summary>
    public static List<IdUserReq> ListIdUserReq = new List<IdUserReq>();

    #region Archiv

    /// <summary>
    /// najde index periody ukladani mereni z PeriodaCas, na zaklade byte
    /// </summary>
    /// <param name="PeriodaData"></param>
    /// <returns></returns>
    public static int DejItemIndexPeriodyMereniData(byte PeriodaData, int PeriodaDataDefault = -1) {
        // The default is returned when the byte matches no entry.
        int Polozka = PeriodaDataDefault;
        // Bytes below 241 are looked up among the first eight PeriodaCas entries. Bytes from 241
        // upward encode an index directly as byte - 241 + 8; for example, 243 gives 10, but only
        // while 243 < 241 + PeriodaCas.Length - 8, that is, when the table has more than 10
        // entries.
        if (PeriodaData < 241) {
            for (int i = 0; i < 8; i++) {
                // There is no break, so if a value occurs twice among the first eight entries, the
                // later index wins.
                if (PeriodaData == Constants.PeriodaCas[i]) {
                    Polozka = i;
                }
            }
        } else if (PeriodaData >= 241 && PeriodaData < 241 + Constants.PeriodaCas.Length - 8) {
            Polozka = PeriodaData - 241 + 8;
        }
        return Polozka;
    }

    /// <summary>
    /// najde index periody archivu z PeriodaCas, na zaklade Xvalue
    /// </summary>
    /// <param name="PeriodaData"></param>
    /// <returns></returns>
    public static int DejItemIndexPeriodyArchivuData(UInt16 PeriodaData, int PeriodaDataDefault = -1) {
        // Unlike the byte variant, this compares the 16-bit value against the whole PeriodaCas
        // table with no direct-index range; the last match wins, and the default is returned when
        // there is none.
        int Polozka = PeriodaDataDefault;
        for (int i = 0; i < Constants.PeriodaCas.Length; i++) {
            if (PeriodaData == Constants.PeriodaCas[i]) {
                Polozka = i;
            }
        }
        return Polozka;
    }

    /// <summary>
    /// vrati datum z DATETIMEFabric -- bezpecne,
    /// streamDT: je stream datetimefabric, tedy muze to bejt strema z casti pole, neni nutne ji vzat jako cele pole.
    /// </summary>
    /// <param name="streamDT"></param>
    /// <returns></returns>
    public static string DateTimeSafe(System.IO.MemoryStream streamDT) {
        // Any exception from reading or formatting the DATETIMEFabric is swallowed, and the caller
        // gets the "????" placeholder instead.
        try {
            return new DATETIMEFabric(streamDT).ToString("");
        } catch { }
        return "????";
    }

    /// <summary>
    /// najde nazev typu zarizeni s cislem TypCislo v stom
    /// </summary>
    /// <param name="typ"></param>
    /// <param name="cislo"></param>
    /// <param name="treeStructure"></param>
    /// <returns></returns>
    public static string DejNazevOznaceniPodleTypCislo(Enums.TYP typ, byte cislo, TreeStructure treeStructure) {
        // Returns the name and the label joined by a space, or an empty string when the tree has
        // no object with this type and number.
        OBJEKTCISLODATA data = treeStructure.FindObjectTypCislo(typ, cislo);
        if (data != null) {
            return data.Nazev + " " + data.Oznaceni;
        }
        return "";
    }
    /// <summary>
    /// Adds a hidden Double column for a quantity. The column name is the localized "HideVelicina"
    /// text, a dash and the quantity name. The label is appended only when the name is the default
    /// one and the label is not, so that quantities sharing a default name still get different
    /// column names.
    /// </summary>
    public static void AppendHideColumn(PARAM.ArchiveStructure archiveStructure, PARAM.ArchiveStructure.ArchiveRow appendRow, PARAM.VELICINADIGITDOUBLEDATA velicina) {
        string HideNazev = ResourceString.GetString("HideVelicina") + "-" + velicina.Nazev;
        if (velicina.NazevJeDefault && !velicina.OznaceniJeDefault) {
            HideNazev += " " + velicina.Oznaceni;
        }
        // Columns are matched by name, so a second call for the same quantity adds no column and
        // no cell.
        if (!archiveStructure.Columns.Any(t => t.ColumnName == HideNazev)) {
            archiveStructure.Columns.Add(new PARAM.ArchiveStructure.ArchiveColumn(HideNazev, Type.GetType("System.Double"), velicina, 0, 0, -1));
            // Every existing row and the row being built get a null cell for the new column, so
            // every row keeps one value per column.
            appendRow.Values.Add(null);
            foreach (var row in archiveStructure.Rows) {
                row.Values.Add(null);
            }
        }
    }

    #endregion

    #region Statistiky
    /// <summary>
    /// Reads records of the form type byte, number byte, value from streamDT until NextPosition,
    /// and stores each scaled and rounded value in the matching column of archiveRow. A record with
    /// no column yet may get a new hidden column at the end of the structure. CITAC and CITACNAHR
    /// values are 4-byte UInt32 counts in the old record format; every other case reads an 8-byte
    /// double.
    /// </summary>
    internal static void UlozCitaceDoZaznamu(System.IO.MemoryStream streamDT, PARAM.TreeStructure treeStructure, PARAM.ArchiveStructure archiveStructure, PARAM.ArchiveStructure.ArchiveRow archiveRow, long NextPosition, bool NovyTypZaznamuArchivuNastaveni, bool floatDoubleToString) {
        System.IO.BinaryReader br = new System.IO.BinaryReader(streamDT);
        // The loop runs while the 2-byte header plus at least 4 value bytes still fit before
        // NextPosition.
        while (streamDT.Position + 2 + 4 <= NextPosition) {
            Enums.TYP typz = (Enums.TYP)br.ReadByte();
            byte Cislo = br.ReadByte();
            // Example: in the old format, a CITAC raw count of 1234 with Digit 0.01 becomes 12.34
            // below, rounded to Desetiny decimals.
            Double hodnota = Enums.In(typz, Enums.TYP.CITAC, Enums.TYP.CITACNAHR) && !NovyTypZaznamuArchivuNastaveni ? br.ReadUInt32() : br.ReadDouble();
            // Only columns from index 6 onward are matched against records, by the Typ and Cislo
            // of the quantity in the column's Tag; the first matching column takes the value.
            for (int i = 6; i < archiveStructure.Columns.Count; i++) {
                VELICINADIGITDOUBLEDATA velicina = (VELICINADIGITDOUBLEDATA)archiveStructure.Columns[i].Tag;
                if (velicina != null && velicina.Typ == typz && velicina.Cislo == Cislo) {
                    switch (velicina.Typ) {
                        case Enums.TYP.CITAC:
                        case Enums.TYP.CITACNAHR:
                            if (!NovyTypZaznamuArchivuNastaveni) {
                                // Old-format counter records hold raw counts, so they are scaled
                                // by Digit; new-format records already hold the scaled double.
                                hodnota *= velicina.Digit;
                            }
                            hodnota = Math.Round(hodnota, velicina.Desetiny);
                            break;
                        default:
                            // Other types go through UrezatCitac before rounding.
                            hodnota = Math.Round(velicina.UrezatCitac(hodnota), velicina.Desetiny);
                            break;
                    }
                    NastavHodnotuArchiveCell(archiveRow, i, velicina, hodnota, floatDoubleToString);
                    // Setting typz to ZADNY marks the record as stored, so the block below that
                    // adds a new column skips it.
                    typz = Enums.TYP.ZADNY;
                    break;
                }
            }
            //pridat novy
            if (Enums.In(typz, Enums.TYP.CITAC, Enums.TYP.CITACPREP, Enums.TYP.CITACNAHR, Enums.TYP.CITACPREPNAHR, Enums.TYP.CITACKOR, Enums.TYP.CITACDOUBLE, Enums.TYP.CITACNAHRDOUBLE, Enums.TYP.CITACINT,
                Enums.TYP.CITACTARIF, Enums.TYP.CITACPREPTARIF, Enums.TYP.CITACROZDIL, Enums.TYP.CITACPREPROZDIL, Enums.TYP.CITACTARIFDOUBLE, Enums.TYP.CITACSTAT, Enums.TYP.CITACPREPSTAT, Enums.TYP.CITACSTATDOUBLE, Enums.TYP.IMPULSVYSTUP,
                Enums.TYP.ENERGIE, Enums.TYP.ENERGIENAHR) && archiveStructure.Columns.Count < 50 && (int)HASP.HaspInfo.VariantaSW >= 4
              ) {

                // This is reached only for unmatched counter, impulse and energy records, while
                // the structure has fewer than 50 columns and the HASP software variant is at
                // least 4; in any other case the unmatched value is dropped. The quantity is taken
                // from the tree, or added to it when missing.
                VELICINADIGITDOUBLEDATA velicina = (VELICINADIGITDOUBLEDATA)treeStructure.FindObjectTypCislo(typz, Cislo) ??
                                                (VELICINADIGITDOUBLEDATA)treeStructure.Add(typz, Cislo);
                // Cislo is set from the record again after the lookup or the Add.
                velicina.Cislo = Cislo;
                // AppendHideColumn appends the column at the end, together with a null cell in
                // every row, so the value is written to the last column below.
                AppendHideColumn(archiveStructure, archiveRow, velicina);
                // This is the same scaling and rounding as for matched columns above.
                switch (velicina.Typ) {
                    case Enums.TYP.CITAC:
                    case Enums.TYP.CITACNAHR:
                        if (!NovyTypZaznamuArchivuNastaveni) {
                            hodnota *= velicina.Digit;
                        }
                        hodnota = Math.Round(hodnota, velicina.Desetiny);
                        break;
                    default:
                        hodnota = Math.Round(velicina.UrezatCitac(hodnota), velicina.Desetiny);
                        break;
                }
                NastavHodnotuArchiveCell(archiveRow, archiveStructure.Columns.Count - 1, velicina, hodnota, floatDoubleToString);
                // An object without a Parent is removed from the tree again; the new column still
                // refers to it through its Tag.
                if (velicina.Parent == null) {
                    treeStructure.Remove(velicina);
                }
            }
        }
    }

    #endregion

    #region Helpers Ext


    /// <summary>
    /// Pumps the current thread's pending Windows messages. PeekMessage with a zero window handle,
    /// a zero filter range and remove flag 1 takes every queued message; each one is translated and
    /// dispatched, and exceptions from handlers are swallowed so that the remaining messages are
    /// still processed. The method returns once the queue is empty.
    /// </summary>
    public static void RefreshMessage() {
        PARAM.NativeMessage msg = default(PARAM.NativeMessage);
        while (PeekMessage(ref msg, IntPtr.Zero, (uint)0, (uint)0, 1)) {
            try {
                TranslateMessage(ref msg);
                DispatchMessage(ref msg);
            } catch (Exception) {}
        }
    }
    /// <summary>
    /// The entry is keyed by the current thread's hash code and the sender. If an entry with the
    /// same thread, the same sender type name and the same sender reference already exists, nothing
    /// is added, so the first delegate and its EventRet stay in force.
    /// </summary>
    public static void RegisterUserReq(object sender, UserRequest userReq, EventReturn eventReturn = EventReturn.No) {
        var userIdReq = new IdUserReq(){
            Id = System.Threading.Thread.CurrentThread.GetHashCode(),
            Sender = sender,
            userReq = userReq,
            EventRet = eventReturn,
        };
        if (PARAM.ListIdUserReq.Any(t => t.Id == userIdReq.Id && t.Sender.GetType().Name == sender.GetType().Name && t.Sender == sender)) {
            return;
        }
        PARAM.ListIdUserReq.Add(userIdReq);
    }
    /// <summary>
    /// Removes the first entry for the current thread and this sender. The method returns straight
    /// after Remove, so the enumeration does not go on after the list has changed. An entry
    /// registered on another thread is not removed.
    /// </summary>
    public static void UnregisterUserReq(object sender) {
        foreach (var userIdReq in PARAM.ListIdUserReq) {
            if (userIdReq.Id == System.Threading.Thread.CurrentThread.GetHashCode() && userIdReq.Sender.GetType().Name == sender.GetType().Name && userIdReq.Sender == sender) {
                PARAM.ListIdUserReq.Remove(userIdReq);
                return;
            }
        }
    }
    /// <summary>
    /// Returns No when no handler is registered. Otherwise it chooses an entry, asks its delegate
    /// unless the entry already holds a sticky answer, and turns StillYes and StillNo into Yes and
    /// No.
    /// </summary>
    public static EventReturn CallOnUserRequest(MyProgressChangedEventArgs myProgressChangedEventArgs) {
        if (ListIdUserReq.Count == 0) {
            return EventReturn.No;
        }
        // The last registered entry is the fallback. The loop replaces it with the last entry
        // whose thread and sender match the current thread and the sender in the arguments.
        IdUserReq userIdReq = ListIdUserReq.Last();
        foreach (var userShot in ListIdUserReq) {
            if (userShot.Id == System.Threading.Thread.CurrentThread.GetHashCode() && userShot.Sender == myProgressChangedEventArgs.Sender) {
                userIdReq = userShot;
            }
        }
        // StillYes and StillNo are sticky: once a handler has returned one of them, that entry's
        // delegate is not called again. Otherwise the delegate is invoked with its own Target as
        // the sender argument, and its answer is stored.
        if (!Enums.In(userIdReq.EventRet, EventReturn.StillYes, EventReturn.StillNo)) {
            userIdReq.EventRet = userIdReq.userReq(userIdReq.userReq.Target, myProgressChangedEventArgs);
            // The answer is written back into the slot of the entry chosen above.
            ListIdUserReq[ListIdUserReq.FindLastIndex(t => t.Id == userIdReq.Id && t.Sender == userIdReq.Sender)] = userIdReq;
        }
        // Example: if a handler once returns StillNo, that first call and every later call return
        // No, and the handler is not invoked again.
        switch (userIdReq.EventRet) {
            case EventReturn.StillNo: return EventReturn.No;
            case EventReturn.StillYes: return EventReturn.Yes;
        }
        return userIdReq.EventRet;
    }

    public static event MyProgressBarChange OnMyProgressBarChange;
    #endregion

    /// <summary>
    /// urci, zda VelicinaData lze zarazit do matice vazby arraytypuvelicin, protože některá měřicí/jiná zařízení nemají matici vytupu? pokud ano, vrati index, pokud ne vrati 0.-
    /// </summary>
    /// <param name="VelicinaData"></param>
    /// <param name="Typ"></param>
    /// <returns></returns>
    public static int TypNaPrvekMaticeVazbyVelicin(OBJEKTDATA VelicinaData, Enums.TYP TypVeliciny = Enums.TYP.ZADNY) {
        // Typ starts as the caller's type. When an object is given, Typ is replaced by the
        // object's type, with related system, statistic, compressibility and tariff types folded
        // onto a single representative; for example, SYSTEMMELCOR3 is looked up as
        // SYSTEMNANOELCOR3.
        var Typ = TypVeliciny;
        if (VelicinaData != null) {
            switch (VelicinaData.Typ) {
                case Enums.TYP.SYSTEMELCOR2:
                case Enums.TYP.SYSTEMDATCOM2:
                case Enums.TYP.SYSTEMMELCOR2:
                case Enums.TYP.SYSTEMMAXELCOR2:
                case Enums.TYP.SYSTEMNANOELCOR:
                case Enums.TYP.SYSTEMPICOELCOR:
                case Enums.TYP.SYSTEMPICODATCOM:
                    Typ = Enums.TYP.SYSTEMDATCOMRTU;
                    break;
                case Enums.TYP.SYSTEMNANOELCOR3:
                case Enums.TYP.SYSTEMMELCOR3:
                case Enums.TYP.SYSTEMLITEELCOR3:
                case Enums.TYP.SYSTEMPICOELCOR3:
                case Enums.TYP.SYSTEMULTRAPICOELCOR3:
                    Typ = Enums.TYP.SYSTEMNANOELCOR3;
                    break;
                case Enums.TYP.SYSTEMDATCOMAMR3:
                    Typ = Enums.TYP.SYSTEMDATCOMAMR2;
                    break;
                case Enums.TYP.PRUTOKTIMESTAT:
                    Typ = Enums.TYP.PRUTOKSTAT;
                    break;
                case Enums.TYP.ANALOGTIMESTAT:
                    Typ = Enums.TYP.ANALOGSTAT;
                    break;
                case Enums.TYP.KOMPRES_Z:
                case Enums.TYP.KOMPRES_ZB:
                    Typ = Enums.TYP.KOMPRES;
                    break;
                case Enums.TYP.CITACTARIF:
                case Enums.TYP.CITACTARIFDOUBLE:
                    Typ = Enums.TYP.CITACTARIF;
                    break;
                case Enums.TYP.CITACSTAT:
                case Enums.TYP.CITACSTATDOUBLE:
                    Typ = Enums.TYP.CITACSTAT;
                    break;
                default:
                    Typ = VelicinaData.Typ;
                    break;
            }
        }
        // The search starts at index 1, so 0 means not found, and the first match wins. A
        // PRUTOKPREP object with Bit_PrutokUNI, or a SETPOINT object with Kriterium 1, takes the
        // following entry instead; for example, a SETPOINT found at index 12 with Kriterium 1
        // returns 13.
        for (int i = 1; i < Constants.PoleVazebVelicin.Length; i++) {
            if (Typ == Constants.PoleVazebVelicin[i].Typ) {
                if (VelicinaData != null && VelicinaData.Typ == Enums.TYP.PRUTOKPREP && ((PARAM.PRUTOKPREPDATA)VelicinaData).Bit_PrutokUNI) {
                    return i + 1;
                }
                if (VelicinaData != null && VelicinaData.Typ == Enums.TYP.SETPOINT && ((PARAM.SETPOINTDATA)VelicinaData).Kriterium == 1) {
                    return i + 1;
                }
                return i;
            }
        }
        return 0;
    }

    /// <summary>
    /// vrati true, pokud pro dany protokol je adresa==0
    /// </summary>
    /// <param name="Protokol"></param>
    /// <param name="Adresa"></param>
    /// <returns></returns>
    public static bool JeDefaultAdresa(Enums.PROTOCOLS protokol, ushort adresa, byte port) {
        // Each protocol's default address matches DefaultAdresaProtokolu: Modbus 248, CTR 65535,
        // others 0; PELMELIO also requires port 0, and protocols without a default address never
        // count as default.
        switch (protokol) {
            case Enums.PROTOCOLS.PELMELIO:
                return adresa == 0 && port == 0;
            case Enums.PROTOCOLS.MODBUS:
            case Enums.PROTOCOLS.MODBUS_IGD:
            case Enums.PROTOCOLS.MODBUS_TCP:
                return adresa == 248;
            case Enums.PROTOCOLS.CTR:
            case Enums.PROTOCOLS.CTR_EN:
                return adresa == 65535;
            case Enums.PROTOCOLS.QMD:
            case Enums.PROTOCOLS.DMBRADIO:
            case Enums.PROTOCOLS.DMB:
            case Enums.PROTOCOLS.SNAM:
                return adresa == 0;
            case Enums.PROTOCOLS.RDS:
            case Enums.PROTOCOLS.DETEKOVAT:
            case Enums.PROTOCOLS.TRANSPARENTNI:
            case Enums.PROTOCOLS.DLMS:
            case Enums.PROTOCOLS.DLMS_IR:
            case Enums.PROTOCOLS.M900:
                return false;
            default:
                return false;
        }
    }
    /// <summary>
    /// Protocols that are not listed also get 0. JeDefaultAdresa returns false for those protocols,
    /// so that 0 is not recognised as a default address there.
    /// </summary>
    public static ushort DefaultAdresaProtokolu(Enums.PROTOCOLS protokol) {
        ushort adresa = 0;
        switch (protokol) {
            case Enums.PROTOCOLS.PELMELIO:
                adresa = 0;
                break;
            case Enums.PROTOCOLS.MODBUS:
            case Enums.PROTOCOLS.MODBUS_IGD:
            case Enums.PROTOCOLS.MODBUS_TCP:
                adresa = 248;
                break;
            case Enums.PROTOCOLS.CTR:
            case Enums.PROTOCOLS.CTR_EN:
                adresa = 65535;
                break;
            case Enums.PROTOCOLS.QMD:
            case Enums.PROTOCOLS.DMBRADIO:
            case Enums.PROTOCOLS.DMB:
            case Enums.PROTOCOLS.SNAM:
                adresa = 0;
                break;
        }
        return adresa;
    }

    /// <summary>
    /// typ prevede na typ z teda, ktery se da pouzit, dle typu i TypCislo
    /// CitacDoubleNaCitac - prevede double na nedouble citac
    /// </summary>
    /// <param name="Typ"></param>
    /// <returns></returns>
    public static Enums.TYP PrevedNaZakladniTypZnacky(Enums.TYP Typ, bool CitacDoubleNaCitac = false, bool AnalogTimeStatNaAnalogStat = false) {
        // Folds related types onto one base type, so that objects of different flavours can be
        // compared by type. Example: CITACTARIFDOUBLE becomes CITACTARIF only when
        // CitacDoubleNaCitac is set. Without AnalogTimeStatNaAnalogStat, both ANALOGSTAT and
        // ANALOGTIMESTAT become ANALOGTIMESTAT, and both flow statistic types become
        // PRUTOKTIMESTAT.
        switch (Typ) {
            case Enums.TYP.ANALOG:
            case Enums.TYP.ANALOGVYSTUP:
            case Enums.TYP.ANALOGINT:
                return Enums.TYP.ANALOG;
            case Enums.TYP.BINSTAV:
            case Enums.TYP.OKNO:
            case Enums.TYP.BINARVYSTUP:
            case Enums.TYP.BINARINT:
            case Enums.TYP.CHYBAZARIZENI:
            case Enums.TYP.SUMAALARMU:
            case Enums.TYP.SUMAVOLANI:
                return Enums.TYP.BINSTAV;
            case Enums.TYP.CITAC:
            case Enums.TYP.IMPULSVYSTUP:
            case Enums.TYP.CITACINT:
                return Enums.TYP.CITAC;
            case Enums.TYP.CITACDOUBLE:
                if (CitacDoubleNaCitac) {
                    return Enums.TYP.CITAC;
                }
                return Typ;
            case Enums.TYP.CITACTARIFDOUBLE:
                if (CitacDoubleNaCitac) {
                    return Enums.TYP.CITACTARIF;
                }
                return Typ;
            case Enums.TYP.CITACNAHRDOUBLE:
                if (CitacDoubleNaCitac) {
                    return Enums.TYP.CITACNAHR;
                }
                return Typ;
            case Enums.TYP.CITACSTATDOUBLE:
                if (CitacDoubleNaCitac) {
                    return Enums.TYP.CITACSTAT;
                }
                return Typ;
            case Enums.TYP.ANALOGSTAT:
            case Enums.TYP.ANALOGTIMESTAT:
                if (AnalogTimeStatNaAnalogStat) {
                    return Enums.TYP.ANALOGSTAT;
                }
                return Enums.TYP.ANALOGTIMESTAT;
            case Enums.TYP.PRUTOKSTAT:
            case Enums.TYP.PRUTOKTIMESTAT:
                if (AnalogTimeStatNaAnalogStat) {
                    return Enums.TYP.PRUTOKSTAT;
                }
                return Enums.TYP.PRUTOKTIMESTAT;
            default:
                return Typ;
        }
    }
    /// <summary>
    /// prevede neDouble typ citace na prislusny Double
    /// </summary>
    /// <param name="ty"></param>
    /// <returns></returns>
    public static Enums.TYP PrevedTypNaDouble(Enums.TYP Typ) {
        // This is the reverse of the CitacDoubleNaCitac folding for four counter types; every
        // other type, including a type that is already a double type, is returned unchanged.
        switch (Typ) {
            case Enums.TYP.CITAC:
                return Enums.TYP.CITACDOUBLE;
            case Enums.TYP.CITACTARIF:
                return Enums.TYP.CITACTARIFDOUBLE;
            case Enums.TYP.CITACNAHR:
                return Enums.TYP.CITACNAHRDOUBLE;
            case Enums.TYP.CITACSTAT:
                return Enums.TYP.CITACSTATDOUBLE;
            default:
                return Typ;
        }
    }

    /// <summary>
    /// Unpacks the DT container, takes its ReadActualValues64 packet group, and builds the actual
    /// values against the tree given by the caller.
    /// </summary>
    public static ActualStructure CreateActualStructureFromDT(System.IO.MemoryStream StreamDatDT, TreeStructure treeStructure, bool ShortMark = false) {
        ContentDT contentDT = new ContentDT(StreamDatDT);
        return CreateActualStructureFromStream(contentDT.Get(Drivers.PelmelioII.PacketGroup.ReadActualValues64), treeStructure, ShortMark);
    }
    public static ActualStructure CreateActualStructureFromContentDT(ContentDT contentDT, bool ShortMark = false) {
        // The tree is taken from the ContentDT itself instead of from a parameter.
        return CreateActualStructureFromStream(contentDT.Get(Drivers.PelmelioII.PacketGroup.ReadActualValues64), contentDT.treeStructure, ShortMark);
    }
    public static ushort ObjectStringToUshort(string CTR_ind) {
        // Dots are removed, the rest is parsed as hexadecimal, and the result is passed through
        // PelmelioConvert.ProhodShort. For example, "12.34" becomes 0x1234 before ProhodShort.
        // More than four hex digits throws OverflowException, and non-hex text throws
        // FormatException.
        return PelmelioConvert.ProhodShort(Convert.ToUInt16(CTR_ind.Replace(".", ""), 16));
    }
    /// <summary>
    /// rekurzivne porovna vsechny tridy strukturu v param
    /// </summary>
    /// <param name="node1"></param>
    /// <param name="node2"></param>
    /// <returns></returns>
    public static bool JsouTridyPodTridyStejne(TreeNodeStructure node1, TreeNodeStructure node2) {
        // The two roots must compare equal first. Then each direct child of node1 needs a child of
        // node2 with the same Typ and Cislo whose data compares equal. Grandchildren are not
        // visited, and children that exist only under node2 do not make the result false.
        bool JeStejny = true;
        if (!JsouTridyStejne(node1.Tag, node2.Tag)) {
            return false;
        }
        // When node1 has no children, the result is true whatever node2 contains.
        if (node1.Nodes.Count == 0) {
            return true;//obě nody jsou prazdne, jsou totozne 
        }
        foreach (TreeNodeStructure pTreeNode in node1.Nodes) {
            JeStejny = true;
            foreach (TreeNodeStructure ps in node2.Nodes) {
                if (((OBJEKTCISLODATA)pTreeNode.Tag).Typ == ((OBJEKTCISLODATA)ps.Tag).Typ
                                                    && ((OBJEKTCISLODATA)pTreeNode.Tag).Cislo == ((OBJEKTCISLODATA)ps.Tag).Cislo) {
                    if (!JsouTridyStejne(pTreeNode.Tag, ps.Tag)) {
                        return false;
                    }
                    // JeStejny is used inverted here: it is cleared when a counterpart is found,
                    // so a value still true after the inner loop means the child has no
                    // counterpart in node2.
                    JeStejny = false;
                    break;
                }
            }
            if (JeStejny) {
                return false;
            }
        }
        return true;
    }

    /// <summary>
    /// Serializes both objects and neutralises the bytes that may legitimately differ before
    /// comparing them. Masking with 0x9F clears bits 5 and 6 in both arrays; for example, 0xE5
    /// becomes 0x85. Copying bytes from the first array into the second makes those bytes equal, so
    /// they drop out of the comparison. Both serializations must be at least as long as the highest
    /// offset used.
    /// </summary>
    public static bool JsouTridyStejne(OBJEKTDATA trida1, OBJEKTDATA trida2) {
        int posDelka = 6;
        int posJazyk = 9;
        int posCrc = 10;
        int posVerze = 5;
        byte[] JedPole1 = trida1.Serialize().ToArray();
        byte[] JedPole2 = trida2.Serialize().ToArray();
        // For these types, the byte at posDelka (6) is masked.
        if (Enums.In(trida1.Typ, Enums.TYP.TLAKELGAS, Enums.TYP.DIFTLAKELGAS, Enums.TYP.TEPLOTAELGAS, Enums.TYP.TEPLOTA_4W)) {
            JedPole1[posDelka] &= 0X9F;
            JedPole2[posDelka] &= 0X9F;
        }
        // For ANALOG, the byte at posJazyk (9) is masked.
        if (trida1.Typ == Enums.TYP.ANALOG) {
            JedPole1[posJazyk] &= 0X9F;
            JedPole2[posJazyk] &= 0X9F;
        }
        // The two bytes at posCrc (10) are ignored, unless the object is a quantity without value
        // or a real device.
        if (!trida1.Attrib.VelicinyBezHodnoty && !trida1.Attrib.SkutecnaZarizeni) {
            Buffer.BlockCopy(JedPole1, posCrc, JedPole2, posCrc, 2);
        }
        // For RYCHLYARCHIV, the two bytes at posVerze (5) are ignored.
        if (trida1.Typ == Enums.TYP.RYCHLYARCHIV) {
            Buffer.BlockCopy(JedPole1, posVerze, JedPole2, posVerze, 2);
        }
        // This needs an owner node with a Parent. For a CITACKOR under an ENCODER_HF device, the
        // version bytes and the 4-byte flow address are ignored; for example, with a 40-byte
        // record and an 8-byte label, posPrutok is 28, so bytes 28 to 31 are copied.
        if (trida1.OwnerTreeNodeStructure.Parent.Tag.Typ == Enums.TYP.ENCODER_HF && trida1.Typ == Enums.TYP.CITACKOR) {
            Buffer.BlockCopy(JedPole1, posVerze, JedPole2, posVerze, 2);
            Buffer.BlockCopy(JedPole1, posVerze, JedPole2, posVerze, 2);
            // The flow address (4 bytes) is written just before the label bytes at the record's end.
            int posPrutok = JedPole1.Length - ((PARAM.CITACKORDATA)trida1).OznaceniRaw.Length - 4;
            Buffer.BlockCopy(JedPole1, posPrutok, JedPole2, posPrutok, 4);
        }
        if (trida1.OwnerTreeNodeStructure.Parent.Tag.Typ == Enums.TYP.ENCODER_HF && trida1.Typ == Enums.TYP.PRUTOKKOR) {
            // The PRUTOKKOR object is read as PRUTOKPREPDATA. Only without Bit_PrutokUNI are the 4
            // conversion address bytes ignored; for example, with 40 bytes and an 8-byte label,
            // posPrepoctu is 40 - 8 - 10 = 22.
            if (!((PARAM.PRUTOKPREPDATA)trida1).Bit_PrutokUNI) {
                // The conversion address (4 bytes) is followed by the counter address (4), the UNI order
                // byte, the label bytes and the unit byte.
                int posPrepoctu = JedPole1.Length - ((PARAM.PRUTOKPREPDATA)trida1).OznaceniRaw.Length - 10;
                Buffer.BlockCopy(JedPole1, posPrepoctu, JedPole2, posPrepoctu, 4);
            }
        }
        // The comparison is requested from offset 2 in both arrays, over the length of JedPole1
        // minus 2.
        return PorovnejPole(JedPole1, 2, JedPole2, 2, Math.Min(JedPole1.Length, JedPole1.Length) - 2);
    }

    /// <summary>
    /// volat jen tehda, pokud je v param nastaveno neco nove, tedy PARAM neulozen do pristroje,
    /// v opacnem pripade porovnavat nepotrebujeme (novy nastaven ve SPLITERU1, jeste je tedy ve SPLITERU2 stejny)
    /// </summary>
    public static bool ZkomparujZarizeni(TreeStructure treeStructure, OBJEKTDATA velicina) {
        // For a device, the first device of the same type in the tree that passes an identity
        // check decides the result. DRESSERMC2 is matched by port, DATCOM by both addresses and
        // port, ELCOR2 by both addresses, protocol and port. The last check, on Adresa and port,
        // applies to every device type, so a device that fails its specific check can still match
        // through it.
        if (velicina is PARAM.ZARIZENIDATA) {
            foreach (PARAM.ZARIZENIDATA zarizeni in treeStructure.ListOfZarizeni(t => t.Typ == velicina.Typ)) {
                if (velicina is PARAM.DRESSERMC2DATA && ((PARAM.DRESSERMC2DATA)velicina).Bit_PORT == ((PARAM.DRESSERMC2DATA)zarizeni).Bit_PORT) {
                    return JsouTridyPodTridyStejne(velicina.OwnerTreeNodeStructure, zarizeni.OwnerTreeNodeStructure);
                }
                if (velicina is PARAM.DATCOMDATA && ((PARAM.DATCOMDATA)velicina).Adresa == ((PARAM.DATCOMDATA)zarizeni).Adresa && ((PARAM.DATCOMDATA)velicina).Adresa1 == ((PARAM.DATCOMDATA)zarizeni).Adresa1 && ((PARAM.DATCOMDATA)velicina).Bit_PORT == ((PARAM.DATCOMDATA)zarizeni).Bit_PORT) {
                    return JsouTridyPodTridyStejne(velicina.OwnerTreeNodeStructure, zarizeni.OwnerTreeNodeStructure);
                }
                if (velicina is PARAM.ELCOR2DATA && ((PARAM.ELCOR2DATA)velicina).Adresa == ((PARAM.ELCOR2DATA)zarizeni).Adresa && ((PARAM.ELCOR2DATA)velicina).Adresa1 == ((PARAM.ELCOR2DATA)zarizeni).Adresa1 && ((PARAM.ELCOR2DATA)velicina).Protokol == ((PARAM.ELCOR2DATA)zarizeni).Protokol && ((PARAM.ELCOR2DATA)velicina).Bit_PORT == ((PARAM.ELCOR2DATA)zarizeni).Bit_PORT) {
                    return JsouTridyPodTridyStejne(velicina.OwnerTreeNodeStructure, zarizeni.OwnerTreeNodeStructure);
                }
                if (velicina is PARAM.ZARIZENIDATA && ((PARAM.ZARIZENIDATA)velicina).Adresa == zarizeni.Adresa && ((PARAM.ZARIZENIDATA)velicina).Bit_PORT == zarizeni.Bit_PORT) {
                    return JsouTridyPodTridyStejne(velicina.OwnerTreeNodeStructure, zarizeni.OwnerTreeNodeStructure);
                }
            }
        }
        // For a numbered object, the first object in the tree with the same Typ and Cislo is
        // compared. The result is false when nothing matches.
        if (velicina is PARAM.OBJEKTCISLODATA) {
            foreach (PARAM.OBJEKTCISLODATA nalezena in treeStructure.ListOfVeliciny(t => t.Typ == velicina.Typ && t.Cislo == ((PARAM.OBJEKTCISLODATA)velicina).Cislo)) {
                return JsouTridyPodTridyStejne(velicina.OwnerTreeNodeStructure, nalezena.OwnerTreeNodeStructure);
            }
        }
        return false;
    }
    public static bool IsOkParametersCRCFromDT(System.IO.MemoryStream StreamDatDT) {
        //volat, pokud chceme znat takovou informaci
        System.IO.BinaryReader streamReader = new System.IO.BinaryReader(StreamDatDT);
        // The first little-endian UInt16 is the length of the whole block, including itself and
        // the trailing CRC. Example: for a length of 100, the CRC covers bytes 0 to 97, and the
        // stored CRC sits at bytes 98 to 99.
        ushort DelkaPolePar = streamReader.ReadUInt16();
        StreamDatDT.Position -= 2;//vratit na offset 0
        ushort CrcObr = CRCCompute.GetCRC(StreamDatDT, (long)(DelkaPolePar - 2));
        ushort Crc = streamReader.ReadUInt16();
        // Rewinding by DelkaPolePar only returns to the start if GetCRC leaves the stream right
        // after the bytes it covered; callers rely on this to parse the stream from its start
        // afterwards.
        StreamDatDT.Position -= DelkaPolePar;
        return (CrcObr == Crc);
    }

    public static TreeStructure CreateTreeStructureFromArray(byte[] ConstParamArray, byte[] ParamArray, bool withoutParametersProperty = false) {
        // The constant parameters are wrapped in SYSTEMDATAKONST, and the parameter bytes in a
        // MemoryStream.
        return PARAM.CreateTreeStructureFromDT(new SYSTEMDATAKONST(ConstParamArray), new System.IO.MemoryStream(ParamArray), withoutParametersProperty);
    }

    static public TreeStructure CreateTreeStructureFromDT(System.IO.MemoryStream StreamDatDT) {
        ContentDT contentDT = new ContentDT(StreamDatDT);
        // Both inputs come from one DT container: the ReadParamConst66 group and the
        // ReadParameters60 group.
        return PARAM.CreateTreeStructureFromDT(new SYSTEMDATAKONST(contentDT.Get(Drivers.PelmelioII.PacketGroup.ReadParamConst66)), contentDT.Get(Drivers.PelmelioII.PacketGroup.ReadParameters60));
    }
    static public TreeStructure CreateTreeStructureFromDT(SYSTEMDATAKONST ConstParam, System.IO.MemoryStream ParametersStream, bool withoutParametersProperty = false) {
        // Returns null when the constants or the parameter stream are missing, or when the stream
        // is empty.
        if (ConstParam == null || ParametersStream == null || ParametersStream.Length == 0) {
            return null;
        }
        // On a CRC mismatch, the registered user-request handler gets a CRC error message and null
        // is returned; the handler's answer is not used.
        if (!PARAM.IsOkParametersCRCFromDT(ParametersStream)) {
            CallOnUserRequest(new MyProgressChangedEventArgs(Enums.TYPEMESSAGE.ERROR, Enums.TYPEERRORCOMMUNICATION.ERROR_CRC_PARAMETERS));
            return null;
        }

        TreeStructure treeStructure = new TreeStructure(ParametersStream, ConstParam);
        // The display order is updated from the tree once the tree is built.
        treeStructure.StrktParametru.PoradiZobrazeni.Update(treeStructure);
        return treeStructure;
    }
    private static string DejCelouZnackuVazbyZeVstupu(Enums.TYP TypVstupu, byte CisloVstupu, TreeStructure treeStructure) {
        // Types are compared after folding with both flags set, so, for example, a CITACDOUBLE
        // input matches a CITAC quantity with the same number. The first match gives the label,
        // and "??" means no match.
        foreach (OBJEKTCISLODATA velicina in treeStructure.ListOfVeliciny(null)) {
            if (PrevedNaZakladniTypZnacky(velicina.Typ, true, true) == PrevedNaZakladniTypZnacky(TypVstupu, true, true)) {
                if (velicina.Cislo == CisloVstupu) {
                    return velicina.DejOznaceni(Enums.ZNACKY.ZNACKA_PORADI, true);
                }
            }
        }
        return "??";
    }


    public static string DejOznaceni(Enums.TYP typ, byte cislo, Enums.ZNACKY mod, TreeNodeStructure node) {
        // A temporary OBJEKTCISLODATA is attached to the node and to the node's tree so that
        // DejOznaceni can resolve against them; with a null node, both owners stay null.
        return (new OBJEKTCISLODATA(typ, cislo) { OwnerTreeNodeStructure = node, OwnerTreeStructure = node != null ? node.Tag.OwnerTreeStructure : null }).DejOznaceni(mod, false);
    }

    public static string menuGetTitle(int jazykPristroje, int index) {
        // Language values without a case of their own fall back to the English menu table.
        switch (jazykPristroje) {
            case (int)Enums.JAZYK.CZ:
                return StringsFromXLS.menuCZ[index];
            case (int)Enums.JAZYK.RU:
                return StringsFromXLS.menuRU[index];
            case (int)Enums.JAZYK.KIN_TU:
                return StringsFromXLS.menuTU[index];
            case (int)Enums.JAZYK.KIN_UK:
                return StringsFromXLS.menuUK[index];
            case (int)Enums.JAZYK.IT:
                return StringsFromXLS.menuIT[index];
            case (int)Enums.JAZYK.DE:
                return StringsFromXLS.menuDE[index];
            case (int)Enums.JAZYK.ES:
                return StringsFromXLS.menuES[index];
            case (int)Enums.JAZYK.HU:
                return StringsFromXLS.menuHU[index];
            case (int)Enums.JAZYK.NL:
                return StringsFromXLS.menuNL[index];
            case (int)Enums.JAZYK.RO:
                return StringsFromXLS.menuRO[index];
            case (int)Enums.JAZYK.FR:
                return StringsFromXLS.menuFR[index];
            case (int)Enums.JAZYK.BG:
                return StringsFromXLS.menuBG[index];
            default:
                return StringsFromXLS.menuEN[index];
        }
    }

    private static string DejNazevVDatabazi(OBJEKTDATA DataObject) {
        // The argument must be an OBJEKTCISLODATA. The label is appended to the name only when it
        // is not the default label.
        OBJEKTCISLODATA tmp = DataObject as OBJEKTCISLODATA;
        string Nazev = tmp.Nazev;
        if (!tmp.OznaceniJeDefault) {
            Nazev += " " + tmp.Oznaceni;
        }
        return Nazev;
    }
}

}
