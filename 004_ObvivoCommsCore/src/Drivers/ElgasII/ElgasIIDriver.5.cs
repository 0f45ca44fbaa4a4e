/*
 * Reads archives from the device over its packet protocol and assembles them into one byte buffer.
 * CetArchiv works out the record size for the requested archive type and asks the device, through
 * CetArchivy, which records fall inside the time range. It then fetches them chunk by chunk
 * through StahniVytvorZaznamArchivu and appends them after a header that it updates as records are
 * added. The remaining methods each build one request payload, wrap it with requestFactory and
 * dje_zYQNBJSPJSKZH2H2_ejd, and run it through deviceCommandExecutor. Several useNewMethod
 * switches choose between a newer and an older packet for the same read, and progress for every
 * exchange goes through dje_zT4RKAQWU_ejd.
 */
using System;
using System.IO;
using System.Linq;
using System.Text;
using Obvivo.Comms.Core.Communication;
using Obvivo.Comms.Core.DataFabric;
using static Obvivo.Comms.Core.DataFabric.PARAM;
using Obvivo.Comms.Core.Drivers.ElgasII.ReadData;

namespace Obvivo.Comms.Core.Drivers.PelmelioII
{
    using static Enums;

    public partial class PelmelioIIDriver : IDeviceDriver
    {
        //----Metody pro cteni archivu
        /// <summary>
        /// Vrací archivy, které byly čteny.
        /// </summary>
        private byte[] CetArchiv(ARCHIVETYPE Cislo, Cas_Od_Do casOdDo)
        {
            // Everything returned is collected in ms: the archive header or fixed block first,
            // then raw records. bw writes into the same stream, which the communication archive
            // relies on to patch its length prefix at position 0 at the end.
            MemoryStream ms = new MemoryStream();
            HLAVICKAARCHIVUDT hlavicka = new HLAVICKAARCHIVUDT();
            BinaryWriter bw = new BinaryWriter(ms);
            int delkaZaznamu;
            // These three values drive the record sizes in the first switch and the choice of
            // packet variant (ULONG record counters or not) for every request below.
            SYSTEMDATAKONST konstanty = requestFactory.elgasIIDevice?.ConstParam;
            SYSTEMDATA sysData = requestFactory.elgasIIDevice.Parameters?.SystemData;
            OPERACESBINARNIMARCHIVEM stavy = requestFactory.elgasIIDevice.Parameters?.StrktParametru.OperaceSBinarnimArchivem;

            // The range goes through UpravDST with the system data before any time is taken from
            // it, so every comparison below uses the adjusted casOd and casDo.
            casOdDo.UpravDST(sysData);
            // Starting one second before casOd keeps the loops' casZaznamu < casDo test true on
            // entry, and for the periodic archives this value is sent as the position of the first
            // request.
            DATETIMEFabric casZaznamu = casOdDo.casOd.AddSeconds(-1D);

            try
            {
                // Detail is cleared so per-record text from an earlier read is not left showing
                // before the first record of this one.
                dje_zT4RKAQWU_ejd.Detail = string.Empty;

                //--------zjisti velikost zaznamu
                switch (Cislo)
                {
                    // Record sizes are in bytes. Most typed archives take the device-reported
                    // record length plus a fixed 10, plus 2 more when the device appends a CRC.
                    // Archives that are read as raw or variable-length blocks get 1 here.
                    case ARCHIVETYPE.ARCHIVEXTREMU:
                        delkaZaznamu = 1;
                        dje_zT4RKAQWU_ejd.Action = ResourceString.GetString(ResourceString.ArchivReading);
                        break;
                    case ARCHIVETYPE.ARCHIVDATOVY:
                        // For example, DelkaZaznamuArchivuDat 40 with CRC support gives 40 + 10 +
                        // 2 = 52 bytes per record.
                        delkaZaznamu = sysData.DelkaZaznamuArchivuDat + 10;
                        if (konstanty.UmiArchivyCRC)
                            delkaZaznamu += 2;
                        dje_zT4RKAQWU_ejd.Action = ResourceString.GetString(ResourceString.ArchivReadingData);
                        break;
                    case ARCHIVETYPE.ARCHIVBINARNI:
                        // The binary archive's size is the sum of the three byte widths from
                        // OperaceSBinarnimArchivem plus 10, so that layout must already be loaded
                        // in the device parameters.
                        delkaZaznamu = stavy.DelkaByteBinaruSetpointuVBin + stavy.DelkaByteChybVBin + stavy.DelkaByteKoduVstupu + 10;
                        if (konstanty.UmiArchivyCRC)
                            delkaZaznamu += 2;
                        dje_zT4RKAQWU_ejd.Action = ResourceString.GetString(ResourceString.ArchivReadingBinarni);
                        break;
                    case ARCHIVETYPE.ARCHIVDENNI:
                        delkaZaznamu = sysData.DelkaZaznamuArchivuDen + 10;
                        if (konstanty.UmiArchivyCRC)
                            delkaZaznamu += 2;
                        dje_zT4RKAQWU_ejd.Action = ResourceString.GetString(ResourceString.ArchivReadingDaily);
                        break;
                    case ARCHIVETYPE.ARCHIVMESICNI:
                        delkaZaznamu = sysData.DelkaZaznamuArchivuMesic + 10;
                        if (konstanty.UmiArchivyCRC)
                            delkaZaznamu += 2;
                        dje_zT4RKAQWU_ejd.Action = ResourceString.GetString(ResourceString.ArchivReadingMonthly);
                        break;
                    case ARCHIVETYPE.ARCHIVNASTAVENI:
                        delkaZaznamu = 1;
                        dje_zT4RKAQWU_ejd.Action = ResourceString.GetString(ResourceString.ArchivReadingSetting);
                        break;
                    case ARCHIVETYPE.ARCHIVRYCHLY1:
                        // The fast archives use a fixed 650 with no CRC adjustment and are left
                        // out of the short-buffer warning below.
                        delkaZaznamu = 650;
                        dje_zT4RKAQWU_ejd.Action = ResourceString.GetString(ResourceString.ArchivReadingFast);
                        break;
                    case ARCHIVETYPE.ARCHIVRYCHLY2:
                        delkaZaznamu = 650;
                        dje_zT4RKAQWU_ejd.Action = ResourceString.GetString(ResourceString.ArchivReadingFast2);
                        break;
                    case ARCHIVETYPE.ARCHIVUNIEVENT:
                        // The event archives take their size from the Delka of a fresh record
                        // object, plus 2 with CRC.
                        delkaZaznamu = new dlms_uniEventRecord().Delka;
                        if (konstanty.UmiArchivyCRC)
                            delkaZaznamu += 2;
                        dje_zT4RKAQWU_ejd.Action = ResourceString.GetString(ResourceString.ArchivReadingUniEvent);
                        break;
                    case ARCHIVETYPE.ARCHIVUNIEVENTMTR:
                        delkaZaznamu = new dlms_uniEventMtrRecord().Delka;
                        if (konstanty.UmiArchivyCRC)
                            delkaZaznamu += 2;
                        dje_zT4RKAQWU_ejd.Action = ResourceString.GetString(ResourceString.ArchivReadingUniEvent);
                        break;
                    case ARCHIVETYPE.ARCHIVSTATUSU:
                        delkaZaznamu = sysData.DelkaZaznamuArchivuStatusu + 10;
                        if (konstanty.UmiArchivyCRC)
                            delkaZaznamu += 2;
                        dje_zT4RKAQWU_ejd.Action = ResourceString.GetString(ResourceString.ArchivReadingStatus);
                        break;
                    case ARCHIVETYPE.ARCHIVFAKTURACNI:
                        delkaZaznamu = sysData.DelkaZaznamuArchivuFakturacni + 10;
                        if (konstanty.UmiArchivyCRC)
                            delkaZaznamu += 2;
                        dje_zT4RKAQWU_ejd.Action = ResourceString.GetString(ResourceString.ArchivReadingFakturacni);
                        break;
                    case ARCHIVETYPE.ARCHIVSLOZENIPLYNU:
                        // The gas composition size builds on the status record length, adding 88
                        // and the usual 10.
                        delkaZaznamu = sysData.DelkaZaznamuArchivuStatusu + 88 + 10;
                        if (konstanty.UmiArchivyCRC)
                            delkaZaznamu += 2;
                        dje_zT4RKAQWU_ejd.Action = ResourceString.GetString(ResourceString.ArchivReadingSlozeniPLynu);
                        break;
                    case ARCHIVETYPE.ARCHIVDIAGNOSTIKA:
                        delkaZaznamu = 179;
                        if (konstanty.UmiArchivyCRC)
                            delkaZaznamu += 2;
                        dje_zT4RKAQWU_ejd.Action = ResourceString.GetString(ResourceString.ArchivReadingDiagnostika);
                        break;
                    case ARCHIVETYPE.ARCHIVVYJIMKA:
                        // 12 + 3 * 18 = 66 bytes, or 68 with CRC.
                        delkaZaznamu = 12 + 3 * 18;
                        if (konstanty.UmiArchivyCRC)
                            delkaZaznamu += 2;
                        dje_zT4RKAQWU_ejd.Action = ResourceString.GetString(ResourceString.ArchivReadingVyjimky);
                        break;
                    case ARCHIVETYPE.ARCHIVKOMUNIKACE:
                        delkaZaznamu = 1;
                        dje_zT4RKAQWU_ejd.Action = ResourceString.GetString(ResourceString.ArchivReadingSystemmessages);
                        break;
                    case ARCHIVETYPE.ARCHIVDIAGNOSTIKYTOVARNI:
                        // Factory diagnostics are read in blocks of five PRVEKDIAGNOSTIKY items,
                        // with no CRC added.
                        delkaZaznamu = 5 * new PRVEKDIAGNOSTIKY().Delka;
                        dje_zT4RKAQWU_ejd.Action = ResourceString.GetString(ResourceString.ArchivReadingDiagnostika);
                        break;
                    default:
                        delkaZaznamu = 0;
                        break;
                }
                // Number of whole records that fit in one reply: 19 is subtracted from the
                // device's maximum data length and the rest is divided by the record size. With
                // MaxDataLength 1024 and 52-byte records this gives (1024 - 19) / 52 = 19.
                ushort maxZaznamu = (ushort)((requestFactory.elgasIIDevice.MaxDataLength - 19) / delkaZaznamu);
                // Each reply carries this many leading bytes before its first record, and every
                // parse loop starts from it. It is 5 for the exception and communication archives
                // or when the device uses ULONG record counters, and 3 otherwise.
                int offset = Enums.In(Cislo, ARCHIVETYPE.ARCHIVVYJIMKA, ARCHIVETYPE.ARCHIVKOMUNIKACE) || konstanty.UmiPocetZaznamuArchivuDatULONG ? 5 : 3;

                // Progress starts from zero; the real total is set later with AdjustTotal once the
                // device reports how many records match.
                dje_zT4RKAQWU_ejd.Start(0);

                // When not even one record fits, the user is told about the short buffer, but
                // reading still goes on.
                if (maxZaznamu == 0 && delkaZaznamu > 0 && !Enums.In(Cislo, ARCHIVETYPE.ARCHIVRYCHLY1, ARCHIVETYPE.ARCHIVRYCHLY2))
                {
                    CallOnUserRequest(new MyProgressChangedEventArgs(TYPEMESSAGE.ERROR, TYPEERRORCOMMUNICATION.ERROR_SHORT_BUFFER_FOR_PACKET));
                }

                ElgasIIReadArchives7BResponse readArchivesnew;
                byte[] readed;
                ushort uzCteno;
                short delka;
                switch (Cislo)
                {
                    // The settings archive has records of varying length, so each one is walked by
                    // the length it carries rather than by delkaZaznamu.
                    case ARCHIVETYPE.ARCHIVNASTAVENI:
                        // GDT - data + pocet zaznamu
                        hlavicka.DelkaArchivuDT = 0x0A;
                        hlavicka.GroupDT = konstanty.UmiPocetZaznamuArchivuDatULONG ? PacketGroup.ReadResponseArchive7B : PacketGroup.ReadResponseArchive68;
                        hlavicka.CisloArchivuDT = Cislo;
                        hlavicka.PocetZaznamuDT = 0;
                        hlavicka.Serialize(ms);

                        // CetArchivy returns the index of the first record in the range and how
                        // many there are. A count of zero skips reading, so only the bare header
                        // is returned.
                        readArchivesnew = CetArchivy(Cislo, casOdDo.casOd, casOdDo.casDo, konstanty.UmiPocetZaznamuArchivuDatULONG);

                        if (readArchivesnew.PocetChtenychZaznamu != 0)
                        {
                            dje_zT4RKAQWU_ejd.AdjustTotal(readArchivesnew.PocetChtenychZaznamu);
                            do
                            {
                                // Each request starts from the current first record and asks for
                                // maxZaznamu records, even when fewer remain.
                                readed = StahniVytvorZaznamArchivu(Cislo, readArchivesnew.PrvniChtenyZaznam, (ushort)maxZaznamu, konstanty.UmiPocetZaznamuArchivuDatULONG);
                                uzCteno = 0;
                                // i moves forward by each record's own length, so it is advanced
                                // inside the body instead of in the loop header.
                                for (int i = offset; i < readed.Length; )
                                {
                                    // The record time sits 4 bytes into the record, and a record
                                    // newer than casDo ends this chunk.
                                    casZaznamu = new DATETIMEFabric(readed, i + 4);
                                    //*******test zda nejsou hodnoty datevremu 
                                    if (casZaznamu > casOdDo.casDo)
                                        break;
                                    if (casZaznamu.GetDateTime() == DateTime.MinValue)
                                    {
                                        // A record with an unreadable time asks the user whether
                                        // to go on. Answering No sets casZaznamu to casDo, which
                                        // also fails the outer loop's time test and stops reading;
                                        // any other answer keeps the record.
                                        if (CallOnUserRequest(new MyProgressChangedEventArgs(TYPEMESSAGE.ERROR_YES_NO, TYPEERRORCOMMUNICATION.ERROR_DATE_TIME_IN_RECORD)) == EventReturn.No)
                                        {
                                            casZaznamu = casOdDo.casDo;
                                            break;
                                        }
                                    }

                                    uzCteno++;
                                    // Both device counters are advanced per record, so the next
                                    // request continues right after the last record taken.
                                    readArchivesnew.PocetChtenychZaznamu--;
                                    readArchivesnew.PrvniChtenyZaznam++;
                                    dje_zT4RKAQWU_ejd.Detail = casZaznamu.ToString(string.Empty);
                                    dje_zT4RKAQWU_ejd.Step(1);
                                    // The record length is the UInt16 at offset 10 of the record.
                                    // For example, 0x0020 there copies 32 bytes starting at i and
                                    // moves i on to i + 32.
                                    int delkaVety = BitConverter.ToUInt16(readed, i + 10);
                                    ms.Write(readed, i, delkaVety);
                                    i += delkaVety;
                                    hlavicka.DelkaArchivuDT += (uint)delkaVety;
                                    hlavicka.PocetZaznamuDT++;

                                    // The updated header goes to UlozHlavicku after every record,
                                    // so the totals it receives always match the records already
                                    // written to ms.
                                    UlozHlavicku(ms, hlavicka);
                                }
                            }
                            while ((readArchivesnew.PocetChtenychZaznamu > 0 || uzCteno > 0) && casZaznamu < casOdDo.casDo && readed.Length > 5);

                            // The loop ends when nothing remains and the last chunk gave no
                            // record, when the time limit is reached, or when a reply has 5 bytes
                            // or fewer. Records still counted as remaining after that are reported
                            // as a short-buffer error.
                            if (readArchivesnew.PocetChtenychZaznamu != 0)
                            {
                                // nevešly se všechny data v archivu
                                CallOnUserRequest(new MyProgressChangedEventArgs(TYPEMESSAGE.ERROR, TYPEERRORCOMMUNICATION.ERROR_SHORT_BUFFER_FOR_PACKET));
                            }
                        }
                        break;

                    // These three archives hold fixed-size records, are fetched by record index
                    // and are stepped through by delkaZaznamu.
                    case ARCHIVETYPE.ARCHIVVYJIMKA:
                    case ARCHIVETYPE.ARCHIVUNIEVENT:
                    case ARCHIVETYPE.ARCHIVUNIEVENTMTR:
                        // GDT - data + pocet zaznamu
                        hlavicka.DelkaArchivuDT = 0x0A;
                        hlavicka.GroupDT = konstanty.UmiPocetZaznamuArchivuDatULONG ? PacketGroup.ReadResponseArchive7B : PacketGroup.ReadResponseArchive68;
                        hlavicka.CisloArchivuDT = Cislo;
                        hlavicka.PocetZaznamuDT = 0;
                        hlavicka.Serialize(ms);

                        ElgasIIReadArchives7BResponse readArchives = CetArchivy(Cislo, casOdDo.casOd, casOdDo.casDo, konstanty.UmiPocetZaznamuArchivuDatULONG);
                        if (readArchives.PocetChtenychZaznamu != 0)
                        {
                            dje_zT4RKAQWU_ejd.AdjustTotal(readArchives.PocetChtenychZaznamu);
                            do
                            {
                                // Each request asks for no more than the records still wanted.
                                // With 45 wanted and maxZaznamu 19, the requests ask for 19, 19
                                // and 7.
                                readed = StahniVytvorZaznamArchivu(Cislo, readArchives.PrvniChtenyZaznam, (ushort)Math.Min(readArchives.PocetChtenychZaznamu, maxZaznamu), konstanty.UmiPocetZaznamuArchivuDatULONG);
                                uzCteno = 0;
                                for (int i = offset; i < readed.Length; i += delkaZaznamu)
                                {
                                    casZaznamu = new DATETIMEFabric(readed, i + 4);
                                    if (casZaznamu > casOdDo.casDo)
                                        break;
                                    if (casZaznamu.GetDateTime() == DateTime.MinValue)
                                    {
                                        if (CallOnUserRequest(new MyProgressChangedEventArgs(TYPEMESSAGE.ERROR_YES_NO, TYPEERRORCOMMUNICATION.ERROR_DATE_TIME_IN_RECORD)) == EventReturn.No)
                                        {
                                            casZaznamu = casOdDo.casDo;
                                            break;
                                        }
                                    }
                                    uzCteno++;
                                    dje_zT4RKAQWU_ejd.Detail = casZaznamu.ToString(string.Empty);
                                    dje_zT4RKAQWU_ejd.Step(1);
                                    // A whole fixed-size record is copied from i, with no length
                                    // read from the record itself.
                                    ms.Write(readed, i, delkaZaznamu);
                                    hlavicka.DelkaArchivuDT += (uint)delkaZaznamu;
                                    hlavicka.PocetZaznamuDT++;
                                    UlozHlavicku(ms, hlavicka);
                                }
                                // The counters move by the records actually taken in this chunk,
                                // so records after a break at casDo are not counted as read.
                                readArchives.PrvniChtenyZaznam += uzCteno;
                                readArchives.PocetChtenychZaznamu -= uzCteno;
                            }
                            //u archivu ARCHIVUNIEVENT, ARCHIVUNIEVENTMTR a ARCHIVVYJIMKA casZaznamu nemusi dojit nutne na casDo.casDo
                            while (uzCteno != 0 && casZaznamu < casOdDo.casDo);

                            // Records left between PrvniChtenyZaznam and PosledniZaznam are
                            // reported to the user as a short-buffer error.
                            if (readArchives.PrvniChtenyZaznam < readArchives.PosledniZaznam)
                            {
                                // nevešly se všechny data v archivu
                                CallOnUserRequest(new MyProgressChangedEventArgs(TYPEMESSAGE.ERROR, TYPEERRORCOMMUNICATION.ERROR_SHORT_BUFFER_FOR_PACKET));
                            }
                        }
                        break;

                    // The communication archive is stored as raw reply payload behind a fixed
                    // block instead of a header object. Nothing is written when the device reports
                    // no records.
                    case ARCHIVETYPE.ARCHIVKOMUNIKACE:
                        ElgasIIReadArchives7BResponse readArchives7B = CetArchivy(Cislo, casOdDo.casOd, casOdDo.casDo, konstanty.UmiPocetZaznamuArchivuDatULONG);
                        if (readArchives7B.PocetChtenychZaznamu != 0)
                        {
                            dje_zT4RKAQWU_ejd.AdjustTotal(readArchives7B.PocetChtenychZaznamu);
                            // GDT - data + pocet zaznamu + report definice
                            bw.Write((uint)0);//zaplnit na konci jako pocet byte
                            // After the 4-byte length placeholder written just before, a marker
                            // byte and a fixed 24-byte block follow. They are written exactly as
                            // given.
                            bw.Write((byte)0xFC);//hlavicka GDT
                            bw.Write(new byte[] { 212, 195, 178, 161, 2, 0, 4, 0, 0, 0, 0, 0, 0, 0, 0, 0, 255, 255, 0, 0, 0x09, 0, 0, 0 });// vycteno ze vzoroveho archivu
                            // pozPocetZaznamu marks where the payload begins and is passed by
                            // reference to ukaztecdodlse after each chunk, so that call can move
                            // it.
                            uint pozPocetZaznamu = (uint)ms.Position;

                            do
                            {
                                readed = StahniVytvorZaznamArchivu(Cislo, readArchives7B.PrvniChtenyZaznam, (ushort)Math.Min(readArchives7B.PocetChtenychZaznamu, maxZaznamu), konstanty.UmiPocetZaznamuArchivuDatULONG);
                                // This is the payload length after the reply's offset bytes; a
                                // payload that is empty or negative stops the loop.
                                delka = (short)(readed.Length - offset);

                                if (delka <= 0)
                                    break;

                                ms.Write(readed, offset, delka);

                                // 946684800 is subtracted from the value returned by ukaztecdodlse
                                // before SetElgasUnixTime, and the resulting time becomes the
                                // progress detail.
                                casZaznamu.SetElgasUnixTime(ukaztecdodlse(ms, ref pozPocetZaznamu) - 946684800);
                                dje_zT4RKAQWU_ejd.Detail = casZaznamu.ToString(string.Empty);
                                // Progress and both counters move by the payload's byte count, not
                                // by a record count.
                                dje_zT4RKAQWU_ejd.Step(delka);

                                readArchives7B.PrvniChtenyZaznam += (uint)delka;
                                readArchives7B.PocetChtenychZaznamu -= (uint)delka;
                            }
                            while (readArchives7B.PocetChtenychZaznamu != 0);

                            // The final stream length, which includes the 4-byte prefix,
                            // overwrites the placeholder at position 0 through bw. For example, 4
                            // + 1 + 24 + 300 payload bytes writes 329. Moving Position does not
                            // affect ToArray.
                            delkaZaznamu = (int)ms.Position;
                            ms.Position = 0;
                            bw.Write(delkaZaznamu);
                        }                        
                        break;

                    // The extremes archive is read in one request for a single record at index 0,
                    // ignoring the time range. Its whole payload is stored as one record, whatever
                    // its length.
                    case ARCHIVETYPE.ARCHIVEXTREMU:
                        // GDT - data + pocet zaznamu
                        hlavicka.DelkaArchivuDT = 0x0A;
                        hlavicka.GroupDT = konstanty.UmiPocetZaznamuArchivuDatULONG ? PacketGroup.ReadResponseArchive7B : PacketGroup.ReadResponseArchive68;
                        hlavicka.CisloArchivuDT = Cislo;
                        hlavicka.PocetZaznamuDT = 0;
                        hlavicka.Serialize(ms);

                        byte[] read1record = StahniVytvorZaznamArchivu(Cislo, 0, 1, konstanty.UmiPocetZaznamuArchivuDatULONG);
                        // The reply's leading offset bytes are dropped, and everything after them
                        // counts as the one record.
                        ushort delka1record = (ushort)(read1record.Length - offset);
                        ms.Write(read1record, offset, delka1record);
                        hlavicka.DelkaArchivuDT += (uint)delka1record;
                        hlavicka.PocetZaznamuDT = 1;
                        UlozHlavicku(ms, hlavicka);

                        //----nastavení progresu    
                        dje_zT4RKAQWU_ejd.Finish();
                        break;
                    // Factory diagnostics are read by record index up to a fixed count, 34 when
                    // Umi_ELCOR3 is set and 20 otherwise, and the time range is not used.
                    case ARCHIVETYPE.ARCHIVDIAGNOSTIKYTOVARNI:

                        // GDT - data + pocet zaznamu
                        hlavicka.DelkaArchivuDT = 0x0A;
                        hlavicka.GroupDT = konstanty.UmiPocetZaznamuArchivuDatULONG ? PacketGroup.ReadResponseArchive7B : PacketGroup.ReadResponseArchive68;
                        hlavicka.CisloArchivuDT = Cislo;
                        hlavicka.PocetZaznamuDT = 0;
                        hlavicka.Serialize(ms);

                        //----velikost archivu
                        uint maxpocet = (uint)(konstanty.Umi_ELCOR3 ? 34 : 20);
                        dje_zT4RKAQWU_ejd.AdjustTotal(maxpocet);

                        ushort cislozaznamu = 0;
                        do
                        {
                            // Each request starts at the next unread index, and an empty payload
                            // ends the loop early.
                            byte[] read = StahniVytvorZaznamArchivu(Cislo, cislozaznamu, (ushort)maxZaznamu, konstanty.UmiPocetZaznamuArchivuDatULONG);
                            int delkaReadu = read.Length - offset;
                            if (delkaReadu <= 0)
                                break;
                            // Records are counted by whole delkaZaznamu blocks, but all payload
                            // bytes are copied and added to the header length.
                            short pocet = (short)(delkaReadu / delkaZaznamu);
                            cislozaznamu += (ushort)pocet;
                            dje_zT4RKAQWU_ejd.Step(pocet);
                            ms.Write(read, offset, delkaReadu);
                            hlavicka.DelkaArchivuDT += (uint)delkaReadu;
                            hlavicka.PocetZaznamuDT += (uint)pocet;
                            UlozHlavicku(ms, hlavicka);
                        }
                        while (cislozaznamu < maxpocet);
                        break;
                    // The periodic archives are fetched by time: each request gets up to
                    // maxZaznamu records, with casZaznamu passed as the position. casZaznamu holds
                    // the time of the last record handled.
                    case ARCHIVETYPE.ARCHIVDATOVY:
                    case ARCHIVETYPE.ARCHIVBINARNI:
                    case ARCHIVETYPE.ARCHIVDENNI:
                    case ARCHIVETYPE.ARCHIVMESICNI:
                    case ARCHIVETYPE.ARCHIVRYCHLY1:
                    case ARCHIVETYPE.ARCHIVRYCHLY2:
                    case ARCHIVETYPE.ARCHIVSTATUSU:
                    case ARCHIVETYPE.ARCHIVFAKTURACNI:
                    case ARCHIVETYPE.ARCHIVSLOZENIPLYNU:
                    case ARCHIVETYPE.ARCHIVDIAGNOSTIKA:
                        // GDT - data + pocet zaznamu
                        hlavicka.DelkaArchivuDT = 0x0A;
                        // These archives use the 7C or 69 response group, unlike the 7B or 68
                        // group used by the other branches.
                        hlavicka.GroupDT = konstanty.UmiPocetZaznamuArchivuDatULONG ? PacketGroup.ReadResponseArchive7C : PacketGroup.ReadResponseArchive69;
                        hlavicka.CisloArchivuDT = Cislo;
                        hlavicka.PocetZaznamuDT = 0;
                        hlavicka.Serialize(ms);

                        ElgasIIReadArchives7BResponse readArchives7B_2 = CetArchivy(Cislo, casOdDo.casOd, casOdDo.casDo, konstanty.UmiPocetZaznamuArchivuDatULONG);
                        // The count from CetArchivy only sets the progress total here; the loop
                        // itself is bounded by time and by replies without whole records.
                        dje_zT4RKAQWU_ejd.AdjustTotal(readArchives7B_2.PocetChtenychZaznamu);                        
                        do
                        {
                            readed = StahniVytvorZaznamArchivu(Cislo, (ushort)maxZaznamu, casZaznamu, konstanty.UmiPocetZaznamuArchivuDatULONG);
                            int delkaReadu = readed.Length - offset;
                            // This counts the whole records in the reply. For example, 1005
                            // payload bytes with 52-byte records gives 19, and leftover bytes are
                            // ignored.
                            delka = (short)(delkaReadu / delkaZaznamu);
                            for (int i = 0; i < delka; i++)
                            {
                                // Record i starts at offset + i * delkaZaznamu, and its time is 4
                                // bytes further in.
                                casZaznamu = new DATETIMEFabric(readed, offset + 4 + i * delkaZaznamu);
                                //test zda nejsou hodnoty datevremu ...
                                if (casZaznamu > casOdDo.casDo) 
                                    break;
                                if (casZaznamu.GetDateTime() == DateTime.MinValue)
                                {
                                    if (CallOnUserRequest(new MyProgressChangedEventArgs(TYPEMESSAGE.ERROR_YES_NO, TYPEERRORCOMMUNICATION.ERROR_DATE_TIME_IN_RECORD)) == EventReturn.No)
                                    {
                                        casZaznamu = casOdDo.casDo;
                                        break;
                                    }
                                }

                                dje_zT4RKAQWU_ejd.Detail = casZaznamu.ToString(string.Empty);
                                dje_zT4RKAQWU_ejd.Step(1);
                                // Only the record's own delkaZaznamu bytes are copied, so the
                                // reply's leading offset bytes never reach the output.
                                ms.Write(readed, offset + i * delkaZaznamu, delkaZaznamu);
                                hlavicka.DelkaArchivuDT += (uint)delkaZaznamu;
                                hlavicka.PocetZaznamuDT++;
                                UlozHlavicku(ms, hlavicka);
                            }

                        }
                        while (delka != 0 && casZaznamu < casOdDo.casDo);

                        break;
                }
            }
            catch (Exception ex)
            {
                // Any exception ends the read. One whose message matches the break text is not
                // reported and any other is shown to the user; in both cases whatever ms already
                // holds is still returned.
                if (ex.Message != ResourceString.CommError(TYPEERRORCOMMUNICATION.BREAK))
                {
                    CallOnUserRequest(new MyProgressChangedEventArgs(TYPEMESSAGE.ERROR, TYPEERRORCOMMUNICATION.EXCEPTION, null, ex.Message));
                }
            }
            byte[] response = ms.ToArray();
            return response;
        }

