/*
 * Reads one archive from the device for a time window and returns it as one byte array.
 * ReadArchives first asks the device which records fall in the window (ReadArchives67_7B). It then
 * fetches them in batches, either by record number (ReadArchives68_7C) or by the last timestamp
 * reached (ReadArchives91_7D). Each of these pairs picks the newer or older packet group from the
 * device's UmiPocetZaznamuArchivuDatULONG flag. Most archives get an hArchiv header at the start
 * of the stream, updated after every record; the communication archive is written as a pcap stream
 * instead. The later methods send single commands through the same request factory, command data
 * factory and executor, all reporting through progressInfo.
 */
using System;
using System.IO;
using System.Linq;
using Obvivo.Comms.Core.DataFabric;
using static Obvivo.Comms.Core.DataFabric.PARAM;
using Obvivo.Comms.Core.Communication;
using static Obvivo.Comms.Core.Enums;
using ARCHIVETYPE = Obvivo.Comms.Core.Enums.ARCHIVETYPE;
using Obvivo.Comms.Core.Drivers.PelmelioII.ReadData;

namespace Obvivo.Comms.Core.Drivers.PelmelioII
{
    public partial class PelmelioIIDriver : IDeviceDriver
    {
        //Archives

        private byte[] ReadArchives(ARCHIVETYPE typeArchive, Cas_Od_Do time)
        {
            // These locals are reused with different meanings per branch: recordLen holds the
            // fixed record size from the first switch, but the settings branch overwrites it per
            // record and the communication branch reuses it for the final stream length.
            ushort recordCount      = 0;
            short  countToRead      = 0;
            int    recordLen        = 0;
            int    totalLen         = 0;
            int    posHeader        = 0;
            byte[] data;

            // Everything returned is accumulated in memory; writer targets the same stream and is
            // only used by the communication branch.
            MemoryStream    memory   = new MemoryStream();
            BinaryWriter    writer   = new BinaryWriter(memory);
            // hArchiv is serialized at the start of memory before any record, then its length and
            // count fields grow as records are appended.
            HLAVICKAARCHIVUDT hArchiv  = new HLAVICKAARCHIVUDT();
            // constSD supplies capability flags (CRC on records, 32-bit record numbering,
            // Umi_ELCOR3); parSD supplies the per-archive record lengths used in the first switch.
            SYSTEMDATAKONST   constSD  = requestFactory.pelmelioIIDevice?.ConstParam;
            SYSTEMDATA        parSD    = requestFactory.pelmelioIIDevice.Parameters?.SystemData;
            OPERACESBINARNIMARCHIVEM operaceSBinarnimArchivem = requestFactory.pelmelioIIDevice.Parameters?.StrktParametru.OperaceSBinarnimArchivem;

            // UpravDST runs before timeRecord is derived from casOd, so the one-second offset
            // below is taken from the adjusted start.
            time.UpravDST(parSD);
            // timeRecord is both the loop cursor compared with casDo and, for the timestamp-based
            // archives, the first lastDate sent to ReadArchives91_7D, so the first request is
            // anchored one second before the window start.
            DATETIMEFabric timeRecord = time.casOd.AddSeconds(-1);

            try
            {
                // Clear the detail text left by an earlier read before the new action is shown.
                progressInfo.Detail = String.Empty;
                switch (typeArchive)
                {
                    // This switch sets the fixed record size and the progress caption; types given
                    // 1 are read as variable-length records or raw byte streams. For a data
                    // archive with DelkaZaznamuArchivuDat 40 and CRC support, recordLen is 40 + 10
                    // + 2 = 52.
                    case ARCHIVETYPE.ARCHIVEXTREMU:         recordLen =  1;                                                              progressInfo.Action = ResourceString.GetString("SCteniExtrArchivu");        break;
                    case ARCHIVETYPE.ARCHIVDATOVY:          recordLen =  parSD.DelkaZaznamuArchivuDat + 10 + (constSD.UmiArchivyCRC ? 2 : 0); progressInfo.Action = ResourceString.GetString("SCteniDatArchivu");           break;
                    // A binary archive record is the sum of the setpoint, error and input-code
                    // field lengths, plus 10, plus 2 when records carry a CRC.
                    case ARCHIVETYPE.ARCHIVBINARNI:         recordLen =  operaceSBinarnimArchivem.DelkaByteBinaruSetpointuVBin +
                                                                         operaceSBinarnimArchivem.DelkaByteChybVBin                +
                                                                         operaceSBinarnimArchivem.DelkaByteKoduVstupu              + 10 + (constSD.UmiArchivyCRC ? 2 : 0);  progressInfo.Action = ResourceString.GetString("SCteniBinArchivu"); break;
                    case ARCHIVETYPE.ARCHIVDENNI:           recordLen =  parSD.DelkaZaznamuArchivuDen + 10 + (constSD.UmiArchivyCRC ? 2 : 0); progressInfo.Action = ResourceString.GetString("SCteniDenArchivu");     break;
                    case ARCHIVETYPE.ARCHIVMESICNI:         recordLen =  parSD.DelkaZaznamuArchivuMesic + 10 + (constSD.UmiArchivyCRC ? 2 : 0);progressInfo.Action = ResourceString.GetString("SCteniMesArchivu");     break;
                    case ARCHIVETYPE.ARCHIVNASTAVENI:       recordLen =  1;                                                              progressInfo.Action = ResourceString.GetString("SCteniNastArchivu");        break;
                    case ARCHIVETYPE.ARCHIVRYCHLY1:         recordLen =  650;                                                            progressInfo.Action = ResourceString.GetString("SCteniRychlehoArchivu1");   break;
                    case ARCHIVETYPE.ARCHIVRYCHLY2:         recordLen =  650;                                                            progressInfo.Action = ResourceString.GetString("SCteniRychlehoArchivu2");   break;
                    // Event record sizes come from the Delka of a fresh record object, with 2
                    // added for CRC but no extra 10.
                    case ARCHIVETYPE.ARCHIVUNIEVENT:        recordLen =  new dlms_uniEventRecord().Delka + (constSD.UmiArchivyCRC ? 2 : 0); progressInfo.Action = ResourceString.GetString("SCteni");                break;
                    case ARCHIVETYPE.ARCHIVUNIEVENTMTR:     recordLen =  new dlms_uniEventMtrRecord().Delka + (constSD.UmiArchivyCRC ? 2 : 0); progressInfo.Action = ResourceString.GetString("SCteni");                break;
                    case ARCHIVETYPE.ARCHIVSTATUSU:         recordLen =  parSD.DelkaZaznamuArchivuStatusu + 10 + (constSD.UmiArchivyCRC ? 2 : 0); progressInfo.Action = ResourceString.GetString("SCteniStatusArchivu");  break;
                    case ARCHIVETYPE.ARCHIVFAKTURACNI:      recordLen =  parSD.DelkaZaznamuArchivuFakturacni + 10 + (constSD.UmiArchivyCRC ? 2 : 0); progressInfo.Action = ResourceString.GetString("SCteniFaktArchivu");   break;
                    // Gas composition records reuse the status archive length, plus 88 and 10,
                    // plus the optional CRC.
                    case ARCHIVETYPE.ARCHIVSLOZENIPLYNU:    recordLen =  parSD.DelkaZaznamuArchivuStatusu + 88 + 10 + (constSD.UmiArchivyCRC ? 2 : 0); progressInfo.Action = ResourceString.GetString("SCteniArchivuSlozeniPlynu"); break;
                    case ARCHIVETYPE.ARCHIVDIAGNOSTIKA:     recordLen =  179 + (constSD.UmiArchivyCRC ? 2 : 0);                          progressInfo.Action = ResourceString.GetString("SCteniArchivuDiagnostiky"); break;
                    case ARCHIVETYPE.ARCHIVVYJIMKA:         recordLen =  66 + (constSD.UmiArchivyCRC ? 2 : 0);                            progressInfo.Action = ResourceString.GetString("SCteniArchivuVyjimek");     break;
                    case ARCHIVETYPE.ARCHIVKOMUNIKACE:      recordLen =  1;                                                              progressInfo.Action = ResourceString.GetString("SCteniArchivuKomunikace");  break;
                    // One factory diagnostics record spans five PRVEKDIAGNOSTIKY elements.
                    case ARCHIVETYPE.ARCHIVDIAGNOSTIKYTOVARNI: recordLen =  5 * new PRVEKDIAGNOSTIKY().Delka;                                progressInfo.Action = ResourceString.GetString("SCteniArchivuDiagnostiky"); break;
                    default:                                recordLen =  0;                                                              break;
                }
                // Number of fixed-size records that fit in one reply after 19 bytes are set aside.
                // With MaxDataLength 500 and recordLen 52 this is 481 / 52 = 9; for types with
                // recordLen 1 it is simply MaxDataLength − 19.
                var recordPerTrans = (ushort)((this.requestFactory.pelmelioIIDevice.MaxDataLength - 19) / recordLen);
                // addPrefix is the offset of the first record in each reply: 5 bytes for the
                // exception and communication archives or on 32-bit numbering devices, otherwise
                // 3.
                int    addPrefix = Enums.In(typeArchive, ARCHIVETYPE.ARCHIVVYJIMKA, ARCHIVETYPE.ARCHIVKOMUNIKACE) || constSD.UmiPocetZaznamuArchivuDatULONG ? 5 : 3;

                progressInfo.Start(0);
                // A record larger than one reply is reported to the user, but reading still goes
                // on. The two fast archives, whose records are 650 bytes, are exempt from this
                // check.
                if (recordPerTrans == 0 && recordLen > 0 &&
                    !Enums.In(typeArchive, ARCHIVETYPE.ARCHIVRYCHLY1, ARCHIVETYPE.ARCHIVRYCHLY2))
                {
                    this.CallOnUserRequest(new MyProgressChangedEventArgs(TYPEMESSAGE.ERROR, TYPEERRORCOMMUNICATION.ERROR_SHORT_BUFFER_FOR_PACKET));
                }

                switch (typeArchive)
                {
                    // The settings archive has variable-length records; each record's own length
                    // field drives the walk through a reply.
                    case ARCHIVETYPE.ARCHIVNASTAVENI:
                         // getting header for cyklic archive
                         hArchiv.DelkaArchivuDT = 10;
                         // GroupDT records which record-number packet group was used, so a reader
                         // of the stream can tell 16-bit from 32-bit numbering.
                         hArchiv.GroupDT        = constSD.UmiPocetZaznamuArchivuDatULONG ? PacketGroup.ReadArchives7C : PacketGroup.ReadArchives68;
                         hArchiv.CisloArchivuDT = typeArchive;
                         hArchiv.PocetZaznamuDT = 0;
                         hArchiv.Serialize(memory);

                         // The device answers with the first record number in the window and how
                         // many records it holds; nothing is fetched when the count is zero.
                         PelmelioIIReadArchives7BResponse response7B = ReadArchives67_7B(typeArchive, time.casOd, time.casDo, constSD.UmiPocetZaznamuArchivuDatULONG);
                         if (response7B.PocetChtenychZaznamu > 0)
                         {
                             progressInfo.AdjustTotal(response7B.PocetChtenychZaznamu);

                             // Batches repeat while the last record seen is before casDo and the
                             // reply held more than a bare prefix (over 5 bytes).
                             do
                             {
                                 // Batches ask for recordPerTrans records starting at the next
                                 // unread record number, which the inner loop advances per record.
                                 data = ReadArchives68_7C(typeArchive, response7B.PrvniChtenyZaznam, recordPerTrans, constSD.UmiPocetZaznamuArchivuDatULONG);
                                 recordCount = 0;
                                 for (int pos = addPrefix; pos < data.Length; )
                                 {
                                     // Each record carries its timestamp 4 bytes in.
                                     timeRecord = new DATETIMEFabric(data, pos + 4);
                                     // The first record past casDo ends this batch, and the outer
                                     // condition then ends the read.
                                     if (timeRecord > time.casDo) break;
                                     // A record with no valid time asks the user; answering No
                                     // forces timeRecord to casDo so the outer loop stops too,
                                     // while Yes keeps the record.
                                     if ((timeRecord.GetDateTime() == DateTime.MinValue) &&
                                         (this.CallOnUserRequest(new MyProgressChangedEventArgs(TYPEMESSAGE.ERROR_YES_NO, TYPEERRORCOMMUNICATION.ERROR_DATE_TIME_IN_RECORD)) == EventReturn.No))
                                     {
                                         timeRecord = time.casDo;
                                         break;
                                     }
                                     // Counters move per record, so a batch cut short by a time or
                                     // length check resumes at the exact next record.
                                     recordCount++;response7B.PocetChtenychZaznamu--;response7B.PrvniChtenyZaznam++;

                                     progressInfo.Detail = timeRecord.ToString(String.Empty);
                                     progressInfo.Step(1);

                                     // The real record length is a 16-bit value 10 bytes into the
                                     // record and replaces the placeholder recordLen of 1.
                                     recordLen = BitConverter.ToUInt16(data, pos + 10);
                                     // A zero length or one running past the reply would stall or
                                     // overrun pos, so the whole read is ended by forcing
                                     // timeRecord to casDo.
                                     if (recordLen <= 0 || recordLen > data.Length - pos)
                                     {
                                         timeRecord = time.casDo;
                                         break;
                                     }
                                     memory.Write(data, pos, recordLen);
                                     pos += recordLen;
                                     hArchiv.DelkaArchivuDT += (uint)recordLen; hArchiv.PocetZaznamuDT++;
                                     // _ZapisostrPS receives the updated header after each record,
                                     // so whatever was appended before an exception stays
                                     // described by it.
                                     _ZapisostrPS(memory, hArchiv);
                                 }
                                 // Stops when the device has no records left and the last batch
                                 // gave none, even if casDo was not reached.
                                 if (response7B.PocetChtenychZaznamu <= 0 && recordCount <= 0)
                                     break;
                             }
                             while (timeRecord < time.casDo && data.Length > 5);

                             // Records still counted as wanted after the loop were not read, which
                             // is reported as a short-buffer error.
                             if (response7B.PocetChtenychZaznamu > 0)
                             {
                                 this.CallOnUserRequest(new MyProgressChangedEventArgs(TYPEMESSAGE.ERROR, TYPEERRORCOMMUNICATION.ERROR_SHORT_BUFFER_FOR_PACKET));
                             }
                         }
                         break;
                    // Exception and event archives have fixed-length records, so pos advances by
                    // the recordLen from the first switch.
                    case ARCHIVETYPE.ARCHIVVYJIMKA:
                    case ARCHIVETYPE.ARCHIVUNIEVENT:
                    case ARCHIVETYPE.ARCHIVUNIEVENTMTR:
                         // getting header for cyklic archive
                         hArchiv.DelkaArchivuDT = 10;
                         hArchiv.GroupDT        = constSD.UmiPocetZaznamuArchivuDatULONG ? PacketGroup.ReadArchives7C : PacketGroup.ReadArchives68;
                         hArchiv.CisloArchivuDT = typeArchive;
                         hArchiv.PocetZaznamuDT = 0;
                         hArchiv.Serialize(memory);

                         PelmelioIIReadArchives7BResponse response7BE= ReadArchives67_7B(typeArchive, time.casOd, time.casDo, constSD.UmiPocetZaznamuArchivuDatULONG);
                         if (response7BE.PocetChtenychZaznamu > 0)
                         {
                             progressInfo.AdjustTotal(response7BE.PocetChtenychZaznamu);

                             // Repeats until a batch yields no records or a record reaches casDo.
                             do
                             {
                                 // The request is capped at the records still wanted, so the last
                                 // batch does not ask past the window.
                                 data = ReadArchives68_7C(typeArchive, response7BE.PrvniChtenyZaznam, (ushort)Math.Min(response7BE.PocetChtenychZaznamu, recordPerTrans), constSD.UmiPocetZaznamuArchivuDatULONG);
                                 recordCount = 0;
                                 for (int pos = addPrefix; pos < data.Length; )
                                 {
                                     timeRecord = new DATETIMEFabric(data, pos + 4);
                                     if (timeRecord > time.casDo) break;
                                     if ((timeRecord.GetDateTime() == DateTime.MinValue) &&
                                         (this.CallOnUserRequest(new MyProgressChangedEventArgs(TYPEMESSAGE.ERROR_YES_NO, TYPEERRORCOMMUNICATION.ERROR_DATE_TIME_IN_RECORD)) == EventReturn.No))
                                     {
                                         timeRecord = time.casDo;
                                         break;
                                     }
                                     recordCount++;

                                     progressInfo.Detail = timeRecord.ToString(String.Empty);
                                     progressInfo.Step(1);

                                     memory.Write(data, pos, recordLen);
                                     pos += recordLen;
                                     hArchiv.DelkaArchivuDT += (uint)recordLen; hArchiv.PocetZaznamuDT++;
                                     _ZapisostrPS(memory, hArchiv);
                                 }
                                 // Unlike the settings branch, the record cursor here advances
                                 // once per batch by the number of records kept.
                                 response7BE.PrvniChtenyZaznam += recordCount;
                                 response7BE.PocetChtenychZaznamu -= recordCount;
                             }
                             while (recordCount != 0 && timeRecord < time.casDo);

                             // If the cursor stopped before the device's last record number, some
                             // records were not read and the user is told.
                             if (response7BE.PrvniChtenyZaznam < response7BE.PosledniZaznam)
                             {
                                 this.CallOnUserRequest(new MyProgressChangedEventArgs(TYPEMESSAGE.ERROR, TYPEERRORCOMMUNICATION.ERROR_SHORT_BUFFER_FOR_PACKET));
                             }
                         }
                         break;
                    // The communication archive gets no hArchiv header; raw reply bytes are
                    // appended after a fixed pcap preamble.
                    case ARCHIVETYPE.ARCHIVKOMUNIKACE:
                         PelmelioIIReadArchives7BResponse response7BK = ReadArchives67_7B(typeArchive, time.casOd, time.casDo, constSD.UmiPocetZaznamuArchivuDatULONG);
                         if (response7BK.PocetChtenychZaznamu > 0)
                         {
                             progressInfo.AdjustTotal(response7BK.PocetChtenychZaznamu);

                             // Four zero bytes reserve space for the total stream length written
                             // at the end, followed by a marker byte and a fixed byte block.
                             writer.Write((UInt32)0);
                             writer.Write((byte)252);
                             writer.Write(new Byte[] { 212, 195, 178, 161, 2, 0, 4, 0, 0, 0, 0, 0, 0, 0, 0, 0, 255, 255, 0, 0, 9, 0, 0, 0 });

                             // startPosition marks where the first packet record begins;
                             // NextTimeKomunikace advances it through complete records as data
                             // arrives.
                             UInt32 startPosition = (uint)memory.Position;
                             while (response7BK.PocetChtenychZaznamu > 0)
                             {
                                 data = ReadArchives68_7C(typeArchive, response7BK.PrvniChtenyZaznam, (ushort)Math.Min(response7BK.PocetChtenychZaznamu, recordPerTrans), constSD.UmiPocetZaznamuArchivuDatULONG);
                                 // Here progress and the record cursor are counted in payload
                                 // bytes, not records.
                                 countToRead = (short)(data.Length - addPrefix);
                                 // An empty reply ends the read so the loop cannot spin with the
                                 // cursor unchanged.
                                 if (countToRead <= 0) break;

                                 memory.Write(data, addPrefix, countToRead);
                                 // Because startPosition is carried between batches, a packet
                                 // split across two replies is only counted once its bytes are all
                                 // present.
                                 timeRecord.SetPelmelioUnixTime(this.NextTimeKomunikace(memory, ref startPosition) - 946684800u);

                                 progressInfo.Detail = timeRecord.ToString(String.Empty);
                                 progressInfo.Step(countToRead);

                                 // Cursor and remaining count move by bytes received; for example
                                 // a 300-byte payload advances PrvniChtenyZaznam by 300.
                                 response7BK.PrvniChtenyZaznam += (uint)countToRead;
                                 response7BK.PocetChtenychZaznamu -= (uint)countToRead;
                             }
                             // The final stream length replaces the reserved zero at position 0.
                             // With 29 bytes of preamble and 300 payload bytes, 329 is written;
                             // ToArray ignores the position left behind.
                             recordLen = (int)memory.Position;
                             memory.Position = 0;
                             writer.Write(recordLen);
                         }
                         break;
                    case ARCHIVETYPE.ARCHIVEXTREMU:
                         // getting header for cyklic archive
                         hArchiv.DelkaArchivuDT = 10;
                         hArchiv.GroupDT        = constSD.UmiPocetZaznamuArchivuDatULONG ? PacketGroup.ReadArchives7C : PacketGroup.ReadArchives68;
                         hArchiv.CisloArchivuDT = typeArchive;
                         hArchiv.PocetZaznamuDT = 0;
                         hArchiv.Serialize(memory);

                         // because of NRC response about not existing 7C archiv, only one ArchiveEXT needsRead
                         data = ReadArchives68_7C(typeArchive, 0, 1, constSD.UmiPocetZaznamuArchivuDatULONG);
                         // Whatever the single reply carries after the prefix is stored as one
                         // record.
                         countToRead = (short)(data.Length - addPrefix);
                         memory.Write(data, addPrefix, countToRead);
                         hArchiv.DelkaArchivuDT += (uint)countToRead;
                         hArchiv.PocetZaznamuDT = 1;
                         _ZapisostrPS(memory, hArchiv);
                         // Finish is called here because this branch never runs a batch loop.
                         progressInfo.Finish();
                         break;
                    case ARCHIVETYPE.ARCHIVDIAGNOSTIKYTOVARNI:
                         // getting header for cyklic archive
                         hArchiv.DelkaArchivuDT = 10;
                         hArchiv.GroupDT        = constSD.UmiPocetZaznamuArchivuDatULONG ? PacketGroup.ReadArchives7C : PacketGroup.ReadArchives68;
                         hArchiv.CisloArchivuDT = typeArchive;
                         hArchiv.PocetZaznamuDT = 0;
                         hArchiv.Serialize(memory);

                         // Factory diagnostics hold a fixed number of records, 34 on Umi_ELCOR3
                         // devices and 20 otherwise, fetched by index from 0.
                         var recordTotal = (ushort)(constSD.Umi_ELCOR3 ? 34 : 20);
                         progressInfo.AdjustTotal(recordTotal);
                         for (recordCount = 0; recordCount < recordTotal; )
                         {
                             data = ReadArchives68_7C(typeArchive, recordCount, recordPerTrans, constSD.UmiPocetZaznamuArchivuDatULONG);
                             totalLen = data.Length - addPrefix;

                             // An empty reply ends the loop; without it the index would never
                             // advance.
                             if (totalLen <= 0)
                                 break;

                             // Whole records in the reply advance the index; any trailing partial
                             // bytes are still written. A payload of three recordLen blocks moves
                             // recordCount by 3.
                             countToRead = (short)(totalLen / recordLen);
                             recordCount += (ushort)countToRead;

                             progressInfo.Step(countToRead);
                             memory.Write(data, addPrefix, totalLen);
                             hArchiv.DelkaArchivuDT += (uint)totalLen;
                             hArchiv.PocetZaznamuDT += (uint)countToRead;
                             _ZapisostrPS(memory, hArchiv);
                         }
                         break;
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
                         // datove archivi
                         hArchiv.DelkaArchivuDT = 10;
                         // Timestamp-indexed archives use the 7D or 91 group, which the header's
                         // GroupDT records.
                         hArchiv.GroupDT        = constSD.UmiPocetZaznamuArchivuDatULONG ? PacketGroup.ReadArchives7D : PacketGroup.ReadArchives91;
                         hArchiv.CisloArchivuDT = typeArchive;
                         hArchiv.PocetZaznamuDT = 0;
                         hArchiv.Serialize(memory);
                         // The count from this query only sizes the progress bar; batches are
                         // fetched by timestamp, not by record number.
                         PelmelioIIReadArchives7BResponse response = ReadArchives67_7B(typeArchive, time.casOd, time.casDo, constSD.UmiPocetZaznamuArchivuDatULONG);
                         progressInfo.AdjustTotal(response.PocetChtenychZaznamu);
                         // Repeats while a batch held at least one whole record and the last
                         // record kept is before casDo.
                         do
                         {
                             // Each batch asks for records after timeRecord, the time of the last
                             // record kept, so no record is fetched twice.
                             data = ReadArchives91_7D(typeArchive, recordPerTrans, timeRecord, constSD.UmiPocetZaznamuArchivuDatULONG);
                             // Only whole records are used: a 263-byte reply with a 3-byte prefix
                             // and recordLen 52 gives (263 − 3) / 52 = 5.
                             countToRead = (short)((data.Length - addPrefix) / recordLen);
                             for (int i = 0; i < countToRead; i++)
                             {
                                 // Record i starts at addPrefix + i × recordLen, and its timestamp
                                 // is 4 bytes in.
                                 timeRecord = new DATETIMEFabric(data, addPrefix + 4 + i * recordLen);
                                 if (timeRecord > time.casDo) break;
                                 if ((timeRecord.GetDateTime() == DateTime.MinValue) &&
                                     (this.CallOnUserRequest(new MyProgressChangedEventArgs(TYPEMESSAGE.ERROR_YES_NO, TYPEERRORCOMMUNICATION.ERROR_DATE_TIME_IN_RECORD)) == EventReturn.No))
                                 {
                                     timeRecord = time.casDo;
                                     break;
                                 }
                                 progressInfo.Detail = timeRecord.ToString(String.Empty);
                                 progressInfo.Step(1);

                                 memory.Write(data, addPrefix + i * recordLen, recordLen);
                                 hArchiv.DelkaArchivuDT += (uint)recordLen; hArchiv.PocetZaznamuDT++;
                                 _ZapisostrPS(memory, hArchiv);
                             }
                         }
                         while (countToRead != 0 && timeRecord < time.casDo);
                         break;
                }
            }
            catch (Exception ex)
            {
                // A break raised as an exception stops the read silently; any other exception is
                // shown to the user. In both cases the records gathered so far are returned.
                if (ex.Message != ResourceString.CommError(TYPEERRORCOMMUNICATION.BREAK))
                {
                    this.CallOnUserRequest(new MyProgressChangedEventArgs(TYPEMESSAGE.ERROR, TYPEERRORCOMMUNICATION.EXCEPTION, null, ex.Message));
                }
            }
            // The header, or for the communication archive the length prefix, plus all records
            // read before any stop.
            return memory.ToArray();
        }

