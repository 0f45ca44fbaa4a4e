/*
 * Builds the column list of one archive table from the archive type and the parameter tree. Each
 * ArchiveColumn gets a name, a .NET type, a related object and byte and bit positions.
 * GenerateColumns first adds fixed leading columns chosen by archive type, sometimes advancing a
 * running byte position. For most archive types it then walks the back-reference list twice: once
 * to compute each quantity's byte offset in storage order, then once to add columns, on ELCOR3
 * often in display order, reusing those offsets. Binary, data and instantaneous-value archives
 * then get Boolean bit columns placed after the quantity bytes. Columns and SubColumns are only
 * appended to here, never cleared.
 */
using System;
using System.Data;
using Obvivo.Comms.Core.DataFabric;
using static AHoHASP.HASP;
using KeyManager;

namespace Obvivo.Comms.Core.DataFabric
{
    public partial class PARAM
    {
        #region class definition
        /// <summary>
        /// Struktura pro definici sloupce archivu
        /// </summary>
        public partial class ArchiveStructure
        {
            /// <summary>
            /// Appends the columns for an archive of type typArchivu and returns nothing; the
            /// result is the grown Columns list, plus SubColumns for the settings archive. typPole
            /// is the .NET type given to value columns. BitArchivu is the mask tested against each
            /// object's BitControl to decide whether that object gets space and columns in this
            /// archive. Later sections rely on the header switch leaving i at the byte where
            /// quantity data starts, and on the quantity section leaving i at the byte where bit
            /// data starts.
            /// </summary>
            public void GenerateColumns(Enums.ARCHIVETYPE typArchivu, TreeStructure treeStructure, Type typPole, uint BitArchivu)
            {
                // i is the running byte position: the header switch may set it, the quantity
                // column pass advances it by each field length, and the bit sections use its final
                // value as the byte offset of every bit column. bitPos counts bit columns so the
                // flag columns get consecutive bit numbers.
                int i = 0, bitPos = 0;
                // st holds a column name that several Columns.Add calls in one case reuse, such as
                // a value column and its T_ or D_ companion.
                string st = "";
                // Chooses the leading columns. Most cases begin with the same Int32, DateTime and
                // Boolean trio named from TxtPoleDatabazeNastaveni[0..2]. The event archives take
                // the second name from TxtPoleDatabazeDLMSEvent instead, and the extremes archive
                // uses its own name set.
                switch (typArchivu)
                {
                    // Extremes archive: a String column, then two typPole columns each followed by
                    // a DateTime, none tied to an object. i stays 0, so the quantity offsets
                    // computed later start at 0.
                    case Enums.ARCHIVETYPE.ARCHIVEXTREMU:
                        Columns.Add(new ArchiveColumn(Constants.TxtPoleDatabazeExtremu[0], Type.GetType("System.String"), null, 0, 0, -1));
                        Columns.Add(new ArchiveColumn(Constants.TxtPoleDatabazeExtremu[1], typPole, null, 0, 0, -1));
                        Columns.Add(new ArchiveColumn(Constants.TxtPoleDatabazeExtremu[2], Type.GetType("System.DateTime"), null, 0, 0, -1));
                        Columns.Add(new ArchiveColumn(Constants.TxtPoleDatabazeExtremu[3], typPole, null, 0, 0, -1));
                        Columns.Add(new ArchiveColumn(Constants.TxtPoleDatabazeExtremu[4], Type.GetType("System.DateTime"), null, 0, 0, -1));
                        break;
                    // Settings archive: six main columns, only the first tied to SystemData, plus
                    // six SubColumns; this is the only case that fills SubColumns. i stays 0, and
                    // since this type seeds Offset from i, its quantity offsets also start at 0.
                    case Enums.ARCHIVETYPE.ARCHIVNASTAVENI:
                        Columns.Add(new ArchiveColumn(Constants.TxtPoleDatabazeNastaveni[0], Type.GetType("System.Int32"), treeStructure.SystemData, 0, 0, -1));
                        Columns.Add(new ArchiveColumn(Constants.TxtPoleDatabazeNastaveni[1], Type.GetType("System.DateTime"), null, 0, 0, -1));
                        Columns.Add(new ArchiveColumn(Constants.TxtPoleDatabazeNastaveni[2], Type.GetType("System.Boolean"), null, 0, 0, -1));
                        Columns.Add(new ArchiveColumn(Constants.TxtPoleDatabazeNastaveni[3], Type.GetType("System.UInt16"), null, 0, 0, -1));
                        Columns.Add(new ArchiveColumn(Constants.TxtPoleDatabazeNastaveni[4], Type.GetType("System.UInt16"), null, 0, 0, -1));
                        Columns.Add(new ArchiveColumn(Constants.TxtPoleDatabazeNastaveni[5], Type.GetType("System.String"), null, 0, 0, -1));
                        SubColumns.Add(new ArchiveColumn(Constants.TxtPoleDatabazeNastaveni2[0], Type.GetType("System.Int32"), null, 0, 0, -1));
                        SubColumns.Add(new ArchiveColumn(Constants.TxtPoleDatabazeNastaveni2[1], Type.GetType("System.Int32"), null, 0, 0, -1));
                        SubColumns.Add(new ArchiveColumn(Constants.TxtPoleDatabazeNastaveni2[2], Type.GetType("System.String"), null, 0, 0, -1));
                        SubColumns.Add(new ArchiveColumn(Constants.TxtPoleDatabazeNastaveni2[3], Type.GetType("System.String"), null, 0, 0, -1));
                        SubColumns.Add(new ArchiveColumn(Constants.TxtPoleDatabazeNastaveni2[4], Type.GetType("System.String"), null, 0, 0, -1));
                        SubColumns.Add(new ArchiveColumn(Constants.TxtPoleDatabazeNastaveni2[5], Type.GetType("System.String"), null, 0, 0, -1));
                        break;
                    // Both fast archives share the three-column prefix, all tied to SystemData,
                    // and then go on to the quantity section with offsets starting at 0.
                    case Enums.ARCHIVETYPE.ARCHIVRYCHLY1:
                    case Enums.ARCHIVETYPE.ARCHIVRYCHLY2:
                        Columns.Add(new ArchiveColumn(Constants.TxtPoleDatabazeNastaveni[0], Type.GetType("System.Int32"), treeStructure.SystemData, 0, 0, -1));
                        Columns.Add(new ArchiveColumn(Constants.TxtPoleDatabazeNastaveni[1], Type.GetType("System.DateTime"), treeStructure.SystemData, 0, 0, -1));
                        Columns.Add(new ArchiveColumn(Constants.TxtPoleDatabazeNastaveni[2], Type.GetType("System.Boolean"), treeStructure.SystemData, 0, 0, -1));
                        break;
                    // Universal event archive: seven columns whose names are taken by index from
                    // two arrays, TxtPoleDatabazeNastaveni and TxtPoleDatabazeDLMSEvent. This type
                    // is excluded from the quantity section and from the bit sections, so these
                    // are its only columns.
                    case Enums.ARCHIVETYPE.ARCHIVUNIEVENT:
                        Columns.Add(new ArchiveColumn(Constants.TxtPoleDatabazeNastaveni[0], Type.GetType("System.Int32"), treeStructure.SystemData, 0, 0, -1));
                        Columns.Add(new ArchiveColumn(Constants.TxtPoleDatabazeDLMSEvent[1], Type.GetType("System.DateTime"), treeStructure.SystemData, 0, 0, -1));
                        Columns.Add(new ArchiveColumn(Constants.TxtPoleDatabazeNastaveni[2], Type.GetType("System.Boolean"), treeStructure.SystemData, 0, 0, -1));
                        Columns.Add(new ArchiveColumn(Constants.TxtPoleDatabazeDLMSEvent[3], Type.GetType("System.Byte"), treeStructure.SystemData, 0, 0, -1));
                        Columns.Add(new ArchiveColumn(Constants.TxtPoleDatabazeDLMSEvent[4], Type.GetType("System.String"), treeStructure.SystemData, 0, 0, -1));
                        // This UInt64 column is tied to the object found by type DIAGNOSTIKA and
                        // number 0, not to SystemData.
                        Columns.Add(new ArchiveColumn(Constants.TxtPoleDatabazeDLMSEvent[5], Type.GetType("System.UInt64"), treeStructure.FindObjectTypCisloOrDefault(Enums.TYP.DIAGNOSTIKA, 0), 0, 0, -1));
                        Columns.Add(new ArchiveColumn(Constants.TxtPoleDatabazeDLMSEvent[6], Type.GetType("System.UInt16"), treeStructure.SystemData, 0, 0, -1));
                        break;
                    // Metering event variant: the same seven columns as the universal event
                    // archive, then a Double column, then three more only for higher software
                    // variants. Like the universal one, it gets no quantity or bit columns.
                    case Enums.ARCHIVETYPE.ARCHIVUNIEVENTMTR:
                        Columns.Add(new ArchiveColumn(Constants.TxtPoleDatabazeNastaveni[0], Type.GetType("System.Int32"), treeStructure.SystemData, 0, 0, -1));
                        Columns.Add(new ArchiveColumn(Constants.TxtPoleDatabazeDLMSEvent[1], Type.GetType("System.DateTime"), treeStructure.SystemData, 0, 0, -1));
                        Columns.Add(new ArchiveColumn(Constants.TxtPoleDatabazeNastaveni[2], Type.GetType("System.Boolean"), treeStructure.SystemData, 0, 0, -1));
                        Columns.Add(new ArchiveColumn(Constants.TxtPoleDatabazeDLMSEvent[3], Type.GetType("System.Byte"), treeStructure.SystemData, 0, 0, -1));
                        Columns.Add(new ArchiveColumn(Constants.TxtPoleDatabazeDLMSEvent[4], Type.GetType("System.String"), treeStructure.SystemData, 0, 0, -1));
                        Columns.Add(new ArchiveColumn(Constants.TxtPoleDatabazeDLMSEvent[5], Type.GetType("System.UInt64"), treeStructure.FindObjectTypCisloOrDefault(Enums.TYP.DIAGNOSTIKA, 0), 0, 0, -1));
                        Columns.Add(new ArchiveColumn(Constants.TxtPoleDatabazeDLMSEvent[6], Type.GetType("System.UInt16"), treeStructure.SystemData, 0, 0, -1));
                        //vice hodnot eventu
                        Columns.Add(new ArchiveColumn(Constants.TxtPoleDatabazeDLMSEvent[7], Type.GetType("System.Double"), null, 0, 0, -1));
                        // The enum comparison goes by underlying value: PROFI and every variant
                        // ordered above it get the three extra columns, while lower variants end
                        // with eight columns.
                        if (HaspInfo.VariantaSW >= HaspVariants.ELCORModularVariant.PROFI) {
                            Columns.Add(new ArchiveColumn(Constants.TxtPoleDatabazeDLMSEvent[8], Type.GetType("System.Byte"), null, 0, 0, -1));
                            Columns.Add(new ArchiveColumn(Constants.TxtPoleDatabazeDLMSEvent[9], Type.GetType("System.String"), null, 0, 0, -1));
                            Columns.Add(new ArchiveColumn(Constants.TxtPoleDatabazeDLMSEvent[10], Type.GetType("System.String"), null, 0, 0, -1));
                        }
                        break;
                    // Status archive: the diagnostics object is looked up once and used both to
                    // name and to own the UInt64 column added below.
                    case Enums.ARCHIVETYPE.ARCHIVSTATUSU:
                        OBJEKTDATA diagnostics = treeStructure.FindObjectTypCisloOrDefault(Enums.TYP.DIAGNOSTIKA, 0);
                        Columns.Add(new ArchiveColumn(Constants.TxtPoleDatabazeNastaveni[0], Type.GetType("System.Int32"), treeStructure.SystemData, 0, 0, -1));
                        Columns.Add(new ArchiveColumn(Constants.TxtPoleDatabazeNastaveni[1], Type.GetType("System.DateTime"), treeStructure.SystemData, 0, 0, -1));
                        Columns.Add(new ArchiveColumn(Constants.TxtPoleDatabazeNastaveni[2], Type.GetType("System.Boolean"), treeStructure.SystemData, 0, 0, -1));
                        // The UInt16 column is given byte position 8, while the three preceding
                        // columns use 0.
                        Columns.Add(new ArchiveColumn(Constants.TxtPoleDatabazeNastaveni[4], Type.GetType("System.UInt16"), treeStructure.SystemData, 8, 0, -1));
                        Columns.Add(new ArchiveColumn(DejNazevVDatabazi(diagnostics), Type.GetType("System.UInt64"), diagnostics, 0, 0, -1));
                        // i = 10 is two bytes past the UInt16 at position 8. Because the status
                        // archive seeds Offset from i, the first quantity stored in it gets offset
                        // 10.
                        i = 10;
                        break;
                    // Gas composition archive: fixed fields are laid out with explicit byte
                    // positions. Tracing i: the UInt16 sits at 2, the compressibility-error text
                    // at 4, the Modbus text at 5 and CO2 at 6. Each of the 23 component columns
                    // then takes LEN_PLYNELCOR2 bytes. With L for that length, the k-th component
                    // (CO2 as 0) is at 6 + k·L, and i ends at 6 + 23·L, which seeds the quantity
                    // offsets.
                    case Enums.ARCHIVETYPE.ARCHIVSLOZENIPLYNU:
                        Columns.Add(new ArchiveColumn(Constants.TxtPoleDatabazeNastaveni[0], Type.GetType("System.Int32"), treeStructure.SystemData, 0, 0, -1));
                        Columns.Add(new ArchiveColumn(Constants.TxtPoleDatabazeNastaveni[1], Type.GetType("System.DateTime"), treeStructure.SystemData, 0, 0, -1));
                        Columns.Add(new ArchiveColumn(Constants.TxtPoleDatabazeNastaveni[2], Type.GetType("System.Boolean"), treeStructure.SystemData, 0, 0, -1));
                        Columns.Add(new ArchiveColumn(Constants.TxtPoleDatabazeNastaveni[3], Type.GetType("System.UInt16"), treeStructure.SystemData, 0, 0, -1));
                        i += 2;
                        Columns.Add(new ArchiveColumn(Constants.TxtPoleDatabazeNastaveni[4], Type.GetType("System.UInt16"), treeStructure.SystemData, i, 0, -1));
                        i += 2;
                        // From here the column names come from resource strings rather than from
                        // the Constants arrays, so they depend on the resource content and
                        // culture.
                        Columns.Add(new ArchiveColumn(ResourceString.GetString("SChybaKompresibility"), Type.GetType("System.String"), treeStructure.SystemData, i, 0, -1));
                        i += 1;
                        Columns.Add(new ArchiveColumn(ResourceString.GetString("SSModbusIdParamSystem10"), Type.GetType("System.String"), treeStructure.SystemData, i, 0, -1));
                        i += 1;
                        // From CO2 on, every component column uses typPole and an equal slot of
                        // LEN_PLYNELCOR2 bytes.
                        Columns.Add(new ArchiveColumn(ResourceString.GetString("SNastaveniSystemElcor2CO2"), typPole, treeStructure.SystemData, i, 0, -1));
                        i += (int)Enums.ARCHIVEDATALENGTH.LEN_PLYNELCOR2;
                        Columns.Add(new ArchiveColumn(ResourceString.GetString("SNastaveniSystemElcor2N2H2"), typPole, treeStructure.SystemData, i, 0, -1));
                        i += (int)Enums.ARCHIVEDATALENGTH.LEN_PLYNELCOR2;
                        // The label switches between two resource keys on Umi_ELCOR3; the position
                        // and type are the same either way.
                        Columns.Add(new ArchiveColumn(ResourceString.GetString(treeStructure.ConstParam.Umi_ELCOR3 ? "SHutnotaE3" : "SNastaveniSystemElcor2Hutnota"), typPole, treeStructure.SystemData, i, 0, -1));
                        i += (int)Enums.ARCHIVEDATALENGTH.LEN_PLYNELCOR2;
                        Columns.Add(new ArchiveColumn(ResourceString.GetString("SNastaveniSystemElcor2SpalneTeplo"), typPole, treeStructure.SystemData, i, 0, -1));
                        i += (int)Enums.ARCHIVEDATALENGTH.LEN_PLYNELCOR2;
                        Columns.Add(new ArchiveColumn(ResourceString.GetString("SNastaveniSystemElcor2H2"), typPole, treeStructure.SystemData, i, 0, -1));
                        i += (int)Enums.ARCHIVEDATALENGTH.LEN_PLYNELCOR2;
                        Columns.Add(new ArchiveColumn(ResourceString.GetString("SNastaveniSystemElcor2H2S"), typPole, treeStructure.SystemData, i, 0, -1));
                        i += (int)Enums.ARCHIVEDATALENGTH.LEN_PLYNELCOR2;
                        Columns.Add(new ArchiveColumn(ResourceString.GetString("SNastaveniSystemElcor2He"), typPole, treeStructure.SystemData, i, 0, -1));
                        i += (int)Enums.ARCHIVEDATALENGTH.LEN_PLYNELCOR2;
                        Columns.Add(new ArchiveColumn(ResourceString.GetString("SNastaveniSystemElcor2H2O"), typPole, treeStructure.SystemData, i, 0, -1));
                        i += (int)Enums.ARCHIVEDATALENGTH.LEN_PLYNELCOR2;
                        Columns.Add(new ArchiveColumn(ResourceString.GetString("SNastaveniSystemElcor2O2"), typPole, treeStructure.SystemData, i, 0, -1));
                        i += (int)Enums.ARCHIVEDATALENGTH.LEN_PLYNELCOR2;
                        Columns.Add(new ArchiveColumn(ResourceString.GetString("SNastaveniSystemElcor2Ar"), typPole, treeStructure.SystemData, i, 0, -1));
                        i += (int)Enums.ARCHIVEDATALENGTH.LEN_PLYNELCOR2;
                        Columns.Add(new ArchiveColumn(ResourceString.GetString("SNastaveniSystemElcor2CO"), typPole, treeStructure.SystemData, i, 0, -1));
                        i += (int)Enums.ARCHIVEDATALENGTH.LEN_PLYNELCOR2;
                        Columns.Add(new ArchiveColumn(ResourceString.GetString("SNastaveniSystemElcor2C1H4"), typPole, treeStructure.SystemData, i, 0, -1));
                        i += (int)Enums.ARCHIVEDATALENGTH.LEN_PLYNELCOR2;
                        Columns.Add(new ArchiveColumn(ResourceString.GetString("SNastaveniSystemElcor2C2H6"), typPole, treeStructure.SystemData, i, 0, -1));
                        i += (int)Enums.ARCHIVEDATALENGTH.LEN_PLYNELCOR2;
                        Columns.Add(new ArchiveColumn(ResourceString.GetString("SNastaveniSystemElcor2C3H8"), typPole, treeStructure.SystemData, i, 0, -1));
                        i += (int)Enums.ARCHIVEDATALENGTH.LEN_PLYNELCOR2;
                        Columns.Add(new ArchiveColumn(ResourceString.GetString("SNastaveniSystemElcor2iC4H10"), typPole, treeStructure.SystemData, i, 0, -1));
                        i += (int)Enums.ARCHIVEDATALENGTH.LEN_PLYNELCOR2;
                        Columns.Add(new ArchiveColumn(ResourceString.GetString("SNastaveniSystemElcor2nC4H10"), typPole, treeStructure.SystemData, i, 0, -1));
                        i += (int)Enums.ARCHIVEDATALENGTH.LEN_PLYNELCOR2;
                        Columns.Add(new ArchiveColumn(ResourceString.GetString("SNastaveniSystemElcor2iC5H12"), typPole, treeStructure.SystemData, i, 0, -1));
                        i += (int)Enums.ARCHIVEDATALENGTH.LEN_PLYNELCOR2;
                        Columns.Add(new ArchiveColumn(ResourceString.GetString("SNastaveniSystemElcor2nC5H12"), typPole, treeStructure.SystemData, i, 0, -1));
                        i += (int)Enums.ARCHIVEDATALENGTH.LEN_PLYNELCOR2;
                        Columns.Add(new ArchiveColumn(ResourceString.GetString("SNastaveniSystemElcor2C6H14"), typPole, treeStructure.SystemData, i, 0, -1));
                        i += (int)Enums.ARCHIVEDATALENGTH.LEN_PLYNELCOR2;
                        Columns.Add(new ArchiveColumn(ResourceString.GetString("SNastaveniSystemElcor2C7H16"), typPole, treeStructure.SystemData, i, 0, -1));
                        i += (int)Enums.ARCHIVEDATALENGTH.LEN_PLYNELCOR2;
                        Columns.Add(new ArchiveColumn(ResourceString.GetString("SNastaveniSystemElcor2C8H18"), typPole, treeStructure.SystemData, i, 0, -1));
                        i += (int)Enums.ARCHIVEDATALENGTH.LEN_PLYNELCOR2;
                        Columns.Add(new ArchiveColumn(ResourceString.GetString("SNastaveniSystemElcor2C9H20"), typPole, treeStructure.SystemData, i, 0, -1));
                        i += (int)Enums.ARCHIVEDATALENGTH.LEN_PLYNELCOR2;
                        Columns.Add(new ArchiveColumn(ResourceString.GetString("SNastaveniSystemElcor2C10H22"), typPole, treeStructure.SystemData, i, 0, -1));
                        i += (int)Enums.ARCHIVEDATALENGTH.LEN_PLYNELCOR2;
                        break;
                    // Diagnostics archive: i starts at 1 and fields are placed by explicit
                    // positions. This type is not among those that seed Offset from i, so its
                    // quantity offsets still start at 0.
                    case Enums.ARCHIVETYPE.ARCHIVDIAGNOSTIKA:
                        i = 1;
                        Columns.Add(new ArchiveColumn(Constants.TxtPoleDatabazeNastaveni[0], Type.GetType("System.Int32"), treeStructure.SystemData, 0, 0, -1));
                        Columns.Add(new ArchiveColumn(Constants.TxtPoleDatabazeNastaveni[1], Type.GetType("System.DateTime"), treeStructure.SystemData, 0, 0, -1));
                        Columns.Add(new ArchiveColumn(Constants.TxtPoleDatabazeNastaveni[2], Type.GetType("System.Boolean"), treeStructure.SystemData, 0, 0, -1));
                        // The DSStatus text is placed at byte 1 and DSInterniTeplota eight bytes
                        // later at 9; i then moves two bytes on to 11, where the enum slots begin.
                        Columns.Add(new ArchiveColumn(ResourceString.GetString("DSStatus"), Type.GetType("System.String"), treeStructure.SystemData, i, 0, -1)); 
                        i += 8;
                        Columns.Add(new ArchiveColumn(ResourceString.GetString("DSInterniTeplota"), Type.GetType("System.Double"), treeStructure.SystemData, i, 0, -1)); 
                        i += 2;
                        // Enum.GetValues returns the values sorted by their underlying numbers, so
                        // column order and slot positions follow that order. Each value is looked
                        // up in TxtPoleDiagnosticsE3, so every value of DIAGNOSTIC_MODE_E3 needs
                        // an entry there.
                        foreach (Enums.DIAGNOSTIC_MODE_E3 item in Enum.GetValues(typeof(Enums.DIAGNOSTIC_MODE_E3)))
                        {
                            switch (item)
                            {
                                // The two modem error values share one label key and are told
                                // apart by appending a space and the digit 1 or 2.
                                case Enums.DIAGNOSTIC_MODE_E3.POSLCHYBA_MODEM1:
                                    Columns.Add(new ArchiveColumn(ResourceString.GetString(Constants.TxtPoleDiagnosticsE3[item]) + " " + "1", Type.GetType("System.String"), treeStructure.SystemData, i, 0, -1));
                                    break;
                                case Enums.DIAGNOSTIC_MODE_E3.POSLCHYBA_MODEM2:
                                    Columns.Add(new ArchiveColumn(ResourceString.GetString(Constants.TxtPoleDiagnosticsE3[item]) + " " + "2", Type.GetType("System.String"), treeStructure.SystemData, i, 0, -1));
                                    break;
                                // These three values get two Double columns at the same slot; the
                                // second is labeled from TxtPoleDiagnosticsE3Pom, which therefore
                                // needs entries for these three values.
                                case Enums.DIAGNOSTIC_MODE_E3.MEAN_SPEED:
                                case Enums.DIAGNOSTIC_MODE_E3.ACCUMULATED_ACT_FLOW:
                                case Enums.DIAGNOSTIC_MODE_E3.ACCUMULATED_FORW_FLOW:
                                    Columns.Add(new ArchiveColumn(ResourceString.GetString(Constants.TxtPoleDiagnosticsE3[item]), Type.GetType("System.Double"), treeStructure.SystemData, i, 0, -1));
                                    Columns.Add(new ArchiveColumn(ResourceString.GetString(Constants.TxtPoleDiagnosticsE3Pom[item]), Type.GetType("System.Double"), treeStructure.SystemData, i, 0, -1));
                                    break;
                                // Every other enum value becomes a single UInt32 column.
                                default:
                                    Columns.Add(new ArchiveColumn(ResourceString.GetString(Constants.TxtPoleDiagnosticsE3[item]), Type.GetType("System.UInt32"), treeStructure.SystemData, i, 0, -1));
                                    break;
                            }
                            // Each enum value uses four bytes whether it produced one column or
                            // two. Starting at 11, the n-th value (counting from 0) sits at 11 +
                            // 4n.
                            i += 4;
                        }
                        // Skips ahead as though 34 four-byte slots had been used, counting
                        // TxtPoleDiagnosticsE3.Count as the used ones. With 30 entries this adds
                        // 16 bytes; with more than 34 the product is negative and i moves back.
                        i += 4 * (34 - Constants.TxtPoleDiagnosticsE3.Count);

                        // Adds eleven task-time columns, labeled STaskTime1 to STaskTime11, two
                        // bytes apart.
                        for (int j = 1; j < 12; j++)
                        {
                            Columns.Add(new ArchiveColumn(ResourceString.GetString("STaskTime") + j.ToString(), Type.GetType("System.UInt32"), treeStructure.SystemData, i, 0, -1));
                            i += 2;
                        }
                        break;
                    // Exception archive: after the trio, fourteen String columns with literal
                    // names sit at fixed byte positions 0 to 52 in steps of 4, the first sharing
                    // position 0 with the trio. i is not changed, so quantity offsets start at 0.
                    case Enums.ARCHIVETYPE.ARCHIVVYJIMKA:
                        Columns.Add(new ArchiveColumn(Constants.TxtPoleDatabazeNastaveni[0], Type.GetType("System.Int32"), treeStructure.SystemData, 0, 0, -1));
                        Columns.Add(new ArchiveColumn(Constants.TxtPoleDatabazeNastaveni[1], Type.GetType("System.DateTime"), treeStructure.SystemData, 0, 0, -1));
                        Columns.Add(new ArchiveColumn(Constants.TxtPoleDatabazeNastaveni[2], Type.GetType("System.Boolean"), treeStructure.SystemData, 0, 0, -1));
                        Columns.Add(new ArchiveColumn("stacked_r0", Type.GetType("System.String"), treeStructure.SystemData, 0, 0, -1));
                        Columns.Add(new ArchiveColumn("stacked_r1", Type.GetType("System.String"), treeStructure.SystemData, 4, 0, -1));
                        Columns.Add(new ArchiveColumn("stacked_r2", Type.GetType("System.String"), treeStructure.SystemData, 8, 0, -1));
                        Columns.Add(new ArchiveColumn("stacked_r3", Type.GetType("System.String"), treeStructure.SystemData, 12, 0, -1));
                        Columns.Add(new ArchiveColumn("stacked_r12", Type.GetType("System.String"), treeStructure.SystemData, 16, 0, -1));
                        Columns.Add(new ArchiveColumn("stacked_lr", Type.GetType("System.String"), treeStructure.SystemData, 20, 0, -1));
                        Columns.Add(new ArchiveColumn("stacked_pc", Type.GetType("System.String"), treeStructure.SystemData, 24, 0, -1));
                        Columns.Add(new ArchiveColumn("stacked_psr", Type.GetType("System.String"), treeStructure.SystemData, 28, 0, -1));
                        Columns.Add(new ArchiveColumn("rBFAR", Type.GetType("System.String"), treeStructure.SystemData, 32, 0, -1));
                        Columns.Add(new ArchiveColumn("rCFSR", Type.GetType("System.String"), treeStructure.SystemData, 36, 0, -1));
                        Columns.Add(new ArchiveColumn("rHFSR", Type.GetType("System.String"), treeStructure.SystemData, 40, 0, -1));
                        Columns.Add(new ArchiveColumn("rDFSR", Type.GetType("System.String"), treeStructure.SystemData, 44, 0, -1));
                        Columns.Add(new ArchiveColumn("rAFSR", Type.GetType("System.String"), treeStructure.SystemData, 48, 0, -1));
                        Columns.Add(new ArchiveColumn("flag", Type.GetType("System.String"), treeStructure.SystemData, 52, 0, -1));
                        break;
                    // Communication archive: the trio plus a length, a raw packet typed
                    // System.Array, and a HEX text column, all at position 0. It is excluded from
                    // every later section, so these six are its only columns.
                    case Enums.ARCHIVETYPE.ARCHIVKOMUNIKACE:
                        Columns.Add(new ArchiveColumn(Constants.TxtPoleDatabazeNastaveni[0], Type.GetType("System.Int32"), treeStructure.SystemData, 0, 0, -1));
                        Columns.Add(new ArchiveColumn(Constants.TxtPoleDatabazeNastaveni[1], Type.GetType("System.DateTime"), treeStructure.SystemData, 0, 0, -1));
                        Columns.Add(new ArchiveColumn(Constants.TxtPoleDatabazeNastaveni[2], Type.GetType("System.Boolean"), treeStructure.SystemData, 0, 0, -1));
                        Columns.Add(new ArchiveColumn("Len", Type.GetType("System.Int32"), treeStructure.SystemData, 0, 0, -1));
                        Columns.Add(new ArchiveColumn("Packet", Type.GetType("System.Array"), treeStructure.SystemData, 0, 0, -1));
                        Columns.Add(new ArchiveColumn("HEX", Type.GetType("System.String"), treeStructure.SystemData, 0, 0, -1));

                        break;
                    // Every archive type not listed above gets only the trio here, with i left at
                    // 0. This includes ARCHIVBINARNI, ARCHIVDATOVY, OKAMZITEHODNOTY,
                    // ARCHIVFAKTURACNI and ARCHIVMESICNI.
                    default:
                        Columns.Add(new ArchiveColumn(Constants.TxtPoleDatabazeNastaveni[0], Type.GetType("System.Int32"), treeStructure.SystemData, 0, 0, -1));
                        Columns.Add(new ArchiveColumn(Constants.TxtPoleDatabazeNastaveni[1], Type.GetType("System.DateTime"), treeStructure.SystemData, 0, 0, -1));
                        Columns.Add(new ArchiveColumn(Constants.TxtPoleDatabazeNastaveni[2], Type.GetType("System.Boolean"), treeStructure.SystemData, 0, 0, -1));
                        break;
                }

                // The quantity section runs for every archive type except the binary archive, the
                // communication archive and both event archives. The extremes, diagnostics and
                // exception archives therefore enter it too.
                if (!Enums.In(typArchivu, Enums.ARCHIVETYPE.ARCHIVBINARNI, Enums.ARCHIVETYPE.ARCHIVKOMUNIKACE,
                    Enums.ARCHIVETYPE.ARCHIVUNIEVENT, Enums.ARCHIVETYPE.ARCHIVUNIEVENTMTR))
                {
                    // Holds one slot per back-reference, indexed in storage order. The second pass
                    // reads column offsets from here by back-reference index, so an entry the
                    // first pass did not set yields the array's default 0.
                    Int32[] PoleOffsetu = new Int32[treeStructure.StrktParametru.ZpetneOdkazy.Odkazy.Length];
                    // Offset is the running byte position of quantity data in storage order during
                    // the first pass.
                    Int32 Offset = 0;
                    //predvypocita offsety pro nastaveni
                    if (Enums.In(typArchivu, Enums.ARCHIVETYPE.ARCHIVNASTAVENI, Enums.ARCHIVETYPE.ARCHIVSLOZENIPLYNU, Enums.ARCHIVETYPE.ARCHIVSTATUSU))
                    {
                        // For the settings, gas composition and status archives, the quantities
                        // follow the fixed fields. Their offsets start where the header switch
                        // left i: 0, 6 + 23·LEN_PLYNELCOR2 and 10 respectively. All other archives
                        // start quantities at 0.
                        Offset = i;
                    }
                    // First pass: goes through the back-references in storage order and, for each,
                    // scans the whole quantity list for items with the same Typ and Cislo, so the
                    // work grows with the product of both list lengths. If several items matched
                    // one entry, each would advance Offset and the slot would keep the last one's
                    // offset.
                    for (int j = 0; j < treeStructure.StrktParametru.ZpetneOdkazy.Odkazy.Length; j++)
                    {//abychom meli setridene velicin podle jejich PoradiZobrazeni
                        foreach (OBJEKTCISLODATA item in treeStructure.ListOfVeliciny())
                        {
                            // Items without an archive or instantaneous value are ignored even
                            // when their Typ and Cislo match.
                            if (item.Attrib.MajiArchivniNeboOkamzitouHodnotu
                                && treeStructure.StrktParametru.ZpetneOdkazy.Odkazy[j].Typ == item.Typ
                                && treeStructure.StrktParametru.ZpetneOdkazy.Odkazy[j].Cislo == item.Cislo)
                            {
                                switch (item.Typ)
                                {
                                    // These types take no bytes and get no columns in the quantity
                                    // section. BINSTAV, OKNO, BINARVYSTUP, BINARINT,
                                    // CHYBAZARIZENI, SUMAALARMU, SUMAVOLANI and SETPOINT are
                                    // picked up later by the bit section.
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
                                    // Analog values take space only if their BitControl shares a
                                    // bit with BitArchivu and the archive is neither the settings,
                                    // the status nor the ARCHIVFAKTURACNI one.
                                    case Enums.TYP.ANALOG:
                                    case Enums.TYP.ANALOGVYSTUP:
                                    case Enums.TYP.ANALOGINT:
                                        // The cast assumes every item of these types is a
                                        // VELICINADATA; any other object throws
                                        // InvalidCastException here.
                                        if ((((VELICINADATA)item).BitControl & BitArchivu) > 0
                                            && typArchivu != Enums.ARCHIVETYPE.ARCHIVNASTAVENI
                                            && typArchivu != Enums.ARCHIVETYPE.ARCHIVSTATUSU
                                            && typArchivu != Enums.ARCHIVETYPE.ARCHIVFAKTURACNI)
                                        {
                                            PoleOffsetu[j] = Offset;
                                            // Instantaneous-value records size analogs by
                                            // LEN_ANALOG_STATUS instead of LEN_ANALOG.
                                            if (typArchivu == Enums.ARCHIVETYPE.OKAMZITEHODNOTY)
                                            {
                                                Offset += (int)Enums.ARCHIVEDATALENGTH.LEN_ANALOG_STATUS;
                                            }
                                            else
                                            {
                                                Offset += (int)Enums.ARCHIVEDATALENGTH.LEN_ANALOG;
                                            }
                                        }
                                        break;
                                    // Same selection as the analog group, but sized by the
                                    // ANALOGINT lengths, with the status variant for
                                    // instantaneous-value records.
                                    case Enums.TYP.ANALOGINTDOUBLE:
                                        if ((((VELICINADATA)item).BitControl & BitArchivu) > 0 && typArchivu != Enums.ARCHIVETYPE.ARCHIVNASTAVENI
                                            && typArchivu != Enums.ARCHIVETYPE.ARCHIVSTATUSU
                                            && typArchivu != Enums.ARCHIVETYPE.ARCHIVFAKTURACNI)
                                        {
                                            PoleOffsetu[j] = Offset;
                                            if (typArchivu == Enums.ARCHIVETYPE.OKAMZITEHODNOTY)
                                            {
                                                Offset += (int)Enums.ARCHIVEDATALENGTH.LEN_ANALOGINT_STATUS;
                                            }
                                            else
                                            {
                                                Offset += (int)Enums.ARCHIVEDATALENGTH.LEN_ANALOGINT;
                                            }
                                        }
                                        break;
                                    // Statistical analogs always use LEN_ANALOG, with no status
                                    // variant.
                                    case Enums.TYP.ANALOGSTAT:
                                        if ((((VELICINADATA)item).BitControl & BitArchivu) > 0 && typArchivu != Enums.ARCHIVETYPE.ARCHIVNASTAVENI
                                            && typArchivu != Enums.ARCHIVETYPE.ARCHIVSTATUSU
                                            && typArchivu != Enums.ARCHIVETYPE.ARCHIVFAKTURACNI)
                                        {
                                            PoleOffsetu[j] = Offset;
                                            Offset += (int)Enums.ARCHIVEDATALENGTH.LEN_ANALOG;
                                        }
                                        break;
                                    // Sized by LEN_ANALOGTIMESTAT; in the column pass, this one
                                    // slot gets both a value column and a T_ timestamp column.
                                    case Enums.TYP.ANALOGTIMESTAT:
                                        if ((((VELICINADATA)item).BitControl & BitArchivu) > 0 && typArchivu != Enums.ARCHIVETYPE.ARCHIVNASTAVENI
                                            && typArchivu != Enums.ARCHIVETYPE.ARCHIVSTATUSU
                                            && typArchivu != Enums.ARCHIVETYPE.ARCHIVFAKTURACNI)
                                        {
                                            PoleOffsetu[j] = Offset;
                                            Offset += (int)Enums.ARCHIVEDATALENGTH.LEN_ANALOGTIMESTAT;
                                        }
                                        break;
                                    // Integer-sized counters: the value block is skipped only for
                                    // the status and instantaneous-value archives, so unlike
                                    // analogs it is kept for the settings archive. A metrological
                                    // block may follow and add LEN_METROLOG.
                                    case Enums.TYP.CITAC:
                                    case Enums.TYP.CITACNAHR:
                                    case Enums.TYP.IMPULSVYSTUP:
                                    case Enums.TYP.CITACINT:
                                        if ((((VELICINADATA)item).BitControl & BitArchivu) > 0 && typArchivu != Enums.ARCHIVETYPE.ARCHIVSTATUSU && typArchivu != Enums.ARCHIVETYPE.OKAMZITEHODNOTY)
                                        {
                                            PoleOffsetu[j] = Offset;
                                            Offset += (int)Enums.ARCHIVEDATALENGTH.LEN_CITAC;
                                        }
                                        // When Umi_NovyArchNastSlozeniPlynu is 0, the older rule
                                        // applies: metrological space in the settings archive for
                                        // CITAC and CITACNAHR, and in the status archive for CITAC
                                        // only. The else branch applies to CITAC alone, in the
                                        // settings, status and gas composition archives.
                                        if (treeStructure.ConstParam.Umi_NovyArchNastSlozeniPlynu == 0)
                                        {
                                            if (typArchivu == Enums.ARCHIVETYPE.ARCHIVNASTAVENI && (item.Typ == Enums.TYP.CITAC || item.Typ == Enums.TYP.CITACNAHR) && ((VELICINADATA)item).Bit_VelicinaMetrolog)
                                            {
                                                PoleOffsetu[j] = Offset;
                                                Offset += (int)Enums.ARCHIVEDATALENGTH.LEN_METROLOG;
                                            }
                                            if (typArchivu == Enums.ARCHIVETYPE.ARCHIVSTATUSU && item.Typ == Enums.TYP.CITAC && ((VELICINADATA)item).Bit_VelicinaMetrolog)
                                            {
                                                PoleOffsetu[j] = Offset;
                                                Offset += (int)Enums.ARCHIVEDATALENGTH.LEN_METROLOG;
                                            }
                                        }
                                        else
                                        {
                                            // The metrological checks do not test BitArchivu, so
                                            // metrological space is reserved whenever the archive
                                            // type, item type and Bit_VelicinaMetrolog match, even
                                            // if the value block above was skipped.
                                            switch (typArchivu)
                                            {
                                                case Enums.ARCHIVETYPE.ARCHIVNASTAVENI:
                                                case Enums.ARCHIVETYPE.ARCHIVSTATUSU:
                                                case Enums.ARCHIVETYPE.ARCHIVSLOZENIPLYNU:
                                                    if (item.Typ == Enums.TYP.CITAC && ((VELICINADATA)item).Bit_VelicinaMetrolog)
                                                    {
                                                        PoleOffsetu[j] = Offset;
                                                        Offset += (int)Enums.ARCHIVEDATALENGTH.LEN_METROLOG;
                                                    }
                                                    break;
                                            }
                                        }
                                        break;
                                    // Statistical counters are excluded from the settings, status
                                    // and instantaneous-value archives.
                                    case Enums.TYP.CITACSTAT:
                                    case Enums.TYP.CITACPREPSTAT:
                                    case Enums.TYP.CITACSTATDOUBLE:
                                        if ((((VELICINADATA)item).BitControl & BitArchivu) > 0 && typArchivu != Enums.ARCHIVETYPE.ARCHIVNASTAVENI && typArchivu != Enums.ARCHIVETYPE.ARCHIVSTATUSU
                                            && typArchivu != Enums.ARCHIVETYPE.OKAMZITEHODNOTY)
                                        {
                                            PoleOffsetu[j] = Offset;
                                            // CITACSTAT uses LEN_CITACSTAT and the other two use
                                            // LEN_CITACSTATDOUBLE. Either gets one extra byte when
                                            // the item's HodDenSpotreba is HODINOVA and the
                                            // archive is ARCHIVMESICNI, for example LEN_CITACSTAT
                                            // + 1. The cast requires these items to be
                                            // CITACSTATDATA.
                                            if (item.Typ == Enums.TYP.CITACSTAT)
                                            {
                                                Offset += (int)Enums.ARCHIVEDATALENGTH.LEN_CITACSTAT + ((((CITACSTATDATA)item).HodDenSpotreba == Enums.HodDenSpotreba.HODINOVA && typArchivu == Enums.ARCHIVETYPE.ARCHIVMESICNI) ? 1 : 0);
                                            }
                                            else
                                            {
                                                Offset += (int)Enums.ARCHIVEDATALENGTH.LEN_CITACSTATDOUBLE + ((((CITACSTATDATA)item).HodDenSpotreba == Enums.HodDenSpotreba.HODINOVA && typArchivu == Enums.ARCHIVETYPE.ARCHIVMESICNI) ? 1 : 0);
                                            }
                                        }
                                        break;
                                    // Double-sized counters take LEN_DOUBLE, with the same archive
                                    // exclusions as the integer-sized counters and their own
                                    // metrological rule below.
                                    case Enums.TYP.CITACPREP:
                                    case Enums.TYP.CITACPREPNAHR:
                                    case Enums.TYP.CITACKOR:
                                    case Enums.TYP.CITACDOUBLE:
                                    case Enums.TYP.CITACNAHRDOUBLE:
                                        if ((((VELICINADATA)item).BitControl & BitArchivu) > 0 && typArchivu != Enums.ARCHIVETYPE.ARCHIVSTATUSU
                                            && typArchivu != Enums.ARCHIVETYPE.OKAMZITEHODNOTY)
                                        {
                                            PoleOffsetu[j] = Offset;
                                            Offset += (int)Enums.ARCHIVEDATALENGTH.LEN_DOUBLE;
                                        }
                                        // Older rule: settings archive for CITACDOUBLE, CITACPREP,
                                        // CITACNAHRDOUBLE and CITACPREPNAHR, and status archive
                                        // for CITACDOUBLE and CITACPREP only. The newer rule in
                                        // the else branch keeps only CITACDOUBLE and CITACPREP,
                                        // for the settings, status and gas composition archives.
                                        if (treeStructure.ConstParam.Umi_NovyArchNastSlozeniPlynu == 0)
                                        {
                                            //v archivu nastaveni se muzou objevit metrologicke chyby
                                            if (typArchivu == Enums.ARCHIVETYPE.ARCHIVNASTAVENI && ((item.Typ == Enums.TYP.CITACDOUBLE) || (item.Typ == Enums.TYP.CITACPREP) || (item.Typ == Enums.TYP.CITACNAHRDOUBLE) || (item.Typ == Enums.TYP.CITACPREPNAHR)) && ((VELICINADATA)item).Bit_VelicinaMetrolog)
                                            {
                                                PoleOffsetu[j] = Offset;
                                                Offset += (int)Enums.ARCHIVEDATALENGTH.LEN_METROLOG;
                                            }
                                            if (typArchivu == Enums.ARCHIVETYPE.ARCHIVSTATUSU && (item.Typ == Enums.TYP.CITACDOUBLE || item.Typ == Enums.TYP.CITACPREP) && ((VELICINADATA)item).Bit_VelicinaMetrolog)
                                            {
                                                PoleOffsetu[j] = Offset;
                                                Offset += (int)Enums.ARCHIVEDATALENGTH.LEN_METROLOG;
                                            }
                                        }
                                        else
                                        {
                                            switch (typArchivu)
                                            {
                                                case Enums.ARCHIVETYPE.ARCHIVNASTAVENI:
                                                case Enums.ARCHIVETYPE.ARCHIVSTATUSU:
                                                case Enums.ARCHIVETYPE.ARCHIVSLOZENIPLYNU:
                                                    if ((item.Typ == Enums.TYP.CITACDOUBLE || item.Typ == Enums.TYP.CITACPREP) && ((VELICINADATA)item).Bit_VelicinaMetrolog)
                                                    {
                                                        PoleOffsetu[j] = Offset;
                                                        Offset += (int)Enums.ARCHIVEDATALENGTH.LEN_METROLOG;
                                                    }
                                                    break;
                                            }
                                        }
                                        break;
                                    // Tariff counters take LEN_CITAC and have no metrological
                                    // block.
                                    case Enums.TYP.CITACTARIF:
                                        if ((((VELICINADATA)item).BitControl & BitArchivu) > 0 && typArchivu != Enums.ARCHIVETYPE.ARCHIVSTATUSU && typArchivu != Enums.ARCHIVETYPE.OKAMZITEHODNOTY)
                                        {
                                            PoleOffsetu[j] = Offset;
                                            Offset += (int)Enums.ARCHIVEDATALENGTH.LEN_CITAC;
                                        }
                                        break;
                                    // Difference counters are additionally excluded from
                                    // ARCHIVFAKTURACNI.
                                    case Enums.TYP.CITACROZDIL:
                                    case Enums.TYP.CITACPREPROZDIL:
                                        if ((((VELICINADATA)item).BitControl & BitArchivu) > 0 && typArchivu != Enums.ARCHIVETYPE.ARCHIVSTATUSU
                                            && typArchivu != Enums.ARCHIVETYPE.OKAMZITEHODNOTY
                                            && typArchivu != Enums.ARCHIVETYPE.ARCHIVFAKTURACNI)
                                        {
                                            // The size is LEN_CITAC alone, or LEN_CITAC +
                                            // LEN_TYPCITACFAULT when either the device-wide
                                            // UmiCitaceDouble or the item's Bit_NovyCitacRozdil is
                                            // set.
                                            PoleOffsetu[j] = Offset;
                                            //U DN80 C4 se zapisuje navic typ bezecneho citace = Enums.ARCHIVEDATALENGTH.LEN_TYPCITACFAULT
                                            Offset += (int)Enums.ARCHIVEDATALENGTH.LEN_CITAC + ((treeStructure.ConstParam.UmiCitaceDouble || ((VELICINADATA)item).Bit_NovyCitacRozdil) ? (int)Enums.ARCHIVEDATALENGTH.LEN_TYPCITACFAULT : 0); //delka pro citac je vpodstate ruzna , takhle je aspon jenom 4byte
                                        }
                                        break;
                                    // Tariff, energy and double tariff counters take LEN_DOUBLE
                                    // when selected.
                                    case Enums.TYP.CITACPREPTARIF:
                                    case Enums.TYP.ENERGIE:
                                    case Enums.TYP.ENERGIENAHR:
                                    case Enums.TYP.CITACTARIFDOUBLE:
                                        if ((((VELICINADATA)item).BitControl & BitArchivu) > 0 && typArchivu != Enums.ARCHIVETYPE.ARCHIVSTATUSU && typArchivu != Enums.ARCHIVETYPE.OKAMZITEHODNOTY)
                                        {
                                            PoleOffsetu[j] = Offset;
                                            Offset += (int)Enums.ARCHIVEDATALENGTH.LEN_DOUBLE;
                                        }
                                        // Metrological space here applies only to ENERGIE on
                                        // ELCOR3 with Bit_VelicinaMetrolog set, in the settings,
                                        // status and gas composition archives. Unlike the counter
                                        // groups, it does not consult
                                        // Umi_NovyArchNastSlozeniPlynu.
                                        switch (typArchivu)
                                        {
                                            case Enums.ARCHIVETYPE.ARCHIVNASTAVENI:
                                            case Enums.ARCHIVETYPE.ARCHIVSTATUSU:
                                            case Enums.ARCHIVETYPE.ARCHIVSLOZENIPLYNU:
                                                if (treeStructure.ConstParam.Umi_ELCOR3 && item.Typ == Enums.TYP.ENERGIE && ((VELICINADATA)item).Bit_VelicinaMetrolog)
                                                {
                                                    PoleOffsetu[j] = Offset;
                                                    Offset += (int)Enums.ARCHIVEDATALENGTH.LEN_METROLOG;
                                                }
                                                break;

                                        }
                                        break;
                                    // Statistical flow values are excluded from the settings,
                                    // status and ARCHIVFAKTURACNI archives and take
                                    // LEN_PRUTOKSTAT.
                                    case Enums.TYP.PRUTOKSTAT:
                                        if ((((VELICINADATA)item).BitControl & BitArchivu) > 0 && typArchivu != Enums.ARCHIVETYPE.ARCHIVNASTAVENI && typArchivu != Enums.ARCHIVETYPE.ARCHIVSTATUSU
                                            && typArchivu != Enums.ARCHIVETYPE.ARCHIVFAKTURACNI)
                                        {
                                            PoleOffsetu[j] = Offset;
                                            Offset += (int)Enums.ARCHIVEDATALENGTH.LEN_PRUTOKSTAT;
                                        }
                                        break;
                                    // Timed flow statistics take LEN_PRUTOKTIMESTAT and are
                                    // excluded only from the settings and status archives.
                                    case Enums.TYP.PRUTOKTIMESTAT:
                                        if ((((VELICINADATA)item).BitControl & BitArchivu) > 0 && typArchivu != Enums.ARCHIVETYPE.ARCHIVNASTAVENI && typArchivu != Enums.ARCHIVETYPE.ARCHIVSTATUSU)
                                        {
                                            PoleOffsetu[j] = Offset;
                                            Offset += (int)Enums.ARCHIVEDATALENGTH.LEN_PRUTOKTIMESTAT;
                                        }
                                        break;
                                    // This group is excluded from the status and ARCHIVFAKTURACNI
                                    // archives. It takes LEN_PRUTOK_STATUS in instantaneous-value
                                    // records and LEN_PRUTOK elsewhere.
                                    case Enums.TYP.PRUTOK:
                                    case Enums.TYP.PRUTOKPREP:
                                    case Enums.TYP.KOEFPREP:
                                    case Enums.TYP.KOMPRES:
                                    case Enums.TYP.KOMPRES_Z:
                                    case Enums.TYP.KOMPRES_ZB:
                                    case Enums.TYP.VYHREVNOST:
                                    case Enums.TYP.PRUTOKKOR:
                                    case Enums.TYP.HUSTOTA:
                                        if ((((VELICINADATA)item).BitControl & BitArchivu) > 0 && typArchivu != Enums.ARCHIVETYPE.ARCHIVSTATUSU
                                            && typArchivu != Enums.ARCHIVETYPE.ARCHIVFAKTURACNI)
                                        {
                                            PoleOffsetu[j] = Offset;
                                            if (typArchivu == Enums.ARCHIVETYPE.OKAMZITEHODNOTY)
                                            {
                                                Offset += (int)Enums.ARCHIVEDATALENGTH.LEN_PRUTOK_STATUS;
                                            }
                                            else
                                            {
                                                Offset += (int)Enums.ARCHIVEDATALENGTH.LEN_PRUTOK;
                                            }
                                        }
                                        break;
                                    // OKNOTARIF takes LEN_OKNOTARIF, plus one byte in
                                    // ARCHIVFAKTURACNI when UmiDlmsFakturacniArchiv is set.
                                    case Enums.TYP.OKNOTARIF:
                                        if ((((VELICINADATA)item).BitControl & BitArchivu) > 0 && typArchivu != Enums.ARCHIVETYPE.ARCHIVSTATUSU && typArchivu != Enums.ARCHIVETYPE.OKAMZITEHODNOTY)
                                        {
                                            PoleOffsetu[j] = Offset;
                                            Offset += (int)Enums.ARCHIVEDATALENGTH.LEN_OKNOTARIF;
                                            if (typArchivu == Enums.ARCHIVETYPE.ARCHIVFAKTURACNI && treeStructure.ConstParam.UmiDlmsFakturacniArchiv)
                                            {
                                                Offset++; //aktualni sazba
                                            }
                                        }
                                        break;
                                    // Timers take LEN_TIMER and are excluded from the status and
                                    // ARCHIVFAKTURACNI archives.
                                    case Enums.TYP.TIMER:
                                        if ((((VELICINADATA)item).BitControl & BitArchivu) > 0 && typArchivu != Enums.ARCHIVETYPE.ARCHIVSTATUSU && typArchivu != Enums.ARCHIVETYPE.ARCHIVFAKTURACNI)
                                        {
                                            PoleOffsetu[j] = Offset;
                                            Offset += (int)Enums.ARCHIVEDATALENGTH.LEN_TIMER;
                                        }
                                        break;
                                    // Diagnostics take 8 bytes when SystemData reports ELCOR3 and
                                    // 3 otherwise. In ARCHIVFAKTURACNI they take 8 more when
                                    // Bit_ArchivObeDiagnostiky is set, for example 16 on ELCOR3.
                                    // That check requires the item to be a DIAGNOSTIKADATA.
                                    case Enums.TYP.DIAGNOSTIKA:
                                        if ((((VELICINADATA)item).BitControl & BitArchivu) > 0 && typArchivu != Enums.ARCHIVETYPE.ARCHIVSTATUSU && typArchivu != Enums.ARCHIVETYPE.OKAMZITEHODNOTY)
                                        {
                                            PoleOffsetu[j] = Offset;
                                            Offset += treeStructure.SystemData.Umi_ELCOR3 ? 8 : 3;
                                            if (typArchivu == Enums.ARCHIVETYPE.ARCHIVFAKTURACNI)
                                            {
                                                Offset += ((DIAGNOSTIKADATA)item).Bit_ArchivObeDiagnostiky ? 8 : 0;
                                            }
                                        }
                                        break;
                                }
                            }
                        }
                    }
                    //vytvori jednotlive sloupce pro tabulky pro Velicins
                    for (int g = 0, sortOrder = 0; g < treeStructure.StrktParametru.ZpetneOdkazy.Odkazy.Length; g++)
                    {
                        // Second pass, column creation. On ELCOR3, except in the settings, gas
                        // composition and status archives, g walks display positions and sortOrder
                        // takes the back-reference index listed at that position in
                        // PolePoradiZobrazeni. Otherwise sortOrder is g and columns follow storage
                        // order. PolePoradiZobrazeni needs at least as many entries as Odkazy, and
                        // each Poradi must be a valid Odkazy index, or indexing throws.
                        if (treeStructure.ConstParam.Umi_ELCOR3 &&
                            typArchivu != Enums.ARCHIVETYPE.ARCHIVNASTAVENI &&
                            typArchivu != Enums.ARCHIVETYPE.ARCHIVSLOZENIPLYNU &&
                            typArchivu != Enums.ARCHIVETYPE.ARCHIVSTATUSU)
                        {
                            // For example, if position 0 holds Poradi 3, the first quantity
                            // columns are those of Odkazy[3], and they take PoleOffsetu[3], the
                            // offset computed for that entry in storage order. Display order
                            // changes column order, not byte positions.
                            sortOrder = treeStructure.StrktParametru.PoradiZobrazeni.PolePoradiZobrazeni[g].Poradi;
                        }
                        else { sortOrder = g; }

                        // Uses the same Typ and Cislo match as the first pass, now against the
                        // entry chosen by sortOrder.
                        foreach (OBJEKTCISLODATA item in treeStructure.ListOfVeliciny())
                        {
                            if (item.Attrib.MajiArchivniNeboOkamzitouHodnotu
                                && treeStructure.StrktParametru.ZpetneOdkazy.Odkazy[sortOrder].Typ == item.Typ
                                && treeStructure.StrktParametru.ZpetneOdkazy.Odkazy[sortOrder].Cislo == item.Cislo)
                            {
                                // Repeats the first pass's grouping of types. Besides adding
                                // columns, each case advances i by the field lengths, and the bit
                                // sections later use the resulting i as their byte offset.
                                switch (item.Typ)
                                {
                                    // These types get no columns in this section.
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
                                    // In instantaneous-value records, analogs only advance i by
                                    // LEN_ANALOG_STATUS and get no column here. Other archives get
                                    // one typPole column at the entry's precomputed offset.
                                    case Enums.TYP.ANALOG:
                                    case Enums.TYP.ANALOGVYSTUP:
                                    case Enums.TYP.ANALOGINT:
                                        if ((((VELICINADATA)item).BitControl & BitArchivu) > 0 && typArchivu != Enums.ARCHIVETYPE.ARCHIVNASTAVENI && typArchivu != Enums.ARCHIVETYPE.ARCHIVSTATUSU &&
                                            typArchivu != Enums.ARCHIVETYPE.ARCHIVFAKTURACNI)
                                        {
                                            if (typArchivu == Enums.ARCHIVETYPE.OKAMZITEHODNOTY)
                                            {
                                                i += (int)Enums.ARCHIVEDATALENGTH.LEN_ANALOG_STATUS;
                                            }
                                            else
                                            {
                                                Columns.Add(new ArchiveColumn(DejNazevVDatabazi(item), typPole, item, PoleOffsetu[sortOrder], 0, -1));
                                                i += (int)Enums.ARCHIVEDATALENGTH.LEN_ANALOG;
                                            }
                                        }
                                        break;
                                    // Same pattern as the analog group, with the ANALOGINT
                                    // lengths.
                                    case Enums.TYP.ANALOGINTDOUBLE:
                                        if ((((VELICINADATA)item).BitControl & BitArchivu) > 0 && typArchivu != Enums.ARCHIVETYPE.ARCHIVNASTAVENI && typArchivu != Enums.ARCHIVETYPE.ARCHIVSTATUSU &&
                                            typArchivu != Enums.ARCHIVETYPE.ARCHIVFAKTURACNI)
                                        {
                                            if (typArchivu == Enums.ARCHIVETYPE.OKAMZITEHODNOTY)
                                            {
                                                i += (int)Enums.ARCHIVEDATALENGTH.LEN_ANALOGINT_STATUS;
                                            }
                                            else
                                            {
                                                Columns.Add(new ArchiveColumn(DejNazevVDatabazi(item), typPole, item, PoleOffsetu[sortOrder], 0, -1));
                                                i += (int)Enums.ARCHIVEDATALENGTH.LEN_ANALOGINT;
                                            }
                                        }
                                        break;
                                    // One typPole column per selected statistical analog,
                                    // advancing i by LEN_ANALOG.
                                    case Enums.TYP.ANALOGSTAT:
                                        if ((((VELICINADATA)item).BitControl & BitArchivu) > 0 && typArchivu != Enums.ARCHIVETYPE.ARCHIVNASTAVENI && typArchivu != Enums.ARCHIVETYPE.ARCHIVSTATUSU &&
                                            typArchivu != Enums.ARCHIVETYPE.ARCHIVFAKTURACNI)
                                        {
                                            Columns.Add(new ArchiveColumn(DejNazevVDatabazi(item), typPole, item, PoleOffsetu[sortOrder], 0, -1));
                                            i += (int)Enums.ARCHIVEDATALENGTH.LEN_ANALOG;
                                        }
                                        break;
                                    // A value column and a DateTime column prefixed T_ share one
                                    // offset, and st keeps the name for both.
                                    case Enums.TYP.ANALOGTIMESTAT:
                                        if ((((VELICINADATA)item).BitControl & BitArchivu) > 0 && typArchivu != Enums.ARCHIVETYPE.ARCHIVNASTAVENI && typArchivu != Enums.ARCHIVETYPE.ARCHIVSTATUSU &&
                                            typArchivu != Enums.ARCHIVETYPE.ARCHIVFAKTURACNI)
                                        {
                                            st = DejNazevVDatabazi(item);
                                            Columns.Add(new ArchiveColumn(st, typPole, item, PoleOffsetu[sortOrder], 0, -1));
                                            Columns.Add(new ArchiveColumn("T_" + st, Type.GetType("System.DateTime"), item, PoleOffsetu[sortOrder], 0, -1));
                                            i += (int)Enums.ARCHIVEDATALENGTH.LEN_ANALOGTIMESTAT;
                                        }
                                        break;
                                    // st is computed before the checks because the value column,
                                    // its optional D_ column and any metrological column all reuse
                                    // the same name.
                                    case Enums.TYP.CITAC:
                                    case Enums.TYP.CITACNAHR:
                                    case Enums.TYP.IMPULSVYSTUP:
                                    case Enums.TYP.CITACINT:
                                        st = DejNazevVDatabazi(item);
                                        if ((((VELICINADATA)item).BitControl & BitArchivu) > 0 && typArchivu != Enums.ARCHIVETYPE.ARCHIVSTATUSU && typArchivu != Enums.ARCHIVETYPE.OKAMZITEHODNOTY)
                                        {
                                            Columns.Add(new ArchiveColumn(st, typPole, item, PoleOffsetu[sortOrder], 0, -1));
                                            // WithDifference adds a D_ column with the value's
                                            // type and offset; it adds no bytes to i.
                                            if (WithDifference)
                                            {
                                                Columns.Add(new ArchiveColumn("D_" + st, typPole, item, PoleOffsetu[sortOrder], 0, -1));
                                            }
                                            i += (int)Enums.ARCHIVEDATALENGTH.LEN_CITAC;
                                        }
                                        // Mirrors the first pass's choice between the older and
                                        // the newer metrological rule.
                                        if (treeStructure.ConstParam.Umi_NovyArchNastSlozeniPlynu == 0)
                                        {
                                            // The metrological column has the same name and
                                            // precomputed offset as the value column and advances
                                            // i by LEN_METROLOG.
                                            if (typArchivu == Enums.ARCHIVETYPE.ARCHIVNASTAVENI && (item.Typ == Enums.TYP.CITAC || item.Typ == Enums.TYP.CITACNAHR) && ((VELICINADATA)item).Bit_VelicinaMetrolog)
                                            {
                                                Columns.Add(new ArchiveColumn(st, typPole, item, PoleOffsetu[sortOrder], 0, -1));
                                                i += (int)Enums.ARCHIVEDATALENGTH.LEN_METROLOG;
                                            }
                                            if (typArchivu == Enums.ARCHIVETYPE.ARCHIVSTATUSU && item.Typ == Enums.TYP.CITAC && ((VELICINADATA)item).Bit_VelicinaMetrolog)
                                            {
                                                Columns.Add(new ArchiveColumn(st, typPole, item, PoleOffsetu[sortOrder], 0, -1));
                                                i += (int)Enums.ARCHIVEDATALENGTH.LEN_METROLOG;
                                            }
                                        }
                                        else
                                        {
                                            switch (typArchivu)
                                            {
                                                case Enums.ARCHIVETYPE.ARCHIVNASTAVENI:
                                                case Enums.ARCHIVETYPE.ARCHIVSTATUSU:
                                                case Enums.ARCHIVETYPE.ARCHIVSLOZENIPLYNU:
                                                    if (item.Typ == Enums.TYP.CITAC && ((VELICINADATA)item).Bit_VelicinaMetrolog)
                                                    {
                                                        Columns.Add(new ArchiveColumn(st, typPole, item, PoleOffsetu[sortOrder], 0, -1));
                                                        i += (int)Enums.ARCHIVEDATALENGTH.LEN_METROLOG;
                                                    }
                                                    break;
                                            }
                                        }
                                        break;
                                    // Statistical counters get a value column and a T_ DateTime
                                    // column. i grows by the same length formula as in the first
                                    // pass, including the extra byte for HODINOVA items in
                                    // ARCHIVMESICNI.
                                    case Enums.TYP.CITACSTAT:
                                    case Enums.TYP.CITACPREPSTAT:
                                    case Enums.TYP.CITACSTATDOUBLE:
                                        if ((((VELICINADATA)item).BitControl & BitArchivu) > 0 && typArchivu != Enums.ARCHIVETYPE.ARCHIVNASTAVENI && typArchivu != Enums.ARCHIVETYPE.ARCHIVSTATUSU
                                            && typArchivu != Enums.ARCHIVETYPE.OKAMZITEHODNOTY)
                                        {
                                            st = DejNazevVDatabazi(item);
                                            Columns.Add(new ArchiveColumn(st, typPole, item, PoleOffsetu[sortOrder], 0, -1));
                                            Columns.Add(new ArchiveColumn("T_" + st, Type.GetType("System.DateTime"), item, PoleOffsetu[sortOrder], 0, -1));
                                            if (item.Typ == Enums.TYP.CITACSTAT)
                                            {
                                                i += (int)Enums.ARCHIVEDATALENGTH.LEN_CITACSTAT + ((((CITACSTATDATA)item).HodDenSpotreba == Enums.HodDenSpotreba.HODINOVA && typArchivu == Enums.ARCHIVETYPE.ARCHIVMESICNI) ? 1 : 0);
                                            }
                                            else
                                            {
                                                i += (int)Enums.ARCHIVEDATALENGTH.LEN_CITACSTATDOUBLE + ((((CITACSTATDATA)item).HodDenSpotreba == Enums.HodDenSpotreba.HODINOVA && typArchivu == Enums.ARCHIVETYPE.ARCHIVMESICNI) ? 1 : 0);
                                            }
                                        }
                                        break;
                                    // Double-sized counters get a value column, an optional D_
                                    // column, and metrological columns under the same type and
                                    // archive rules as the first pass, all named st.
                                    case Enums.TYP.CITACPREP:
                                    case Enums.TYP.CITACPREPNAHR:
                                    case Enums.TYP.CITACKOR:
                                    case Enums.TYP.CITACDOUBLE:
                                    case Enums.TYP.CITACNAHRDOUBLE:
                                        st = DejNazevVDatabazi(item);
                                        if ((((VELICINADATA)item).BitControl & BitArchivu) > 0 && typArchivu != Enums.ARCHIVETYPE.ARCHIVSTATUSU
                                            && typArchivu != Enums.ARCHIVETYPE.OKAMZITEHODNOTY)
                                        {
                                            Columns.Add(new ArchiveColumn(st, typPole, item, PoleOffsetu[sortOrder], 0, -1));
                                            if (WithDifference)
                                            {
                                                Columns.Add(new ArchiveColumn("D_" + st, typPole, item, PoleOffsetu[sortOrder], 0, -1));
                                            }
                                            i += (int)Enums.ARCHIVEDATALENGTH.LEN_DOUBLE;
                                        }
                                        if (treeStructure.ConstParam.Umi_NovyArchNastSlozeniPlynu == 0)
                                        {
                                            //v archivu nastaveni se muzou objevit metrologicke chyby
                                            if (typArchivu == Enums.ARCHIVETYPE.ARCHIVNASTAVENI && ((item.Typ == Enums.TYP.CITACDOUBLE) || (item.Typ == Enums.TYP.CITACPREP) || (item.Typ == Enums.TYP.CITACNAHRDOUBLE) || (item.Typ == Enums.TYP.CITACPREPNAHR)) && ((VELICINADATA)item).Bit_VelicinaMetrolog)
                                            {
                                                Columns.Add(new ArchiveColumn(st, typPole, item, PoleOffsetu[sortOrder], 0, -1));
                                                i += (int)Enums.ARCHIVEDATALENGTH.LEN_METROLOG;
                                            }
                                            if (typArchivu == Enums.ARCHIVETYPE.ARCHIVSTATUSU && (item.Typ == Enums.TYP.CITACDOUBLE || item.Typ == Enums.TYP.CITACPREP) && ((VELICINADATA)item).Bit_VelicinaMetrolog)
                                            {
                                                Columns.Add(new ArchiveColumn(st, typPole, item, PoleOffsetu[sortOrder], 0, -1));
                                                i += (int)Enums.ARCHIVEDATALENGTH.LEN_METROLOG;
                                            }
                                        }
                                        else
                                        {
                                            switch (typArchivu)
                                            {
                                                case Enums.ARCHIVETYPE.ARCHIVNASTAVENI:
                                                case Enums.ARCHIVETYPE.ARCHIVSTATUSU:
                                                case Enums.ARCHIVETYPE.ARCHIVSLOZENIPLYNU:
                                                    if ((item.Typ == Enums.TYP.CITACDOUBLE || item.Typ == Enums.TYP.CITACPREP) && ((VELICINADATA)item).Bit_VelicinaMetrolog)
                                                    {
                                                        Columns.Add(new ArchiveColumn(st, typPole, item, PoleOffsetu[sortOrder], 0, -1));
                                                        i += (int)Enums.ARCHIVEDATALENGTH.LEN_METROLOG;
                                                    }
                                                    break;
                                            }
                                        }
                                        break;
                                    // Tariff counters get one column and no difference or
                                    // metrological column.
                                    case Enums.TYP.CITACTARIF:
                                        if ((((VELICINADATA)item).BitControl & BitArchivu) > 0 && typArchivu != Enums.ARCHIVETYPE.ARCHIVSTATUSU && typArchivu != Enums.ARCHIVETYPE.OKAMZITEHODNOTY)
                                        {
                                            Columns.Add(new ArchiveColumn(DejNazevVDatabazi(item), typPole, item, PoleOffsetu[sortOrder], 0, -1));
                                            i += (int)Enums.ARCHIVEDATALENGTH.LEN_CITAC;
                                        }
                                        break;
                                    // Difference counters get one column; i grows by LEN_CITAC,
                                    // plus LEN_TYPCITACFAULT under the same condition as in the
                                    // first pass.
                                    case Enums.TYP.CITACROZDIL:
                                    case Enums.TYP.CITACPREPROZDIL:
                                        if ((((VELICINADATA)item).BitControl & BitArchivu) > 0 && typArchivu != Enums.ARCHIVETYPE.ARCHIVSTATUSU && typArchivu != Enums.ARCHIVETYPE.OKAMZITEHODNOTY
                                            && typArchivu != Enums.ARCHIVETYPE.ARCHIVFAKTURACNI)
                                        {
                                            Columns.Add(new ArchiveColumn(DejNazevVDatabazi(item), typPole, item, PoleOffsetu[sortOrder], 0, -1));
                                            //U DN80 C4 se zapisuje navic typ bezecneho citace = Enums.ARCHIVEDATALENGTH.LEN_TYPCITACFAULT
                                            i += (int)Enums.ARCHIVEDATALENGTH.LEN_CITAC + ((treeStructure.ConstParam.UmiCitaceDouble || ((VELICINADATA)item).Bit_NovyCitacRozdil) ? (int)Enums.ARCHIVEDATALENGTH.LEN_TYPCITACFAULT : 0); //delka pro citac je vpodstate ruzna , takhle je aspon jenom 4byte
                                        }
                                        break;
                                    // Adds a value column, then, for ELCOR3 metrological ENERGIE
                                    // items in the settings, status and gas composition archives,
                                    // a second column with the same name.
                                    case Enums.TYP.CITACPREPTARIF:
                                    case Enums.TYP.ENERGIE:
                                    case Enums.TYP.ENERGIENAHR:
                                    case Enums.TYP.CITACTARIFDOUBLE:
                                        st = DejNazevVDatabazi(item);
                                        if ((((VELICINADATA)item).BitControl & BitArchivu) > 0 && typArchivu != Enums.ARCHIVETYPE.ARCHIVSTATUSU && typArchivu != Enums.ARCHIVETYPE.OKAMZITEHODNOTY)
                                        {
                                            Columns.Add(new ArchiveColumn(st, typPole, item, PoleOffsetu[sortOrder], 0, -1));
                                            i += (int)Enums.ARCHIVEDATALENGTH.LEN_DOUBLE;
                                        }
                                        switch (typArchivu)
                                        {
                                            case Enums.ARCHIVETYPE.ARCHIVNASTAVENI:
                                            case Enums.ARCHIVETYPE.ARCHIVSTATUSU:
                                            case Enums.ARCHIVETYPE.ARCHIVSLOZENIPLYNU:
                                                if (treeStructure.ConstParam.Umi_ELCOR3 && item.Typ == Enums.TYP.ENERGIE && ((VELICINADATA)item).Bit_VelicinaMetrolog)
                                                {
                                                    Columns.Add(new ArchiveColumn(st, typPole, item, PoleOffsetu[sortOrder], 0, -1));
                                                    i += (int)Enums.ARCHIVEDATALENGTH.LEN_METROLOG;
                                                }
                                                break;
                                        }
                                        break;
                                    // Statistical flow gets one column; this pass skips
                                    // instantaneous-value records.
                                    case Enums.TYP.PRUTOKSTAT:
                                        if ((((VELICINADATA)item).BitControl & BitArchivu) > 0 && typArchivu != Enums.ARCHIVETYPE.ARCHIVNASTAVENI && typArchivu != Enums.ARCHIVETYPE.ARCHIVSTATUSU
                                            && typArchivu != Enums.ARCHIVETYPE.ARCHIVFAKTURACNI && typArchivu != Enums.ARCHIVETYPE.OKAMZITEHODNOTY)
                                        {
                                            Columns.Add(new ArchiveColumn(DejNazevVDatabazi(item), typPole, item, PoleOffsetu[sortOrder], 0, -1));
                                            i += (int)Enums.ARCHIVEDATALENGTH.LEN_PRUTOKSTAT;
                                        }
                                        break;
                                    // Timed flow statistics get value and T_ DateTime columns at
                                    // one offset.
                                    case Enums.TYP.PRUTOKTIMESTAT:
                                        if ((((VELICINADATA)item).BitControl & BitArchivu) > 0 && typArchivu != Enums.ARCHIVETYPE.ARCHIVNASTAVENI && typArchivu != Enums.ARCHIVETYPE.ARCHIVSTATUSU
                                            && typArchivu != Enums.ARCHIVETYPE.OKAMZITEHODNOTY)
                                        {
                                            st = DejNazevVDatabazi(item);
                                            Columns.Add(new ArchiveColumn(st, typPole, item, PoleOffsetu[sortOrder], 0, -1));
                                            Columns.Add(new ArchiveColumn("T_" + st, Type.GetType("System.DateTime"), item, PoleOffsetu[sortOrder], 0, -1));
                                            i += (int)Enums.ARCHIVEDATALENGTH.LEN_PRUTOKTIMESTAT;
                                        }
                                        break;
                                    // As with analogs, instantaneous-value records only advance i
                                    // by LEN_PRUTOK_STATUS; other archives get one column.
                                    case Enums.TYP.PRUTOK:
                                    case Enums.TYP.PRUTOKPREP:
                                    case Enums.TYP.KOEFPREP:
                                    case Enums.TYP.KOMPRES:
                                    case Enums.TYP.KOMPRES_Z:
                                    case Enums.TYP.KOMPRES_ZB:
                                    case Enums.TYP.VYHREVNOST:
                                    case Enums.TYP.PRUTOKKOR:
                                    case Enums.TYP.HUSTOTA:
                                        if ((((VELICINADATA)item).BitControl & BitArchivu) > 0 && typArchivu != Enums.ARCHIVETYPE.ARCHIVSTATUSU
                                            && typArchivu != Enums.ARCHIVETYPE.ARCHIVFAKTURACNI)
                                        {
                                            if (typArchivu == Enums.ARCHIVETYPE.OKAMZITEHODNOTY)
                                            {
                                                i += (int)Enums.ARCHIVEDATALENGTH.LEN_PRUTOK_STATUS;
                                            }
                                            else
                                            {
                                                Columns.Add(new ArchiveColumn(DejNazevVDatabazi(item), typPole, item, PoleOffsetu[sortOrder], 0, -1));
                                                i += (int)Enums.ARCHIVEDATALENGTH.LEN_PRUTOK;
                                            }
                                        }
                                        break;
                                    // One column per selected OKNOTARIF, with i growing by
                                    // LEN_OKNOTARIF.
                                    case Enums.TYP.OKNOTARIF:
                                        if ((((VELICINADATA)item).BitControl & BitArchivu) > 0 && typArchivu != Enums.ARCHIVETYPE.ARCHIVSTATUSU && typArchivu != Enums.ARCHIVETYPE.OKAMZITEHODNOTY)
                                        {
                                            Columns.Add(new ArchiveColumn(DejNazevVDatabazi(item), typPole, item, PoleOffsetu[sortOrder], 0, -1));
                                            i += (int)Enums.ARCHIVEDATALENGTH.LEN_OKNOTARIF;
                                        }
                                        break;
                                    // One column per selected timer, with i growing by LEN_TIMER.
                                    case Enums.TYP.TIMER:
                                        if ((((VELICINADATA)item).BitControl & BitArchivu) > 0 && typArchivu != Enums.ARCHIVETYPE.ARCHIVSTATUSU && typArchivu != Enums.ARCHIVETYPE.ARCHIVFAKTURACNI)
                                        {
                                            Columns.Add(new ArchiveColumn(DejNazevVDatabazi(item), typPole, item, PoleOffsetu[sortOrder], 0, -1));
                                            i += (int)Enums.ARCHIVEDATALENGTH.LEN_TIMER;
                                        }
                                        break;
                                    // Diagnostics always get a UInt64 column whatever typPole is,
                                    // and i grows by 8 or 3 depending on SystemData.Umi_ELCOR3.
                                    case Enums.TYP.DIAGNOSTIKA:
                                        if ((((VELICINADATA)item).BitControl & BitArchivu) > 0 && typArchivu != Enums.ARCHIVETYPE.ARCHIVSTATUSU && typArchivu != Enums.ARCHIVETYPE.OKAMZITEHODNOTY)
                                        {
                                            Columns.Add(new ArchiveColumn(DejNazevVDatabazi(item), Type.GetType("System.UInt64"), item, PoleOffsetu[sortOrder], 0, -1));
                                            i += treeStructure.SystemData.Umi_ELCOR3 ? 8 : 3;
                                            // In ARCHIVFAKTURACNI an Actual_ column is added when
                                            // Bit_ArchivObeDiagnostiky is set, advancing i by 8. A
                                            // Reason string column tied to SystemData at offset 0
                                            // is added when UmiDlmsFakturacniArchiv is set, once
                                            // for each selected diagnostics item.
                                            if (typArchivu == Enums.ARCHIVETYPE.ARCHIVFAKTURACNI)
                                            {
                                                if (((DIAGNOSTIKADATA)item).Bit_ArchivObeDiagnostiky)
                                                {
                                                    Columns.Add(new ArchiveColumn("Actual_" + DejNazevVDatabazi(item), Type.GetType("System.UInt64"), item, PoleOffsetu[sortOrder], 0, -1));
                                                    i += 8;
                                                }
                                                if (treeStructure.ConstParam.UmiDlmsFakturacniArchiv)
                                                {
                                                    Columns.Add(new ArchiveColumn("Reason", Type.GetType("System.String"), treeStructure.SystemData, 0, 0, -1));
                                                }
                                            }
                                        }
                                        break;
                                }
                            }
                        }
                    }
                }
                //vytvori sloupce pro hodnoty maskovacich bitu pro alarmy a chyby
                if (Enums.In(typArchivu, Enums.ARCHIVETYPE.ARCHIVBINARNI, Enums.ARCHIVETYPE.ARCHIVDATOVY, Enums.ARCHIVETYPE.OKAMZITEHODNOTY))
                {
                    // ByteOffsety gives each selected binary entry a running index in storage
                    // order. The int named PoleOffsetu here is a counter, separate from the offset
                    // array of the quantity section.
                    int[] ByteOffsety = new Int32[treeStructure.StrktParametru.ZpetneOdkazy.Odkazy.Length];
                    int PoleOffsetu = 0;
                    // First bit pass over the back-references, again matching items by Typ and
                    // Cislo.
                    for (int j = 0; j < treeStructure.StrktParametru.ZpetneOdkazy.Odkazy.Length; j++)
                    {
                        foreach (OBJEKTCISLODATA item in treeStructure.ListOfVeliciny())
                        {
                            if (item.Attrib.MajiArchivniNeboOkamzitouHodnotu && treeStructure.StrktParametru.ZpetneOdkazy.Odkazy[j].Typ == item.Typ && treeStructure.StrktParametru.ZpetneOdkazy.Odkazy[j].Cislo == item.Cislo)
                            {
                                switch (item.Typ)
                                {
                                    case Enums.TYP.BINSTAV:
                                    case Enums.TYP.OKNO:
                                    case Enums.TYP.BINARVYSTUP:
                                    case Enums.TYP.BINARINT:
                                    case Enums.TYP.CHYBAZARIZENI:
                                    case Enums.TYP.SUMAALARMU:
                                    case Enums.TYP.SUMAVOLANI:
                                    case Enums.TYP.SETPOINT:
                                        // For ARCHIVDATOVY the mask is BitArchivu shifted left by
                                        // one, so the next bit up is tested: with BitArchivu 4,
                                        // the test uses 8. The other two archive types use
                                        // BitArchivu unchanged.
                                        if ((((VELICINADATA)item).BitControl & (BitArchivu << (typArchivu == Enums.ARCHIVETYPE.ARCHIVDATOVY ? 1 : 0))) > 0)
                                        {
                                            // For example, if only Odkazy[0] and Odkazy[2] are
                                            // selected binary entries, they receive indices 0 and
                                            // 1.
                                            ByteOffsety[j] = PoleOffsetu;
                                            PoleOffsetu++;
                                        }
                                        break;
                                }
                            }
                        }
                    }

                    // From here bitPos counts the binary columns added below, before alignment.
                    bitPos = 0;
                    for (int j = 0, sortOrder = 0; j < treeStructure.StrktParametru.ZpetneOdkazy.Odkazy.Length; j++)
                    {
                        // Columns follow display order on ELCOR3, except in the binary archive,
                        // which keeps storage order so its column order matches the indices
                        // assigned above.
                        if (treeStructure.ConstParam.Umi_ELCOR3 && typArchivu != Enums.ARCHIVETYPE.ARCHIVBINARNI)
                        {
                            sortOrder = treeStructure.StrktParametru.PoradiZobrazeni.PolePoradiZobrazeni[j].Poradi;
                        }
                        else { sortOrder = j; }
                        foreach (OBJEKTCISLODATA item in treeStructure.ListOfVeliciny())
                        {
                            if (item.Attrib.MajiArchivniNeboOkamzitouHodnotu && treeStructure.StrktParametru.ZpetneOdkazy.Odkazy[sortOrder].Typ == item.Typ && treeStructure.StrktParametru.ZpetneOdkazy.Odkazy[sortOrder].Cislo == item.Cislo)
                            {
                                switch (item.Typ)
                                {
                                    case Enums.TYP.BINSTAV:
                                    case Enums.TYP.OKNO:
                                    case Enums.TYP.BINARVYSTUP:
                                    case Enums.TYP.BINARINT:
                                    case Enums.TYP.CHYBAZARIZENI:
                                    case Enums.TYP.SUMAALARMU:
                                    case Enums.TYP.SUMAVOLANI:
                                    case Enums.TYP.SETPOINT:
                                        if ((((VELICINADATA)item).BitControl & (BitArchivu << (typArchivu == Enums.ARCHIVETYPE.ARCHIVDATOVY ? 1 : 0))) > 0)
                                        {
                                            // Each binary column is Boolean and placed at byte i,
                                            // where the quantity section left it; that is 0 for
                                            // the binary archive, which skips that section. The
                                            // entry's index from the first bit pass goes in as the
                                            // fifth argument, while bitPos only counts the
                                            // columns.
                                            Columns.Add(new ArchiveColumn(DejNazevVDatabazi(item), Type.GetType("System.Boolean"), item, i, ByteOffsety[sortOrder], -1));
                                            bitPos++;
                                        }
                                        break;
                                }
                            }
                        }
                    }

                    // Rounds bitPos up to a multiple of 8 so the flag columns start on a byte
                    // boundary: 0 stays 0, 5 becomes 8, 8 stays 8, and 9 becomes 16.
                    bitPos = (bitPos + 7) / 8 * 8; //zarovname nasobek 8 netreba davat na sudy radek dava se nasobek 8 urcuje redovani

                    // The system's E_ and W_ pair is added when the system's BitControl matches
                    // the same mask, and always in instantaneous-value records.
                    if ((treeStructure.SystemData.BitControl & (BitArchivu << (typArchivu == Enums.ARCHIVETYPE.ARCHIVDATOVY ? 1 : 0))) > 0 || typArchivu == Enums.ARCHIVETYPE.OKAMZITEHODNOTY)
                    {
                        if (treeStructure.ConstParam.Umi_ELCOR3)
                        {
                            // On ELCOR3 the label is the DSPristroj resource in the system's
                            // culture; otherwise it is the system's name.
                            st = ResourceString.GetString("DSPristroj", treeStructure.SystemData.GetCultureInfo());
                        }
                        else
                        {
                            st = treeStructure.SystemData.Nazev;
                        }
                        // Labels longer than 23 characters are cut to 23, and shorter ones pass
                        // unchanged because of Math.Min. A null name would throw here.
                        st = st.Substring(0, Math.Min(st.Length, 23));
                        // Post-increment gives E_ the aligned bitPos and W_ the next one, for
                        // example 8 and 9, leaving bitPos at 10.
                        Columns.Add(new ArchiveColumn("E_" + st, Type.GetType("System.Boolean"), treeStructure.SystemData, i, bitPos++, -1));
                        Columns.Add(new ArchiveColumn("W_" + st, Type.GetType("System.Boolean"), treeStructure.SystemData, i, bitPos++, -1));
                    }

                    // Each device of a listed type that matches the mask, or any listed device in
                    // instantaneous-value records, gets an E_ and a C_ column on the next two bit
                    // positions. Devices of unlisted types get none.
                    foreach (ZARIZENIDATA zarizeni in treeStructure.ListOfZarizeni())
                    {
                        switch (zarizeni.Typ)
                        {
                            //pro DN80 je to misto casti wrapperu , kvuli archivum nastaveni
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
                            case Enums.TYP.DIFTLAKELGAS: //puvodne nemel , do 4.99 je to prop.definovano wrapperem
                            //pro DN100 hledej ...-TLAKELGAS... zakazuje se cit u tech , ktere typ zarizeni urcuje a jim to jde
                            case Enums.TYP.AI7A:
                            case Enums.TYP.TLAKELGAS:
                            case Enums.TYP.TEPLOTAELGAS:
                            case Enums.TYP.AI7:
                            case Enums.TYP.DIO8:
                            case Enums.TYP.AO2:
                            case Enums.TYP.CTECKAVSTUPU:
                            case Enums.TYP.PRISTROJMODBUS: //6.99 , tam jens E , E je tam na prvnim miste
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

                                // Uses the same mask rule as the system flags, including the
                                // ARCHIVDATOVY shift.
                                if ((zarizeni.BitControl & (BitArchivu << (typArchivu == Enums.ARCHIVETYPE.ARCHIVDATOVY ? 1 : 0))) > 0 || typArchivu == Enums.ARCHIVETYPE.OKAMZITEHODNOTY)
                                {
                                    st = zarizeni.Nazev;
                                    // Device names are cut to at most 100 characters, unlike the
                                    // 23-character limit for the system label.
                                    st = st.Substring(0, Math.Min(st.Length, 100));
                                    // Continuing the example, the first matching device gets bits
                                    // 10 and 11, and the next one 12 and 13.
                                    Columns.Add(new ArchiveColumn("E_" + st, Type.GetType("System.Boolean"), zarizeni, i, bitPos++, -1));
                                    Columns.Add(new ArchiveColumn("C_" + st, Type.GetType("System.Boolean"), zarizeni, i, bitPos++, -1));
                                }
                                break;
                        }
                    }
                }
                //vytvori sloupce pro cidla stavu
                if (typArchivu == Enums.ARCHIVETYPE.ARCHIVBINARNI)
                {
                    // For the binary archive only, each KODVSTUPU object that matches the mask
                    // gets a String column at byte i on the next bit position, after all device
                    // flags. The foreach converts each result to KODVSTUPUDATA, so every object of
                    // that type must be one.
                    foreach (KODVSTUPUDATA item in treeStructure.ListOfAll(t => { return t.Typ == Enums.TYP.KODVSTUPU; }))
                    {
                        // Because this block runs only for ARCHIVBINARNI, the shift is by zero and
                        // the test is plain BitArchivu.
                        if ((item.BitControl & (BitArchivu << (typArchivu == Enums.ARCHIVETYPE.ARCHIVDATOVY ? 1 : 0))) > 0)
                        {
                            Columns.Add(new ArchiveColumn(DejNazevVDatabazi(item), Type.GetType("System.String"), item, i, bitPos++, -1));
                        }
                    }
                }
            }
        }
        #endregion
    }
}