        /// <summary>
        /// Asks the device with a ReadArchives67 packet which records fall between the two times.
        /// The executor fills the returned response with the record index and count.
        /// </summary>
        private ElgasIIReadArchives67Response CetArchivy(ARCHIVETYPE Archiv, DATETIMEFabric casOddo, DATETIMEFabric casDoDo)
        {
            MemoryStream stream2 = new MemoryStream();
            stream2.WriteByte((byte)Archiv);
            // Both range times are written through SerializeOnlyRange with the MIN_TIME_VALUE and
            // MAX_TIME_VALUE bounds, after a one-byte archive number.
            casOddo.SerializeOnlyRange(stream2, Constants.MIN_TIME_VALUE, Constants.MAX_TIME_VALUE);
            casDoDo.SerializeOnlyRange(stream2, Constants.MIN_TIME_VALUE, Constants.MAX_TIME_VALUE);
            ElgasIIReadArchives67Response data = new ElgasIIReadArchives67Response();
            ICommunicationRequest request = this.requestFactory.CreateElgasIIProtocol(stream2, PacketGroup.ReadArchives67);
            ICommunicationCommandData cmd = this.dje_zYQNBJSPJSKZH2H2_ejd.CreateCommandData(request, PacketGroup.ReadArchives67);
            this.deviceCommandExecutor.Execute(data, cmd, this.dje_zT4RKAQWU_ejd);

            ElgasIIReadArchives67Response response = data;
            return response;
        }