        /// <summary>
        /// Sends the archive type followed by the window bounds serialized with SerializeOnlyRange
        /// between MIN_TIME_VALUE and MAX_TIME_VALUE, and returns the parsed range reply.
        /// </summary>
        private PelmelioIIReadArchives67Response ReadArchives67(ARCHIVETYPE typeArchive, DATETIMEFabric fromTime, DATETIMEFabric toTime)
        {
            MemoryStream data = new MemoryStream();
            data.WriteByte((byte)typeArchive);
            fromTime.SerializeOnlyRange(data, Constants.MIN_TIME_VALUE, Constants.MAX_TIME_VALUE);
            toTime.SerializeOnlyRange(data, Constants.MIN_TIME_VALUE, Constants.MAX_TIME_VALUE);

            var response = new PelmelioIIReadArchives67Response();
            var request = requestFactory.CreatePelmelioIIProtocol(data, PacketGroup.ReadArchives67);
            var commandData = commandDataFactory.CreateCommandData(request, PacketGroup.ReadArchives67);
            deviceCommandExecutor.Execute(response, commandData, progressInfo);
            return response;
        }
        /// <summary>
        /// Requests count records from a 16-bit record number; the payload is the type byte, then
        /// numberRecord and count as written by BinaryWriter.
        /// </summary>
        private byte[] ReadArchives68(ARCHIVETYPE typeArchive, ushort numberRecord, ushort count)
        {
            BinaryWriter port = new BinaryWriter(new MemoryStream());
            port.Write((byte)typeArchive);
            port.Write(numberRecord);
            port.Write(count);

            var response = new PelmelioIIReadArchives68Response();
            var request = requestFactory.CreatePelmelioIIProtocol(port, PacketGroup.ReadArchives68);
            var commandData = commandDataFactory.CreateCommandData(request, PacketGroup.ReadArchives68);
            // The batch requests call Step(-1) before executing, while the range queries 67 and 7B
            // do not.
            progressInfo.Step(-1);
            deviceCommandExecutor.Execute(response, commandData, progressInfo);
            return response.Data;
        }
        /// <summary>
        /// Requests up to count records after lastDate; the payload is the type byte, 2 count
        /// bytes, then the serialized date.
        /// </summary>
        private byte[] ReadArchives91(ARCHIVETYPE typeArchive, ushort count, DATETIMEFabric lastDate)
        {
            MemoryStream data = new MemoryStream();
            data.WriteByte((byte)typeArchive);
            data.Write(BitConverter.GetBytes(count), 0, 2);
            lastDate.SerializeOnlyRange(data, Constants.MIN_TIME_VALUE, Constants.MAX_TIME_VALUE);

            var response = new PelmelioIIReadArchives91Response();
            var request = requestFactory.CreatePelmelioIIProtocol(data, PacketGroup.ReadArchives91);
            var commandData = commandDataFactory.CreateCommandData(request, PacketGroup.ReadArchives91);
            progressInfo.Step(-1);
            deviceCommandExecutor.Execute(response, commandData, progressInfo);
            return response.Data;
        }

