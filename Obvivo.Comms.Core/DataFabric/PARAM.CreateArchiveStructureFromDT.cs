/*
 * Turns one binary archive held in a ContentDT into an ArchiveStructure table, keeping only
 * records whose timestamp lies between FromTime and ToTime inclusive. A first switch sets the byte
 * length of one record and a bit mask for the archive type, and returns null early for a few types
 * the tree cannot supply; the table's columns are then generated from the tree and that mask.
 * Parsing runs only when the archive's stated byte length equals record count times record length
 * (or, for ARCHIVNASTAVENI, exceeds 10 bytes). One MemoryStream with a BinaryReader over it is
 * then walked by a branch for each archive type. Counter columns keep their previous reading in
 * the column's LastValueCounter, so differences depend on the records being read in stream order.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;

namespace Obvivo.Comms.Core.DataFabric
{
    public partial class PARAM
    {
        /// <summary>
        /// Returns null for ARCHIVRYCHLY1/2 when the tree lacks that archive, and for
        /// ARCHIVSLOZENIPLYNU when its computed length is zero. Otherwise it returns a structure
        /// even when contentDT holds no such archive. floatDoubleToString picks string or double
        /// value columns, and withDifference must agree with the flag given to the ArchiveStructure
        /// constructor, because the counter code expects a difference column right after each
        /// counter only when it is true.
        /// </summary>
        public static ArchiveStructure CreateArchiveStructureFromDT(ContentDT contentDT, Enums.ARCHIVETYPE typArchivu, DateTime FromTime, DateTime ToTime, bool floatDoubleToString, bool withDifference = true)
        {
            // The tree supplies record lengths, capability flags and the objects that decode each
            // column's bytes.
            TreeStructure treeStructure = contentDT.treeStructure;
            // Stays 1 when no matching analog is found for a fast archive, so samples are then
            // spaced one second apart.
            double samplesPerSecond = 1.0;
            // value, rolloverRange and counterValue are reused across columns and records. Each
            // use overwrites them before reading.
            double value = 0.0;
            double rolloverRange = 0.0;
            double counterValue = 0.0;
            // Most lengths below add 10 bytes and, when UmiArchivyCRC is set, 2 more. The result
            // drives both the header check and the jump to the next record. ARCHIVNASTAVENI
            // replaces it for every record with a length read from the data.
            int recordLength = 0;
            // Passed to GenerateColumns and tested against BitControl in the ARCHIVEXTREMU and
            // fast-archive branches. Types that do not set it keep 0.
            uint maskBiActual = 0u;
            switch (typArchivu)
            {
                case Enums.ARCHIVETYPE.ARCHIVBINARNI:
                    maskBiActual = 1u;
                    // The binary record is the sum of three lengths from the binary-archive
                    // settings plus 10, plus 2 with CRC. For example, lengths 4, 2 and 3 with CRC
                    // give 4+2+3+10+2 = 21 bytes.
                    recordLength = treeStructure.StrktParametru.OperaceSBinarnimArchivem.DelkaByteBinaruSetpointuVBin + treeStructure.StrktParametru.OperaceSBinarnimArchivem.DelkaByteChybVBin + treeStructure.StrktParametru.OperaceSBinarnimArchivem.DelkaByteKoduVstupu + 10 + (treeStructure.ConstParam.UmiArchivyCRC ? 2 : 0);
                    break;
                case Enums.ARCHIVETYPE.ARCHIVDATOVY:
                    recordLength = treeStructure.SystemData.DelkaZaznamuArchivuDat + 10 + (treeStructure.ConstParam.UmiArchivyCRC ? 2 : 0);
                    maskBiActual = 1u;
                    break;
                case Enums.ARCHIVETYPE.ARCHIVDENNI:
                    recordLength = treeStructure.SystemData.DelkaZaznamuArchivuDen + 10 + (treeStructure.ConstParam.UmiArchivyCRC ? 2 : 0);
                    maskBiActual = 2u;
                    break;
                case Enums.ARCHIVETYPE.ARCHIVMESICNI:
                    recordLength = treeStructure.SystemData.DelkaZaznamuArchivuMesic + 10 + (treeStructure.ConstParam.UmiArchivyCRC ? 2 : 0);
                    maskBiActual = 4u;
                    break;
                case Enums.ARCHIVETYPE.ARCHIVFAKTURACNI:
                    recordLength = treeStructure.SystemData.DelkaZaznamuArchivuFakturacni + 10 + (treeStructure.ConstParam.UmiArchivyCRC ? 2 : 0);
                    maskBiActual = 8u;
                    break;
                case Enums.ARCHIVETYPE.ARCHIVEXTREMU:
                    // Unlike its neighbours, this length gets no extra 10 bytes, only the optional
                    // 2 for CRC.
                    recordLength = treeStructure.SystemData.DelkaZaznamuArchivuExtrem + (treeStructure.ConstParam.UmiArchivyCRC ? 2 : 0);
                    maskBiActual = 8u;
                    break;
                case Enums.ARCHIVETYPE.ARCHIVSTATUSU:
                    recordLength = treeStructure.SystemData.DelkaZaznamuArchivuStatusu + 10 + (treeStructure.ConstParam.UmiArchivyCRC ? 2 : 0);
                    maskBiActual = 0u;
                    break;
                case Enums.ARCHIVETYPE.ARCHIVSLOZENIPLYNU:
                    // Built from the status-archive length: minus 8, plus 2 when
                    // Umi_NovyArchNastSlozeniPlynu is 2, plus 94 and 10. A status length of 40
                    // with the flag at 2 gives 40-8+2+94+10 = 138, and CRC is added only after the
                    // zero test, giving 140.
                    recordLength = treeStructure.SystemData.DelkaZaznamuArchivuStatusu - 8 + ((treeStructure.ConstParam.Umi_NovyArchNastSlozeniPlynu == 2) ? 2 : 0) + 94 + 10;
                    maskBiActual = 0u;
                    if (recordLength == 0)
                    {
                        return null;
                    }
                    if (treeStructure.ConstParam.UmiArchivyCRC)
                    {
                        recordLength += 2;
                    }
                    break;
                case Enums.ARCHIVETYPE.ARCHIVDIAGNOSTIKA:
                    recordLength = 179 + (treeStructure.ConstParam.UmiArchivyCRC ? 2 : 0);
                    maskBiActual = 0u;
                    break;
                case Enums.ARCHIVETYPE.ARCHIVVYJIMKA:
                    recordLength = 66 + (treeStructure.ConstParam.UmiArchivyCRC ? 2 : 0);
                    maskBiActual = 0u;
                    break;
                case Enums.ARCHIVETYPE.ARCHIVKOMUNIKACE:
                    // With a length of 1, the header check reduces to the byte length equalling
                    // the record count.
                    recordLength = 1;
                    maskBiActual = 0u;
                    break;
                case Enums.ARCHIVETYPE.ARCHIVRYCHLY1:
                    // Fast archives use a fixed 650 with no CRC addition. That figure is used in
                    // the header check and, minus 2, in the record test.
                    recordLength = 650;
                    maskBiActual = 32u;
                    if (!treeStructure.JeRychlyArchiv1)
                    {
                        return null;
                    }
                    break;
                case Enums.ARCHIVETYPE.ARCHIVRYCHLY2:
                    recordLength = 650;
                    maskBiActual = 64u;
                    if (!treeStructure.JeRychlyArchiv2)
                    {
                        return null;
                    }
                    break;
                case Enums.ARCHIVETYPE.ARCHIVUNIEVENT:
                    // The length is read from a freshly constructed record instance, plus 2 with
                    // CRC.
                    recordLength = new dlms_uniEventRecord().Delka + (treeStructure.ConstParam.UmiArchivyCRC ? 2 : 0);
                    maskBiActual = 0u;
                    break;
                case Enums.ARCHIVETYPE.ARCHIVUNIEVENTMTR:
                    recordLength = new dlms_uniEventMtrRecord().Delka + (treeStructure.ConstParam.UmiArchivyCRC ? 2 : 0);
                    maskBiActual = 0u;
                    break;
                case Enums.ARCHIVETYPE.ARCHIVNASTAVENI:
                    // Zero makes the product check fail for any non-empty archive, so this type is
                    // parsed through the second clause of the header test instead.
                    recordLength = 0;
                    maskBiActual = 0u;
                    break;
                case Enums.ARCHIVETYPE.OKAMZITEHODNOTY:
                    // Only the mask is set here, so recordLength keeps its initial 0 for this
                    // type.
                    maskBiActual = 128u;
                    break;
            }
            // Created before any checks, so every non-null return is a structure, possibly with no
            // columns or rows.
            ArchiveStructure archiveStructure = new ArchiveStructure(treeStructure, typArchivu, withDifference);
            // When the archive is absent, columns are never generated, and the empty structure
            // goes straight to AutoincrementID.
            if (contentDT.IsArchiv(typArchivu))
            {
                HLAVICKAARCHIVUDT hlavicka = contentDT.Find(typArchivu);
                MemoryStream memoryStream = contentDT.Get(typArchivu);
                // The reader and direct Position changes share one stream position. Every jump
                // below therefore decides where the next reader call starts.
                BinaryReader binaryReader = new BinaryReader(memoryStream);
                ArchiveStructure.ArchiveRow row;
                // Set through ref by TestVetyArchivu and kept between records. Flagged records get
                // a marker time, and they are dropped unless VariantaSW is at least 4.
                bool recordError = false;
                bool recordInvalid = false;
                DateTime dateTime;
                int recordCount;
                // Value columns are typed System.String when floatDoubleToString is set, otherwise
                // System.Double. The mask limits which objects become columns.
                archiveStructure.GenerateColumns(typArchivu, treeStructure, Type.GetType(floatDoubleToString ? "System.String" : "System.Double"), maskBiActual);
                // Parsing needs the stated length to equal count times recordLength. For example,
                // 100 records of 60 bytes need exactly 6000 bytes. When it does not match, the
                // columns remain but no rows are added.
                if ((long)hlavicka.DelkaArchivuDT == (long)hlavicka.PocetZaznamuDT * recordLength || (typArchivu == Enums.ARCHIVETYPE.ARCHIVNASTAVENI && hlavicka.DelkaArchivuDT > 10))
                {
                    switch (typArchivu)
                    {
                        case Enums.ARCHIVETYPE.ARCHIVEXTREMU:
                            {
                                // Extremes are read for each back-reference in list order. Each
                                // qualifying object consumes two time-and-value pairs from the
                                // stream, and there is no time-range filter here.
                                foreach (ZPETNEODKAZY.ZPETNEODKAZYNODE odkaz in treeStructure.StrktParametru.ZpetneOdkazy.Odkazy)
                                {
                                    // A reference that resolves to no object is skipped without
                                    // reading bytes. The same holds for objects failing the
                                    // attribute or mask test.
                                    OBJEKTCISLODATA objekt = treeStructure.FindObjectTypCislo(odkaz.Typ, odkaz.Cislo);
                                    if (objekt != null)
                                    {
                                        // Only objects flagged MajiOkamzitouHodnotu whose
                                        // BitControl has bit 8 (the mask set above) qualify. The
                                        // cast to VELICINADATA is applied to any such object.
                                        if (objekt.Attrib.MajiOkamzitouHodnotu && (((VELICINADATA)objekt).BitControl & maskBiActual) > 0)
                                        {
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
                                                        DateTime dt = DateTime.MinValue;
                                                        // GetArchivDateTime fills dt from the stream before
                                                        // the value is read. The time-then-value order is
                                                        // repeated for the second pair.
                                                        GetArchivDateTime(memoryStream, ref dt);
                                                        value = objekt.GetValue(binaryReader);
                                                        row = new ArchiveStructure.ArchiveRow(archiveStructure, false);
                                                        // Field 0 gets the object's database name. Fields 2
                                                        // and 1 get the first time and value, and fields 4
                                                        // and 3 the second.
                                                        row.Values[archiveStructure.FindField(Constants.TxtPoleDatabazeExtremu[0])] = DejNazevVDatabazi(objekt);
                                                        row.Values[archiveStructure.FindField(Constants.TxtPoleDatabazeExtremu[2])] = dt;
                                                        NastavHodnotuArchiveCell(row, archiveStructure.FindField(Constants.TxtPoleDatabazeExtremu[1]), objekt, value, floatDoubleToString);
                                                        GetArchivDateTime(memoryStream, ref dt);
                                                        value = objekt.GetValue(binaryReader);
                                                        row.Values[archiveStructure.FindField(Constants.TxtPoleDatabazeExtremu[4])] = dt;
                                                        NastavHodnotuArchiveCell(row, archiveStructure.FindField(Constants.TxtPoleDatabazeExtremu[3]), objekt, value, floatDoubleToString);
                                                        archiveStructure.Rows.Add(row);
                                                        break;
                                                    }
                                            }
                                        }
                                    }
                                }
                                break;
                            }
                        case Enums.ARCHIVETYPE.ARCHIVRYCHLY1:
                        case Enums.ARCHIVETYPE.ARCHIVRYCHLY2:
                            {
                                // Scans every ANALOG quantity. When several pass the test, the
                                // last one decides the sample rate.
                                foreach (VELICINADATA velicina in treeStructure.ListOfVeliciny((OBJEKTCISLODATA t) => t.Typ == Enums.TYP.ANALOG))
                                {
                                    if (velicina.Attrib.MajiArchivniNeboOkamzitouHodnotu && (velicina.BitControl & maskBiActual) > 0)
                                    {
                                        // The rate is 2 raised to the parent's
                                        // PocetVzorkuRychArch. A value of 3 gives 8 samples per
                                        // second.
                                        samplesPerSecond = Math.Pow(2.0, ((TLAKELGASDATA)velicina.Parent).PocetVzorkuRychArch);
                                    }
                                }
                                // The record test runs once for the whole fast archive, so its
                                // flags apply to every sample that follows.
                                TestVetyArchivu(memoryStream, treeStructure.ConstParam.UmiArchivyCRC, recordLength - 2, ref recordError, ref recordInvalid);
                                // A single uint32 timestamp starts the run. The DATETIMEFabric
                                // read next supplies the isSummerDST value stored in every row.
                                dateTime = new DATETIMEFabric(binaryReader.ReadUInt32()).GetDateTime();
                                DATETIMEFabric dateTimeFabric = new DATETIMEFabric(memoryStream);
                                recordCount = 0;
                                // Samples carry no timestamps of their own, so only the byte
                                // length ends this loop.
                                while (memoryStream.Position < hlavicka.DelkaArchivuDT)
                                {
                                    if (FromTime <= dateTime && dateTime <= ToTime)
                                    {
                                        if (recordError || recordInvalid)
                                        {
                                            // Marks a flagged record with a time on 2000-01-01:
                                            // hour 1 for an error, minute 1 for an invalid record,
                                            // so both give 01:01. Because the flags are set once,
                                            // later samples also step on from this marker time.
                                            dateTime = new DateTime(2000, 1, 1, recordError ? 1 : 0, recordInvalid ? 1 : 0, 0);
                                        }
                                        row = new ArchiveStructure.ArchiveRow(archiveStructure, false);
                                        row.Values[archiveStructure.FindField(Constants.TxtPoleDatabazeNastaveni[1])] = dateTime;
                                        row.Values[archiveStructure.FindField(Constants.TxtPoleDatabazeNastaveni[2])] = dateTimeFabric.isSummerDST;
                                        // Columns from index 3 on that are ANALOG are read in
                                        // column order. Their sizes together make up one sample.
                                        for (int column = 3; column < archiveStructure.Columns.Count; column++)
                                        {
                                            if (archiveStructure.Columns[column].Tag?.Typ == Enums.TYP.ANALOG)
                                            {
                                                value = ((ANALOGDATA)archiveStructure.Columns[column].Tag).GetValue(binaryReader);
                                                NastavHodnotuArchiveCell(row, column, archiveStructure.Columns[column].Tag, value, floatDoubleToString);
                                            }
                                        }
                                        // Flagged rows are kept only when VariantaSW is at least
                                        // 4. They still count toward progress.
                                        if (!(recordError || recordInvalid) || (int)AHoHASP.HASP.HaspInfo.VariantaSW >= 4)
                                        {
                                            archiveStructure.Rows.Add(row);
                                        }
                                        recordCount++;
                                        // Progress is reported every PocetZaznamuDT/100 + 1
                                        // records. With 5000 records that is every 51, and at
                                        // record 51 it reports 51*100/5000 = 1 percent.
                                        if (OnMyProgressBarChange != null && recordCount % ((long)(hlavicka.PocetZaznamuDT / 100) + 1L) == 0L)
                                        {
                                            OnMyProgressBarChange((int)(recordCount * 100.0 / hlavicka.PocetZaznamuDT));
                                            RefreshMessage();
                                        }
                                    }
                                    else
                                    {
                                        // Samples outside the range still consume their bytes so
                                        // the stream moves on to the next sample.
                                        for (int column = 3; column < archiveStructure.Columns.Count; column++)
                                        {
                                            if (archiveStructure.Columns[column].Tag?.Typ == Enums.TYP.ANALOG)
                                            {
                                                ((ANALOGDATA)archiveStructure.Columns[column].Tag).GetValue(binaryReader);
                                            }
                                        }
                                    }
                                    // Adding the step can overflow DateTime's range. The catch
                                    // handles that case.
                                    try
                                    {
                                        // One sample lasts 10^7 / samplesPerSecond ticks of 100
                                        // ns. At 8 samples per second that is 1,250,000 ticks, or
                                        // 125 ms.
                                        dateTime += new TimeSpan((long)(10000000.0 / samplesPerSecond));
                                        continue;
                                    }
                                    catch
                                    {
                                        // After an overflow the time restarts at MIN_TIME_VALUE. A
                                        // No answer ends the fast-archive read, and any other
                                        // answer goes on with the next sample.
                                        dateTime = Constants.MIN_TIME_VALUE;
                                        if (CallOnUserRequest(new MyProgressChangedEventArgs(Enums.TYPEMESSAGE.ERROR_YES_NO, Enums.TYPEERRORCOMMUNICATION.ERROR_DATE_TIME_IN_RECORD)) == EventReturn.No)
                                        {
                                            break;
                                        }
                                        continue;
                                    }
                                }
                                break;
                            }
                        case Enums.ARCHIVETYPE.ARCHIVKOMUNIKACE:
                            {
                                // The object is not kept. The stream is expected to stand at the
                                // first packet header afterwards.
                                new PcapFileHeader(memoryStream);
                                // A packet is read only while a full 16-byte packet header fits.
                                // With 1000 bytes, a header starting at 984 is still read.
                                while (memoryStream.Position + 16 <= hlavicka.DelkaArchivuDT)
                                {
                                    PcapPkthdr pcapPkthdr = new PcapPkthdr(memoryStream);
                                    // At most 12288 bytes of a packet are kept. A packet with len
                                    // 20000 yields a 12288-byte array.
                                    byte[] packet = new byte[Math.Min(pcapPkthdr.len, 12288u)];
                                    DATETIMEFabric dateTimeFabric = new DATETIMEFabric(pcapPkthdr.time);
                                    dateTime = dateTimeFabric.GetDateTime();
                                    memoryStream.Read(packet, 0, packet.Length);
                                    // Skips whatever caplen covers beyond the kept bytes. With
                                    // caplen 20000 and 12288 kept, that is 7712 bytes, so the next
                                    // header is reached.
                                    memoryStream.Position += (long)pcapPkthdr.caplen - packet.Length;
                                    // Packets outside the time range are already fully consumed,
                                    // so skipping them needs no further seek.
                                    if (FromTime <= dateTime && dateTime <= ToTime)
                                    {
                                        row = new ArchiveStructure.ArchiveRow(archiveStructure, false);
                                        row.Values[archiveStructure.FindField(Constants.TxtPoleDatabazeNastaveni[0])] = 0;
                                        row.Values[archiveStructure.FindField(Constants.TxtPoleDatabazeNastaveni[1])] = dateTime;
                                        row.Values[archiveStructure.FindField(Constants.TxtPoleDatabazeNastaveni[2])] = dateTimeFabric.isSummerDST;
                                        // Columns 3 to 5 hold the kept length, the raw bytes and a
                                        // hyphenated hex dump; bytes 0x0A and 0x1B become "0A-1B".
                                        row.Values[3] = packet.Length;
                                        row.Values[4] = packet;
                                        row.Values[5] = BitConverter.ToString(packet);
                                        archiveStructure.Rows.Add(row);
                                    }
                                }
                                break;
                            }
                        case Enums.ARCHIVETYPE.ARCHIVNASTAVENI:
                            {
                                // Another record is read only while more than 10 bytes remain
                                // after the current position.
                                while (memoryStream.Position + 10 < hlavicka.DelkaArchivuDT)
                                {
                                    // This archive passes -1 as the length to the record test,
                                    // since its record sizes vary.
                                    TestVetyArchivu(memoryStream, treeStructure.ConstParam.UmiArchivyCRC, -1, ref recordError, ref recordInvalid);
                                    dateTime = new DATETIMEFabric(binaryReader.ReadUInt32()).GetDateTime();
                                    DATETIMEFabric dateTimeFabric = new DATETIMEFabric(memoryStream);
                                    // Each record carries its own length as a uint16 after the
                                    // timestamp data. The stream then moves back 12 bytes, so
                                    // parsing or skipping starts from that earlier point.
                                    recordLength = binaryReader.ReadUInt16();
                                    memoryStream.Position -= 12L;
                                    if (FromTime <= dateTime && dateTime <= ToTime)
                                    {
                                        if (recordError || recordInvalid)
                                        {
                                            dateTime = new DateTime(2000, 1, 1, recordError ? 1 : 0, recordInvalid ? 1 : 0, 0);
                                        }
                                        row = new ArchiveStructure.ArchiveRow(archiveStructure, false);
                                        row.Values[archiveStructure.FindField(Constants.TxtPoleDatabazeNastaveni[1])] = dateTime;
                                        row.Values[archiveStructure.FindField(Constants.TxtPoleDatabazeNastaveni[2])] = dateTimeFabric.isSummerDST;
                                        // The loop continues from wherever ParseArchivNastaveni
                                        // leaves the stream. It alone is responsible for moving
                                        // past an in-range record.
                                        ParseArchivNastaveni(contentDT, archiveStructure, row, memoryStream, floatDoubleToString);
                                        if (!(recordError || recordInvalid) || (int)AHoHASP.HASP.HaspInfo.VariantaSW >= 4)
                                        {
                                            archiveStructure.Rows.Add(row);
                                        }
                                    }
                                    else
                                    {
                                        // Records outside the range are skipped by their own
                                        // stored length, counted from the rewound position.
                                        memoryStream.Position += recordLength;
                                    }
                                }
                                break;
                            }
                        default:
                            {
                                recordCount = 0;
                                // Stops at the stated record count or the end of the data,
                                // whichever comes first.
                                while (recordCount < hlavicka.PocetZaznamuDT && memoryStream.Position < hlavicka.DelkaArchivuDT)
                                {
                                    // Receives the record length minus 2 along with the CRC flag.
                                    // It sets the two flags that the rest of this record's
                                    // handling tests.
                                    TestVetyArchivu(memoryStream, treeStructure.ConstParam.UmiArchivyCRC, recordLength - 2, ref recordError, ref recordInvalid);
                                    dateTime = new DATETIMEFabric(binaryReader.ReadUInt32()).GetDateTime();
                                    DATETIMEFabric dateTimeFabric = new DATETIMEFabric(memoryStream);
                                    // Saved after the timestamp reads. Column addresses are
                                    // offsets from here, and the record is taken to start 10 bytes
                                    // before it.
                                    long position = memoryStream.Position;
                                    if (FromTime <= dateTime && dateTime <= ToTime)
                                    {
                                        if (recordError || recordInvalid)
                                        {
                                            dateTime = new DateTime(2000, 1, 1, recordError ? 1 : 0, recordInvalid ? 1 : 0, 0);
                                            // Rebuilding the fabric from the marker makes the
                                            // stored time show the marker too. Otherwise it would
                                            // show the time read from the stream.
                                            dateTimeFabric = new DATETIMEFabric(dateTime);
                                            if (CallOnUserRequest(new MyProgressChangedEventArgs(Enums.TYPEMESSAGE.ERROR_YES_NO, Enums.TYPEERRORCOMMUNICATION.ERROR_DATE_TIME_IN_RECORD)) == EventReturn.No)
                                            {
                                                // This break leaves the whole record loop, not a
                                                // switch. A No answer ends parsing and skips this
                                                // record's add and the jump to the next record.
                                                break;
                                            }
                                        }
                                        row = new ArchiveStructure.ArchiveRow(archiveStructure, false);
                                        // The stored time comes from dateTimeFabric, not from the
                                        // uint32 used in the range test above.
                                        row.Values[archiveStructure.FindField(Constants.TxtPoleDatabazeNastaveni[1])] = dateTimeFabric.GetDateTime();
                                        row.Values[archiveStructure.FindField(Constants.TxtPoleDatabazeNastaveni[2])] = dateTimeFabric.isSummerDST;
                                        switch (typArchivu)
                                        {
                                            case Enums.ARCHIVETYPE.ARCHIVSTATUSU:
                                                {
                                                    // The uint64 goes to column 4 before the optional
                                                    // uint16 goes to column 3. Stream order and column
                                                    // order differ here.
                                                    row.Values[4] = binaryReader.ReadUInt64();
                                                    if (treeStructure.ConstParam.Umi_NovyArchNastSlozeniPlynu > 0)
                                                    {
                                                        row.Values[3] = binaryReader.ReadUInt16();
                                                    }
                                                    // For each counter-like column from index 5 on, two
                                                    // bytes are skipped before GetCitacDouble reads the
                                                    // value. Other column types consume nothing.
                                                    for (int column = 5; column < archiveStructure.Columns.Count; column++)
                                                    {
                                                        switch (archiveStructure.Columns[column].Tag?.Typ)
                                                        {
                                                            case Enums.TYP.INTERVALZAZNAMU:
                                                            case Enums.TYP.INTERVALMERENI:
                                                            case Enums.TYP.CITACDOUBLE:
                                                            case Enums.TYP.ENERGIE:
                                                                {
                                                                    binaryReader.ReadByte();
                                                                    binaryReader.ReadByte();
                                                                    double citacDouble = GetCitacDouble((VELICINAJEDNDESETINYDATA)archiveStructure.Columns[column].Tag, binaryReader);
                                                                    NastavHodnotuArchiveCell(row, column, archiveStructure.Columns[column].Tag, citacDouble, floatDoubleToString);
                                                                    break;
                                                                }
                                                        }
                                                    }
                                                    break;
                                                }
                                            case Enums.ARCHIVETYPE.ARCHIVSLOZENIPLYNU:
                                                {
                                                    // The two uint16 fields are present according to the
                                                    // flag: column 3 only when it is 2, and column 4
                                                    // whenever it is above 0.
                                                    if (treeStructure.ConstParam.Umi_NovyArchNastSlozeniPlynu == 2)
                                                    {
                                                        row.Values[3] = binaryReader.ReadUInt16();
                                                    }
                                                    if (treeStructure.ConstParam.Umi_NovyArchNastSlozeniPlynu > 0)
                                                    {
                                                        row.Values[4] = binaryReader.ReadUInt16();
                                                    }
                                                    row.Values[5] = binaryReader.ReadByte().ToString();
                                                    // The next byte, cast to PREPOCETPODLENORMY, picks
                                                    // the text from the device's supported table for
                                                    // column 6.
                                                    row.Values[6] = treeStructure.SystemData.SupportedPrepocetPodleNormy()[(Enums.PREPOCETPODLENORMY)binaryReader.ReadByte()];
                                                    for (int column = 7; column < archiveStructure.Columns.Count; column++)
                                                    {
                                                        switch (archiveStructure.Columns[column].Tag?.Typ)
                                                        {
                                                            case Enums.TYP.INTERVALZAZNAMU:
                                                            case Enums.TYP.INTERVALMERENI:
                                                            case Enums.TYP.CITACDOUBLE:
                                                            case Enums.TYP.ENERGIE:
                                                                {
                                                                    binaryReader.ReadByte();
                                                                    binaryReader.ReadByte();
                                                                    double citacDouble = GetCitacDouble((VELICINAJEDNDESETINYDATA)archiveStructure.Columns[column].Tag, binaryReader);
                                                                    NastavHodnotuArchiveCell(row, column, archiveStructure.Columns[column].Tag, citacDouble, floatDoubleToString);
                                                                    break;
                                                                }
                                                            default:
                                                                {
                                                                    // A uint32 with all bits set leaves the cell empty,
                                                                    // and its 4 bytes stay consumed. Any other value is
                                                                    // rewound and read again as a float.
                                                                    if (uint.MaxValue != binaryReader.ReadUInt32())
                                                                    {
                                                                        memoryStream.Position -= 4L;
                                                                        // On ELCOR3, column 9 and column 10 scale the float
                                                                        // by unit and condition tables from SystemData.
                                                                        // Every other column is only rounded to 5 places.
                                                                        if (column == 9 && treeStructure.ConstParam.Umi_ELCOR3)
                                                                        {
                                                                            value = Math.Round((double)binaryReader.ReadSingle() * Constants.DigitJednotek[treeStructure.SystemData.TypHutnotaDefaultJednotka] * Constants.HustotaVzduchu[(int)treeStructure.SystemData.PodminkyProHutnotu] / Constants.PrepocetHustotyPlynu[(int)treeStructure.SystemData.PodminkyProHutnotu], 5);
                                                                        }
                                                                        else if (column == 10)
                                                                        {
                                                                            value = Math.Round((double)binaryReader.ReadSingle() * Constants.DigitJednotek[treeStructure.SystemData.TypSpalneTeploDefaultJednotka] / Constants.PrepocetSpalnehoTepla[(int)treeStructure.SystemData.PodminkyProSpalneTeplo], 5);
                                                                        }
                                                                        else
                                                                        {
                                                                            value = Math.Round(binaryReader.ReadSingle(), 5);
                                                                        }
                                                                        NastavHodnotuArchiveCell(row, column, archiveStructure.Columns[column].Tag, value, floatDoubleToString);
                                                                    }
                                                                    break;
                                                                }
                                                        }
                                                    }
                                                    break;
                                                }
                                            case Enums.ARCHIVETYPE.ARCHIVDIAGNOSTIKA:
                                                {
                                                    // A nonzero first byte ends only this inner switch.
                                                    // The row then holds just its time fields but still
                                                    // goes through the add check, and the stream is
                                                    // repositioned by the jump at the end of the record.
                                                    if (binaryReader.ReadByte() != 0)
                                                    {
                                                        break;
                                                    }
                                                    // C# evaluates the two reads left to right, and the
                                                    // format prints the second word first. Reads of
                                                    // 0x00000001 then 0x0000ABCD give "0000ABCD
                                                    // 00000001".
                                                    row.Values[3] = string.Format("{1:X8} {0:X8}", binaryReader.ReadUInt32(), binaryReader.ReadUInt32());
                                                    // A signed 16-bit value in hundredths. A raw 2150
                                                    // becomes 21.5.
                                                    row.Values[4] = Math.Round(0.01 * binaryReader.ReadInt16(), 2);
                                                    int index = 5;
                                                    // Walks the modes in enum order from
                                                    // HODNOTA_BATPRISTROJ to HODNOTA_CONT3. Each mode
                                                    // consumes 4 bytes, and index advances by 2 for
                                                    // paired modes and by 1 otherwise.
                                                    for (Enums.DIAGNOSTIC_MODE_E3 mode = Enums.DIAGNOSTIC_MODE_E3.HODNOTA_BATPRISTROJ; mode <= Enums.DIAGNOSTIC_MODE_E3.HODNOTA_CONT3; mode++)
                                                    {
                                                        switch (mode)
                                                        {
                                                            case Enums.DIAGNOSTIC_MODE_E3.HODNOTA_BATPRISTROJ:
                                                            case Enums.DIAGNOSTIC_MODE_E3.HODNOTA_VIRTUALBAT:
                                                                // The first uint16 goes to the later column and the
                                                                // second to the earlier one. A raw 2500 gives 25 at
                                                                // index+1, and 3600 gives 3.6 at index.
                                                                row.Values[index + 1] = Math.Round(0.01 * binaryReader.ReadUInt16(), 2);
                                                                row.Values[index] = Math.Round(0.001 * binaryReader.ReadUInt16(), 3);
                                                                index += 2;
                                                                break;
                                                            case Enums.DIAGNOSTIC_MODE_E3.HODNOTA_NAPSYST:
                                                                row.Values[index + 1] = Math.Round(0.001 * binaryReader.ReadUInt16(), 3);
                                                                row.Values[index] = Math.Round(0.001 * binaryReader.ReadUInt16(), 3);
                                                                index += 2;
                                                                break;
                                                            case Enums.DIAGNOSTIC_MODE_E3.HODNOTA_IODETEKT:
                                                            case Enums.DIAGNOSTIC_MODE_E3.HODNOTA_NAPNABWIEGAND:
                                                                // Two bytes are printed in reverse order, so 0x12
                                                                // then 0x34 gives "34 12". The following uint16 is
                                                                // read and dropped to complete the 4 bytes.
                                                                row.Values[index++] = string.Format("{1:X2} {0:X2}", binaryReader.ReadByte(), binaryReader.ReadByte());
                                                                binaryReader.ReadUInt16();
                                                                break;
                                                            default:
                                                                row.Values[index++] = binaryReader.ReadUInt32();
                                                                break;
                                                        }
                                                    }
                                                    // Skips 4 bytes for each of the 34 slots beyond
                                                    // TxtPoleDiagnosticsE3.Count. A count of 20 skips 56
                                                    // bytes.
                                                    memoryStream.Position += 4 * (34 - Constants.TxtPoleDiagnosticsE3.Count);
                                                    for (int i = 0; i < 11; i++)
                                                    {
                                                        // Eleven uint16 values are doubled into uint cells,
                                                        // so a raw 300 becomes 600.
                                                        row.Values[index++] = 2u * binaryReader.ReadUInt16();
                                                    }
                                                    break;
                                                }
                                            case Enums.ARCHIVETYPE.ARCHIVVYJIMKA:
                                                {
                                                    // Fourteen uint32 words fill columns 3 to 16 as
                                                    // eight-digit uppercase hex.
                                                    for (int word = 0; word < 14; word++)
                                                    {
                                                        row.Values[3 + word] = $"{binaryReader.ReadUInt32():X8}";
                                                    }
                                                    break;
                                                }
                                            case Enums.ARCHIVETYPE.ARCHIVUNIEVENT:
                                                {
                                                    // Moves back the 10 bytes already read, so the event
                                                    // record parses the whole record from its start.
                                                    memoryStream.Position -= 10L;
                                                    dlms_uniEventRecord eventRecord = new dlms_uniEventRecord(memoryStream);
                                                    eventRecord.FillRow(row);
                                                    break;
                                                }
                                            case Enums.ARCHIVETYPE.ARCHIVUNIEVENTMTR:
                                                {
                                                    memoryStream.Position -= 10L;
                                                    dlms_uniEventMtrRecord eventMtrRecord = new dlms_uniEventMtrRecord(memoryStream);
                                                    eventMtrRecord.FillRow(row);
                                                    break;
                                                }
                                        }
                                        // Generic column decoding applies to every type not
                                        // listed, such as ARCHIVDATOVY, ARCHIVDENNI, ARCHIVMESICNI
                                        // and ARCHIVFAKTURACNI. The listed types were handled by
                                        // the switch above.
                                        if (!Enums.In(typArchivu, Enums.ARCHIVETYPE.ARCHIVBINARNI, Enums.ARCHIVETYPE.ARCHIVSTATUSU, Enums.ARCHIVETYPE.ARCHIVSLOZENIPLYNU, Enums.ARCHIVETYPE.ARCHIVDIAGNOSTIKA, Enums.ARCHIVETYPE.ARCHIVVYJIMKA, Enums.ARCHIVETYPE.ARCHIVUNIEVENT, Enums.ARCHIVETYPE.ARCHIVUNIEVENTMTR))
                                        {
                                            for (int column = 2; column < archiveStructure.Columns.Count; column++)
                                            {
                                                // Each column is read at its own offset from the
                                                // saved position, so reading order does not matter.
                                                // Cases that also fill the next column read it
                                                // straight after, from the same address.
                                                memoryStream.Position = position + archiveStructure.Columns[column].AddressOfValue;
                                                switch (archiveStructure.Columns[column].Tag?.Typ)
                                                {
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
                                                        {
                                                            value = ((OBJEKTCISLODATA)archiveStructure.Columns[column].Tag).GetValue(binaryReader);
                                                            NastavHodnotuArchiveCell(row, column, archiveStructure.Columns[column].Tag, value, floatDoubleToString);
                                                            break;
                                                        }
                                                    case Enums.TYP.OKNOTARIF:
                                                        {
                                                            // In ARCHIVFAKTURACNI a tariff window is decoded
                                                            // with GetValueFA. Other archives use the common
                                                            // GetValue.
                                                            if (typArchivu == Enums.ARCHIVETYPE.ARCHIVFAKTURACNI)
                                                            {
                                                                value = ((OKNOTARIFNOVYDATA)archiveStructure.Columns[column].Tag).GetValueFA(binaryReader);
                                                            }
                                                            else
                                                            {
                                                                value = ((OBJEKTCISLODATA)archiveStructure.Columns[column].Tag).GetValue(binaryReader);
                                                            }
                                                            NastavHodnotuArchiveCell(row, column, archiveStructure.Columns[column].Tag, value, floatDoubleToString);
                                                            break;
                                                        }
                                                    case Enums.TYP.ANALOGTIMESTAT:
                                                    case Enums.TYP.PRUTOKTIMESTAT:
                                                        value = ((OBJEKTCISLODATA)archiveStructure.Columns[column].Tag).GetValue(binaryReader);
                                                        NastavHodnotuArchiveCell(row, column, archiveStructure.Columns[column].Tag, value, floatDoubleToString);
                                                        column++;
                                                        // A uint32 count of seconds since 2000-01-01, so
                                                        // 86400 gives 00:00 on 2000-01-02. The product is
                                                        // computed as long, so the full 32-bit range does
                                                        // not overflow.
                                                        row.Values[column] = new DateTime(2000, 1, 1) + new TimeSpan(10000000L * binaryReader.ReadUInt32());
                                                        break;
                                                    case Enums.TYP.CITAC:
                                                    case Enums.TYP.CITACNAHR:
                                                    case Enums.TYP.IMPULSVYSTUP:
                                                    case Enums.TYP.CITACINT:
                                                        {
                                                            value = ((OBJEKTCISLODATA)archiveStructure.Columns[column].Tag).GetValue(binaryReader);
                                                            NastavHodnotuArchiveCell(row, column, archiveStructure.Columns[column].Tag, value, floatDoubleToString);
                                                            // Keeps the raw reading, because value is
                                                            // overwritten by the difference but the raw reading
                                                            // is what LastValueCounter must store.
                                                            counterValue = value;
                                                            // Without differences, no difference column follows,
                                                            // so column is not advanced.
                                                            if (!withDifference)
                                                            {
                                                                break;
                                                            }
                                                            column++;
                                                            // The first in-range record has no earlier reading,
                                                            // so its difference cell is null.
                                                            if (archiveStructure.Columns[column].LastValueCounter.HasValue)
                                                            {
                                                                // Whole units only: a reading of 10.7 after 9.2
                                                                // gives 10 - 9 = 1.
                                                                value = Math.Floor(value) - Math.Floor(archiveStructure.Columns[column].LastValueCounter.Value);
                                                                double pretoceni = ((CITACPRETOCENIDATA)archiveStructure.Columns[column].Tag).Pretoceni;
                                                                double digit = ((VELICINADIGITDOUBLEDATA)archiveStructure.Columns[column].Tag).Digit;
                                                                // The span comes from the difference column's Tag.
                                                                // Pretoceni 100000 and Digit 0.01 give 1000.
                                                                rolloverRange = pretoceni * digit;
                                                                if (archiveStructure.Columns[column].Tag.Typ == Enums.TYP.CITACINT && ((VELICINADATA)archiveStructure.Columns[column].Tag).Bit_Nepretacet)
                                                                {
                                                                    // For CITACINT with Bit_Nepretacet, the span is the
                                                                    // full uint32 range, 2^32, times Digit.
                                                                    rolloverRange = 4294967296.0 * ((VELICINADIGITDOUBLEDATA)archiveStructure.Columns[column].Tag).Digit;
                                                                }
                                                                // A jump of at least the whole span in either
                                                                // direction is taken as no change and set to 0.
                                                                if (value >= rolloverRange || value <= 0.0 - rolloverRange)
                                                                {
                                                                    value = 0.0;
                                                                }
                                                                // This branch wraps differences into plus or minus
                                                                // half the span. With a span of 1000, +990 becomes
                                                                // -10 and -990 becomes +10.
                                                                if (archiveStructure.Columns[column].Tag.Typ == Enums.TYP.CITAC && ((!((VELICINADATA)archiveStructure.Columns[column].Tag).Bit_VFVstup && ((VELICINADATA)archiveStructure.Columns[column].Tag).Bit_SmerWiegand) || ((CITACDATA)archiveStructure.Columns[column].Tag).TypEncoderu != Enums.TYPENKODERU.NENI))
                                                                {
                                                                    if (value < 0.0 - rolloverRange / 2.0)
                                                                    {
                                                                        value += rolloverRange;
                                                                    }
                                                                    if (value > rolloverRange / 2.0)
                                                                    {
                                                                        value -= rolloverRange;
                                                                    }
                                                                }
                                                                else
                                                                {
                                                                    // This branch sets small backward steps to 0 and
                                                                    // treats large ones as a rollover. With a span of
                                                                    // 100000, a reading of 15 after 99990 gives -99975,
                                                                    // which becomes 25. A difference of -3 becomes 0.
                                                                    if (value < 0.0 && value > (0.0 - rolloverRange) / 2.0)
                                                                    {
                                                                        value = 0.0;
                                                                    }
                                                                    if (value < 0.0 - rolloverRange / 2.0)
                                                                    {
                                                                        value += rolloverRange;
                                                                    }
                                                                }
                                                                NastavHodnotuArchiveCell(row, column, archiveStructure.Columns[column].Tag, value, floatDoubleToString, isDifference: true);
                                                            }
                                                            else
                                                            {
                                                                row.Values[column] = null;
                                                            }
                                                            // Updated on every in-range record, whether or not a
                                                            // difference was computed. Records filtered out by
                                                            // time never reach this point.
                                                            archiveStructure.Columns[column].LastValueCounter = counterValue;
                                                            break;
                                                        }
                                                    case Enums.TYP.CITACPREP:
                                                    case Enums.TYP.CITACPREPNAHR:
                                                    case Enums.TYP.CITACKOR:
                                                    case Enums.TYP.CITACDOUBLE:
                                                    case Enums.TYP.CITACNAHRDOUBLE:
                                                        {
                                                            value = ((OBJEKTCISLODATA)archiveStructure.Columns[column].Tag).GetValue(binaryReader);
                                                            NastavHodnotuArchiveCell(row, column, archiveStructure.Columns[column].Tag, value, floatDoubleToString);
                                                            // As with the raw counters, the undifferenced
                                                            // reading is kept for LastValueCounter.
                                                            counterValue = value;
                                                            if (!withDifference)
                                                            {
                                                                break;
                                                            }
                                                            column++;
                                                            if (archiveStructure.Columns[column].LastValueCounter.HasValue)
                                                            {
                                                                value = Math.Floor(value) - Math.Floor(archiveStructure.Columns[column].LastValueCounter.Value);
                                                                // Rollover span for this group. For CITACPREP and
                                                                // CITACPREPNAHR with UmiPocetMistObjemuPrep it is
                                                                // 10^PocetCelychMistObjemPrep, so 9 gives 1e9, and a
                                                                // value of 0 gives 1e11. Without
                                                                // UmiPocetMistObjemuPrep it is the switch on the
                                                                // device type, whose default arm is 1e9. Other types on ELCOR3
                                                                // use 10^Pretoceni × Digit, so Pretoceni 8 and Digit
                                                                // 0.001 give 100000. Everything else uses Pretoceni
                                                                // × Digit.
                                                                rolloverRange = ((archiveStructure.Columns[column].Tag.Typ == Enums.TYP.CITACPREP || archiveStructure.Columns[column].Tag.Typ == Enums.TYP.CITACPREPNAHR) ? ((!treeStructure.ConstParam.UmiPocetMistObjemuPrep) ? (treeStructure.SystemData.Typ switch
                                                                {
                                                                    Enums.TYP.SYSTEMNANOELCOR => 10000000000.0,
                                                                    Enums.TYP.SYSTEMPICOELCOR => 10000000000.0,
                                                                    Enums.TYP.SYSTEMPICODATCOM => 10000000000.0,
                                                                    Enums.TYP.SYSTEMMELCOR2 => 100000000000.0,
                                                                    Enums.TYP.SYSTEMMAXELCOR2 => 100000000000.0,
                                                                    Enums.TYP.SYSTEMNANOELCOR3 => 100000000000.0,
                                                                    Enums.TYP.SYSTEMMELCOR3 => 100000000000.0,
                                                                    Enums.TYP.SYSTEMLITEELCOR3 => 100000000000.0,
                                                                    Enums.TYP.SYSTEMPICOELCOR3 => 100000000000.0,
                                                                    Enums.TYP.SYSTEMULTRAPICOELCOR3 => 100000000000.0,
                                                                    _ => 1000000000.0
                                                                }) : (treeStructure.SystemData.PocetCelychMistObjemPrep == 0 ? 100000000000.0 : Math.Pow(10.0, treeStructure.SystemData.PocetCelychMistObjemPrep))) : (treeStructure.ConstParam.Umi_ELCOR3 ? (Math.Pow(10.0, ((CITACPRETOCENIDATA)archiveStructure.Columns[column].Tag).Pretoceni) * ((VELICINADIGITDOUBLEDATA)archiveStructure.Columns[column].Tag).Digit) : (((CITACPRETOCENIDATA)archiveStructure.Columns[column].Tag).Pretoceni * ((VELICINADIGITDOUBLEDATA)archiveStructure.Columns[column].Tag).Digit)));
                                                                // The same rejection and wrap steps follow as for
                                                                // the previous counter group, using the span chosen
                                                                // above.
                                                                if (value >= rolloverRange || value <= 0.0 - rolloverRange)
                                                                {
                                                                    value = 0.0;
                                                                }
                                                                if (archiveStructure.Columns[column].Tag.Typ == Enums.TYP.CITAC && ((!((VELICINADATA)archiveStructure.Columns[column].Tag).Bit_VFVstup && ((VELICINADATA)archiveStructure.Columns[column].Tag).Bit_SmerWiegand) || ((CITACDATA)archiveStructure.Columns[column].Tag).TypEncoderu != Enums.TYPENKODERU.NENI))
                                                                {
                                                                    if (value < 0.0 - rolloverRange / 2.0)
                                                                    {
                                                                        value += rolloverRange;
                                                                    }
                                                                    if (value > rolloverRange / 2.0)
                                                                    {
                                                                        value -= rolloverRange;
                                                                    }
                                                                }
                                                                else
                                                                {
                                                                    // With the default device span of 1e9, a reading of
                                                                    // 5 after 999,999,990 gives -999,999,985. That is
                                                                    // below minus half the span, so it wraps to 15.
                                                                    if (value < 0.0 && value > (0.0 - rolloverRange) / 2.0)
                                                                    {
                                                                        value = 0.0;
                                                                    }
                                                                    if (value < 0.0 - rolloverRange / 2.0)
                                                                    {
                                                                        value += rolloverRange;
                                                                    }
                                                                }
                                                                NastavHodnotuArchiveCell(row, column, archiveStructure.Columns[column].Tag, value, floatDoubleToString, isDifference: true);
                                                            }
                                                            else
                                                            {
                                                                row.Values[column] = null;
                                                            }
                                                            archiveStructure.Columns[column].LastValueCounter = counterValue;
                                                            break;
                                                        }
                                                    case Enums.TYP.CITACSTAT:
                                                    case Enums.TYP.CITACPREPSTAT:
                                                    case Enums.TYP.CITACSTATDOUBLE:
                                                        {
                                                            // StatDateTime and GetValue get the same reader, in
                                                            // that order. The filter time is passed along with
                                                            // the archive type.
                                                            DateTime? statDateTime = ((CITACSTATDATA)archiveStructure.Columns[column].Tag).StatDateTime(binaryReader, dateTime, typArchivu);
                                                            value = ((CITACSTATDATA)archiveStructure.Columns[column].Tag).GetValue(binaryReader);
                                                            NastavHodnotuArchiveCell(row, column, archiveStructure.Columns[column].Tag, value, floatDoubleToString);
                                                            column++;
                                                            // For a daily consumption object in the monthly
                                                            // archive, only the date is kept and the time is set
                                                            // to midnight. A null time stays null.
                                                            if (((CITACSTATDATA)archiveStructure.Columns[column].Tag).HodDenSpotreba == Enums.HodDenSpotreba.DENNI && typArchivu == Enums.ARCHIVETYPE.ARCHIVMESICNI)
                                                            {
                                                                row.Values[column] = ((!statDateTime.HasValue) ? null : new DateTime?(statDateTime.GetValueOrDefault().Date));
                                                            }
                                                            else
                                                            {
                                                                row.Values[column] = statDateTime;
                                                            }
                                                            break;
                                                        }
                                                    case Enums.TYP.DIAGNOSTIKA:
                                                        {
                                                            // ELCOR3 devices keep all 64 bits. Other devices
                                                            // store only the low 32 bits, so 0x100000005 is
                                                            // stored as 5.
                                                            ulong diagnosticValue = ((DIAGNOSTIKADATA)archiveStructure.Columns[column].Tag).GetValue(binaryReader);
                                                            if (treeStructure.SystemData.Umi_ELCOR3)
                                                            {
                                                                row.Values[column] = diagnosticValue;
                                                            }
                                                            else
                                                            {
                                                                row.Values[column] = (uint)diagnosticValue;
                                                            }
                                                            // When both diagnostics are archived, the billing
                                                            // archive reads a second value into the next column.
                                                            if (typArchivu == Enums.ARCHIVETYPE.ARCHIVFAKTURACNI && ((DIAGNOSTIKADATA)archiveStructure.Columns[column].Tag).Bit_ArchivObeDiagnostiky)
                                                            {
                                                                column++;
                                                                row.Values[column] = ((DIAGNOSTIKADATA)archiveStructure.Columns[column].Tag).GetValue(binaryReader);
                                                            }
                                                            if (typArchivu == Enums.ARCHIVETYPE.ARCHIVFAKTURACNI && treeStructure.ConstParam.UmiDlmsFakturacniArchiv)
                                                            {
                                                                column++;
                                                                // The top 4 bits of the first diagnostic value, 0 to
                                                                // 15, select a text from TxtPoleCTR_TypeDateTime for
                                                                // the next column.
                                                                row.Values[column] = ResourceString.GetStringPole(Constants.TxtPoleCTR_TypeDateTime, (int)(diagnosticValue >> 60));
                                                            }
                                                            break;
                                                        }
                                                }
                                            }
                                        }
                                        // Bit columns apply only to ARCHIVBINARNI, ARCHIVDATOVY
                                        // and OKAMZITEHODNOTY. They can follow the generic
                                        // decoding in the same record.
                                        if (Enums.In(typArchivu, Enums.ARCHIVETYPE.ARCHIVBINARNI, Enums.ARCHIVETYPE.ARCHIVDATOVY, Enums.ARCHIVETYPE.OKAMZITEHODNOTY))
                                        {
                                            for (int column = 3; column < archiveStructure.Columns.Count; column++)
                                            {
                                                switch (archiveStructure.Columns[column].Tag?.Typ)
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
                                                        {
                                                            // A bit number selects a byte and a mask. Bit 13
                                                            // reads the byte at offset AddressOfValue + 1 and
                                                            // tests mask 1 << 5, that is 0x20.
                                                            memoryStream.Position = position + archiveStructure.Columns[column].AddressOfValue + archiveStructure.Columns[column].BitNumberOfValue / 8;
                                                            row.Values[column] = (binaryReader.ReadByte() & (1 << archiveStructure.Columns[column].BitNumberOfValue % 8)) > 0;
                                                            break;
                                                        }
                                                }
                                            }
                                        }
                                        // As elsewhere, flagged rows are kept only when VariantaSW
                                        // is at least 4.
                                        if (!(recordError || recordInvalid) || (int)AHoHASP.HASP.HaspInfo.VariantaSW >= 4)
                                        {
                                            archiveStructure.Rows.Add(row);
                                        }
                                        recordCount++;
                                        // The count must be positive before it is used for the
                                        // progress interval and percentage.
                                        if (hlavicka.PocetZaznamuDT > 0 && OnMyProgressBarChange != null && recordCount % ((long)(hlavicka.PocetZaznamuDT / 100) + 1L) == 0L)
                                        {
                                            OnMyProgressBarChange((int)(recordCount * 100.0 / hlavicka.PocetZaznamuDT));
                                            RefreshMessage();
                                        }
                                    }
                                    // Jumps from the record start to the next record, whatever the
                                    // columns consumed, which also skips any trailing CRC. With
                                    // position 110 and recordLength 64, the next record starts at
                                    // 164.
                                    memoryStream.Position = position - 10 + recordLength;
                                }
                                break;
                            }
                    }
                }
            }
            // Every non-null result, including an empty one, gets its row IDs here.
            AutoincrementID(archiveStructure);
            return archiveStructure;
        }
    }
}