        /// <summary>
        /// Builds a 5-byte request: the archive byte, then the first record and the record count as
        /// little-endian UInt16 values. It is sent as ReadArchives68, and the reply's raw data
        /// bytes are returned for the caller to parse from its offset.
        /// </summary>
        private byte[] StahniVytvorZaznamArchivu(ARCHIVETYPE Archiv, ushort PrvniZaznam, ushort Zaznamu)
        {
            BinaryWriter writer = new BinaryWriter(new MemoryStream());
            //---vytvoreni requestu
            writer.Write((byte)Archiv);
            writer.Write(PrvniZaznam);
            writer.Write(Zaznamu);

            ElgasIIReadArchives68Response data = new ElgasIIReadArchives68Response();
            ICommunicationRequest request = this.requestFactory.CreateElgasIIProtocol(writer, PacketGroup.ReadArchives68);
            ICommunicationCommandData cmd = this.dje_zYQNBJSPJSKZH2H2_ejd.CreateCommandData(request, PacketGroup.ReadArchives68);

            this.dje_zT4RKAQWU_ejd.Step(-1);
            this.deviceCommandExecutor.Execute(data, cmd, this.dje_zT4RKAQWU_ejd);

            byte[] response = data.Data;
            return response;
        }
        /// <summary>
        /// Older read used by the 7D selector below: an archive byte, a 2-byte offset in
        /// BitConverter order and the start time, sent as ReadArchives91. The reply's raw data is
        /// returned.
        /// </summary>
        private byte[] PelmelioIIReadArchivesResponse91(Enums.ARCHIVETYPE archiveType, ushort offsetParameter, DATETIMEFabric start)
        {
            var dataStream = new MemoryStream();
            dataStream.WriteByte((byte) archiveType);
            // BitConverter uses the machine's byte order, unlike the fixed little-endian
            // BinaryWriter used by the 68 and 7C requests.
            dataStream.Write(BitConverter.GetBytes(offsetParameter), 0, 2);
            start.SerializeOnlyRange(dataStream, Constants.MIN_TIME_VALUE, Constants.MAX_TIME_VALUE);
            var response = new PelmelioIIReadArchives91Response();
            var request = requestFactory.CreatePelmelioIIProtocol(dataStream, PacketGroup.ReadArchives91);
            var commandData = dje_zYQNBJSPJSKZH2H2_ejd.CreateCommandData(request, PacketGroup.ReadArchives91);
            dje_zT4RKAQWU_ejd.Step(-1);

            deviceCommandExecutor.Execute(response, commandData, dje_zT4RKAQWU_ejd);

            var data = response.Data;

            return data;
        }