        /// <summary>
        /// Same payload as ReadArchives67, sent with the 7B group whose reply carries the 32-bit
        /// record numbers.
        /// </summary>
        private PelmelioIIReadArchives7BResponse ReadArchives7B(ARCHIVETYPE typeArchive, DATETIMEFabric fromTime, DATETIMEFabric toTime)
        {
            MemoryStream data = new MemoryStream();
            data.WriteByte((byte)typeArchive);
            fromTime.SerializeOnlyRange(data, Constants.MIN_TIME_VALUE, Constants.MAX_TIME_VALUE);
            toTime.SerializeOnlyRange(data, Constants.MIN_TIME_VALUE, Constants.MAX_TIME_VALUE);

            var response = new PelmelioIIReadArchives7BResponse();
            var request = requestFactory.CreatePelmelioIIProtocol(data, PacketGroup.ReadArchives7B);
            var commandData = commandDataFactory.CreateCommandData(request, PacketGroup.ReadArchives7B);
            deviceCommandExecutor.Execute(response, commandData, progressInfo);
            return response;
        }


        /// <summary>
        /// Same as ReadArchives68 but numberRecord is written as 4 bytes.
        /// </summary>
        private byte[] ReadArchives7C(ARCHIVETYPE typeArchive, UInt32 numberRecord, UInt16 count)
        {
            BinaryWriter port = new BinaryWriter(new MemoryStream());
            port.Write((byte)typeArchive);
            port.Write(numberRecord);
            port.Write(count);

            var response = new PelmelioIIReadArchives7CResponse();
            var request = requestFactory.CreatePelmelioIIProtocol(port, PacketGroup.ReadArchives7C);
            var commandData = commandDataFactory.CreateCommandData(request, PacketGroup.ReadArchives7C);
            progressInfo.Step(-1);
            deviceCommandExecutor.Execute(response, commandData, progressInfo);
            return response.Data;
        }

