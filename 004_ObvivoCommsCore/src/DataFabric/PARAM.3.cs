/*
 * Decodes one downloaded device archive, held as a binary MemoryStream inside a ContentDT, into an
 * ArchiveStructure table of columns and rows. The archive type first fixes the expected record
 * length and a BitControl mask. Columns are then generated, and the stored length is checked
 * against record count times record length. If the check passes, one of several layouts is
 * decoded: an extremes block, sampled fast archives, a pcap communication log, variable-length
 * settings records, or fixed-length timestamped records. Rows are kept only inside
 * FromTime..ToTime, and counter columns can get a difference column computed against the previous
 * kept row.
 */
using System;
using System.Linq;
using System.IO;
using System.Data;
using System.Net.Sockets;
using System.Net.NetworkInformation;
using AHoHASP;
using Obvivo.Comms.Core;
namespace Obvivo.Comms.Core.DataFabric
{
    #region Class PARAM
    public partial class PARAM
    {
        /// <summary>
        /// Returns null for a fast archive the device lacks, or when the gas-composition record
        /// length works out to zero. Otherwise it always returns an ArchiveStructure. That
        /// structure has no rows when the archive is absent or its length check fails.
        /// floatDoubleToString selects System.Double rather than System.Single as the column value
        /// type and is passed to every cell writer. withDifference controls whether counter columns
        /// are followed by a difference column.
        /// </summary>
        public static ArchiveStructure CreateArchiveStructureFromDT(ContentDT contentDT, Enums.ARCHIVETYPE typArchivu, DateTime FromTime, DateTime ToTime, Boolean floatDoubleToString, Boolean withDifference = true)
        {
            // Scratch holder for each decoded numeric value before NastavHodnotuArchiveCell writes
            // it. It is reused across columns and rows, so it carries no meaning between steps.
            Double hodnota = 0;
            // Span at which a counter difference is treated as having wrapped. It is recomputed
            // per difference column from that column's Tag and the system settings.
            Double Pretoceni = 0;
            // Keeps the raw counter reading while hodnota is overwritten with the difference. It
            // then becomes the column's LastValueCounter for the next kept row.
            Double plg = 0;
            // Expected byte length of one record, including the 10-byte time prefix and the 2-byte
            // CRC where the archive type counts them. It drives the length check, the length given
            // to TestVetyArchivu, and the jump to the next record.
            int DelkaZaznamu = 0;
            // Bit tested against each quantity's BitControl to decide membership in this archive
            // type. It is also handed to GenerateColumns; 0 means no bit is tested here.
            uint maska = 0;
            TreeStructure systemData = contentDT.treeStructure;
            // Samples per second of a fast archive. It stays 1 (one-second steps) unless a
            // matching quantity sets it.
            double HzPerSec = 1;
            // Any archive type not listed leaves DelkaZaznamu and maska at 0. The length check
            // then passes only for an empty archive.
            switch (typArchivu)
            {
                case Enums.ARCHIVETYPE.ARCHIVBINARNI:
                    maska = 1;
                    // Binary records are the three byte blocks from the binary-archive settings
                    // plus the 10-byte time prefix, plus 2 when CRC is on. For example, blocks of
                    // 4, 4 and 2 bytes with CRC give 4+4+2+10+2 = 22 bytes.
                    DelkaZaznamu = systemData.StrktParametru.OperaceSBinarnimArchivem.DelkaByteBinaruSetpointuVBin + systemData.StrktParametru.OperaceSBinarnimArchivem.DelkaByteChybVBin + systemData.StrktParametru.OperaceSBinarnimArchivem.DelkaByteKoduVstupu  + 10 + (systemData.ConstParam.UmiArchivyCRC ? 2 : 0);
                    break;
                case Enums.ARCHIVETYPE.ARCHIVDATOVY:
                    // The configured payload length gets the 10-byte time prefix and an optional
                    // 2-byte CRC added. A 48-byte payload with CRC gives 60-byte records.
                    DelkaZaznamu = systemData.SystemData.DelkaZaznamuArchivuDat + 10 + (systemData.ConstParam.UmiArchivyCRC ? 2 : 0);
                    maska = 1;
                    break;
                case Enums.ARCHIVETYPE.ARCHIVDENNI:
                    DelkaZaznamu = systemData.SystemData.DelkaZaznamuArchivuDen + 10 + (systemData.ConstParam.UmiArchivyCRC ? 2 : 0);
                    maska = 2;
                    break;
                case Enums.ARCHIVETYPE.ARCHIVMESICNI:
                    DelkaZaznamu = systemData.SystemData.DelkaZaznamuArchivuMesic + 10 + (systemData.ConstParam.UmiArchivyCRC ? 2 : 0);
                    maska = 4;
                    break;
                case Enums.ARCHIVETYPE.ARCHIVFAKTURACNI:
                    DelkaZaznamu = systemData.SystemData.DelkaZaznamuArchivuFakturacni + 10 + (systemData.ConstParam.UmiArchivyCRC ? 2 : 0);
                    maska = 8;
                    break;
                case Enums.ARCHIVETYPE.ARCHIVEXTREMU:
                    // Unlike the other types, no 10-byte time prefix is added. The extremes block
                    // carries its own timestamps next to each value and is read without record
                    // headers.
                    DelkaZaznamu = systemData.SystemData.DelkaZaznamuArchivuExtrem + (systemData.ConstParam.UmiArchivyCRC ? 2 : 0);
                    maska = 8;
                    break;
                case Enums.ARCHIVETYPE.ARCHIVSTATUSU:
                    DelkaZaznamu = systemData.SystemData.DelkaZaznamuArchivuStatusu + 10 + (systemData.ConstParam.UmiArchivyCRC ? 2 : 0);
                    maska = 0;
                    break;
                case Enums.ARCHIVETYPE.ARCHIVSLOZENIPLYNU:
                    // Derived from the status record length: drop 8, add 2 when
                    // Umi_NovyArchNastSlozeniPlynu is 2, then add 94 and the 10-byte prefix. A
                    // status length of 20 with the flag at 2 gives 12+2+94+10 = 118, and CRC is
                    // added only after the zero test below.
                    DelkaZaznamu = (systemData.SystemData.DelkaZaznamuArchivuStatusu - 8) + (systemData.ConstParam.Umi_NovyArchNastSlozeniPlynu == 2 ? 2 : 0) + 94 + 10;
                    maska = 0;
                    // Zero only when the status record length makes the whole sum cancel out. The
                    // method then gives up with null instead of dividing the stream into
                    // zero-length records.
                    if (DelkaZaznamu == 0)
                        return null;
                    if (systemData.ConstParam.UmiArchivyCRC)
                        DelkaZaznamu = DelkaZaznamu + 2;
                    break;
                case Enums.ARCHIVETYPE.ARCHIVDIAGNOSTIKA:
                    // Fixed-size diagnostic record, plus 2 bytes when CRC is on.
                    DelkaZaznamu = 179 + (systemData.ConstParam.UmiArchivyCRC ? 2 : 0);
                    maska = 0;
                    break;
                case Enums.ARCHIVETYPE.ARCHIVVYJIMKA:
                    // 66 is the 10-byte time prefix plus the fourteen 4-byte words decoded later
                    // (10 + 14*4).
                    DelkaZaznamu = 66 + (systemData.ConstParam.UmiArchivyCRC ? 2 : 0);
                    maska = 0;
                    break;
                case Enums.ARCHIVETYPE.ARCHIVKOMUNIKACE:
                    // A length of 1 makes the check below require the header's record count to
                    // equal the archive byte length. The pcap packets themselves are sized by
                    // their own headers.
                    DelkaZaznamu = 1;
                    maska = 0;
                    break;
                case Enums.ARCHIVETYPE.ARCHIVRYCHLY1:
                    // 25*26 = 650 bytes per block, CRC not added here. TestVetyArchivu later
                    // receives 648.
                    DelkaZaznamu = 25 * 26;
                    maska = 32;
                    // No fast archive 1 on this device means there is nothing to decode, so null
                    // is returned before any structure is built.
                    if (!systemData.JeRychlyArchiv1)
                        return null;
                    break;
                case Enums.ARCHIVETYPE.ARCHIVRYCHLY2:
                    DelkaZaznamu = 25 * 26;
                    maska = 64;
                    if (!systemData.JeRychlyArchiv2)
                        return null;
                    break;
                case Enums.ARCHIVETYPE.ARCHIVUNIEVENT:
                    // The record's own Delka already covers the 10-byte time prefix, since the
                    // decoder later rewinds 10 bytes and lets the record read it. Only the CRC is
                    // added.
                    DelkaZaznamu = (new dlms_uniEventRecord()).Delka +(systemData.ConstParam.UmiArchivyCRC ? 2 : 0);
                    maska = 0;
                    break;
                case Enums.ARCHIVETYPE.ARCHIVUNIEVENTMTR:
                    DelkaZaznamu = (new dlms_uniEventMtrRecord()).Delka + (systemData.ConstParam.UmiArchivyCRC ? 2 : 0);
                    maska = 0;
                    break;
				case Enums.ARCHIVETYPE.ARCHIVNASTAVENI:
					// Settings records vary in length. The length check has its own branch for
					// this type, and each record carries its size.
					DelkaZaznamu = 0;
					maska = 0;
					break;
                case Enums.ARCHIVETYPE.OKAMZITEHODNOTY:
                    // Only the mask is set for instant values, so DelkaZaznamu stays 0.
                    maska = 128;
                    break;
            }
            // Built before the presence test, so an archive missing from contentDT still yields a
            // structure, but without generated columns or rows.
            ArchiveStructure sloupce = new ArchiveStructure(systemData, typArchivu, withDifference);
            // All decoding runs only when contentDT holds this archive type. Otherwise the
            // constructor's structure goes straight to AutoincrementID.
            if (contentDT.IsArchiv(typArchivu))
            {
                HLAVICKAARCHIVUDT header = contentDT.Find(typArchivu);
                // The BinaryReader is wrapped around this same stream. Direct Position moves and
                // reader calls share one read position throughout, so each seek below steers the
                // next reader call.
                MemoryStream memoryStream = contentDT.Get(typArchivu);
                BinaryReader binaryReader = new BinaryReader(memoryStream);
                // Set by TestVetyArchivu for the record just tested. When either is true, the
                // record's time is replaced by a fixed 2000-01-01 value and the row may be
                // withheld.
                Boolean isPlus2h = false;
                Boolean isPlus2hORDouble = false;
                // Record count from the archive header. It bounds the fixed-record loop and is the
                // denominator of progress percentages.
                uint delka = header.PocetZaznamuDT;

                // Columns must exist before any row, because rows are sized from sloupce and cells
                // are located by column index and FindField.
                sloupce.GenerateColumns(typArchivu, systemData, Type.GetType(floatDoubleToString ? "System.Double" : "System.Single"), maska);
                // The stored byte length must equal count times record length, in uint arithmetic.
                // For example, 100 records of 60 bytes need exactly 6000. Settings archives only
                // need more than 10 bytes; on a mismatch the structure is returned without rows.
                if (((uint)header.DelkaArchivuDT == (uint)(delka * DelkaZaznamu))
                    || ((typArchivu == Enums.ARCHIVETYPE.ARCHIVNASTAVENI) && ((uint)header.DelkaArchivuDT > 10)))
                {
                    DateTime zaznamTime;
                    DATETIMEFabric zaznamFabricTime;
                    int zaznamCnt;
                    // Stream position just after a record's time prefix. Column offsets are added
                    // to it, and the next record start is derived from it.
                    Int64 skok;
                    switch (typArchivu)
                    {
                        // The extremes block has no record headers. It is a run of time/value
                        // pairs read in back-reference order, so the filter below decides which
                        // objects consume bytes.
                        case Enums.ARCHIVETYPE.ARCHIVEXTREMU:
                            foreach (ZPETNEODKAZY.ZPETNEODKAZYNODE o in contentDT.treeStructure.StrktParametru.ZpetneOdkazy.Odkazy)
                            {
                                // A back reference with no matching object is skipped without
                                // reading, as is an object that fails the other tests.
                                OBJEKTCISLODATA objekt = systemData.FindObjectTypCislo(o.Typ, o.Cislo);                               
                                // Only objects with an instant value and bit 8 (maska) set in
                                // BitControl are read. All other back references are assumed to
                                // have no bytes in the stream.
                                if ((objekt != null) && (objekt.Attrib.MajiOkamzitouHodnotu) && ((((VELICINADATA)(object)objekt).BitControl & maska) > 0))
                                {
                                    // Only the analog-like types listed take part. An object of
                                    // any other type that passes the filter reads nothing and adds
                                    // no row.
                                    switch (objekt.Typ)
                                    {
                                        case Enums.TYP.ANALOG:
                                        case Enums.TYP.PRUTOK:
                                        case Enums.TYP.PRUTOKPREP:
                                        case Enums.TYP.KOEFPREP:
                                        case Enums.TYP.KOMPRES:
                                        case Enums.TYP.ANALOGVYSTUP:
                                        case Enums.TYP.ANALOGINT:
                                        case Enums.TYP.ANALOGINTDOUBLE:
                                        case Enums.TYP.KOMPRES_Z:
                                        case Enums.TYP.KOMPRES_ZB:
                                        case Enums.TYP.PRUTOKKOR:
                                            {
                                                ArchiveStructure.ArchiveRow red;

                                                DateTime timeRecord = DateTime.MinValue;
                                                // Each pair is a timestamp read straight from the
                                                // stream, then a value read via the object's
                                                // GetValue through binaryReader. Swapping these
                                                // calls would misalign every later object.
                                                GetArchivDateTime(memoryStream, ref timeRecord);
                                                hodnota = objekt.GetValue(binaryReader);
                                                red = new ArchiveStructure.ArchiveRow(sloupce, false);
                                                // One row per object: field 0 of the extremes names
                                                // gets the object name, 1 and 2 get the first value
                                                // and its time, and 3 and 4 get the second pair.
                                                red.Values[sloupce.FindField(Constants.TxtPoleDatabazeExtremu[0])] = GetNazevObjektuCZ(objekt);
                                                red.Values[sloupce.FindField(Constants.TxtPoleDatabazeExtremu[2])] = timeRecord;
                                                NastavHodnotuArchiveCell(red, sloupce.FindField(Constants.TxtPoleDatabazeExtremu[1]), objekt, hodnota, floatDoubleToString);

                                                // The second pair follows immediately in the stream,
                                                // with the same layout as the first.
                                                GetArchivDateTime(memoryStream, ref timeRecord);
                                                hodnota = objekt.GetValue(binaryReader);
                                                red.Values[sloupce.FindField(Constants.TxtPoleDatabazeExtremu[4])] = timeRecord;
                                                NastavHodnotuArchiveCell(red, sloupce.FindField(Constants.TxtPoleDatabazeExtremu[3]), objekt, hodnota, floatDoubleToString);

                                                // Extremes rows are not filtered by FromTime/ToTime;
                                                // every qualifying object gets a row.
                                                sloupce.Rows.Add(red);
                                                break;
                                            }
                                    }
                                }
                            }
                            break;
                        case Enums.ARCHIVETYPE.ARCHIVRYCHLY1:
                        case Enums.ARCHIVETYPE.ARCHIVRYCHLY2:
                            // The sample rate comes from the Parent of the last listed quantity
                            // whose BitControl contains this fast-archive bit: 2 to the power
                            // PocetVzorkuRychArch. A value of 3 gives 8 samples per second.
                            foreach (VELICINADATA o in systemData.ListOfVeliciny(obj => obj.Attrib.MajiArchivniNeboOkamzitouHodnotu))
                            {
                                if (o.Attrib.MajiArchivniNeboOkamzitouHodnotu && ((o.BitControl & maska) > 0))
                                    HzPerSec = Math.Pow(2, ((TLAKELGASDATA)(object)o.Parent).PocetVzorkuRychArch);
                            }
                            // Only the block start is tested. The data that follows is a
                            // continuous run of samples with no per-sample time prefix.
                            TestVetyArchivu(memoryStream, systemData.ConstParam.UmiArchivyCRC, (int)(DelkaZaznamu - 2), ref isPlus2h, ref isPlus2hORDouble);
                            // One start time and one fabric time are read for the whole archive.
                            // Every later sample time is derived by stepping from here, and all
                            // rows share this fabric time's isSummerDST.
                            zaznamTime = (new DATETIMEFabric(binaryReader.ReadUInt32())).GetDateTime();
                            zaznamFabricTime = new DATETIMEFabric(memoryStream);
                            zaznamCnt = 0;
                            // Bounded by the stream length only. The header's record count serves
                            // here just for progress.
                            while (memoryStream.Position < (int)header.DelkaArchivuDT)
                            {
                                // The samples of an out-of-range time are still read in the else
                                // branch, so the stream stays aligned for the next sample.
                                if ((zaznamTime >= FromTime) && (zaznamTime <= ToTime))
                                {
                                    if (isPlus2h || isPlus2hORDouble)
                                    {
                                        // The replacement keeps only the two flags as hour and
                                        // minute: isPlus2h gives 01:00, isPlus2hORDouble gives
                                        // 00:01. Because zaznamTime is reused, later steps count
                                        // on from this value.
                                        zaznamTime = new DateTime(2000, 1, 1, isPlus2h ? 1 : 0, isPlus2hORDouble ? 1 : 0, 0);
                                    }
                                    ArchiveStructure.ArchiveRow row = new ArchiveStructure.ArchiveRow(sloupce, false);
                                    row.Values[sloupce.FindField(Constants.TxtPoleDatabazeNastaveni[1])] = zaznamTime;
                                    row.Values[sloupce.FindField(Constants.TxtPoleDatabazeNastaveni[2])] = zaznamFabricTime.isSummerDST;

                                    // Columns 0-2 are time fields. Each later column whose Tag is
                                    // an ANALOG reads one value in column order; other columns
                                    // read nothing.
                                    for (int i = 3; i < sloupce.Columns.Count; i++)
                                    {
                                        if (sloupce.Columns[i].Tag?.Typ == Enums.TYP.ANALOG)
                                        {
                                            hodnota = ((ANALOGDATA)(object)sloupce.Columns[i].Tag).GetValue(binaryReader);
                                            NastavHodnotuArchiveCell(row, i, sloupce.Columns[i].Tag, hodnota, floatDoubleToString);
                                        }
                                    }
                                    // Rows flagged by TestVetyArchivu are kept only when the HASP
                                    // software variant is CmppMa50 or higher. Skipped rows still
                                    // count toward progress.
                                    if ((!isPlus2h && !isPlus2hORDouble) || ((int)HASP.HaspInfo.VariantaSW >= (int)HASP.enmVerze.CmppMa50))
                                        sloupce.Rows.Add(row);
                                    zaznamCnt++;
                                    // Progress is raised every delka/100+1 kept rows. With delka =
                                    // 250, every third row reports zaznamCnt*100/250 percent.
                                    if ((NotifyOfProgress != null) && ((zaznamCnt % ((int)(delka/ 100) + 1)) == 0))
                                    {
                                        NotifyOfProgress((int)(zaznamCnt * 100 / (double)delka));
                                        RefreshMessage();
                                    }
                                }
                                else
                                {
                                    // Reads and discards the same ANALOG values as the in-range
                                    // branch, so the next sample starts at the right byte.
                                    for (int i = 3; i < sloupce.Columns.Count; i++)
                                    {
                                        if (sloupce.Columns[i].Tag?.Typ == Enums.TYP.ANALOG)
                                            ((ANALOGDATA)(object)sloupce.Columns[i].Tag).GetValue(binaryReader);
                                    }
                                }
                                try
                                {
                                    // Each step is 10,000,000 ticks (one second) divided by
                                    // HzPerSec. At 8 samples per second that is 1,250,000 ticks,
                                    // or 125 ms.
                                    zaznamTime = zaznamTime + new TimeSpan((long)(10000000/HzPerSec));
                                }
                                catch
                                {
                                    // The step overflowed DateTime's range. The time falls back to
                                    // MIN_TIME_VALUE and the user decides: No ends decoding with
                                    // the rows kept so far, Yes goes on from that time.
                                    zaznamTime = Constants.MIN_TIME_VALUE;
                                    if (CallOnUserRequest(new MyProgressChangedEventArgs(Enums.TYPEMESSAGE.ERROR_YES_NO, Enums.TYPEERRORCOMMUNICATION.ERROR_DATE_TIME_IN_RECORD)) == EventReturn.No)
                                        break;
                                }
                            }
                            break;
                        case Enums.ARCHIVETYPE.ARCHIVKOMUNIKACE:
                            // Reads the pcap global header that starts the stream, so the loop
                            // begins at the first packet header.
                            PcapFileHeader soubor = new PcapFileHeader(memoryStream);
                            // A packet header is read only while its 16 bytes (seconds,
                            // microseconds, captured length and original length, as in pcap) still
                            // fit inside the archive.
                            while (memoryStream.Position + 16 <= (int)header.DelkaArchivuDT)
                            {
                                PcapPkthdr rec = new PcapPkthdr(memoryStream);
                                // At most 12288 bytes of a packet are kept. The stream moves on
                                // past the caplen bytes stored, so the next packet header is read
                                // from its start.
                                byte[] data = new byte[(int)Math.Min(rec.len, 12288u)];
                                // The packet's time field is turned into a local DateTime and DST
                                // flag through DATETIMEFabric.
                                DATETIMEFabric cas = new DATETIMEFabric(rec.time);
                                DateTime casZ = cas.GetDateTime();
                                memoryStream.Read(data, 0, data.Length);
                                memoryStream.Position += (long)rec.caplen - data.Length;
                                // The packet bytes are consumed before the time test, so
                                // out-of-range packets are skipped without losing alignment.
                                if ((casZ >= FromTime) && (casZ <= ToTime))
                                {
                                    ArchiveStructure.ArchiveRow row = new ArchiveStructure.ArchiveRow(sloupce, false);
                                    // Field 0 is set to 0 and field 1 to the packet time. Columns
                                    // 3, 4 and 5 are addressed by position: kept length, raw bytes
                                    // and their hex text.
                                    row.Values[sloupce.FindField(Constants.TxtPoleDatabazeNastaveni[0])] = 0;
                                    row.Values[sloupce.FindField(Constants.TxtPoleDatabazeNastaveni[1])] = casZ;
                                    row.Values[sloupce.FindField(Constants.TxtPoleDatabazeNastaveni[2])] = cas.isSummerDST;
                                    row.Values[3] = data.Length;
                                    row.Values[4] = data;
                                    // BitConverter.ToString gives dash-separated hex pairs, for
                                    // example 0x01 and 0xAB become "01-AB".
                                    row.Values[5] = BitConverter.ToString(data);
                                    sloupce.Rows.Add(row);
                                }
                            }
                            break;
                        case Enums.ARCHIVETYPE.ARCHIVNASTAVENI:
                            // Stops once 10 or fewer bytes remain, since a record needs more than
                            // its time prefix to be parsed.
                            while (memoryStream.Position + 10 < (int)header.DelkaArchivuDT)
                            {
                                // -1 is passed because settings records have no fixed length to
                                // test against.
                                TestVetyArchivu(memoryStream, systemData.ConstParam.UmiArchivyCRC, -1, ref isPlus2h, ref isPlus2hORDouble);
                                zaznamTime = (new DATETIMEFabric(binaryReader.ReadUInt32())).GetDateTime();
                                zaznamFabricTime = new DATETIMEFabric(memoryStream);
                                // Each settings record carries its own length right after the time
                                // prefix.
                                int Delka = binaryReader.ReadUInt16();
                                // Goes back over the 4-byte time, the fabric time and the 2-byte
                                // length, 12 bytes in all. Both ParseArchivNastaveni and the skip
                                // below then start from the record start.
                                memoryStream.Position -= 12;
                                if ((zaznamTime >= FromTime) && (zaznamTime <= ToTime))
                                {
                                    if (isPlus2h || isPlus2hORDouble)
                                    {
                                        zaznamTime = new DateTime(2000, 1, 1, isPlus2h ? 1 : 0, isPlus2hORDouble ? 1 : 0, 0);
                                    }
                                    ArchiveStructure.ArchiveRow row = new ArchiveStructure.ArchiveRow(sloupce, false);
                                    row.Values[sloupce.FindField(Constants.TxtPoleDatabazeNastaveni[1])] = zaznamTime;
                                    row.Values[sloupce.FindField(Constants.TxtPoleDatabazeNastaveni[2])] = zaznamFabricTime.isSummerDST;
                                    // ParseArchivNastaveni reads the record body and fills the
                                    // row. It starts at the record start restored above.
                                    ParseArchivNastaveni(contentDT, sloupce, row, memoryStream, floatDoubleToString);
                                    if ((!isPlus2h && !isPlus2hORDouble) || ((int)HASP.HaspInfo.VariantaSW >= (int)HASP.enmVerze.CmppMa50))
                                        sloupce.Rows.Add(row);
                                }
                                else
                                {
                                    // An out-of-range record is passed over whole, so Delka is
                                    // treated as the full record size measured from its start.
                                    memoryStream.Position += Delka;
                                }
                            }
                            break;
                        default:
                            zaznamCnt = 0;
                            // Stops at whichever comes first, the header's record count or the end
                            // of the stored bytes.
                            while ((zaznamCnt < delka) && (memoryStream.Position < (int)header.DelkaArchivuDT))
                            {
                                // DelkaZaznamu - 2 is passed as the length to test. A 60-byte
                                // record is tested with 58.
                                TestVetyArchivu(memoryStream, systemData.ConstParam.UmiArchivyCRC, DelkaZaznamu - 2, ref isPlus2h, ref isPlus2hORDouble);
                                zaznamTime = (new DATETIMEFabric(binaryReader.ReadUInt32())).GetDateTime();
                                zaznamFabricTime = new DATETIMEFabric(memoryStream);
                                // The position right after the 10-byte prefix anchors the whole
                                // record. Column offsets are added to it and the next record start
                                // is computed from it, whatever was read in between.
                                skok = memoryStream.Position;
                                // The time test uses the 4-byte timestamp. An out-of-range record
                                // reads no payload, because the jump at the loop end repositions
                                // the stream anyway.
                                if ((zaznamTime >= FromTime) && (zaznamTime <= ToTime))
                                {
                                    if (isPlus2h || isPlus2hORDouble)
                                    {
                                        zaznamTime = new DateTime(2000, 1, 1, isPlus2h ? 1 : 0, isPlus2hORDouble ? 1 : 0, 0);
                                        // The fabric time is rebuilt from the replacement, so the
                                        // row shows the 2000-01-01 value. A No from the user ends
                                        // the whole loop, not just this record.
                                        zaznamFabricTime = new DATETIMEFabric(zaznamTime);
                                        if (CallOnUserRequest(new MyProgressChangedEventArgs(Enums.TYPEMESSAGE.ERROR_YES_NO, Enums.TYPEERRORCOMMUNICATION.ERROR_DATE_TIME_IN_RECORD)) == EventReturn.No)
                                            break;
                                    }
                                    ArchiveStructure.ArchiveRow row = new ArchiveStructure.ArchiveRow(sloupce, false);
                                    // The row's time comes from the fabric time, not from the
                                    // 4-byte value used for filtering, and DST comes from the same
                                    // source.
                                    row.Values[sloupce.FindField(Constants.TxtPoleDatabazeNastaveni[1])] = zaznamFabricTime.GetDateTime();
                                    row.Values[sloupce.FindField(Constants.TxtPoleDatabazeNastaveni[2])] = zaznamFabricTime.isSummerDST;
                                    switch (typArchivu)
                                    {
                                        case Enums.ARCHIVETYPE.ARCHIVSTATUSU:
                                            // The 8-byte status word is read first into column 4.
                                            // The optional 2-byte word that follows goes into
                                            // column 3, so stream order differs from column order.
                                            row.Values[4] = binaryReader.ReadUInt64();
                                            if (systemData.ConstParam.Umi_NovyArchNastSlozeniPlynu > 0)
                                                row.Values[3] = binaryReader.ReadUInt16();
                                            // Only counter and energy columns consume bytes: two
                                            // skipped bytes, then the counter via GetCitacDouble.
                                            // Any other column type reads nothing.
                                            for (int i = 5; i < sloupce.Columns.Count; i++)
                                            {
                                                switch (sloupce.Columns[i].Tag?.Typ)
                                                {
                                                    case Enums.TYP.CITAC:
                                                    case Enums.TYP.CITACPREP:
                                                    case Enums.TYP.CITACDOUBLE:
                                                    case Enums.TYP.ENERGIE:
                                                        binaryReader.ReadByte();
                                                        binaryReader.ReadByte();
                                                        hodnota = GetCitacDouble((VELICINAJEDNDESETINYDATA)sloupce.Columns[i].Tag, binaryReader);
                                                        NastavHodnotuArchiveCell(row, i, sloupce.Columns[i].Tag, hodnota, floatDoubleToString);
                                                        break;
                                                }
                                            }
                                            break;
                                        case Enums.ARCHIVETYPE.ARCHIVSLOZENIPLYNU:
                                            // Optional leading words depend on
                                            // Umi_NovyArchNastSlozeniPlynu. Value 2 reads a word
                                            // into column 3 and then one into column 4, value 1
                                            // reads only column 4, and 0 reads neither.
                                            if (systemData.ConstParam.Umi_NovyArchNastSlozeniPlynu == 2)
                                                row.Values[3] = binaryReader.ReadUInt16();
                                            if (systemData.ConstParam.Umi_NovyArchNastSlozeniPlynu > 0)
                                                row.Values[4] = binaryReader.ReadUInt16();
                                            // Column 5 gets a raw byte as text. Column 6 gets the
                                            // name that SupportedPrepocetPodleNormy maps to the
                                            // next byte, cast to PREPOCETPODLENORMY.
                                            row.Values[5] = binaryReader.ReadByte().ToString();
                                            row.Values[6] = systemData.SystemData.SupportedPrepocetPodleNormy()[(Enums.PREPOCETPODLENORMY)binaryReader.ReadByte()];
                                            for (int i = 7; i < sloupce.Columns.Count; i++)
                                            {
                                                switch (sloupce.Columns[i].Tag?.Typ)
                                                {
                                                    case Enums.TYP.CITAC:
                                                    case Enums.TYP.CITACPREP:
                                                    case Enums.TYP.CITACDOUBLE:
                                                    case Enums.TYP.ENERGIE:
                                                        binaryReader.ReadByte();
                                                        binaryReader.ReadByte();
                                                        hodnota = GetCitacDouble((VELICINAJEDNDESETINYDATA)sloupce.Columns[i].Tag, binaryReader);
                                                        NastavHodnotuArchiveCell(row, i, sloupce.Columns[i].Tag, hodnota, floatDoubleToString);
                                                        break;
                                                    default:
                                                        // Any non-counter component takes a 4-byte slot. An
                                                        // all-ones word leaves the cell unset; otherwise the
                                                        // 4 bytes are reread as a float, so each slot
                                                        // consumes exactly 4 bytes either way.
                                                        if (!(uint.MaxValue == binaryReader.ReadUInt32()))
                                                        {
                                                            memoryStream.Position -= 4;
                                                            // With Umi_ELCOR3, column 9 is scaled by the density
                                                            // unit digit and by the ratio of air density to gas
                                                            // density conversion for the configured conditions.
                                                            // Column 10 is scaled by the calorific unit digit
                                                            // over the calorific conversion. Every result is
                                                            // rounded to 5 places.
                                                            hodnota = (i == 9) && systemData.ConstParam.Umi_ELCOR3 ? Math.Round(binaryReader.ReadSingle() * Constants.DigitJednotek[systemData.SystemData.TypHutnotaDefaultJednotka] * Constants.HustotaVzduchu[(int)systemData.SystemData.PodminkyProHutnotu] / Constants.PrepocetHustotyPlynu[(int)systemData.SystemData.PodminkyProHutnotu], 5) :
                                                   (i == 10 ? Math.Round(binaryReader.ReadSingle() * Constants.DigitJednotek[systemData.SystemData.TypSpalneTeploDefaultJednotka] / Constants.PrepocetSpalnehoTepla[(int)systemData.SystemData.PodminkyProSpalneTeplo], 5) : Math.Round((Double)binaryReader.ReadSingle(), 5));
                                                            NastavHodnotuArchiveCell(row, i, sloupce.Columns[i].Tag, hodnota, floatDoubleToString);
                                                        }
                                                        break;
                                                }
                                            }
                                            break;
                                        case Enums.ARCHIVETYPE.ARCHIVDIAGNOSTIKA:
                                            // A leading zero byte marks a filled diagnostic
                                            // record. Any other value leaves the row with only its
                                            // time fields.
                                            if (binaryReader.ReadByte() == 0)
                                            {
                                                // Two 32-bit words are concatenated in hex, each
                                                // padded to at least four digits. 0x12 and 0xABCDE
                                                // give "0012ABCDE".
                                                row.Values[3] = $"{binaryReader.ReadUInt32():X4}{binaryReader.ReadUInt32():X4}";
                                                // A signed 16-bit value in hundredths, so 2345
                                                // becomes 23.45.
                                                row.Values[4] = Math.Round(0.01 * binaryReader.ReadInt16(), 2);
                                                int od = 5;
                                                // Walks the diagnostic enum from HODNOTA_BATPRISTROJ
                                                // through MODE_SRM_TEPLOTA in order. Each member's
                                                // case fixes how many bytes it consumes and how many
                                                // columns it fills.
                                                for (Enums.DIAGNOSTIC_MODE_E3 typ = Enums.DIAGNOSTIC_MODE_E3.HODNOTA_BATPRISTROJ; typ <= Enums.DIAGNOSTIC_MODE_E3.MODE_SRM_TEPLOTA; typ++)
                                                {
                                                    switch (typ)
                                                    {
                                                        case Enums.DIAGNOSTIC_MODE_E3.HODNOTA_BATPRISTROJ:
                                                        case Enums.DIAGNOSTIC_MODE_E3.HODNOTA_BATMODUL:
                                                            // Both battery entries store the 0.01-scaled word
                                                            // first but put it in the second column of the pair.
                                                            // The 0.001-scaled word that follows goes into the
                                                            // first.
                                                            row.Values[od + 1] = Math.Round(0.01 * binaryReader.ReadUInt16(), 2);
                                                            row.Values[od] = Math.Round(0.001 * binaryReader.ReadUInt16(), 3);
                                                            od += 2;
                                                            break;
                                                        case Enums.DIAGNOSTIC_MODE_E3.HODNOTA_NAPSYST:
                                                            // The system voltage pair is also written
                                                            // second-column-first, with both words scaled by
                                                            // 0.001.
                                                            row.Values[od + 1] = Math.Round(0.001 * binaryReader.ReadUInt16(), 3);
                                                            row.Values[od] = Math.Round(0.001 * binaryReader.ReadUInt16(), 3);
                                                            od += 2;
                                                            break;
                                                        case Enums.DIAGNOSTIC_MODE_E3.FYZICKE_POVELY_NADPIS:
                                                        case Enums.DIAGNOSTIC_MODE_E3.SW_POVELY_NADPIS:
                                                            // Heading entries become two hex bytes in one
                                                            // column, then 2 unused bytes are skipped to finish
                                                            // the 4-byte slot.
                                                            row.Values[od++] = $"{binaryReader.ReadByte():X2}{binaryReader.ReadByte():X2}";
                                                            binaryReader.ReadUInt16();
                                                            break;
                                                        default:
                                                            row.Values[od++] = binaryReader.ReadUInt32();
                                                            break;
                                                    }
                                                }
                                                // Skips 4 bytes for each of 34 slots not covered by
                                                // TxtPoleDiagnosticsE3. A count of 30 skips 16
                                                // bytes.
                                                memoryStream.Position += 4 * (34 - Constants.TxtPoleDiagnosticsE3.Count);
                                                // Eleven trailing 16-bit values fill the next
                                                // columns, each doubled into a uint, so 1500 becomes
                                                // 3000.
                                                for (int i = 0; i < 11; i++)
                                                    row.Values[od++] = 2u * binaryReader.ReadUInt16();
                                            }
                                            break;
                                        case Enums.ARCHIVETYPE.ARCHIVVYJIMKA:
                                            // Fourteen 32-bit words go to columns 3-16 as 8-digit
                                            // hex text, filling the 56 payload bytes of the
                                            // 66-byte record.
                                            for (int i = 0; i < 14; i++)
                                                row.Values[3 + i] = $"{binaryReader.ReadUInt32():X8}";
                                            break;
                                        case Enums.ARCHIVETYPE.ARCHIVUNIEVENT:
                                            // Back to the record start, because the record type
                                            // parses its own 10-byte time prefix before filling
                                            // the row.
                                            memoryStream.Position -= 10;
                                            dlms_uniEventRecord dlms = new dlms_uniEventRecord(memoryStream);
                                            dlms.FillRow(row);

                                            break;
                                        case Enums.ARCHIVETYPE.ARCHIVUNIEVENTMTR:
                                            memoryStream.Position -= 10;
                                            dlms_uniEventMtrRecord dlmsMtr = new dlms_uniEventMtrRecord(memoryStream);
                                            dlmsMtr.FillRow(row);

                                            break;
                                        case Enums.ARCHIVETYPE.ARCHIVBINARNI:
                                            // Binary records read nothing here. All their cells
                                            // come from the bit pass after this switch.
                                            break;
                                        default:
                                            // Column 2 onward is visited. Each column seeks its
                                            // own AddressOfValue from skok, so byte order need not
                                            // follow column order.
                                            for (int j = 2; j < sloupce.Columns.Count; j++)
                                            {
                                                memoryStream.Position = skok + sloupce.Columns[j].AddressOfValue;
                                                switch (sloupce.Columns[j].Tag?.Typ)
                                                {
                                                    // These bit-valued types read nothing here; the bit
                                                    // pass below fills them for data, binary and instant
                                                    // archives.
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
                                                    case Enums.TYP.PRUTOK:
                                                    case Enums.TYP.PRUTOKPREP:
                                                    case Enums.TYP.KOEFPREP:
                                                    case Enums.TYP.KOMPRES:
                                                    case Enums.TYP.ANALOGVYSTUP:
                                                    case Enums.TYP.ANALOGINT:
                                                    case Enums.TYP.ANALOGINTDOUBLE:
                                                    case Enums.TYP.TIMER:
                                                    case Enums.TYP.CITACTARIF:
                                                    case Enums.TYP.CITACPREPTARIF:
                                                    case Enums.TYP.CITACROZDIL:
                                                    case Enums.TYP.CITACPREPROZDIL:
                                                    case Enums.TYP.KOMPRES_Z:
                                                    case Enums.TYP.KOMPRES_ZB:
                                                    case Enums.TYP.VYHREVNOST:
                                                    case Enums.TYP.ENERGIE:
                                                    case Enums.TYP.ENERGIENAHR:
                                                    case Enums.TYP.CITACTARIFDOUBLE:
                                                    case Enums.TYP.ANALOGSTAT:
                                                    case Enums.TYP.PRUTOKSTAT:
                                                    case Enums.TYP.PRUTOKKOR:
                                                    case Enums.TYP.HUSTOTA:
                                                        // Analog-like and statistic types read one value at
                                                        // their address through the object's own GetValue,
                                                        // which fixes the width read.
                                                        hodnota = ((OBJEKTCISLODATA)sloupce.Columns[j].Tag).GetValue(binaryReader);
                                                        NastavHodnotuArchiveCell(row, j, sloupce.Columns[j].Tag, hodnota, floatDoubleToString);
                                                        break;
                                                    case Enums.TYP.OKNOTARIF:
                                                        // Only the billing archive reads tariff windows
                                                        // through GetValueFA. Other archives use the common
                                                        // GetValue.
                                                        if (typArchivu == Enums.ARCHIVETYPE.ARCHIVFAKTURACNI)
                                                        {
                                                            hodnota = ((OKNOTARIFNOVYDATA)sloupce.Columns[j].Tag).GetValueFA(binaryReader);
                                                        }
                                                        else
                                                        {
                                                            hodnota = ((OBJEKTCISLODATA)sloupce.Columns[j].Tag).GetValue(binaryReader);
                                                        }
                                                        NastavHodnotuArchiveCell(row, j, sloupce.Columns[j].Tag, hodnota, floatDoubleToString);
                                                        break;
                                                    case Enums.TYP.ANALOGTIMESTAT:
                                                    case Enums.TYP.PRUTOKTIMESTAT:
                                                        hodnota = ((OBJEKTCISLODATA)sloupce.Columns[j].Tag).GetValue(binaryReader);
                                                        NastavHodnotuArchiveCell(row, j, sloupce.Columns[j].Tag, hodnota, floatDoubleToString);
                                                        j++;
                                                        // The next column is the value's time, read straight
                                                        // after the value as seconds from 2000-01-01. 86400
                                                        // gives 2000-01-02. The j++ keeps the for loop from
                                                        // seeking that column again.
                                                        row.Values[j] = (new DateTime(2000, 1, 1)) + new TimeSpan(10000000L * binaryReader.ReadUInt32());
                                                        break;
                                                    case Enums.TYP.CITAC:
                                                    case Enums.TYP.CITACNAHR:
                                                    case Enums.TYP.IMPULSVYSTUP:
                                                    case Enums.TYP.CITACINT:
                                                        hodnota = ((OBJEKTCISLODATA)sloupce.Columns[j].Tag).GetValue(binaryReader);
                                                        NastavHodnotuArchiveCell(row, j, sloupce.Columns[j].Tag, hodnota, floatDoubleToString);
                                                        // The raw reading is kept here because hodnota is
                                                        // about to be replaced by the difference.
                                                        plg = hodnota;

                                                        // With withDifference, each counter column is
                                                        // followed by a difference column. Without it, no
                                                        // column is skipped and no history is kept.
                                                        if (withDifference)
                                                        {
                                                            j++;
                                                            if (sloupce.Columns[j].LastValueCounter != null)
                                                            {
                                                                // Whole units only: both readings are floored before
                                                                // subtracting. 1234.7 after 1200.2 gives 34.
                                                                hodnota = Math.Floor(hodnota) - Math.Floor((double)sloupce.Columns[j].LastValueCounter);
                                                                // The wrap span is the Tag's Pretoceni scaled by its
                                                                // Digit. A CITACINT with Bit_Nepretacet uses 2^32
                                                                // times Digit instead.
                                                                Pretoceni = ((CITACPRETOCENIDATA)sloupce.Columns[j].Tag).Pretoceni * ((VELICINADIGITDOUBLEDATA)sloupce.Columns[j].Tag).Digit;
                                                                if ((sloupce.Columns[j].Tag.Typ == Enums.TYP.CITACINT) && ((VELICINADATA)(object)sloupce.Columns[j].Tag).Bit_Nepretacet)//priprava Pretoceni pro promennou Nepretacet
                                                                    Pretoceni = 4294967296 * ((VELICINADIGITDOUBLEDATA)sloupce.Columns[j].Tag).Digit;
                                                                // A difference at or beyond the whole span is
                                                                // treated as impossible and set to 0.
                                                                if ((hodnota >= Pretoceni) || (hodnota <= -Pretoceni))
                                                                    hodnota = 0;
                                                                // Counters that may run backwards (CITAC not VF with
                                                                // Bit_SmerWiegand, or any encoder) fold the
                                                                // difference into half a span either way. With a
                                                                // span of 1e8, -99999990 becomes 10, and 99999990
                                                                // becomes -10.
                                                                if (((sloupce.Columns[j].Tag.Typ == Enums.TYP.CITAC) && ((!((VELICINADATA)sloupce.Columns[j].Tag).Bit_VFVstup && ((VELICINADATA)sloupce.Columns[j].Tag).Bit_SmerWiegand) || (int)((CITACDATA)sloupce.Columns[j].Tag).TypEncoderu > 0)))//osetreni moznosti podteceni hodnoty citace
                                                                {
                                                                    if (hodnota < (-Pretoceni / 2))
                                                                        hodnota += Pretoceni;
                                                                    if (hodnota > (Pretoceni / 2))
                                                                        hodnota -= Pretoceni;
                                                                }
                                                                else
                                                                {
                                                                    // Other counters treat a small drop as 0 and only a
                                                                    // drop beyond half a span as a wrap. With a span of
                                                                    // 1e8, -3 becomes 0, and -99999990 becomes 10.
                                                                    if ((hodnota < 0) && (hodnota > (-Pretoceni / 2)))
                                                                        hodnota = 0;
                                                                    if (hodnota < (-Pretoceni / 2))
                                                                        hodnota += Pretoceni;
                                                                }
                                                                NastavHodnotuArchiveCell(row, j, sloupce.Columns[j].Tag, hodnota, floatDoubleToString, true);
                                                            }
                                                            else
                                                            {
                                                                // The first kept row has no earlier reading, so its
                                                                // difference cell is null.
                                                                row.Values[j] = null;
                                                            }
                                                            // Stored on the difference column for the next kept
                                                            // row. Out-of-range records never reach here, so the
                                                            // difference spans any skipped records.
                                                            sloupce.Columns[j].LastValueCounter = plg;
                                                        }
                                                        break;
                                                    case Enums.TYP.CITACPREP:
                                                    case Enums.TYP.CITACPREPNAHR:
                                                    case Enums.TYP.CITACKOR:
                                                    case Enums.TYP.CITACDOUBLE:
                                                    case Enums.TYP.CITACNAHRDOUBLE:
                                                        hodnota = ((OBJEKTCISLODATA)sloupce.Columns[j].Tag).GetValue(binaryReader);
                                                        NastavHodnotuArchiveCell(row, j, sloupce.Columns[j].Tag, hodnota, floatDoubleToString);
                                                        plg = hodnota;
                                                        if (withDifference)
                                                        {
                                                            j++;
                                                            if (sloupce.Columns[j].LastValueCounter != null)
                                                            {
                                                                hodnota = Math.Floor(hodnota) - Math.Floor((double)sloupce.Columns[j].LastValueCounter);
                                                                // Corrected, double and replacement counters take
                                                                // the span from their Tag. CITACPREP and
                                                                // CITACPREPNAHR take it from system settings.
                                                                if ((sloupce.Columns[j].Tag.Typ != Enums.TYP.CITACPREP) && (sloupce.Columns[j].Tag.Typ != Enums.TYP.CITACPREPNAHR))
                                                                {
                                                                    // On ELCOR3 devices Pretoceni holds a digit count:
                                                                    // 10^Pretoceni times Digit. A value of 8 with Digit
                                                                    // 1 gives 1e8.
                                                                    if (systemData.ConstParam.Umi_ELCOR3)
                                                                        Pretoceni = Math.Pow(10, ((CITACPRETOCENIDATA)sloupce.Columns[j].Tag).Pretoceni) * ((VELICINADIGITDOUBLEDATA)sloupce.Columns[j].Tag).Digit;
                                                                    else
                                                                        Pretoceni = ((CITACPRETOCENIDATA)sloupce.Columns[j].Tag).Pretoceni * ((VELICINADIGITDOUBLEDATA)sloupce.Columns[j].Tag).Digit;
                                                                }
                                                                else
                                                                {
                                                                    // When the device reports a digit count for this
                                                                    // volume, the span is 10 to that count, and a count
                                                                    // of 0 uses 1e11. Otherwise the span depends on the
                                                                    // system type.
                                                                    if (systemData.ConstParam.UmiPocetMistObjemuPrep)
                                                                    {
                                                                        if (systemData.SystemData.PocetCelychMistObjemPrep == 0)
                                                                            Pretoceni = 100000000000;
                                                                        else
                                                                            Pretoceni = Math.Pow(10, systemData.SystemData.PocetCelychMistObjemPrep);
                                                                    }
                                                                    else
                                                                    {
                                                                        // A fixed span per system type: 1e10 for the first
                                                                        // three listed types, 1e11 for the seven after them,
                                                                        // and 1e9 for all others.
                                                                        switch (systemData.SystemData.Typ)
                                                                        {
                                                                            case Enums.TYP.SYSTEMNANOELCOR:
                                                                            case Enums.TYP.SYSTEMPICOELCOR:
                                                                            case Enums.TYP.SYSTEMPICODATCOM:
                                                                                Pretoceni = 10000000000;
                                                                                break;
                                                                            case Enums.TYP.SYSTEMMELCOR2:
                                                                            case Enums.TYP.SYSTEMMAXELCOR2:
                                                                            case Enums.TYP.SYSTEMNANOELCOR3:
                                                                            case Enums.TYP.SYSTEMMELCOR3:
                                                                            case Enums.TYP.SYSTEMLITEELCOR3:
                                                                            case Enums.TYP.SYSTEMPICOELCOR3:
                                                                            case Enums.TYP.SYSTEMULTRAPICOELCOR3:
                                                                                Pretoceni = 100000000000;
                                                                                break;
                                                                            default:
                                                                                Pretoceni = 1000000000;
                                                                                break;
                                                                        }
                                                                    }
                                                                }
                                                                // The same limit and fold rules as the CITAC case,
                                                                // applied with the span chosen above.
                                                                if ((hodnota >= Pretoceni) || (hodnota <= -Pretoceni))
                                                                    hodnota = 0;
                                                                if (((sloupce.Columns[j].Tag.Typ == Enums.TYP.CITAC) && ((!((VELICINADATA)sloupce.Columns[j].Tag).Bit_VFVstup && ((VELICINADATA)sloupce.Columns[j].Tag).Bit_SmerWiegand) || (int)((CITACDATA)sloupce.Columns[j].Tag).TypEncoderu > 0)))//osetreni moznosti podteceni hodnoty citace
                                                                {
                                                                    if (hodnota < (-Pretoceni / 2))
                                                                        hodnota += Pretoceni;
                                                                    if (hodnota > (Pretoceni / 2))
                                                                        hodnota -= Pretoceni;
                                                                }
                                                                else
                                                                {
                                                                    if ((hodnota < 0) && (hodnota > (-Pretoceni / 2)))
                                                                        hodnota = 0;
                                                                    if (hodnota < (-Pretoceni / 2))
                                                                        hodnota += Pretoceni;
                                                                }
                                                                NastavHodnotuArchiveCell(row, j, sloupce.Columns[j].Tag, hodnota, floatDoubleToString, true);
                                                            }
                                                            else
                                                            {
                                                                row.Values[j] = null;
                                                            }
                                                            sloupce.Columns[j].LastValueCounter = plg;
                                                        }
                                                        break;
                                                    case Enums.TYP.CITACSTAT:
                                                    case Enums.TYP.CITACPREPSTAT:
                                                    case Enums.TYP.CITACSTATDOUBLE:
                                                        // StatDateTime reads before the value, so the
                                                        // statistic's time precedes its value in the record.
                                                        // It also uses the record's 4-byte time and the
                                                        // archive type.
                                                        DateTime? statDT = ((CITACSTATDATA)(object)sloupce.Columns[j].Tag).StatDateTime(binaryReader, zaznamTime, typArchivu);
                                                        hodnota = ((CITACSTATDATA)(object)sloupce.Columns[j].Tag).GetValue(binaryReader);
                                                        NastavHodnotuArchiveCell(row, j, sloupce.Columns[j].Tag, hodnota, floatDoubleToString);
                                                        j++;
                                                        // A daily statistic in the monthly archive keeps
                                                        // only the date part. Elsewhere the full time is
                                                        // written, and null stays null.
                                                        if ((((CITACSTATDATA)(object)sloupce.Columns[j].Tag).HodDenSpotreba == Enums.HodDenSpotreba.DENNI)
                                                            && (typArchivu == Enums.ARCHIVETYPE.ARCHIVMESICNI))
                                                            row.Values[j] = statDT?.Date;
                                                        else
                                                            row.Values[j] = statDT;
                                                        break;
                                                    case Enums.TYP.DIAGNOSTIKA:
                                                        // ELCOR3 systems keep the full 64-bit diagnostic
                                                        // word. Others store only its low 32 bits.
                                                        ulong zaznam = ((DIAGNOSTIKADATA)(object)sloupce.Columns[j].Tag).GetValue(binaryReader);
                                                        if (systemData.SystemData.Umi_ELCOR3)
                                                            row.Values[j] = zaznam;
                                                        else
                                                            row.Values[j] = (uint)zaznam;
                                                        // In the billing archive with
                                                        // Bit_ArchivObeDiagnostiky, a second diagnostic word
                                                        // fills the next column.
                                                        if ((typArchivu == Enums.ARCHIVETYPE.ARCHIVFAKTURACNI) && ((DIAGNOSTIKADATA)(object)sloupce.Columns[j].Tag).Bit_ArchivObeDiagnostiky)
                                                        {
                                                            j++;
                                                            row.Values[j] = ((DIAGNOSTIKADATA)(object)sloupce.Columns[j].Tag).GetValue(binaryReader);
                                                        }
                                                        if ((typArchivu == Enums.ARCHIVETYPE.ARCHIVFAKTURACNI) && systemData.ConstParam.UmiDlmsFakturacniArchiv)
                                                        {
                                                            j++;
                                                            // The billing archive on DLMS devices adds a text
                                                            // from TxtPoleCTR_TypeDateTime chosen by the top 4
                                                            // bits of the first word. 0x3000000000000001 selects
                                                            // entry 3.
                                                            row.Values[j] = ResourceString.GetStringPole(Constants.TxtPoleCTR_TypeDateTime, (int)(zaznam >> 60));
                                                        }
                                                        break;
                                                }
                                            }
                                            break;
                                    }
                                    // For data, binary and instant archives, bit-valued columns
                                    // are filled in a second pass from the bytes already in the
                                    // record.
                                    if ((typArchivu == Enums.ARCHIVETYPE.ARCHIVDATOVY)
                                        || (typArchivu == Enums.ARCHIVETYPE.ARCHIVBINARNI)
                                        || (typArchivu == Enums.ARCHIVETYPE.OKAMZITEHODNOTY))
                                    {
                                        for (int i = 3; i < sloupce.Columns.Count; i++)
                                        {
                                            switch (sloupce.Columns[i].Tag?.Typ)
                                            {
                                                case Enums.TYP.SYSTEMDATCOMRTU:
                                                case Enums.TYP.SYSTEMELCOR2:
                                                case Enums.TYP.HWELCOR2:
                                                case Enums.TYP.SYSTEMDATCOM2:
                                                case Enums.TYP.HWDATCOM2:
                                                case Enums.TYP.DATCOM:
                                                case Enums.TYP.ELCOR94:
                                                case Enums.TYP.ELCOR2:
                                                case Enums.TYP.DATCOM2:
                                                case Enums.TYP.DATCOMRTU:
                                                case Enums.TYP.SYSTEMSIO:
                                                case Enums.TYP.SIO:
                                                case Enums.TYP.SYSTEMDATCOMAMR2:
                                                case Enums.TYP.HWDATCOMAMR2:
                                                case Enums.TYP.DATCOMAMR2:
                                                case Enums.TYP.uELCOR:
                                                case Enums.TYP.SIP01:
                                                case Enums.TYP.DIFTLAKELGAS:
                                                case Enums.TYP.AI7A:
                                                case Enums.TYP.BINSTAV:
                                                case Enums.TYP.TLAKELGAS:
                                                case Enums.TYP.TEPLOTAELGAS:
                                                case Enums.TYP.AI7:
                                                case Enums.TYP.DIO8:
                                                case Enums.TYP.AO2:
                                                case Enums.TYP.CTECKAVSTUPU:
                                                case Enums.TYP.OKNO:
                                                case Enums.TYP.BINARVYSTUP:
                                                case Enums.TYP.BINARINT:
                                                case Enums.TYP.CHYBAZARIZENI:
                                                case Enums.TYP.SUMAALARMU:
                                                case Enums.TYP.SUMAVOLANI:
                                                case Enums.TYP.SETPOINT:
                                                case Enums.TYP.PRISTROJMODBUS:
                                                case Enums.TYP.DRESSERMC2:
                                                case Enums.TYP.ENCODER_SCR:
                                                case Enums.TYP.ENCODER_HF:
                                                case Enums.TYP.INDEXER:
                                                case Enums.TYP.ENCODER_NAMUR3:
                                                case Enums.TYP.ENCODER_SCR3:
                                                case Enums.TYP.HWDATCOMK4:
                                                case Enums.TYP.DATCOMK4:
                                                case Enums.TYP.SYSTEMMELCOR2:
                                                case Enums.TYP.HWMELCOR2:
                                                case Enums.TYP.MELCOR2:
                                                case Enums.TYP.HWOPTIONMELCOR2:
                                                case Enums.TYP.SYSTEMDATCOMAMR3:
                                                case Enums.TYP.HWDATCOMAMR3:
                                                case Enums.TYP.DATCOMAMR3:
                                                case Enums.TYP.SYSTEMMAXELCOR2:
                                                case Enums.TYP.HWMAXELCOR2:
                                                case Enums.TYP.MAXELCOR2:
                                                case Enums.TYP.PRISTROJELGAS2:
                                                case Enums.TYP.SYSTEMNANOELCOR:
                                                case Enums.TYP.HWNANOELCOR:
                                                case Enums.TYP.SYSTEMPICOELCOR:
                                                case Enums.TYP.HWPICOELCOR:
                                                case Enums.TYP.HWOPTION2:
                                                case Enums.TYP.SYSTEMNANOELCOR3:
                                                case Enums.TYP.HWNANOELCOR3:
                                                case Enums.TYP.SYSTEMMELCOR3:
                                                case Enums.TYP.HWMELCOR3:
                                                case Enums.TYP.SYSTEMLITEELCOR3:
                                                case Enums.TYP.HWLITEELCOR3:
                                                case Enums.TYP.SYSTEMPICOELCOR3:
                                                case Enums.TYP.HWPICOELCOR3:
                                                case Enums.TYP.EXT1:
                                                case Enums.TYP.SYSTEMPICODATCOM:
                                                case Enums.TYP.HWPICODATCOM:
                                                case Enums.TYP.ENCODER_NAMUR:
                                                case Enums.TYP.AI_ELCOR3:
                                                case Enums.TYP.AO_ELCOR3:
                                                case Enums.TYP.SRM:
                                                case Enums.TYP.TEPLOTA_4W:
                                                case Enums.TYP.TMR:
                                                case Enums.TYP.KOMBICIDLOELGAS:
                                                case Enums.TYP.EXT2:
                                                case Enums.TYP.SYSTEMULTRAPICOELCOR3:
                                                case Enums.TYP.HWULTRAPICOELCOR3:
                                                    // The bit number selects the byte: 13 seeks
                                                    // AddressOfValue + 1 and tests bit 5 (mask 0x20).
                                                    memoryStream.Position = skok + sloupce.Columns[i].AddressOfValue + sloupce.Columns[i].BitNumberOfValue / 8;
                                                    row.Values[i] = (binaryReader.ReadByte() & (1 << (sloupce.Columns[i].BitNumberOfValue % 8))) > 0;
                                                    break;
                                            }
                                        }
                                    }
                                    // Rows flagged by TestVetyArchivu are kept only for HASP
                                    // variant CmppMa50 or higher. Counter history above was
                                    // updated even if the row is not added.
                                    if ((!isPlus2h && !isPlus2hORDouble) || ((int)HASP.HaspInfo.VariantaSW >= (int)HASP.enmVerze.CmppMa50))
                                        sloupce.Rows.Add(row);
                                    zaznamCnt++;
                                    // Guarded against delka = 0. Reports every delka/100+1 kept
                                    // rows: 1000 records report every 11th row.
                                    if ((delka > 0) && (NotifyOfProgress != null) && (zaznamCnt % ((int)(delka / 100) + 1) == 0))
                                    {
                                        NotifyOfProgress((int)(zaznamCnt * 100 / (double)delka));
                                        RefreshMessage();
                                    }
                                }
                                // Jumps to the next record start from the prefix end, whatever the
                                // payload reads consumed. A record at 0 with 60 bytes has skok 10,
                                // so the next starts at 60.
                                memoryStream.Position = skok - 10 + DelkaZaznamu;
                            }
                            break;
                    }
                }

            }
            // Reached by every path except the null returns, including a structure whose length
            // check failed and so has no rows.
            AutoincrementID(sloupce);
            return sloupce;
        }
    }
    #endregion
}