        /// <summary>
        /// Asks for the records between from and to with the 7B packet. The caller reads the record
        /// index and count from the returned response object.
        /// </summary>
        private PelmelioIIReadArchives7BResponse PelmelioIIReadArchivesResponse7B(Enums.ARCHIVETYPE archiveType, DATETIMEFabric from,
            DATETIMEFabric to)
        {
            var dataStream = new MemoryStream();
            dataStream.WriteByte((byte) archiveType);
            from.SerializeOnlyRange(dataStream, Constants.MIN_TIME_VALUE, Constants.MAX_TIME_VALUE);
            to.SerializeOnlyRange(dataStream, Constants.MIN_TIME_VALUE, Constants.MAX_TIME_VALUE);

            var response = new PelmelioIIReadArchives7BResponse();
            var request = requestFactory.CreatePelmelioIIProtocol(dataStream, PacketGroup.ReadArchives7B);
            var commandData = dje_zYQNBJSPJSKZH2H2_ejd.CreateCommandData(request, PacketGroup.ReadArchives7B);
            deviceCommandExecutor.Execute(response, commandData, dje_zT4RKAQWU_ejd);

            return response;
        }

        /// <summary>
        /// Builds a 7-byte request: the archive byte, a 4-byte start position and a 2-byte count.
        /// The 4-byte position allows starts above 65535, which the 16-bit older path cannot carry.
        /// </summary>
        private byte[] PelmelioIIReadArchivesResponse7C(Enums.ARCHIVETYPE archiveType, uint startPosParameter, ushort counter)
        {
            var writer = new BinaryWriter(new MemoryStream());
            writer.Write((byte) archiveType);
            writer.Write(startPosParameter);
            writer.Write(counter);
            var response = new PelmelioIIReadArchives7CResponse();
            var request = requestFactory.CreatePelmelioIIProtocol(writer, PacketGroup.ReadArchives7C);
            var commandData = dje_zYQNBJSPJSKZH2H2_ejd.CreateCommandData(request, PacketGroup.ReadArchives7C);
            dje_zT4RKAQWU_ejd.Step(-1);

            deviceCommandExecutor.Execute(response, commandData, dje_zT4RKAQWU_ejd);

            var data = response.Data;

            return data;
        }