        /// <summary>
        /// Same payload layout as ReadArchives91, sent with the 7D group.
        /// </summary>
        private byte[] ReadArchives7D(Enums.ARCHIVETYPE typeArchive, UInt16 count, DATETIMEFabric lastDate)
        {
            MemoryStream data = new MemoryStream();
            data.WriteByte((byte)typeArchive);
            data.Write(BitConverter.GetBytes(count), 0, 2);
            lastDate.SerializeOnlyRange(data, Constants.MIN_TIME_VALUE, Constants.MAX_TIME_VALUE);

            var response = new PelmelioIIReadArchives7DResponse();
            var request = requestFactory.CreatePelmelioIIProtocol(data, PacketGroup.ReadArchives7D);
            var commandData = commandDataFactory.CreateCommandData(request, PacketGroup.ReadArchives7D);
            progressInfo.Step(-1);
            deviceCommandExecutor.Execute(response, commandData, progressInfo);
            return response.Data;
        }

        /// <summary>
        /// The 67 reply is copied field by field into a 7B reply, so ReadArchives works with one
        /// type whichever group the device uses.
        /// </summary>
        private PelmelioIIReadArchives7BResponse ReadArchives67_7B(Enums.ARCHIVETYPE typeArchive, DATETIMEFabric fromTime, DATETIMEFabric toTime, bool UmiPocetZaznamuArchivuDatULONG)
        {
            if (UmiPocetZaznamuArchivuDatULONG)
                return ReadArchives7B(typeArchive, fromTime, toTime);
            else
            {
                var response = ReadArchives67(typeArchive, fromTime, toTime);
                return new PelmelioIIReadArchives7BResponse() {Archiv = response.Archiv, DelkaArchivu= response.DelkaArchivu, PosledniZaznam = response.PosledniZaznam, PrvniChtenyZaznam = response.PrvniChtenyZaznam, PocetChtenychZaznamu = response.PocetChtenychZaznamu };
            }
        }

