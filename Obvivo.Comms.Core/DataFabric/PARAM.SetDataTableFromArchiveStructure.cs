/*
 * Converts in-memory archive structures into DataTables, decodes single archive fields from binary
 * streams and writes formatted values into archive rows. Both table builders copy the column
 * definitions first, then add one empty row per source row and fill only the cells whose value is
 * present, non-null and of the column's exact type. Every other cell keeps DBNull. TestVetyArchivu
 * and GetArchivDateTime read from a shared MemoryStream. TestVetyArchivu puts the stream back at
 * the record start before it returns, so a caller can go on to parse that same record.
 */
using System;
using System.Data;
using System.IO;
using System.Linq;
using Obvivo.Comms.Core.Drivers;

namespace Obvivo.Comms.Core.DataFabric
{
    public partial class PARAM
    {
        /// <summary>
        /// Slouzi k nastaveni Datatable z daneho archivu archivStructure
        /// </summary>
        public static DataTable SetDataTableFromArchiveStructure(ArchiveStructure archiveStructure)
        {
            DataTable dT = new DataTable();
            // The table name is the archive type's enum name, so each archive type yields a
            // distinctly named table.
            dT.TableName = archiveStructure.typArchive.ToString();

            for (int col = 0; col < archiveStructure.Columns.Count; col++)
            {

                // Diagnostic columns are always typed as string, whatever the source DataType,
                // because their cells receive hexadecimal text instead of the raw number.
                if (archiveStructure.Columns[col].Tag is DIAGNOSTIKADATA)
                {
                    dT.Columns.Add(archiveStructure.Columns[col].ColumnName, Type.GetType("System.String"));
                }
                else
                {
                    dT.Columns.Add(archiveStructure.Columns[col].ColumnName, archiveStructure.Columns[col].DataType);
                }

                
            }

            for (int row = 0; row < archiveStructure.Rows.Count; row++)
            {
                // The row is appended before any cell is filled, so dT.Rows[row] always lines up
                // with the source row index.
                dT.Rows.Add(dT.NewRow());

                for (int col = 0; col < archiveStructure.Columns.Count; col++)
                {
                    // Source rows may hold fewer values than there are columns; the missing
                    // trailing cells stay DBNull.
                    if (archiveStructure.Rows[row].Values.Count > col)
                    {
                        if (archiveStructure.Rows[row].Values[col] != null)
                        {
                            if (archiveStructure.Columns[col].Tag is DIAGNOSTIKADATA)
                            {
                                // A uint first gets the six-digit hex form. Because uint is
                                // UInt32, the next test also matches, and for status archives or
                                // ELCOR3 systems that text is replaced by the split form.
                                if (archiveStructure.Rows[row].Values[col] is uint)
                                {
                                    dT.Rows[row][col] = String.Format("{0:X6}", (uint)(archiveStructure.Rows[row].Values[col]));
                                }

                                if (archiveStructure.Rows[row].Values[col] is UInt32
                                    || archiveStructure.Rows[row].Values[col] is UInt64)
                                {
                                    if (archiveStructure.typArchive == Enums.ARCHIVETYPE.ARCHIVSTATUSU 
                                        || archiveStructure.treeStructure.SystemData.Umi_ELCOR3)
                                    {
                                        // Prints the high and low 32 bits as two eight-digit hex
                                        // groups; for example 0x0000000100000002 becomes "00000001
                                        // 00000002". A UInt64 outside this condition leaves the
                                        // cell DBNull.
                                        dT.Rows[row][col] = String.Format("{0:X8} {1:X8}", Convert.ToUInt64(archiveStructure.Rows[row].Values[col]) >> 32, Convert.ToUInt64(archiveStructure.Rows[row].Values[col]) & 0xffffffff);
                                    }
                                }
                                else
                                {
                                    dT.Rows[row][col] = String.Format("{0:X6}", archiveStructure.Rows[row].Values[col]);
                                }
                            }
                            else
                            {
                                // The exact runtime type must match the column type. A boxed int
                                // in a double column is skipped rather than converted, leaving
                                // DBNull.
                                if (dT.Columns[col].DataType == archiveStructure.Rows[row].Values[col].GetType())
                                {
                                    dT.Rows[row][col] = archiveStructure.Rows[row].Values[col];
                                }                         
                            }
                        }                                                
                    }
                }
            }

            return dT;
        }

        /// <summary>
        /// Z predlozeneho archivStructure se nastavi pomocna (prostredni) Datatable pro setup archiv (v datech je to pouzito v tom 'ohromnem' prazdnem radku na prostredni casti stranky)
        /// </summary>
        public static DataTable SetDataTableFromArchiveStructure_SetupArchive_part(ArchiveStructure archiveStructure)
        {            
            DataTable dT = new DataTable();
            dT.Rows.Clear();
            dT.Columns.Clear();
            // Same copying rules as the main table, applied to SubColumns and SubRows with no
            // diagnostic hex handling.
            for (int col = 0; col < archiveStructure.SubColumns.Count; col++)
            {                
                dT.Columns.Add(archiveStructure.SubColumns[col].ColumnName, archiveStructure.SubColumns[col].DataType);
            }

            for (int row = 0; row < archiveStructure.SubRows.Count; row++)
            {
                dT.Rows.Add(dT.NewRow());

                for (int col = 0; col < archiveStructure.SubColumns.Count; col++)
                {
                    if (archiveStructure.SubRows[row].Values.Count > col)
                    {
                        if (archiveStructure.SubRows[row].Values[col] != null)
                        {
                            if (dT.Columns[col].DataType == archiveStructure.SubRows[row].Values[col].GetType())
                            {
                                dT.Rows[row][col] = archiveStructure.SubRows[row].Values[col];
                            }
                        }
                    }
                }
            }

            return dT;
        }