        /// <summary>
        /// Uses the same request layout as the 91 read, sent as ReadArchives7D, and returns the
        /// reply's raw data.
        /// </summary>
        private byte[] PelmelioIIReadArchivesResponse7D(Enums.ARCHIVETYPE archiveType, ushort offsetParameter, DATETIMEFabric start)
        {
            var dataStream = new MemoryStream();
            dataStream.WriteByte((byte) archiveType);
            dataStream.Write(BitConverter.GetBytes(offsetParameter), 0, 2);
            start.SerializeOnlyRange(dataStream, Constants.MIN_TIME_VALUE, Constants.MAX_TIME_VALUE);

            var response = new PelmelioIIReadArchives7DResponse();
            var request = requestFactory.CreatePelmelioIIProtocol(dataStream, PacketGroup.ReadArchives7D);
            var commandData = dje_zYQNBJSPJSKZH2H2_ejd.CreateCommandData(request, PacketGroup.ReadArchives7D);
            dje_zT4RKAQWU_ejd.Step(-1);

            deviceCommandExecutor.Execute(response, commandData, dje_zT4RKAQWU_ejd);

            var data = response.Data;

            return data;
        }

        /// <summary>
        /// Uses the 7B packet when useNewMethod is set. Otherwise it runs the 67 read and copies
        /// its five fields into a 7B response, so callers handle a single type.
        /// </summary>
        private PelmelioIIReadArchives7BResponse PelmelioIIReadArchives7BResponse(Enums.ARCHIVETYPE archiveType, DATETIMEFabric from,
            DATETIMEFabric to, bool useNewMethod)
        {
            PelmelioIIReadArchives7BResponse response;
            if (useNewMethod)
            {
                response = PelmelioIIReadArchivesResponse7B(archiveType, from, to);
            }
            else
            {
                var res = PelmelioIIReadArchivesResponse67(archiveType, from, to);
                response = new PelmelioIIReadArchives7BResponse
                {
                    Archiv = res.Archiv,
                    DelkaArchivu = res.DelkaArchivu,
                    PosledniZaznam = res.PosledniZaznam,
                    PrvniChtenyZaznam = res.PrvniChtenyZaznam,
                    PocetChtenychZaznamu = res.PocetChtenychZaznamu
                };
            }
            return response;
        }