        private byte[] ReadArchives91_7D(Enums.ARCHIVETYPE typeArchive, UInt16 count, DATETIMEFabric lastDate, bool UmiPocetZaznamuArchivuDatULONG)
        {
            if (UmiPocetZaznamuArchivuDatULONG)
                return ReadArchives7D(typeArchive, count, lastDate);
            else
                return ReadArchives91(typeArchive, count, lastDate);
        }
        /// <summary>
        /// For the older group the 32-bit record number is cast to 16 bits before sending.
        /// </summary>
        private byte[] ReadArchives68_7C(Enums.ARCHIVETYPE typeArchive, UInt32 numberRecord, UInt16 count, bool UmiPocetZaznamuArchivuDatULONG)
        {
            if (UmiPocetZaznamuArchivuDatULONG)
                return ReadArchives7C(typeArchive, numberRecord, count);
            else
                return ReadArchives68(typeArchive, (ushort)numberRecord, count);
        }


        /// <summary>
        /// The communication archive is kept as pcap records (seconds, microseconds, stored length,
        /// original length, data). Walks the whole records from position to the end of memory,
        /// leaves position at the first incomplete one and returns the Unix time of the last one.
        /// </summary>
        private uint NextTimeKomunikace(MemoryStream memory, ref uint position)
        {
            // GetBuffer returns the stream's backing array, which can be longer than the data
            // written, so every bound is checked against memory.Length.
            byte[] buffer = memory.GetBuffer();
            uint time = 0;
            // A record is taken only when its 16-byte header and the stored length at offset 8
            // both fit. At position 29 with stored length 60 the stream must reach 105 bytes, and
            // position then moves to 105.
            while (position + 16 <= memory.Length && position + 16 + BitConverter.ToUInt32(buffer, (int)position + 8) <= memory.Length)
            {
                time = BitConverter.ToUInt32(buffer, (int)position);
                position += 16 + BitConverter.ToUInt32(buffer, (int)position + 8);
            }
            // Returns 0 when no complete record lay past position.
            return time;
        }

