/*
 * Builds the list of ArchiveColumn descriptors for one archive type: a fixed set of leading
 * columns chosen per ARCHIVETYPE, then one or more columns per archived quantity found through the
 * ZpetneOdkazy table, then bool, DateTime and KODVSTUPU columns for ARCHIVBINARNI, ARCHIVDATOVY
 * and OKAMZITEHODNOTY. Two running counters shape the layout. dis is advanced in a first pass over
 * ZpetneOdkazy in stored order and saved per entry in disPos. pos is advanced in a second pass
 * that may visit the entries in PoradiZobrazeni order. Each quantity column carries the disPos
 * value of its own entry, so the order columns are appended in and the positions they carry stay
 * independent. All results are appended to the Columns and SubColumns collections of the enclosing
 * ArchiveStructure.
 */
using System;
using System.Text;

namespace Obvivo.Comms.Core.DataFabric
{
    /// <summary>
    /// Data <see cref="PARAM"/>
    /// </summary>
    public partial class PARAM
    {
        /// <summary>
        /// Data archiv <see cref="PARAM.ARCHIV"/>
        /// </summary>
        public partial class ArchiveStructure
        {

            /// <summary>
            /// Appends the column descriptors for typArchivu. typPole is the CLR type used for most
            /// quantity value columns and for several leading columns. BitArchivu is the mask
            /// tested against each object's BitControl; a column is added only when they share a
            /// bit, and the mask is shifted left by one for ARCHIVDATOVY in the bit section.
            /// Nothing here clears Columns or SubColumns, so a second call on the same instance
            /// appends a second set. The nested scans cost about entries times quantities for each
            /// pass.
            /// </summary>
            public void GenerateColumns(Enums.ARCHIVETYPE typArchivu, TreeStructure treeStructure, Type typPole, UInt32 BitArchivu)
            {
                // pos and dis are the two position counters. dis records where each quantity sits
                // while scanning in stored order. pos advances while columns are appended, is
                // passed to some leading columns, and is later handed unchanged to every bool and
                // DateTime column of the bit section.
                Int32 pos, dis;
                // disPos holds one dis value per ZpetneOdkazy entry, indexed by the entry's own
                // index and not by column. An entry that matches no archived quantity, or whose
                // quantity is excluded for this archive, keeps the array default of 0.
                Int32[] disPos;
                String txt;
                // disVelicin maps each ZpetneOdkazy index to the bit number given to it in the bit
                // section. Entries that get no bit stay 0, the same value as the first assigned
                // bit.
                Int32[] disVelicin;

                // xi counts the bit numbers handed to DateTime and KODVSTUPU columns, and also
                // counts the bool columns before rounding. ik is the ZpetneOdkazy index visited on
                // a given step: either the loop index or a PoradiZobrazeni lookup. il counts
                // assigned bits in stored order, and ixl runs in step with j in the bit-numbering
                // loop.
                Int32 xi, ik, il, ixl;
                pos = 0;
                xi = 0;
                txt = String.Empty;
                // The switch sets the leading columns and, for some types, the starting value of
                // pos. The default label sits in the ARCHIVDATOVY group. Any archive type not
                // listed, OKAMZITEHODNOTY included, therefore gets the same three leading columns:
                // string, DateTime and Int32, all tied to SystemData.
                switch (typArchivu)
                {
                    default:
                    case Enums.ARCHIVETYPE.ARCHIVDATOVY:
                    case Enums.ARCHIVETYPE.ARCHIVBINARNI:
                    case Enums.ARCHIVETYPE.ARCHIVDENNI:
                    case Enums.ARCHIVETYPE.ARCHIVMESICNI:
                    case Enums.ARCHIVETYPE.ARCHIVFAKTURACNI:
                        // The first three names in TxtPoleDatabazeNastaveni serve as leading
                        // columns for most archive types. The later cases repeat them with small
                        // differences in owner or name table.
                        Columns.Add(new ArchiveColumn(Constants.TxtPoleDatabazeNastaveni[0], typeof(string), treeStructure.SystemData));
                        Columns.Add(new ArchiveColumn(Constants.TxtPoleDatabazeNastaveni[1], typeof(DateTime), treeStructure.SystemData));
                        Columns.Add(new ArchiveColumn(Constants.TxtPoleDatabazeNastaveni[2], typeof(Int32), treeStructure.SystemData));
                        break;
                    case Enums.ARCHIVETYPE.ARCHIVEXTREMU:
                        // ARCHIVEXTREMU uses its own name table and passes no owning object.
                        // Entries 1 and 3 take typPole and entries 2 and 4 are DateTime, so each
                        // typPole column is followed by a DateTime column; entry 0 is an int.
                        Columns.Add(new ArchiveColumn(Constants.TxtPoleDatabazeExtremu[0], typeof(int)));
                        Columns.Add(new ArchiveColumn(Constants.TxtPoleDatabazeExtremu[1], typPole));
                        Columns.Add(new ArchiveColumn(Constants.TxtPoleDatabazeExtremu[2], typeof(DateTime)));
                        Columns.Add(new ArchiveColumn(Constants.TxtPoleDatabazeExtremu[3], typPole));
                        Columns.Add(new ArchiveColumn(Constants.TxtPoleDatabazeExtremu[4], typeof(DateTime)));
                        break;
                    case Enums.ARCHIVETYPE.ARCHIVNASTAVENI:
                    {
                        // ARCHIVNASTAVENI is the only type that fills SubColumns. Only its first
                        // leading column is tied to SystemData. pos stays 0, so dis also starts
                        // from 0 in the quantity section for this type.
                        Columns.Add(new ArchiveColumn(Constants.TxtPoleDatabazeNastaveni[0], typeof(string), treeStructure.SystemData));
                        Columns.Add(new ArchiveColumn(Constants.TxtPoleDatabazeNastaveni[1], typeof(DateTime)));
                        Columns.Add(new ArchiveColumn(Constants.TxtPoleDatabazeNastaveni[2], typeof(Int32)));
                        Columns.Add(new ArchiveColumn(Constants.TxtPoleDatabazeNastaveni[3], typeof(Int64)));
                        Columns.Add(new ArchiveColumn(Constants.TxtPoleDatabazeNastaveni[4], typeof(Int64)));
                        Columns.Add(new ArchiveColumn(Constants.TxtPoleDatabazeNastaveni[5], typeof(DateTime)));
                        // SubColumns take their names from TxtPoleDatabazeNastaveni2. Their types
                        // mirror the six main columns (string, DateTime, Int32, Int64, Int64,
                        // DateTime) except that the second sub column is a string rather than a
                        // DateTime.
                        SubColumns.Add(new ArchiveColumn(Constants.TxtPoleDatabazeNastaveni2[0], typeof(string)));
                        SubColumns.Add(new ArchiveColumn(Constants.TxtPoleDatabazeNastaveni2[1], typeof(string)));
                        SubColumns.Add(new ArchiveColumn(Constants.TxtPoleDatabazeNastaveni2[2], typeof(Int32)));
                        SubColumns.Add(new ArchiveColumn(Constants.TxtPoleDatabazeNastaveni2[3], typeof(Int64)));
                        SubColumns.Add(new ArchiveColumn(Constants.TxtPoleDatabazeNastaveni2[4], typeof(Int64)));
                        SubColumns.Add(new ArchiveColumn(Constants.TxtPoleDatabazeNastaveni2[5], typeof(DateTime)));
                        break;
                    }
                    // Both RYCHLY types get only the three standard leading columns. They still go
                    // through the quantity section below, because that section skips only
                    // ARCHIVBINARNI, ARCHIVKOMUNIKACE and the two UNIEVENT types.
                    case Enums.ARCHIVETYPE.ARCHIVRYCHLY1:
                    case Enums.ARCHIVETYPE.ARCHIVRYCHLY2:
                    {
                        Columns.Add(new ArchiveColumn(Constants.TxtPoleDatabazeNastaveni[0], typeof(string), treeStructure.SystemData));
                        Columns.Add(new ArchiveColumn(Constants.TxtPoleDatabazeNastaveni[1], typeof(DateTime), treeStructure.SystemData));
                        Columns.Add(new ArchiveColumn(Constants.TxtPoleDatabazeNastaveni[2], typeof(Int32), treeStructure.SystemData));
                        break;
                    }
                    // ARCHIVUNIEVENT mixes names from TxtPoleDatabazeNastaveni (indexes 0 and 2)
                    // with TxtPoleDatabazeDLMSEvent (indexes 1 and 3 to 6). The column at
                    // DLMSEvent index 5 is tied to DIAGNOSTIKA object number 0 from
                    // FindObjectTypCisloOrDefault rather than to SystemData. This type skips both
                    // the quantity section and the bit section, so these seven columns are its
                    // whole layout.
                    case Enums.ARCHIVETYPE.ARCHIVUNIEVENT:
                        Columns.Add(new ArchiveColumn(Constants.TxtPoleDatabazeNastaveni[0], typeof(string), treeStructure.SystemData));
                        Columns.Add(new ArchiveColumn(Constants.TxtPoleDatabazeDLMSEvent[1], typeof(DateTime), treeStructure.SystemData));
                        Columns.Add(new ArchiveColumn(Constants.TxtPoleDatabazeNastaveni[2], typeof(Int32), treeStructure.SystemData));
                        Columns.Add(new ArchiveColumn(Constants.TxtPoleDatabazeDLMSEvent[3], typeof(byte), treeStructure.SystemData));
                        Columns.Add(new ArchiveColumn(Constants.TxtPoleDatabazeDLMSEvent[4], typeof(int), treeStructure.SystemData));
                        Columns.Add(new ArchiveColumn(Constants.TxtPoleDatabazeDLMSEvent[5], typeof(long), treeStructure.FindObjectTypCisloOrDefault(Enums.TYP.DIAGNOSTIKA, 0)));
                        Columns.Add(new ArchiveColumn(Constants.TxtPoleDatabazeDLMSEvent[6], typeof(Int64), treeStructure.SystemData));
                        break;
                    // ARCHIVUNIEVENTMTR repeats the seven ARCHIVUNIEVENT columns and adds
                    // DLMSEvent index 7 as a UInt32 with no owning object. Like ARCHIVUNIEVENT, it
                    // gets nothing from the later sections.
                    case Enums.ARCHIVETYPE.ARCHIVUNIEVENTMTR:
                        Columns.Add(new ArchiveColumn(Constants.TxtPoleDatabazeNastaveni[0], typeof(string), treeStructure.SystemData));
                        Columns.Add(new ArchiveColumn(Constants.TxtPoleDatabazeDLMSEvent[1], typeof(DateTime), treeStructure.SystemData));
                        Columns.Add(new ArchiveColumn(Constants.TxtPoleDatabazeNastaveni[2], typeof(Int32), treeStructure.SystemData));
                        Columns.Add(new ArchiveColumn(Constants.TxtPoleDatabazeDLMSEvent[3], typeof(byte), treeStructure.SystemData));
                        Columns.Add(new ArchiveColumn(Constants.TxtPoleDatabazeDLMSEvent[4], typeof(int), treeStructure.SystemData));
                        Columns.Add(new ArchiveColumn(Constants.TxtPoleDatabazeDLMSEvent[5], typeof(long), treeStructure.FindObjectTypCisloOrDefault(Enums.TYP.DIAGNOSTIKA, 0)));
                        Columns.Add(new ArchiveColumn(Constants.TxtPoleDatabazeDLMSEvent[6], typeof(Int64), treeStructure.SystemData));
                        Columns.Add(new ArchiveColumn(Constants.TxtPoleDatabazeDLMSEvent[7], typeof(UInt32)));
                        // Three more columns, DLMSEvent indexes 8 to 10, are added only when
                        // VariantaSW cast to int is 4 or more. The column count for this type is
                        // therefore 8 or 11, depending on that static value at the time of the
                        // call.
                        if ((int)AHoHASP.HASP.HaspInfo.VariantaSW >= 4)
                        {
                            Columns.Add(new ArchiveColumn(Constants.TxtPoleDatabazeDLMSEvent[8], typeof(byte)));
                            Columns.Add(new ArchiveColumn(Constants.TxtPoleDatabazeDLMSEvent[9], typeof(int)));
                            Columns.Add(new ArchiveColumn(Constants.TxtPoleDatabazeDLMSEvent[10], typeof(int)));
                        }
                        break;
                    case Enums.ARCHIVETYPE.ARCHIVSTATUSU:
                    {
                        // The DIAGNOSTIKA object number 0 is looked up once. It supplies both the
                        // SQL name and the owner of the fifth ARCHIVSTATUSU column.
                        var objekt = treeStructure.FindObjectTypCisloOrDefault(Enums.TYP.DIAGNOSTIKA, 0);
                        Columns.Add(new ArchiveColumn(Constants.TxtPoleDatabazeNastaveni[0], typeof(string), treeStructure.SystemData));
                        Columns.Add(new ArchiveColumn(Constants.TxtPoleDatabazeNastaveni[1], typeof(DateTime), treeStructure.SystemData));
                        Columns.Add(new ArchiveColumn(Constants.TxtPoleDatabazeNastaveni[2], typeof(Int32), treeStructure.SystemData));
                        // This column carries an explicit position of 8. TxtPoleDatabazeNastaveni
                        // index 3 is not used here. pos is then set to 10, and that value becomes
                        // the start of dis in the quantity section for ARCHIVSTATUSU.
                        Columns.Add(new ArchiveColumn(Constants.TxtPoleDatabazeNastaveni[4], typeof(long), treeStructure.SystemData, 8));
                        Columns.Add(new ArchiveColumn(PARAM.NazevPoleSQL(objekt), typeof(string), objekt));
                        pos = 10;
                        break;
                    }
                    // ARCHIVSLOZENIPLYNU lays out a fixed block whose positions come from pos. The
                    // first four columns have no position argument. After that come 2 for the next
                    // Int64, then 4 and 5 for the two Int32 columns, then 6, 10, 14 and so on for
                    // the 23 typPole columns, each 4 apart. The last typPole column sits at 94 and
                    // pos ends at 98, which is where dis starts in the quantity section.
                    case Enums.ARCHIVETYPE.ARCHIVSLOZENIPLYNU:
                        Columns.Add(new ArchiveColumn(Constants.TxtPoleDatabazeNastaveni[0], typeof(string), treeStructure.SystemData));
                        Columns.Add(new ArchiveColumn(Constants.TxtPoleDatabazeNastaveni[1], typeof(DateTime), treeStructure.SystemData));
                        Columns.Add(new ArchiveColumn(Constants.TxtPoleDatabazeNastaveni[2], typeof(Int32), treeStructure.SystemData));
                        Columns.Add(new ArchiveColumn(Constants.TxtPoleDatabazeNastaveni[3], typeof(Int64), treeStructure.SystemData));
                        pos += 2;
                        Columns.Add(new ArchiveColumn(Constants.TxtPoleDatabazeNastaveni[4], typeof(Int64), treeStructure.SystemData, pos));
                        pos += 2;
                        Columns.Add(new ArchiveColumn(ResourceString.GetString("m_ZEMIN_AKTIVNI_00"), typeof(Int32), treeStructure.SystemData, pos));
                        pos += 1;
                        Columns.Add(new ArchiveColumn(ResourceString.GetString("m_JMENO_ZEMINU_00"), typeof(Int32), treeStructure.SystemData, pos));
                        pos += 1;
                        Columns.Add(new ArchiveColumn(ResourceString.GetString("m_METODA_VYPOCTU_HUSTOTY_FCE_00"), typPole, treeStructure.SystemData, pos));
                        pos += 4;
                        Columns.Add(new ArchiveColumn(ResourceString.GetString("m_TYP_PLYNU_00"), typPole, treeStructure.SystemData, pos));
                        pos += 4;
                        // The label of this column depends on ConstParam.Umi_ELCOR3. Only the name
                        // changes; its type and position are the same either way.
                        Columns.Add(new ArchiveColumn(treeStructure.ConstParam.Umi_ELCOR3 ? ResourceString.GetString("m_VYHREVNOST_0_ELCOR3_00") : ResourceString.GetString("m_VYHREVNOST_00"), typPole, treeStructure.SystemData, pos));
                        pos += 4;
                        Columns.Add(new ArchiveColumn(ResourceString.GetString("m_CELKOVA_VYHREVNOST_00"), typPole, treeStructure.SystemData, pos));
                        pos += 4;
                        Columns.Add(new ArchiveColumn(ResourceString.GetString("m_OBSAH_VODY_00"), typPole, treeStructure.SystemData, pos));
                        pos += 4;
                        Columns.Add(new ArchiveColumn(ResourceString.GetString("m_OBSAH_CO2_00"), typPole, treeStructure.SystemData, pos));
                        pos += 4;
                        Columns.Add(new ArchiveColumn(ResourceString.GetString("m_OBSAH_HE_00"), typPole, treeStructure.SystemData, pos));
                        pos += 4;
                        Columns.Add(new ArchiveColumn(ResourceString.GetString("m_OBSAH_N2_00"), typPole, treeStructure.SystemData, pos));
                        pos += 4;
                        Columns.Add(new ArchiveColumn(ResourceString.GetString("m_KOMPRESIBILITA_Z0_KMPR_Z0_00"), typPole, treeStructure.SystemData, pos));
                        pos += 4;
                        Columns.Add(new ArchiveColumn(ResourceString.GetString("m_KOMPRESIBILITA_Z_KMPR_Z_00"), typPole, treeStructure.SystemData, pos));
                        pos += 4;
                        Columns.Add(new ArchiveColumn(ResourceString.GetString("m_VSTUPNI_KOMPRESIBILITA_ZB_KMPR_ZB_00"), typPole, treeStructure.SystemData, pos));
                        pos += 4;
                        Columns.Add(new ArchiveColumn(ResourceString.GetString("m_VYPOCITANY_OBSAH_LEHCICH_UHLOVODIKU_00"), typPole, treeStructure.SystemData, pos));
                        pos += 4;
                        Columns.Add(new ArchiveColumn(ResourceString.GetString("m_OBSAH_C1_00"), typPole, treeStructure.SystemData, pos));
                        pos += 4;
                        Columns.Add(new ArchiveColumn(ResourceString.GetString("m_OBSAH_C2_00"), typPole, treeStructure.SystemData, pos));
                        pos += 4;
                        Columns.Add(new ArchiveColumn(ResourceString.GetString("m_OBSAH_C3_00"), typPole, treeStructure.SystemData, pos));
                        pos += 4;
                        Columns.Add(new ArchiveColumn(ResourceString.GetString("m_OBSAH_IC4_00"), typPole, treeStructure.SystemData, pos));
                        pos += 4;
                        Columns.Add(new ArchiveColumn(ResourceString.GetString("m_OBSAH_NC4_00"), typPole, treeStructure.SystemData, pos));
                        pos += 4;
                        Columns.Add(new ArchiveColumn(ResourceString.GetString("m_OBSAH_IC5_00"), typPole, treeStructure.SystemData, pos));
                        pos += 4;
                        Columns.Add(new ArchiveColumn(ResourceString.GetString("m_OBSAH_NC5_00"), typPole, treeStructure.SystemData, pos));
                        pos += 4;
                        Columns.Add(new ArchiveColumn(ResourceString.GetString("m_OBSAH_NEO_C5_00"), typPole, treeStructure.SystemData, pos));
                        pos += 4;
                        Columns.Add(new ArchiveColumn(ResourceString.GetString("m_OBSAH_NC6_00"), typPole, treeStructure.SystemData, pos));
                        pos += 4;
                        Columns.Add(new ArchiveColumn(ResourceString.GetString("m_VSTUPNI_OBSAH_DUSIKU_00"), typPole, treeStructure.SystemData, pos));
                        pos += 4;
                        Columns.Add(new ArchiveColumn(ResourceString.GetString("m_VSTUPNI_VYHREVNOST_00"), typPole, treeStructure.SystemData, pos));
                        pos += 4;
                        break;
                    // ARCHIVDIAGNOSTIKA starts pos at 1. The first diagnostic column is at 1, the
                    // UInt32 state column after adding 8 is at 9, and the enum loop starts at 11.
                    // dis still starts from 0 for this type in the quantity section.
                    case Enums.ARCHIVETYPE.ARCHIVDIAGNOSTIKA:
                        pos = 1;
                        Columns.Add(new ArchiveColumn(Constants.TxtPoleDatabazeNastaveni[0], typeof(string), treeStructure.SystemData));
                        Columns.Add(new ArchiveColumn(Constants.TxtPoleDatabazeNastaveni[1], typeof(DateTime), treeStructure.SystemData));
                        Columns.Add(new ArchiveColumn(Constants.TxtPoleDatabazeNastaveni[2], typeof(Int32), treeStructure.SystemData));
                        Columns.Add(new ArchiveColumn(ResourceString.GetString("m_DIAGNOSTIKA_00"), typeof(int), treeStructure.SystemData, pos));
                        pos += 8;
                        Columns.Add(new ArchiveColumn(ResourceString.GetString("m_DIAGNOSTIKA_STAV_00"), typeof(UInt32), treeStructure.SystemData, pos));
                        pos += 2;
                        // Each DIAGNOSTIC_MODE_E3 value gets one slot 4 wide, in the order
                        // Enum.GetValues returns them. Values 0 to 2 get two UInt32 columns
                        // sharing the slot, named from TxtPoleDiagnosticsE3 and
                        // TxtPoleDiagnosticsE3Pom. The two modem values get an int column whose
                        // name ends with a space and 1 or 2. All other values get one UInt16
                        // column.
                        foreach (Enums.DIAGNOSTIC_MODE_E3 mode in Enum.GetValues(typeof(Enums.DIAGNOSTIC_MODE_E3)))
                        {
                            if ((int)mode <= 2)
                            {
                                Columns.Add(new ArchiveColumn(ResourceString.GetString(Constants.TxtPoleDiagnosticsE3[mode]), typeof(UInt32), treeStructure.SystemData, pos));
                                Columns.Add(new ArchiveColumn(ResourceString.GetString(Constants.TxtPoleDiagnosticsE3Pom[mode]), typeof(UInt32), treeStructure.SystemData, pos));
                            }
                            else if (mode == Enums.DIAGNOSTIC_MODE_E3.POSLCHYBA_MODEM1)
                                Columns.Add(new ArchiveColumn(ResourceString.GetString(Constants.TxtPoleDiagnosticsE3[mode]) + " " + 1, typeof(int), treeStructure.SystemData, pos));
                            else if (mode == Enums.DIAGNOSTIC_MODE_E3.POSLCHYBA_MODEM2)
                                Columns.Add(new ArchiveColumn(ResourceString.GetString(Constants.TxtPoleDiagnosticsE3[mode]) + " " + 2, typeof(int), treeStructure.SystemData, pos));
                            else
                                Columns.Add(new ArchiveColumn(ResourceString.GetString(Constants.TxtPoleDiagnosticsE3[mode]), typeof(UInt16), treeStructure.SystemData, pos));
                            pos += 4;
                        }
                        // After the loop, pos skips 4 for each step from the Count of
                        // TxtPoleDiagnosticsE3 up to 34. If the table has one entry per enum
                        // value, the loop plus this skip always adds 4 * 34 = 136, which puts pos
                        // at 11 + 136 = 147.
                        pos += 4 * (34 - Constants.TxtPoleDiagnosticsE3.Count);
                        // Eleven UInt16 reserve columns follow, named with the resource text plus
                        // 1 to 11 and placed 2 apart. With pos at 147 they land at 147, 149, and
                        // so on up to 167, and pos ends at 169.
                        for (int i = 1; i < 12; i++)
                        {
                            Columns.Add(new ArchiveColumn(ResourceString.GetString("m_DIAGNOSTIKA_REZERVA_00") + i, typeof(UInt16), treeStructure.SystemData, pos));
                            pos += 2;
                        }
                        break;
                    // ARCHIVVYJIMKA adds fourteen bool columns, Bit0 to Bit13. Bit0 has no
                    // explicit position, while BitN for N from 1 to 13 gets 4 * N, so Bit13 is at
                    // 52. pos is left at 0.
                    case Enums.ARCHIVETYPE.ARCHIVVYJIMKA:
                        Columns.Add(new ArchiveColumn(Constants.TxtPoleDatabazeNastaveni[0], typeof(string), treeStructure.SystemData));
                        Columns.Add(new ArchiveColumn(Constants.TxtPoleDatabazeNastaveni[1], typeof(DateTime), treeStructure.SystemData));
                        Columns.Add(new ArchiveColumn(Constants.TxtPoleDatabazeNastaveni[2], typeof(Int32), treeStructure.SystemData));
                        Columns.Add(new ArchiveColumn("Bit0", typeof(bool), treeStructure.SystemData));
                        Columns.Add(new ArchiveColumn("Bit1", typeof(bool), treeStructure.SystemData, 4));
                        Columns.Add(new ArchiveColumn("Bit2", typeof(bool), treeStructure.SystemData, 8));
                        Columns.Add(new ArchiveColumn("Bit3", typeof(bool), treeStructure.SystemData, 12));
                        Columns.Add(new ArchiveColumn("Bit4", typeof(bool), treeStructure.SystemData, 16));
                        Columns.Add(new ArchiveColumn("Bit5", typeof(bool), treeStructure.SystemData, 20));
                        Columns.Add(new ArchiveColumn("Bit6", typeof(bool), treeStructure.SystemData, 24));
                        Columns.Add(new ArchiveColumn("Bit7", typeof(bool), treeStructure.SystemData, 28));
                        Columns.Add(new ArchiveColumn("Bit8", typeof(bool), treeStructure.SystemData, 32));
                        Columns.Add(new ArchiveColumn("Bit9", typeof(bool), treeStructure.SystemData, 36));
                        Columns.Add(new ArchiveColumn("Bit10", typeof(bool), treeStructure.SystemData, 40));
                        Columns.Add(new ArchiveColumn("Bit11", typeof(bool), treeStructure.SystemData, 44));
                        Columns.Add(new ArchiveColumn("Bit12", typeof(bool), treeStructure.SystemData, 48));
                        Columns.Add(new ArchiveColumn("Bit13", typeof(bool), treeStructure.SystemData, 52));
                        break;
                    // ARCHIVKOMUNIKACE ends with three fixed columns, a string, a bool and an int,
                    // all tied to SystemData. This type skips both later sections, so these six
                    // columns are its whole layout.
                    case Enums.ARCHIVETYPE.ARCHIVKOMUNIKACE:
                        Columns.Add(new ArchiveColumn(Constants.TxtPoleDatabazeNastaveni[0], typeof(string), treeStructure.SystemData));
                        Columns.Add(new ArchiveColumn(Constants.TxtPoleDatabazeNastaveni[1], typeof(DateTime), treeStructure.SystemData));
                        Columns.Add(new ArchiveColumn(Constants.TxtPoleDatabazeNastaveni[2], typeof(Int32), treeStructure.SystemData));
                        Columns.Add(new ArchiveColumn("Type", typeof(string), treeStructure.SystemData));
                        Columns.Add(new ArchiveColumn("Offline", typeof(bool), treeStructure.SystemData));
                        Columns.Add(new ArchiveColumn("Reason", typeof(int), treeStructure.SystemData));
                        break;
                }
                // The quantity section runs for every type except ARCHIVBINARNI, ARCHIVKOMUNIKACE,
                // ARCHIVUNIEVENT and ARCHIVUNIEVENTMTR. It makes two passes over the ZpetneOdkazy
                // entries. The first computes disPos; the second appends columns and advances pos.
                // The second pass reads positions only from disPos, so any width added to dis for
                // one entry shifts the position of every later entry in stored order. A changed
                // width or new TYP case has to be handled in both switches.
                if (Enums.In(typArchivu, Enums.ARCHIVETYPE.ARCHIVBINARNI, Enums.ARCHIVETYPE.ARCHIVKOMUNIKACE, Enums.ARCHIVETYPE.ARCHIVUNIEVENT, Enums.ARCHIVETYPE.ARCHIVUNIEVENTMTR) == false)
                {
                    // disPos is sized to the entry count and indexed by entry index. That lets the
                    // second pass read it in any visiting order.
                    disPos = new int[treeStructure.StrktParametru.ZpetneOdkazy.Odkazy.Length];
                    dis = 0;
                    // For ARCHIVNASTAVENI, ARCHIVSLOZENIPLYNU and ARCHIVSTATUSU, dis starts where
                    // their leading block ended: 0, 98 and 10 respectively. Every other type
                    // starts at 0, even when pos was moved, as in ARCHIVDIAGNOSTIKA.
                    if (Enums.In(typArchivu, Enums.ARCHIVETYPE.ARCHIVNASTAVENI, Enums.ARCHIVETYPE.ARCHIVSLOZENIPLYNU, Enums.ARCHIVETYPE.ARCHIVSTATUSU))
                        dis = pos;

                    // The first pass walks the entries in stored order z, so dis grows in the
                    // order the entries are listed. For each entry it scans every quantity. A
                    // quantity matches when MajiArchivniNeboOkamzitouHodnotu is set and both its
                    // Typ and Cislo equal the entry's. If several quantities matched one entry,
                    // each would add its width and the last would leave its value in disPos[z].
                    for (int z = 0; z < treeStructure.StrktParametru.ZpetneOdkazy.Odkazy.Length; z++)
                    {
                        foreach (var velicina in treeStructure.ListOfVeliciny(null))
                        {
                            if ((velicina.Attrib.MajiArchivniNeboOkamzitouHodnotu) && (treeStructure.StrktParametru.ZpetneOdkazy.Odkazy[z].Typ == velicina.Typ && treeStructure.StrktParametru.ZpetneOdkazy.Odkazy[z].Cislo == velicina.Cislo))
                            {
                                // This switch gives each TYP its width in dis; the first group of
                                // types never takes space here. Each other case first checks that
                                // BitControl shares a bit with BitArchivu, then excludes the
                                // archive types listed in its condition. An excluded quantity
                                // leaves dis unchanged and does not write disPos[z].
                                switch (velicina.Typ)
                                {
                                    case Enums.TYP.BINSTAV:
                                    case Enums.TYP.TLAKELGAS:
                                    case Enums.TYP.TEPLOTAELGAS:
                                    case Enums.TYP.AI7:
                                    case Enums.TYP.DIO8:
                                    case Enums.TYP.AO2:
                                    case Enums.TYP.UPS:
                                    case Enums.TYP.CTECKAVSTUPU:
                                    case Enums.TYP.DISPLAY:
                                    case Enums.TYP.OKNO:
                                    case Enums.TYP.BINARVYSTUP:
                                    case Enums.TYP.BINARINT:
                                    case Enums.TYP.ROVNICE:
                                    case Enums.TYP.CHYBAZARIZENI:
                                    case Enums.TYP.SUMAALARMU:
                                    case Enums.TYP.KONTROLAVSTUPU:
                                    case Enums.TYP.KODVSTUPU:
                                    case Enums.TYP.SUMAVOLANI:
                                    case Enums.TYP.SETPOINT:
                                    case Enums.TYP.RYCHLYARCHIV:
                                        break;
                                    case Enums.TYP.ANALOG:
                                    case Enums.TYP.ANALOGVYSTUP:
                                    case Enums.TYP.ANALOGINT:
                                        // Analog types take width 2, or 16 in ARCHIVDATOVY. For
                                        // example, two archived ANALOG entries in ARCHIVDENNI get
                                        // disPos 0 and 2 and leave dis at 4. In ARCHIVDATOVY they
                                        // get 0 and 16 and leave dis at 32.
                                        if ((((VELICINADATA)velicina).BitControl & BitArchivu) > 0 && typArchivu != Enums.ARCHIVETYPE.ARCHIVNASTAVENI && typArchivu != Enums.ARCHIVETYPE.ARCHIVSTATUSU && typArchivu != Enums.ARCHIVETYPE.ARCHIVFAKTURACNI)
                                        {										// Pozor k této velièinì musí existovat patøièný sloupec v tabulce databáze		
                                            // disPos[z] records dis before the width is added, so
                                            // the stored value is where this entry's space begins
                                            // and the next entry starts right after it.
                                            disPos[z] = dis;
                                            if (typArchivu != Enums.ARCHIVETYPE.ARCHIVDATOVY)
                                                dis += 2;
                                            else
                                                dis += 16;
                                        }
                                        break;
                                    case Enums.TYP.ANALOGINTDOUBLE:
                                        // ANALOGINTDOUBLE takes width 4, or 28 in ARCHIVDATOVY,
                                        // under the same exclusions as the analog group:
                                        // ARCHIVNASTAVENI, ARCHIVSTATUSU and ARCHIVFAKTURACNI.
                                        if ((((VELICINADATA)velicina).BitControl & BitArchivu) > 0 && typArchivu != Enums.ARCHIVETYPE.ARCHIVNASTAVENI && typArchivu != Enums.ARCHIVETYPE.ARCHIVSTATUSU && typArchivu != Enums.ARCHIVETYPE.ARCHIVFAKTURACNI)
                                        {										// Pozor k této velièinì musí existovat patøièný sloupec v tabulce databáze		
                                            disPos[z] = dis;
                                            if (typArchivu != Enums.ARCHIVETYPE.ARCHIVDATOVY)
                                                dis += 4;
                                            else
                                                dis += 28;
                                        }
                                        break;
                                    case Enums.TYP.ANALOGSTAT:
                                        // ANALOGSTAT takes width 2 in every archive type it is
                                        // allowed in, ARCHIVDATOVY included.
                                        if ((((VELICINADATA)velicina).BitControl & BitArchivu) > 0 && typArchivu != Enums.ARCHIVETYPE.ARCHIVNASTAVENI && typArchivu != Enums.ARCHIVETYPE.ARCHIVSTATUSU && typArchivu != Enums.ARCHIVETYPE.ARCHIVFAKTURACNI)
                                        {										// Pozor k této velièinì musí existovat patøièný sloupec v tabulce databáze		
                                            disPos[z] = dis;
                                            dis += 2;
                                        }
                                        break;
                                    case Enums.TYP.ANALOGTIMESTAT:
                                        // ANALOGTIMESTAT takes width 6. The second pass adds a
                                        // value column and a DateTime column for it, both carrying
                                        // this one position.
                                        if ((((VELICINADATA)velicina).BitControl & BitArchivu) > 0 && typArchivu != Enums.ARCHIVETYPE.ARCHIVNASTAVENI && typArchivu != Enums.ARCHIVETYPE.ARCHIVSTATUSU && typArchivu != Enums.ARCHIVETYPE.ARCHIVFAKTURACNI)
                                        {										// Pozor k této velièinì musí existovat patøièný sloupec v tabulce databáze		
                                            disPos[z] = dis;
                                            dis += 6;
                                        }
                                        break;
                                    case Enums.TYP.CITAC:
                                    case Enums.TYP.CITACNAHR:
                                    case Enums.TYP.IMPULSVYSTUP:
                                    case Enums.TYP.CITACINT:
                                        // Counter types take width 4 where allowed. Unlike the
                                        // analog group, ARCHIVNASTAVENI and ARCHIVFAKTURACNI are
                                        // allowed here, while ARCHIVSTATUSU and ARCHIVDATOVY are
                                        // not.
                                        if ((((VELICINADATA)velicina).BitControl & BitArchivu) > 0 && typArchivu != Enums.ARCHIVETYPE.ARCHIVSTATUSU && typArchivu != Enums.ARCHIVETYPE.ARCHIVDATOVY)
                                        { // Pozor k této velièinì musí existovat patøièný sloupec v tabulce databáze		
                                            disPos[z] = dis;
                                            dis += 4;
                                        }

                                        // When Umi_NovyArchNastSlozeniPlynu is 0, a quantity with
                                        // Bit_VelicinaMetrolog gets an extra 10: in
                                        // ARCHIVNASTAVENI for CITAC or CITACNAHR, and in
                                        // ARCHIVSTATUSU for CITAC only. Otherwise the extra 10
                                        // applies to CITAC in NASTAVENI, STATUSU and SLOZENIPLYNU.
                                        // disPos[z] is written again, so the entry's position
                                        // becomes the start of this 10-wide block. Example: a
                                        // CITAC with the archive bit and the flag in
                                        // ARCHIVNASTAVENI, starting at 0, ends with disPos 4 and
                                        // dis 14.
                                        if (treeStructure.ConstParam.Umi_NovyArchNastSlozeniPlynu == 0)
                                        {
                                            if (typArchivu == Enums.ARCHIVETYPE.ARCHIVNASTAVENI && (velicina.Typ == Enums.TYP.CITAC || velicina.Typ == Enums.TYP.CITACNAHR) && ((VELICINADATA)velicina).Bit_VelicinaMetrolog)
                                            { // Pozor k této velièinì musí existovat patøièný sloupec v tabulce databáze		
                                                disPos[z] = dis;
                                                dis += 10;
                                            }

                                            if (typArchivu == Enums.ARCHIVETYPE.ARCHIVSTATUSU && velicina.Typ == Enums.TYP.CITAC && ((VELICINADATA)velicina).Bit_VelicinaMetrolog)
                                            {// Pozor k této velièinì musí existovat patøièný sloupec v tabulce databáze		
                                                disPos[z] = dis;
                                                dis += 10;
                                            }
                                        }
                                        else
                                        {
                                            if ((typArchivu == Enums.ARCHIVETYPE.ARCHIVNASTAVENI || typArchivu == Enums.ARCHIVETYPE.ARCHIVSTATUSU || typArchivu == Enums.ARCHIVETYPE.ARCHIVSLOZENIPLYNU) && velicina.Typ == Enums.TYP.CITAC && ((VELICINADATA)velicina).Bit_VelicinaMetrolog)
                                            { // Pozor k této velièinì musí existovat patøièný sloupec v tabulce databáze		
                                                disPos[z] = dis;
                                                dis += 10;
                                            }
                                        }
                                        break;
                                    case Enums.TYP.CITACSTAT:
                                    case Enums.TYP.CITACPREPSTAT:
                                    case Enums.TYP.CITACSTATDOUBLE:
                                        // These types take width 5 for CITACSTAT and 9 for the
                                        // other two, plus 1 when HodDenSpotreba is HODINOVA in
                                        // ARCHIVMESICNI. For example, such a CITACSTAT adds 6 in
                                        // ARCHIVMESICNI and 5 in ARCHIVDENNI. All three types are
                                        // cast to CITACSTATDATA for this check.
                                        if ((((VELICINADATA)velicina).BitControl & BitArchivu) > 0 && typArchivu != Enums.ARCHIVETYPE.ARCHIVNASTAVENI && typArchivu != Enums.ARCHIVETYPE.ARCHIVSTATUSU && typArchivu != Enums.ARCHIVETYPE.ARCHIVDATOVY)
                                        {										// Pozor k této velièinì musí existovat patøièný sloupec v tabulce databáze		
                                            disPos[z] = dis;
                                            if (velicina.Typ == Enums.TYP.CITACSTAT)
                                                dis += 5 + ((((CITACSTATDATA)velicina).HodDenSpotreba == Enums.HodDenSpotreba.HODINOVA && typArchivu == Enums.ARCHIVETYPE.ARCHIVMESICNI) ? 1 : 0);
                                            else
                                                dis += 9 + ((((CITACSTATDATA)velicina).HodDenSpotreba == Enums.HodDenSpotreba.HODINOVA && typArchivu == Enums.ARCHIVETYPE.ARCHIVMESICNI) ? 1 : 0);
                                        }
                                        break;
                                    case Enums.TYP.CITACPREP:
                                    case Enums.TYP.CITACPREPNAHR:
                                    case Enums.TYP.CITACKOR:
                                    case Enums.TYP.CITACDOUBLE:
                                    case Enums.TYP.CITACNAHRDOUBLE:
                                        // These counter types take width 8 where allowed. The same
                                        // Umi_NovyArchNastSlozeniPlynu split as for CITAC then
                                        // adds 10 for Bit_VelicinaMetrolog quantities. Each
                                        // archive has its own type set: four types for
                                        // ARCHIVNASTAVENI and CITACDOUBLE or CITACPREP for
                                        // ARCHIVSTATUSU in the old mode, and CITACDOUBLE or
                                        // CITACPREP for all three archives in the other mode.
                                        if ((((VELICINADATA)velicina).BitControl & BitArchivu) > 0 && typArchivu != Enums.ARCHIVETYPE.ARCHIVSTATUSU && typArchivu != Enums.ARCHIVETYPE.ARCHIVDATOVY)
                                        { // Pozor k této velièinì musí existovat patøièný sloupec v tabulce databáze		
                                            disPos[z] = dis;
                                            dis += 8;
                                        }

                                        if (treeStructure.ConstParam.Umi_NovyArchNastSlozeniPlynu == 0)
                                        {
                                            if (typArchivu == Enums.ARCHIVETYPE.ARCHIVNASTAVENI && (velicina.Typ == Enums.TYP.CITACDOUBLE || velicina.Typ == Enums.TYP.CITACPREP || velicina.Typ == Enums.TYP.CITACNAHRDOUBLE || velicina.Typ == Enums.TYP.CITACPREPNAHR) && ((VELICINADATA)velicina).Bit_VelicinaMetrolog)
                                            { // Pozor k této velièinì musí existovat patøièný sloupec v tabulce databáze		
                                                disPos[z] = dis;
                                                dis += 10;
                                            }
                                            if (typArchivu == Enums.ARCHIVETYPE.ARCHIVSTATUSU && (velicina.Typ == Enums.TYP.CITACDOUBLE || velicina.Typ == Enums.TYP.CITACPREP) && ((VELICINADATA)velicina).Bit_VelicinaMetrolog)
                                            { // Pozor k této velièinì musí existovat patøièný sloupec v tabulce databáze		
                                                disPos[z] = dis;
                                                dis += 10;
                                            }
                                        }
                                        else
                                        {
                                            if ((typArchivu == Enums.ARCHIVETYPE.ARCHIVNASTAVENI || typArchivu == Enums.ARCHIVETYPE.ARCHIVSTATUSU || typArchivu == Enums.ARCHIVETYPE.ARCHIVSLOZENIPLYNU) && (velicina.Typ == Enums.TYP.CITACDOUBLE || velicina.Typ == Enums.TYP.CITACPREP) && ((VELICINADATA)velicina).Bit_VelicinaMetrolog)
                                            { // Pozor k této velièinì musí existovat patøièný sloupec v tabulce databáze		
                                                disPos[z] = dis;
                                                dis += 10;
                                            }
                                        }
                                        break;
                                    case Enums.TYP.CITACTARIF:
                                        // CITACTARIF takes width 4 and has no extra 10-wide block.
                                        if ((((VELICINADATA)velicina).BitControl & BitArchivu) > 0 && typArchivu != Enums.ARCHIVETYPE.ARCHIVSTATUSU && typArchivu != Enums.ARCHIVETYPE.ARCHIVDATOVY)
                                        {										// Pozor k této velièinì musí existovat patøièný sloupec v tabulce databáze		
                                            disPos[z] = dis;
                                            dis += 4;
                                        }
                                        break;
                                    case Enums.TYP.CITACROZDIL:
                                    case Enums.TYP.CITACPREPROZDIL:
                                        // Difference counters are also left out of
                                        // ARCHIVFAKTURACNI. Their width is 4, or 8 when
                                        // ConstParam.UmiCitaceDouble or the quantity's
                                        // Bit_NovyCitacRozdil is set, so either flag alone doubles
                                        // the space.
                                        if ((((VELICINADATA)velicina).BitControl & BitArchivu) > 0 && typArchivu != Enums.ARCHIVETYPE.ARCHIVSTATUSU && typArchivu != Enums.ARCHIVETYPE.ARCHIVDATOVY && typArchivu != Enums.ARCHIVETYPE.ARCHIVFAKTURACNI)
                                        {										// Pozor k této velièinì musí existovat patøièný sloupec v tabulce databáze		
                                            disPos[z] = dis;
                                            dis += 4 + (treeStructure.ConstParam.UmiCitaceDouble || ((VELICINADATA)velicina).Bit_NovyCitacRozdil ? 4 : 0);
                                        }
                                        break;
                                    case Enums.TYP.CITACPREPTARIF:
                                    case Enums.TYP.ENERGIE:
                                    case Enums.TYP.ENERGIENAHR:
                                    case Enums.TYP.CITACTARIFDOUBLE:
                                        // Tariff and energy types take width 8 where allowed, with
                                        // the same exclusions as the counter group.
                                        if ((((VELICINADATA)velicina).BitControl & BitArchivu) > 0 && typArchivu != Enums.ARCHIVETYPE.ARCHIVSTATUSU && typArchivu != Enums.ARCHIVETYPE.ARCHIVDATOVY)
                                        { // Pozor k této velièinì musí existovat patøièný sloupec v tabulce databáze		
                                            disPos[z] = dis;
                                            dis += 8;
                                        }

                                        // An ENERGIE with Bit_VelicinaMetrolog in NASTAVENI,
                                        // STATUSU or SLOZENIPLYNU gets 10 more, but only when
                                        // ConstParam.Umi_ELCOR3 is set.
                                        // Umi_NovyArchNastSlozeniPlynu plays no part for this
                                        // type.
                                        if ((typArchivu == Enums.ARCHIVETYPE.ARCHIVNASTAVENI || typArchivu == Enums.ARCHIVETYPE.ARCHIVSTATUSU || typArchivu == Enums.ARCHIVETYPE.ARCHIVSLOZENIPLYNU) && treeStructure.ConstParam.Umi_ELCOR3 && velicina.Typ == Enums.TYP.ENERGIE && ((VELICINADATA)velicina).Bit_VelicinaMetrolog)
                                        { // Pozor k této velièinì musí existovat patøièný sloupec v tabulce databáze		
                                            disPos[z] = dis;
                                            dis += 10;
                                        }
                                        break;
                                    case Enums.TYP.PRUTOKSTAT:
                                        // PRUTOKSTAT takes width 4. ARCHIVDATOVY is allowed here,
                                        // so that archive reserves space for it even though the
                                        // second pass adds no column for it there.
                                        if ((((VELICINADATA)velicina).BitControl & BitArchivu) > 0 && typArchivu != Enums.ARCHIVETYPE.ARCHIVNASTAVENI && typArchivu != Enums.ARCHIVETYPE.ARCHIVSTATUSU && typArchivu != Enums.ARCHIVETYPE.ARCHIVFAKTURACNI)
                                        {										// Pozor k této velièinì musí existovat patøièný sloupec v tabulce databáze		
                                            disPos[z] = dis;
                                            dis += 4;
                                        }
                                        break;
                                    case Enums.TYP.PRUTOKTIMESTAT:
                                        // PRUTOKTIMESTAT takes width 8 and, unlike PRUTOKSTAT, is
                                        // not excluded from ARCHIVFAKTURACNI.
                                        if ((((VELICINADATA)velicina).BitControl & BitArchivu) > 0 && typArchivu != Enums.ARCHIVETYPE.ARCHIVNASTAVENI && typArchivu != Enums.ARCHIVETYPE.ARCHIVSTATUSU)
                                        {										// Pozor k této velièinì musí existovat patøièný sloupec v tabulce databáze		
                                            disPos[z] = dis;
                                            dis += 8;
                                        }
                                        break;
                                    case Enums.TYP.PRUTOK:
                                    case Enums.TYP.PRUTOKPREP:
                                    case Enums.TYP.KOEFPREP:
                                    case Enums.TYP.KOMPRES:
                                    case Enums.TYP.KOMPRES_Z:
                                    case Enums.TYP.KOMPRES_ZB:
                                    case Enums.TYP.VYHREVNOST:
                                    case Enums.TYP.PRUTOKKOR:
                                    case Enums.TYP.HUSTOTA:
                                        // This group takes width 4, or 20 in ARCHIVEXTREMU. In
                                        // ARCHIVEXTREMU the second pass adds no column for these
                                        // types but still moves pos by 20.
                                        if ((((VELICINADATA)velicina).BitControl & BitArchivu) > 0 && typArchivu != Enums.ARCHIVETYPE.ARCHIVSTATUSU && typArchivu != Enums.ARCHIVETYPE.ARCHIVFAKTURACNI)
                                        {										// Pozor k této velièinì musí existovat patøièný sloupec v tabulce databáze		
                                            disPos[z] = dis;
                                            if (typArchivu == Enums.ARCHIVETYPE.ARCHIVEXTREMU)
                                            {
                                                dis += 20;
                                            }
                                            else
                                            {
                                                dis += 4;
                                            }
                                        }
                                        break;
                                    case Enums.TYP.OKNOTARIF:
                                        // OKNOTARIF takes width 1, plus 1 more in ARCHIVFAKTURACNI
                                        // when ConstParam.UmiDlmsFakturacniArchiv is set.
                                        if ((((VELICINADATA)velicina).BitControl & BitArchivu) > 0 && typArchivu != Enums.ARCHIVETYPE.ARCHIVSTATUSU && typArchivu != Enums.ARCHIVETYPE.ARCHIVDATOVY)
                                        { // Pozor k této velièinì musí existovat patøièný sloupec v tabulce databáze		
                                            disPos[z] = dis;
                                            dis += 1;
                                            if (typArchivu == Enums.ARCHIVETYPE.ARCHIVFAKTURACNI && treeStructure.ConstParam.UmiDlmsFakturacniArchiv)
                                            {
                                                dis++;
                                            }
                                        }
                                        break;
                                    case Enums.TYP.TIMER:
                                        // TIMER takes width 4 and, unlike most counters, is
                                        // allowed in ARCHIVDATOVY.
                                        if ((((VELICINADATA)velicina).BitControl & BitArchivu) > 0 && typArchivu != Enums.ARCHIVETYPE.ARCHIVSTATUSU && typArchivu != Enums.ARCHIVETYPE.ARCHIVFAKTURACNI)
                                        {										// Pozor k této velièinì musí existovat patøièný sloupec v tabulce databáze		
                                            disPos[z] = dis;
                                            dis += 4;
                                        }
                                        break;
                                    case Enums.TYP.DIAGNOSTIKA:
                                        // DIAGNOSTIKA takes width 8 when SystemData.Umi_ELCOR3 is
                                        // set, else 3. It takes 8 more in ARCHIVFAKTURACNI when
                                        // Bit_ArchivObeDiagnostiky is set, so the total is 3, 8,
                                        // 11 or 16.
                                        if ((((VELICINADATA)velicina).BitControl & BitArchivu) > 0 && typArchivu != Enums.ARCHIVETYPE.ARCHIVSTATUSU && typArchivu != Enums.ARCHIVETYPE.ARCHIVDATOVY)
                                        {										// Pozor k této velièinì musí existovat patøièný sloupec v tabulce databáze		
                                            disPos[z] = dis;
                                            dis += (treeStructure.SystemData.Umi_ELCOR3 ? 8 : 3);
                                            if (typArchivu == Enums.ARCHIVETYPE.ARCHIVFAKTURACNI && ((DIAGNOSTIKADATA)velicina).Bit_ArchivObeDiagnostiky)
                                            { // Pozor k této velièinì musí existovat patøièný sloupec v tabulce databáze		
                                                dis += 2 * 4;
                                            }
                                        }
                                        break;
                                }
                            }
                        }
                    }

                    // The second pass visits the same entries through ik. Each column takes
                    // disPos[ik], the value stored for its own entry in the first pass. Reordering
                    // ik therefore changes the order of the columns in Columns but not the
                    // positions they carry.
                    for (int j = 0; j < treeStructure.StrktParametru.ZpetneOdkazy.Odkazy.Length; j++)
                    {
                        switch (typArchivu)
                        {
                            default:
                            case Enums.ARCHIVETYPE.ARCHIVDATOVY:
                            case Enums.ARCHIVETYPE.ARCHIVUNIEVENT:
                            case Enums.ARCHIVETYPE.ARCHIVUNIEVENTMTR:
                            case Enums.ARCHIVETYPE.ARCHIVBINARNI:
                            case Enums.ARCHIVETYPE.ARCHIVKOMUNIKACE:
                            case Enums.ARCHIVETYPE.ARCHIVDENNI:
                            case Enums.ARCHIVETYPE.ARCHIVMESICNI:
                            case Enums.ARCHIVETYPE.ARCHIVFAKTURACNI:
                                // For the types in this group, ConstParam.Umi_ELCOR3 makes ik come
                                // from PolePoradiZobrazeni[j].Poradi, so columns are appended in
                                // that order; otherwise ik equals j.
                                if (treeStructure.ConstParam.Umi_ELCOR3)
                                    ik = treeStructure.StrktParametru.PoradiZobrazeni.PolePoradiZobrazeni[j].Poradi;
                                else
                                    ik = j; // Zbytek je bez zmìny
                                break;
                            // ARCHIVNASTAVENI, ARCHIVSLOZENIPLYNU and ARCHIVSTATUSU always keep
                            // stored order in this pass, whatever Umi_ELCOR3 is.
                            case Enums.ARCHIVETYPE.ARCHIVNASTAVENI:
                            case Enums.ARCHIVETYPE.ARCHIVSLOZENIPLYNU:
                            case Enums.ARCHIVETYPE.ARCHIVSTATUSU:
                                ik = j; // Zbytek je bez zmìny
                                break;
                        }


                        // Matching uses the same rule as the first pass, applied to the entry at
                        // ik. pos grows by the widths given per case. In some cases only pos moves
                        // and no column is added: ANALOG and ANALOGINTDOUBLE in ARCHIVDATOVY,
                        // PRUTOKSTAT in ARCHIVDATOVY, and the flow group in ARCHIVEXTREMU.
                        foreach (var velicina in treeStructure.ListOfVeliciny(null))
                        {
                            if ((velicina.Attrib.MajiArchivniNeboOkamzitouHodnotu) && (treeStructure.StrktParametru.ZpetneOdkazy.Odkazy[ik].Typ == velicina.Typ && treeStructure.StrktParametru.ZpetneOdkazy.Odkazy[ik].Cislo == velicina.Cislo))
                            {
                                switch (velicina.Typ)
                                {
                                    case Enums.TYP.BINSTAV:
                                    case Enums.TYP.TLAKELGAS:
                                    case Enums.TYP.TEPLOTAELGAS:
                                    case Enums.TYP.AI7:
                                    case Enums.TYP.DIO8:
                                    case Enums.TYP.AO2:
                                    case Enums.TYP.UPS:
                                    case Enums.TYP.CTECKAVSTUPU:
                                    case Enums.TYP.DISPLAY:
                                    case Enums.TYP.OKNO:
                                    case Enums.TYP.BINARVYSTUP:
                                    case Enums.TYP.BINARINT:
                                    case Enums.TYP.ROVNICE:
                                    case Enums.TYP.CHYBAZARIZENI:
                                    case Enums.TYP.SUMAALARMU:
                                    case Enums.TYP.KONTROLAVSTUPU:
                                    case Enums.TYP.KODVSTUPU:
                                    case Enums.TYP.SUMAVOLANI:
                                    case Enums.TYP.SETPOINT:
                                    case Enums.TYP.RYCHLYARCHIV:
                                        break;
                                    case Enums.TYP.ANALOG:
                                    case Enums.TYP.ANALOGVYSTUP:
                                    case Enums.TYP.ANALOGINT:
                                        if ((((VELICINADATA)velicina).BitControl & BitArchivu) > 0 && typArchivu != Enums.ARCHIVETYPE.ARCHIVNASTAVENI && typArchivu != Enums.ARCHIVETYPE.ARCHIVSTATUSU && typArchivu != Enums.ARCHIVETYPE.ARCHIVFAKTURACNI)
                                        {
                                            if (typArchivu != Enums.ARCHIVETYPE.ARCHIVDATOVY)
                                            {
                                                // The column gets its name from NazevPoleSQL,
                                                // typPole as its type, the quantity as its owner and
                                                // the position recorded for its entry.
                                                Columns.Add(new ArchiveColumn(PARAM.NazevPoleSQL(velicina), typPole, velicina, disPos[ik]));
                                                pos += 2;
                                            }
                                            else
                                                pos += 16;
                                        }

                                        break;
                                    case Enums.TYP.ANALOGINTDOUBLE:
                                        if ((((VELICINADATA)velicina).BitControl & BitArchivu) > 0 && typArchivu != Enums.ARCHIVETYPE.ARCHIVNASTAVENI && typArchivu != Enums.ARCHIVETYPE.ARCHIVSTATUSU && typArchivu != Enums.ARCHIVETYPE.ARCHIVFAKTURACNI)
                                        {
                                            if (typArchivu != Enums.ARCHIVETYPE.ARCHIVDATOVY)
                                            {
                                                Columns.Add(new ArchiveColumn(PARAM.NazevPoleSQL(velicina), typPole, velicina, disPos[ik]));
                                                pos += 4;
                                            }
                                            else
                                                pos += 28;
                                        }
                                        break;

                                    case Enums.TYP.ANALOGSTAT:
                                        if ((((VELICINADATA)velicina).BitControl & BitArchivu) > 0 && typArchivu != Enums.ARCHIVETYPE.ARCHIVNASTAVENI && typArchivu != Enums.ARCHIVETYPE.ARCHIVSTATUSU && typArchivu != Enums.ARCHIVETYPE.ARCHIVFAKTURACNI)
                                        {
                                            Columns.Add(new ArchiveColumn(PARAM.NazevPoleSQL(velicina), typPole, velicina, disPos[ik]));
                                            pos += 2;
                                        }
                                        break;
                                    case Enums.TYP.ANALOGTIMESTAT:
                                        if ((((VELICINADATA)velicina).BitControl & BitArchivu) > 0 && typArchivu != Enums.ARCHIVETYPE.ARCHIVNASTAVENI && typArchivu != Enums.ARCHIVETYPE.ARCHIVSTATUSU && typArchivu != Enums.ARCHIVETYPE.ARCHIVFAKTURACNI)
                                        {
                                            // The value column and a DateTime column whose name
                                            // starts with TxtPoleDatabazeTimestat share
                                            // disPos[ik]. pos moves by 6 to match the first pass.
                                            txt = (PARAM.NazevPoleSQL(velicina));
                                            Columns.Add(new ArchiveColumn(txt, typPole, velicina, disPos[ik]));
                                            Columns.Add(new ArchiveColumn(constNase.TxtPoleDatabazeTimestat + txt, typeof(DateTime), velicina, disPos[ik]));
                                            pos += 6;
                                        }
                                        break;
                                    case Enums.TYP.CITAC:
                                    case Enums.TYP.CITACNAHR:
                                    case Enums.TYP.IMPULSVYSTUP:
                                    case Enums.TYP.CITACINT:
                                        // txt is computed before the bit test because the metrolog
                                        // columns below use it even when the first column is not
                                        // added.
                                        txt = PARAM.NazevPoleSQL(velicina);
                                        if ((((VELICINADATA)velicina).BitControl & BitArchivu) > 0 && typArchivu != Enums.ARCHIVETYPE.ARCHIVSTATUSU && typArchivu != Enums.ARCHIVETYPE.ARCHIVDATOVY)
                                        { // Pozor k této velièinì musí existovat patøièný sloupec v tabulce databáze		
                                            Columns.Add(new ArchiveColumn(txt, typPole, velicina, disPos[ik]));
                                            // When WithDifference is set, a second column prefixed
                                            // with TxtPoleDatabazeZmenyRozdilu is added at the
                                            // same position. pos still grows only by 4.
                                            if (WithDifference) // Pøíznak, že se bude zaznamenávat rozdíl
                                                Columns.Add(new ArchiveColumn(constNase.TxtPoleDatabazeZmenyRozdilu + txt, typPole, velicina, disPos[ik]));

                                            pos += 4;
                                        }

                                        // The metrolog columns reuse txt and disPos[ik].
                                        // disPos[ik] is the last value written for this entry in
                                        // the first pass, which is the start of its 10-wide block
                                        // when that block was reserved.
                                        if (treeStructure.ConstParam.Umi_NovyArchNastSlozeniPlynu == 0)
                                        {
                                            if (typArchivu == Enums.ARCHIVETYPE.ARCHIVNASTAVENI && (velicina.Typ == Enums.TYP.CITAC || velicina.Typ == Enums.TYP.CITACNAHR) && ((VELICINADATA)velicina).Bit_VelicinaMetrolog)
                                            { // Pozor k této velièinì musí existovat patøièný sloupec v tabulce databáze		
                                                Columns.Add(new ArchiveColumn(txt, typPole, velicina, disPos[ik]));
                                                pos += 10;
                                            }
                                            if (typArchivu == Enums.ARCHIVETYPE.ARCHIVSTATUSU && velicina.Typ == Enums.TYP.CITAC && ((VELICINADATA)velicina).Bit_VelicinaMetrolog)
                                            {// Pozor k této velièinì musí existovat patøièný sloupec v tabulce databáze		
                                                Columns.Add(new ArchiveColumn(txt, typPole, velicina, disPos[ik]));
                                                pos += 10;
                                            }
                                        }
                                        else
                                        {
                                            if ((typArchivu == Enums.ARCHIVETYPE.ARCHIVNASTAVENI || typArchivu == Enums.ARCHIVETYPE.ARCHIVSTATUSU || typArchivu == Enums.ARCHIVETYPE.ARCHIVSLOZENIPLYNU) && velicina.Typ == Enums.TYP.CITAC && ((VELICINADATA)velicina).Bit_VelicinaMetrolog)
                                            {// Pozor k této velièinì musí existovat patøièný sloupec v tabulce databáze		
                                                Columns.Add(new ArchiveColumn(txt, typPole, velicina, disPos[ik]));
                                                pos += 10;
                                            }
                                        }
                                        break;
                                    case Enums.TYP.CITACSTAT:
                                    case Enums.TYP.CITACPREPSTAT:
                                    case Enums.TYP.CITACSTATDOUBLE:
                                        if ((((VELICINADATA)velicina).BitControl & BitArchivu) > 0 && typArchivu != Enums.ARCHIVETYPE.ARCHIVNASTAVENI && typArchivu != Enums.ARCHIVETYPE.ARCHIVSTATUSU && typArchivu != Enums.ARCHIVETYPE.ARCHIVDATOVY)
                                        {
                                            // Value and Timestat DateTime columns share one
                                            // position. pos moves by the same 5 or 9, plus 1, rule
                                            // used for dis.
                                            txt = (PARAM.NazevPoleSQL(velicina));
                                            Columns.Add(new ArchiveColumn(txt, typPole, velicina, disPos[ik]));
                                            Columns.Add(new ArchiveColumn(constNase.TxtPoleDatabazeTimestat + txt, typeof(DateTime), velicina, disPos[ik]));
                                            if (velicina.Typ == Enums.TYP.CITACSTAT)
                                                pos += 5 + ((((CITACSTATDATA)velicina).HodDenSpotreba == Enums.HodDenSpotreba.HODINOVA && typArchivu == Enums.ARCHIVETYPE.ARCHIVMESICNI) ? 1 : 0);
                                            else
                                                pos += 9 + ((((CITACSTATDATA)velicina).HodDenSpotreba == Enums.HodDenSpotreba.HODINOVA && typArchivu == Enums.ARCHIVETYPE.ARCHIVMESICNI) ? 1 : 0);
                                        }
                                        break;
                                    case Enums.TYP.CITACPREP:
                                    case Enums.TYP.CITACPREPNAHR:
                                    case Enums.TYP.CITACKOR:
                                    case Enums.TYP.CITACDOUBLE:
                                    case Enums.TYP.CITACNAHRDOUBLE:
                                        // Same pattern as the CITAC group with width 8: the main
                                        // column, an optional difference column, then the metrolog
                                        // column of width 10 chosen by
                                        // Umi_NovyArchNastSlozeniPlynu.
                                        txt = PARAM.NazevPoleSQL(velicina);
                                        if ((((VELICINADATA)velicina).BitControl & BitArchivu) > 0 && typArchivu != Enums.ARCHIVETYPE.ARCHIVSTATUSU && typArchivu != Enums.ARCHIVETYPE.ARCHIVDATOVY)
                                        {											// Pozor k této velièinì musí existovat patøièný sloupec v tabulce databáze		
                                            Columns.Add(new ArchiveColumn(txt, typPole, velicina, disPos[ik]));
                                            if (WithDifference) // Pøíznak, že se bude zaznamenávat rozdíl
                                                Columns.Add(new ArchiveColumn(constNase.TxtPoleDatabazeZmenyRozdilu + txt, typPole, velicina, disPos[ik]));

                                            pos += 8;
                                        }


                                        if (treeStructure.ConstParam.Umi_NovyArchNastSlozeniPlynu == 0)
                                        {
                                            if (typArchivu == Enums.ARCHIVETYPE.ARCHIVNASTAVENI && (velicina.Typ == Enums.TYP.CITACDOUBLE || velicina.Typ == Enums.TYP.CITACPREP || velicina.Typ == Enums.TYP.CITACNAHRDOUBLE || velicina.Typ == Enums.TYP.CITACPREPNAHR) && ((VELICINADATA)velicina).Bit_VelicinaMetrolog)
                                            { // Pozor k této velièinì musí existovat patøièný sloupec v tabulce databáze		
                                                Columns.Add(new ArchiveColumn(txt, typPole, velicina, disPos[ik]));
                                                pos += 10;
                                            }
                                            if (typArchivu == Enums.ARCHIVETYPE.ARCHIVSTATUSU && (velicina.Typ == Enums.TYP.CITACDOUBLE || velicina.Typ == Enums.TYP.CITACPREP) && ((VELICINADATA)velicina).Bit_VelicinaMetrolog)
                                            {// Pozor k této velièinì musí existovat patøièný sloupec v tabulce databáze		
                                                Columns.Add(new ArchiveColumn(txt, typPole, velicina, disPos[ik]));
                                                pos += 10;
                                            }
                                        }
                                        else
                                        {
                                            if ((typArchivu == Enums.ARCHIVETYPE.ARCHIVNASTAVENI || typArchivu == Enums.ARCHIVETYPE.ARCHIVSTATUSU || typArchivu == Enums.ARCHIVETYPE.ARCHIVSLOZENIPLYNU) && (velicina.Typ == Enums.TYP.CITACDOUBLE || velicina.Typ == Enums.TYP.CITACPREP) && ((VELICINADATA)velicina).Bit_VelicinaMetrolog)
                                            {// Pozor k této velièinì musí existovat patøièný sloupec v tabulce databáze		
                                                Columns.Add(new ArchiveColumn(txt, typPole, velicina, disPos[ik]));
                                                pos += 10;
                                            }
                                        }
                                        break;
                                    case Enums.TYP.CITACTARIF:
                                        if ((((VELICINADATA)velicina).BitControl & BitArchivu) > 0 && typArchivu != Enums.ARCHIVETYPE.ARCHIVSTATUSU && typArchivu != Enums.ARCHIVETYPE.ARCHIVDATOVY)
                                        {											// Pozor k této velièinì musí existovat patøièný sloupec v tabulce databáze		
                                            Columns.Add(new ArchiveColumn(PARAM.NazevPoleSQL(velicina), typPole, velicina, disPos[ik]));
                                            pos += 4;
                                        }
                                        break;
                                    case Enums.TYP.CITACROZDIL:
                                    case Enums.TYP.CITACPREPROZDIL:
                                        if ((((VELICINADATA)velicina).BitControl & BitArchivu) > 0 && typArchivu != Enums.ARCHIVETYPE.ARCHIVSTATUSU && typArchivu != Enums.ARCHIVETYPE.ARCHIVDATOVY && typArchivu != Enums.ARCHIVETYPE.ARCHIVFAKTURACNI)
                                        {										// Pozor k této velièinì musí existovat patøièný sloupec v tabulce databáze		
                                            Columns.Add(new ArchiveColumn(PARAM.NazevPoleSQL(velicina), typPole, velicina, disPos[ik]));
                                            // Width 4 or 8, chosen by the same two flags as in the
                                            // first pass.
                                            pos += 4 + (treeStructure.ConstParam.UmiCitaceDouble || ((VELICINADATA)velicina).Bit_NovyCitacRozdil ? 4 : 0);
                                        }
                                        break;
                                    case Enums.TYP.CITACPREPTARIF:
                                    case Enums.TYP.ENERGIE:
                                    case Enums.TYP.ENERGIENAHR:
                                    case Enums.TYP.CITACTARIFDOUBLE:
                                        txt = PARAM.NazevPoleSQL(velicina);
                                        if ((((VELICINADATA)velicina).BitControl & BitArchivu) > 0 && typArchivu != Enums.ARCHIVETYPE.ARCHIVSTATUSU && typArchivu != Enums.ARCHIVETYPE.ARCHIVDATOVY)
                                        {
                                            Columns.Add(new ArchiveColumn(txt, typPole, velicina, disPos[ik]));
                                            pos += 8;
                                        }

                                        // The ENERGIE metrolog column reuses txt and the entry's
                                        // disPos. Like the matching first-pass step, it requires
                                        // ConstParam.Umi_ELCOR3.
                                        if ((typArchivu == Enums.ARCHIVETYPE.ARCHIVNASTAVENI || typArchivu == Enums.ARCHIVETYPE.ARCHIVSTATUSU || typArchivu == Enums.ARCHIVETYPE.ARCHIVSLOZENIPLYNU) && treeStructure.ConstParam.Umi_ELCOR3 && velicina.Typ == Enums.TYP.ENERGIE && ((VELICINADATA)velicina).Bit_VelicinaMetrolog)
                                        { // Pozor k této velièinì musí existovat patøièný sloupec v tabulce databáze		
                                            Columns.Add(new ArchiveColumn(txt, typPole, velicina, disPos[ik]));
                                            pos += 10;
                                        }
                                        break;
                                    case Enums.TYP.PRUTOKSTAT:
                                        // PRUTOKSTAT adds a column outside ARCHIVDATOVY. In
                                        // ARCHIVDATOVY the else branch still moves pos by 4 with
                                        // no column, matching the 4 reserved in the first pass.
                                        if ((((VELICINADATA)velicina).BitControl & BitArchivu) > 0 && typArchivu != Enums.ARCHIVETYPE.ARCHIVNASTAVENI && typArchivu != Enums.ARCHIVETYPE.ARCHIVSTATUSU && typArchivu != Enums.ARCHIVETYPE.ARCHIVFAKTURACNI && typArchivu != Enums.ARCHIVETYPE.ARCHIVDATOVY)
                                        {										// Pozor k této velièinì musí existovat patøièný sloupec v tabulce databáze		
                                            Columns.Add(new ArchiveColumn(PARAM.NazevPoleSQL(velicina), typPole, velicina, disPos[ik]));
                                            pos += 4;
                                        }
                                        else if ((((VELICINADATA)velicina).BitControl & BitArchivu) > 0 && typArchivu == Enums.ARCHIVETYPE.ARCHIVDATOVY)
                                            pos += 4;
                                        break;
                                    case Enums.TYP.PRUTOKTIMESTAT:
                                        // PRUTOKTIMESTAT adds value and Timestat columns at one
                                        // position and moves pos by 8. ARCHIVDATOVY is excluded in
                                        // this pass.
                                        if ((((VELICINADATA)velicina).BitControl & BitArchivu) > 0 && typArchivu != Enums.ARCHIVETYPE.ARCHIVNASTAVENI && typArchivu != Enums.ARCHIVETYPE.ARCHIVSTATUSU && typArchivu != Enums.ARCHIVETYPE.ARCHIVDATOVY)
                                        {
                                            txt = PARAM.NazevPoleSQL(velicina);
                                            Columns.Add(new ArchiveColumn(txt, typPole, velicina, disPos[ik]));
                                            Columns.Add(new ArchiveColumn(constNase.TxtPoleDatabazeTimestat + txt, typeof(DateTime), velicina, disPos[ik]));
                                            pos += 8;
                                        }
                                        break;
                                    case Enums.TYP.PRUTOK:
                                    case Enums.TYP.PRUTOKPREP:
                                    case Enums.TYP.KOEFPREP:
                                    case Enums.TYP.KOMPRES:
                                    case Enums.TYP.KOMPRES_Z:
                                    case Enums.TYP.KOMPRES_ZB:
                                    case Enums.TYP.VYHREVNOST:
                                    case Enums.TYP.PRUTOKKOR:
                                    case Enums.TYP.HUSTOTA:
                                        if ((((VELICINADATA)velicina).BitControl & BitArchivu) > 0 && typArchivu != Enums.ARCHIVETYPE.ARCHIVSTATUSU && typArchivu != Enums.ARCHIVETYPE.ARCHIVFAKTURACNI)
                                        {
                                            // In ARCHIVEXTREMU this group adds no column here and
                                            // only moves pos by 20. In other allowed archives it
                                            // adds one typPole column and moves pos by 4.
                                            if (typArchivu == Enums.ARCHIVETYPE.ARCHIVEXTREMU)
                                            {
                                                pos += 20;
                                            }
                                            else
                                            {
                                                Columns.Add(new ArchiveColumn(PARAM.NazevPoleSQL(velicina), typPole, velicina, disPos[ik]));
                                                pos += 4;
                                            }
                                        }
                                        break;
                                    case Enums.TYP.OKNOTARIF:
                                        if ((((VELICINADATA)velicina).BitControl & BitArchivu) > 0 && typArchivu != Enums.ARCHIVETYPE.ARCHIVSTATUSU && typArchivu != Enums.ARCHIVETYPE.ARCHIVDATOVY)
                                        {
                                            // OKNOTARIF adds one column and moves pos by 1.
                                            Columns.Add(new ArchiveColumn(PARAM.NazevPoleSQL(velicina), typPole, velicina, disPos[ik]));
                                            pos += 1;
                                        }
                                        break;
                                    case Enums.TYP.TIMER:
                                        if ((((VELICINADATA)velicina).BitControl & BitArchivu) > 0 && typArchivu != Enums.ARCHIVETYPE.ARCHIVSTATUSU && typArchivu != Enums.ARCHIVETYPE.ARCHIVFAKTURACNI)
                                        {
                                            Columns.Add(new ArchiveColumn(PARAM.NazevPoleSQL(velicina), typPole, velicina, disPos[ik]));
                                            pos += 4;
                                        }
                                        break;
                                    case Enums.TYP.DIAGNOSTIKA:
                                        if ((((VELICINADATA)velicina).BitControl & BitArchivu) > 0 && typArchivu != Enums.ARCHIVETYPE.ARCHIVSTATUSU && typArchivu != Enums.ARCHIVETYPE.ARCHIVDATOVY)
                                        {
                                            // The DIAGNOSTIKA column is typed long rather than
                                            // typPole. pos moves by 8 or 3 depending on
                                            // SystemData.Umi_ELCOR3.
                                            Columns.Add(new ArchiveColumn(PARAM.NazevPoleSQL(velicina), typeof(long), velicina, disPos[ik]));
                                            pos += (treeStructure.SystemData.Umi_ELCOR3 ? 8 : 3);
                                            // With Bit_ArchivObeDiagnostiky in ARCHIVFAKTURACNI, a
                                            // second long column prefixed with
                                            // TxtPoleDatabazeDiagnostikaPosledni shares the same
                                            // position, and pos grows by 8 more.
                                            if (typArchivu == Enums.ARCHIVETYPE.ARCHIVFAKTURACNI && ((DIAGNOSTIKADATA)velicina).Bit_ArchivObeDiagnostiky)
                                            { // Pozor k této velièinì musí existovat patøièný sloupec v tabulce databáze		
                                                Columns.Add(new ArchiveColumn(constNase.TxtPoleDatabazeDiagnostikaPosledni + PARAM.NazevPoleSQL(velicina), typeof(long), velicina, disPos[ik]));
                                                pos += 2 * 4;
                                            }
                                            // When UmiDlmsFakturacniArchiv is set,
                                            // ARCHIVFAKTURACNI also gets a TxtDiagE3GlobalStatus
                                            // int column tied to SystemData with no position
                                            // argument. It is added once for each matching
                                            // DIAGNOSTIKA entry.
                                            if (typArchivu == Enums.ARCHIVETYPE.ARCHIVFAKTURACNI && treeStructure.ConstParam.UmiDlmsFakturacniArchiv)
                                            {
                                                Columns.Add(new ArchiveColumn(constNase.TxtDiagE3GlobalStatus, typeof(int), treeStructure.SystemData));
                                            }
                                        }
                                        break;
                                }
                            }
                        }
                    }

                }


                // The bit section runs for ARCHIVBINARNI, ARCHIVDATOVY and OKAMZITEHODNOTY.
                // ARCHIVDATOVY tests BitControl against BitArchivu shifted left by one; for
                // example, a BitArchivu of 0x4 becomes 0x8. For ARCHIVBINARNI, pos is still 0 here
                // because the quantity section was skipped, so all its bool and DateTime columns
                // carry position 0.
                if (typArchivu == Enums.ARCHIVETYPE.ARCHIVBINARNI || typArchivu == Enums.ARCHIVETYPE.ARCHIVDATOVY || typArchivu == Enums.ARCHIVETYPE.OKAMZITEHODNOTY) // Pokud je to archiv binární nebo datový nebo hodnoty
                {
                    ixl = 0;
                    il = 0;
                    // The first loop gives each qualifying quantity a bit number il in stored
                    // order and stores it in disVelicin under its entry index. ixl moves in step
                    // with j.
                    disVelicin = new Int32[treeStructure.StrktParametru.ZpetneOdkazy.Odkazy.Length];
                    // Jedeno je seøadit veliciny podle disOdkazù
                    for (int j = 0; j < treeStructure.StrktParametru.ZpetneOdkazy.Odkazy.Length; j++, ixl++)
                    {
                        foreach (var velicina in treeStructure.ListOfVeliciny(null))
                        {
                            if ((velicina.Attrib.MajiArchivniNeboOkamzitouHodnotu) && (treeStructure.StrktParametru.ZpetneOdkazy.Odkazy[ixl].Typ == velicina.Typ && treeStructure.StrktParametru.ZpetneOdkazy.Odkazy[ixl].Cislo == velicina.Cislo))
                            {
                                switch (velicina.Typ)
                                {
                                    case Enums.TYP.BINSTAV:
                                    case Enums.TYP.OKNO:
                                    case Enums.TYP.BINARVYSTUP:
                                    case Enums.TYP.BINARINT:
                                    case Enums.TYP.CHYBAZARIZENI:
                                    case Enums.TYP.SUMAALARMU:
                                    case Enums.TYP.SUMAVOLANI:
                                    case Enums.TYP.SETPOINT:
                                        // Only these eight TYP values receive bits; every other
                                        // type falls to default and is ignored. For example, three
                                        // qualifying entries at indexes 1, 4 and 6 get bits 0, 1
                                        // and 2.
                                        if ((((VELICINADATA)velicina).BitControl & (BitArchivu << (typArchivu == Enums.ARCHIVETYPE.ARCHIVDATOVY ? 1 : 0))) != 0)
                                        {											// Pozor k této velièinì musí existovat patøièný sloupec v tabulce databáze		
                                            disVelicin[ixl] = il;
                                            il++;
                                        }
                                        break;
                                    default:
                                        break;
                                }
                            }
                        }
                    }

                    // The second loop appends one bool column per qualifying quantity, passing pos
                    // and the bit number from disVelicin[ik], and counts them in xi.
                    xi = 0;
                    for (int j = 0; j < treeStructure.StrktParametru.ZpetneOdkazy.Odkazy.Length; j++)
                    {
                        switch (typArchivu)
                        {
                            default:
                            case Enums.ARCHIVETYPE.ARCHIVUNIEVENT:
                            case Enums.ARCHIVETYPE.ARCHIVUNIEVENTMTR:
                            case Enums.ARCHIVETYPE.ARCHIVDATOVY:
                            case Enums.ARCHIVETYPE.ARCHIVBINARNI:
                            case Enums.ARCHIVETYPE.ARCHIVKOMUNIKACE:
                            case Enums.ARCHIVETYPE.ARCHIVDENNI:
                            case Enums.ARCHIVETYPE.ARCHIVMESICNI:
                            case Enums.ARCHIVETYPE.ARCHIVFAKTURACNI:
                                // ARCHIVBINARNI always uses stored order, even with Umi_ELCOR3.
                                // The other types in this group use PolePoradiZobrazeni when
                                // Umi_ELCOR3 is set.
                                if ((treeStructure.ConstParam.Umi_ELCOR3) == false || typArchivu == Enums.ARCHIVETYPE.ARCHIVBINARNI)
                                    ik = j;
                                else
                                    ik = treeStructure.StrktParametru.PoradiZobrazeni.PolePoradiZobrazeni[j].Poradi;
                                break;
                            case Enums.ARCHIVETYPE.ARCHIVNASTAVENI:
                            case Enums.ARCHIVETYPE.ARCHIVSLOZENIPLYNU:
                            case Enums.ARCHIVETYPE.ARCHIVSTATUSU:
                                //Pokud je to h. Elcor seøadit velièiny podle po. øádkù
                                if (treeStructure.ConstParam.Umi_ELCOR3)
                                    ik = treeStructure.StrktParametru.PoradiZobrazeni.PolePoradiZobrazeni[j].Poradi;
                                else
                                    ik = j;
                                break;
                        }

                        foreach (var velicina in treeStructure.ListOfVeliciny(null))
                        {
                            if ((velicina.Attrib.MajiArchivniNeboOkamzitouHodnotu) && (treeStructure.StrktParametru.ZpetneOdkazy.Odkazy[ik].Typ == velicina.Typ && treeStructure.StrktParametru.ZpetneOdkazy.Odkazy[ik].Cislo == velicina.Cislo))
                            {
                                switch (velicina.Typ)
                                {
                                    case Enums.TYP.BINSTAV:
                                    case Enums.TYP.OKNO:
                                    case Enums.TYP.BINARVYSTUP:
                                    case Enums.TYP.BINARINT:
                                    case Enums.TYP.CHYBAZARIZENI:
                                    case Enums.TYP.SUMAALARMU:
                                    case Enums.TYP.SUMAVOLANI:
                                    case Enums.TYP.SETPOINT:
                                        if ((((VELICINADATA)velicina).BitControl & (BitArchivu << (typArchivu == Enums.ARCHIVETYPE.ARCHIVDATOVY ? 1 : 0))) != 0)
                                        {											// Pozor k této velièinì musí existovat patøièný sloupec v tabulce databáze		
                                            // The bit number comes from disVelicin, so a bool
                                            // column keeps the bit of its stored position even
                                            // when it is appended in PoradiZobrazeni order.
                                            Columns.Add(new ArchiveColumn(PARAM.NazevPoleSQL(velicina), typeof(bool), velicina, pos, disVelicin[ik]));
                                            xi++;
                                        }
                                        break;
                                    default:
                                        break;
                                }
                            }
                        }

                    }

                    // xi is rounded up to a multiple of 8, so the DateTime columns start at a bit
                    // number that is a multiple of 8: 5 becomes 8, 8 stays 8, 9 becomes 16, and 0
                    // stays 0.
                    xi = (xi + 7) / 8 * 8;

                    // The SystemData DateTime pair is added when SystemData's BitControl matches
                    // the mask (shifted for ARCHIVDATOVY), and always for OKAMZITEHODNOTY.
                    if (((treeStructure.SystemData.BitControl & (BitArchivu << (typArchivu == Enums.ARCHIVETYPE.ARCHIVDATOVY ? 1 : 0))) > 0) || typArchivu == Enums.ARCHIVETYPE.OKAMZITEHODNOTY)
                    { // Pozor k této velièinì musí existovat patøièný sloupec v tabulce databáze		
                        // With Umi_ELCOR3 the name suffix is a resource string in SystemData's
                        // culture; otherwise it is SystemData.Nazev.
                        if (treeStructure.ConstParam.Umi_ELCOR3)
                            txt = ResourceString.GetString("m_LOGGER_00", treeStructure.SystemData.GetCultureInfo());
                        else
                            txt = treeStructure.SystemData.Nazev;

                        // The suffix is cut to at most 23 characters; a shorter text is kept
                        // whole.
                        txt = txt.Substring(0, Math.Min(txt.Length, 23));
                        // The V1 and V2 prefixed DateTime columns take the next two bit numbers.
                        // Continuing the example with 5 bool columns, they get 8 and 9 and leave
                        // xi at 10.
                        Columns.Add(new ArchiveColumn(constNase.TxtPoleDatabazeV1 + txt, typeof(DateTime), treeStructure.SystemData, pos, xi++));
                        Columns.Add(new ArchiveColumn(constNase.TxtPoleDatabazeV2 + txt, typeof(DateTime), treeStructure.SystemData, pos, xi++));
                    }

                    // Each device whose type is listed gets a V1 and a V12 DateTime pair when its
                    // BitControl matches the mask, or always for OKAMZITEHODNOTY. Other device
                    // types get nothing. Devices are visited in the order ListOfZarizeni(null)
                    // returns them.
                    foreach (ZARIZENIDATA zarizeni in treeStructure.ListOfZarizeni(null))
                        switch (zarizeni.Typ)
                        {
                            case Enums.TYP.HWELCOR2:
                            case Enums.TYP.HWDATCOM2:
                            case Enums.TYP.DATCOM:
                            case Enums.TYP.ELCOR94:
                            case Enums.TYP.ELCOR2:
                            case Enums.TYP.DATCOM2:
                            case Enums.TYP.DATCOMRTU:
                            case Enums.TYP.SIO:
                            case Enums.TYP.HWDATCOMAMR2:
                            case Enums.TYP.DATCOMAMR2:
                            case Enums.TYP.uELCOR:
                            case Enums.TYP.SIP01:
                            case Enums.TYP.DIFTLAKELGAS:
                            case Enums.TYP.AI7A:
                            case Enums.TYP.TLAKELGAS:
                            case Enums.TYP.TEPLOTAELGAS:
                            case Enums.TYP.AI7:
                            case Enums.TYP.DIO8:
                            case Enums.TYP.AO2:
                            case Enums.TYP.CTECKAVSTUPU:
                            case Enums.TYP.PRISTROJMODBUS:
                            case Enums.TYP.DRESSERMC2:
                            case Enums.TYP.ENCODER_SCR:
                            case Enums.TYP.ENCODER_HF:
                            case Enums.TYP.INDEXER:
                            case Enums.TYP.ENCODER_NAMUR3:
                            case Enums.TYP.ENCODER_SCR3:
                            case Enums.TYP.HWDATCOMK4:
                            case Enums.TYP.DATCOMK4:
                            case Enums.TYP.HWMELCOR2:
                            case Enums.TYP.MELCOR2:
                            case Enums.TYP.HWOPTIONMELCOR2:
                            case Enums.TYP.HWDATCOMAMR3:
                            case Enums.TYP.DATCOMAMR3:
                            case Enums.TYP.HWMAXELCOR2:
                            case Enums.TYP.MAXELCOR2:
                            case Enums.TYP.PRISTROJELGAS2:
                            case Enums.TYP.HWNANOELCOR:
                            case Enums.TYP.HWPICOELCOR:
                            case Enums.TYP.HWOPTION2:
                            case Enums.TYP.HWNANOELCOR3:
                            case Enums.TYP.HWMELCOR3:
                            case Enums.TYP.HWLITEELCOR3:
                            case Enums.TYP.HWPICOELCOR3:
                            case Enums.TYP.EXT1:
                            case Enums.TYP.HWPICODATCOM:
                            case Enums.TYP.ENCODER_NAMUR:
                            case Enums.TYP.AI_ELCOR3:
                            case Enums.TYP.AO_ELCOR3:
                            case Enums.TYP.SRM:
                            case Enums.TYP.TEPLOTA_4W:
                            case Enums.TYP.TMR:
                            case Enums.TYP.KOMBICIDLOELGAS:
                            case Enums.TYP.EXT2:
                            case Enums.TYP.HWULTRAPICOELCOR3:
                                if ((zarizeni.BitControl & (BitArchivu << (typArchivu == Enums.ARCHIVETYPE.ARCHIVDATOVY ? 1 : 0))) != 0 || typArchivu == Enums.ARCHIVETYPE.OKAMZITEHODNOTY)
                                { // Pozor k této velièinì musí existovat patøièný sloupec v tabulce databáze		
                                    txt = zarizeni.Nazev;
                                    // Device names are cut to 100 characters, a different limit
                                    // from the 23 used for the SystemData suffix.
                                    txt = txt.Substring(0, Math.Min(txt.Length, 100));
                                    // Each pair takes the next two xi values, continuing after the
                                    // SystemData pair, so in the running example the first device
                                    // gets 10 and 11.
                                    Columns.Add(new ArchiveColumn(constNase.TxtPoleDatabazeV1 + txt, typeof(DateTime), zarizeni, pos, xi++));
                                    Columns.Add(new ArchiveColumn(constNase.TxtPoleDatabazeV12 + txt, typeof(DateTime), zarizeni, pos, xi++));
                                }
                                break;
                        }
                }
                // For ARCHIVBINARNI, each KODVSTUPU object from ListOfAll with a matching
                // BitControl gets a string column at position pos, which is 0 for this type,
                // numbered from xi after the DateTime columns. This block runs only for
                // ARCHIVBINARNI, so the shift expression always yields 0 and the mask is
                // BitArchivu itself.
                if (typArchivu.Equals(Enums.ARCHIVETYPE.ARCHIVBINARNI)) // Pokud je to archiv binární
                {
                    foreach (KODVSTUPUDATA velicina in treeStructure.ListOfAll(delegate (OBJEKTDATA objektData)
                    {
                        return (objektData.Typ == Enums.TYP.KODVSTUPU);
                    }))
                        if ((velicina.BitControl & (BitArchivu << (typArchivu == Enums.ARCHIVETYPE.ARCHIVDATOVY ? 1 : 0))) != 0)
                        {											// Pozor k této velièinì musí existovat patøièný sloupec v tabulce databáze		
                            Columns.Add(new ArchiveColumn(PARAM.NazevPoleSQL(velicina), typeof(string), velicina, pos, xi++));
                        }
                }

            }
        }
    }
}