        /// <summary>
        /// Chooses 7D when useNewMethod is set and 91 otherwise; both get the same arguments.
        /// </summary>
        private byte[] PelmelioIIReadArchivesResponse7D(Enums.ARCHIVETYPE archiveType, ushort offsetParameter, DATETIMEFabric start, bool useNewMethod)
        {
            byte[] data;
            if (useNewMethod)
            {
                data = PelmelioIIReadArchivesResponse7D(archiveType, offsetParameter, start);
            }
            else
            {
                data = PelmelioIIReadArchivesResponse91(archiveType, offsetParameter, start);
            }
            return data;
        }

        /// <summary>
        /// The older path takes a 16-bit position, so only the low 16 bits of startPosParameter
        /// reach it. For example, 70000 is sent as 4464.
        /// </summary>
        private byte[] PelmelioIIReadArchivesResponse7C(Enums.ARCHIVETYPE archiveType, uint startPosParameter, ushort counter, bool useNewMethod)
        {
            byte[] data;
            if (useNewMethod)
            {
                data = PelmelioIIReadArchivesResponse7C(archiveType, startPosParameter, counter);
            }
            else
            {
                data = PelmelioIIReadArchivesResponseOld(archiveType, (ushort) startPosParameter, counter);
            }

            return data;
        }