        // Init exchange


        private void InitFTP78(DATETIMEFabric Cas)
        {
            // Sends the serialized time with the InitFTP78 group; the reply is not returned.
            PelmelioIIInitFTP78Response response = new PelmelioIIInitFTP78Response();
            var request = requestFactory.CreatePelmelioIIProtocol(Cas.Serialize(), PacketGroup.InitFTP78);
            var commandData = commandDataFactory.CreateCommandData(request, PacketGroup.InitFTP78);
            deviceCommandExecutor.Execute(response, commandData, progressInfo);
        }

        private DATETIMEFabric WriteTime69(DATETIMEFabric Cas)
        {
            progressInfo.Action = ResourceString.GetString("SZapisCasu");
            var response = new PelmelioIIWriteTime69Response();
            // Sends the serialized time to the device with the WriteTime69 group.
            var request = requestFactory.CreatePelmelioIIProtocol(Cas.Serialize(), PacketGroup.WriteTime69);
            var commandData = commandDataFactory.CreateCommandData(request, PacketGroup.WriteTime69);
            deviceCommandExecutor.Execute(response, commandData, progressInfo);
            // After the write the device object stores Cas as its time and the current PC time
            // alongside it; the reply's checkDateTime is returned.
            requestFactory.pelmelioIIDevice.TimeDevice   = Cas;
            requestFactory.pelmelioIIDevice.TimeFirstPC  = DateTime.Now;
            return response.checkDateTime;
        }