        /// <summary>
        /// Reads one double from the current reader position, advancing it 8 bytes. If the system's
        /// counter-truncation bit is set, the value is passed through UrezatCitac, then rounded to
        /// the quantity's Desetiny digits. Math.Round throws if that count is negative or above 15.
        /// </summary>
        public static double GetCitacDouble(VELICINAJEDNDESETINYDATA velicina, BinaryReader reader)
        {            
            if (velicina.OwnerTreeStructure.SystemData.Bit_UrezavatCitace)
            {
                return Math.Round(velicina.UrezatCitac(reader.ReadDouble()), (Int32)velicina.Desetiny);
            }
            else
            {
                return Math.Round(reader.ReadDouble(), (Int32)velicina.Desetiny);                
            }
        }

        public static void TestVetyArchivu(MemoryStream streamDT, Boolean UmiArchivyCRC, Int32 Delka, ref Boolean SpatneZrekontruovanyZaznam, ref Boolean SpatneCRCZaznamu)
        {
            // The reader is not disposed, because disposing a BinaryReader would close streamDT.
            BinaryReader reader = new BinaryReader(streamDT);            
            Int64 zacatZaznamu = streamDT.Position;
            byte[] peek10Bytes = reader.ReadBytes(10);
            // A record whose first ten bytes are all zero is flagged; a read cut short by the end
            // of the stream yields fewer bytes and is not flagged.
            SpatneZrekontruovanyZaznam = peek10Bytes.SequenceEqual(new byte[10]);
            if (Delka == -1)
            {
                // With Delka at -1, the length is taken from the UInt16 that follows the first ten
                // bytes, minus 2; for example a stored 50 gives 48.
                Delka = reader.ReadUInt16() - 2;
            }
            // Rewinds so the CRC check and later parsing start from the record's first byte.
            streamDT.Position = zacatZaznamu;

            SpatneCRCZaznamu = false;
            if (UmiArchivyCRC)
            {
                SpatneCRCZaznamu = !CRCCompute.PPPCheckCRC(streamDT, Delka);
                // Rewinds again after the CRC routine has consumed the stream, so on return the
                // position is always the record start.
                streamDT.Position = zacatZaznamu;
            }
        }
        public static Boolean GetArchivDateTime(MemoryStream streamDT, ref DateTime Cas)
        {
            try
            {
                DATETIMEFabric dateTimeFabric = new DATETIMEFabric(streamDT);
                Cas = dateTimeFabric.GetDateTime();
            }
            catch (Exception)
            {
                // On any parse failure the time falls back to the minimum constant, and the user
                // is asked whether to continue.
                Cas = Constants.MIN_TIME_VALUE;
                if (CallOnUserRequest(new MyProgressChangedEventArgs(Enums.TYPEMESSAGE.ERROR_YES_NO, Enums.TYPEERRORCOMMUNICATION.ERROR_DATE_TIME_IN_RECORD)) == EventReturn.No)
                {
                    // Only an explicit No stops the caller; any other answer returns true with the
                    // fallback time.
                    return false;//nepokracoval
                }
            }
            return true;
        }

        /// <summary>
        /// Stores either the raw double or a culture-formatted string in the row's value slot. In
        /// the table builders a string then survives only in a string-typed column.
        /// </summary>
        internal static void NastavHodnotuArchiveCell(ArchiveStructure.ArchiveRow row, int column, Object tag, double hodnotaDouble, bool floatDoubleToString,bool isDifference = false)
        {
            if (floatDoubleToString)
            {
                String format = "";

                if (isDifference)
                {
                    // Differences get thousands separators and no decimals; 1234.6 becomes "1,235"
                    // under an English culture.
                    format = "{0:N0}";
                    row.Values[column] = string.Format(format, hodnotaDouble);
                }
                else
                {
                    if (tag is VELICINADESETINYDATA || tag is VELICINAJEDNDESETINYDATA)
                    {
                        if (tag is VELICINADESETINYDATA)
                        {
                            // With Desetiny 2, 3.14159 becomes "3.14".
                            format = "{0:N" + ((VELICINADESETINYDATA)tag).Desetiny.ToString() + "}";

                        }

                        if (tag is VELICINAJEDNDESETINYDATA)
                        {
                            format = "{0:N" + ((VELICINAJEDNDESETINYDATA)tag).Desetiny.ToString() + "}";
                        }

                        row.Values[column] = string.Format(format, hodnotaDouble);
                    }
                    else
                    {
                        row.Values[column] = hodnotaDouble.ToString();
                    }
                }
            }
            else
            {
                row.Values[column] = hodnotaDouble;
            }
        }
    }  
}