        /// <summary>
        /// Sends the serialized time as the only payload of an InitFTP78 request; nothing is read
        /// from the reply.
        /// </summary>
        private void PelmelioIIInitFtpResponse78(DATETIMEFabric arg)
        {
            var response = new PelmelioIIInitFTP78Response();
            var request = requestFactory.CreatePelmelioIIProtocol(arg.Serialize(), PacketGroup.InitFTP78);
            var commandData = dje_zYQNBJSPJSKZH2H2_ejd.CreateCommandData(request, PacketGroup.InitFTP78);
            deviceCommandExecutor.Execute(response, commandData, dje_zT4RKAQWU_ejd);
        }

        /// <summary>
        /// Writes arg to the device as its clock time and returns the checkDateTime carried by the
        /// reply.
        /// </summary>
        private DATETIMEFabric PelmelioIIWriteTimeResponse69(DATETIMEFabric arg)
        {
            dje_zT4RKAQWU_ejd.Action = ResourceString.GetString("LID_ZAPISI_CAS");
            var response = new PelmelioIIWriteTime69Response();
            var request = requestFactory.CreatePelmelioIIProtocol(arg.Serialize(), PacketGroup.WriteTime69);
            var commandData = dje_zYQNBJSPJSKZH2H2_ejd.CreateCommandData(request, PacketGroup.WriteTime69);
            deviceCommandExecutor.Execute(response, commandData, dje_zT4RKAQWU_ejd);

            // After the exchange, the written time is kept as TimeDevice, paired in TimeFirstPC
            // with the PC clock at that moment.
            requestFactory.pelmelioIIDevice.TimeDevice = arg;
            requestFactory.pelmelioIIDevice.TimeFirstPC = DateTime.Now;

            return response.checkDateTime;
        }