        //Reset Device

        private void ResetDevice6B()
        {
            progressInfo.Action = ResourceString.GetString("SResetPristroje");
            var response = new PelmelioIIResetDevice6BResponse();
            // The reset request has no payload beyond the packet group.
            var request = requestFactory.CreatePelmelioIIProtocol(PacketGroup.ResetDevice6B);
            var commandData = commandDataFactory.CreateCommandData(request, PacketGroup.ResetDevice6B);
            deviceCommandExecutor.Execute(response, commandData, progressInfo);
        }

        //key DSFG
        private string[] DSFGCommand72(byte prikaz)
        {
            // A caption already set by the caller is kept; the default is used only when none is
            // set.
            if (String.IsNullOrEmpty(progressInfo.Action))
            {
                progressInfo.Action = ResourceString.GetString("SZapisFactoryCommand");
            }
            PelmelioIIReadDSFGKey72Response response = new PelmelioIIReadDSFGKey72Response();
            // The single command byte is the whole payload, and the reply's string array is
            // returned.
            var request = requestFactory.CreatePelmelioIIProtocol(new Byte[] { prikaz }, PacketGroup.WriteCommandToshiba72);
            var commandData = commandDataFactory.CreateCommandData(request, PacketGroup.WriteCommandToshiba72);
            deviceCommandExecutor.Execute(response, commandData, progressInfo);
            return response.Data;
        }
    }
}