        /// <summary>
        /// Sends ResetDevice6B with no payload, after setting the progress Action so the reset
        /// shows in the status.
        /// </summary>
        private void PelmelioIIResetDeviceResponse6B()
        {
            dje_zT4RKAQWU_ejd.Action = ResourceString.GetString("LID_RESET_PRISTROJE");
            var response = new PelmelioIIResetDevice6BResponse();
            var request = requestFactory.CreatePelmelioIIProtocol(PacketGroup.ResetDevice6B);
            var commandData = dje_zYQNBJSPJSKZH2H2_ejd.CreateCommandData(request, PacketGroup.ResetDevice6B);
            deviceCommandExecutor.Execute(response, commandData, dje_zT4RKAQWU_ejd);
        }

        /// <summary>
        /// Sends one command byte as a WriteCommandToshiba72 packet and returns the strings from
        /// the reply's Data.
        /// </summary>
        private string[] PelmelioIIReadDSFGKey72Response(byte command)
        {
            // An Action already set by the caller is kept, and the default label is used only when
            // none is present.
            if (string.IsNullOrEmpty(dje_zT4RKAQWU_ejd.Action))
                dje_zT4RKAQWU_ejd.Action = ResourceString.GetString("LID_CTENI_V_TOSHIBA");
            var response = new PelmelioIIReadDSFGKey72Response();
            var request = requestFactory.CreatePelmelioIIProtocol(new[] { command }, PacketGroup.WriteCommandToshiba72);
            var commandData = dje_zYQNBJSPJSKZH2H2_ejd.CreateCommandData(request, PacketGroup.WriteCommandToshiba72);
            deviceCommandExecutor.Execute(response, commandData, dje_zT4RKAQWU_ejd);
            return response.Data;
        }

    }
}
