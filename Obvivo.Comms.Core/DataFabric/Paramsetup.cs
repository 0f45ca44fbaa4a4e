/*
 * Decodes one binary settings-change record from a memory stream into display rows: a parent
 * header row holding an index, a timestamp, a summer-time flag, raw 16-bit fields and a label,
 * plus sub-rows that each tie a name, a setting label and old/new text to that parent by its row
 * index. ParseArchivNastaveni reads the fixed header and then branches on the record code byte to
 * a payload decoder. For the codes in the list after the switch, it hands the tail to
 * UlozCitaceDoZaznamu, which fills the parent row with counter values. Labels come from
 * ResourceString tables, and objects named by type and number are resolved through the tree
 * structure, which the item loop may add objects to. The stream position is the state every step
 * shares: all reads happen in a fixed order, many decoders step back one byte to reread an id, and
 * the method ends by skipping any CRC trailer and snapping the position to the record end.
 */
#nullable enable
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using AHoHASP;
using KeyManager;

namespace Obvivo.Comms.Core.DataFabric
{
  public partial class PARAM
  {

    /// <summary>
    /// Parses one settings-change record that starts at the stream's current position. The header
    /// fields go into archiveRow, and each readable detail becomes a sub-row in
    /// archiveStructure.SubRows. Whatever the payload holds, the stream is left exactly at the
    /// record end computed from the length field, so the next record can be read straight after it.
    /// </summary>
    public static void ParseArchivNastaveni(
      ContentDT contentDT,
      PARAM.ArchiveStructure archiveStructure,
      PARAM.ArchiveStructure.ArchiveRow archiveRow,
      MemoryStream streamDT,
      bool floatDoubleToString)
    {
      // BinaryReader always decodes multi-byte values little-endian, so a 16-bit field stored as
      // 0x28 0x00 reads as 40. The reader is not disposed here. Disposing a BinaryReader closes
      // the stream under it by default, and the caller still needs streamDT for the next record.
      BinaryReader br = new BinaryReader(streamDT);
      // The tree supplies the device constants used throughout, such as the ConstParam flags
      // UmiArchivyCRC and UmiFWCRC32 and the oem value. It also supplies the system object and the
      // type/number lookups used by the counter and item cases, and the item loop may add objects
      // to it.
      PARAM.TreeStructure treeStructure = contentDT.treeStructure;
      // Holds the sub-row being built. Every case assigns a fresh ArchiveRow before filling it, so
      // cell values never carry from one sub-row to the next. Only the item loop's text variables
      // can carry over.
      PARAM.ArchiveStructure.ArchiveRow row = null;
      // Scratch value for unit-converted floats in the item loop. It is assigned before every use,
      // so its starting 0.0 is never shown.
      double value = 0.0;
      // Set by the code range check below and used twice later. It picks the 4-byte or 2-byte
      // status block for the archive-reset codes, and it is passed on to UlozCitaceDoZaznamu.
      bool extendedFormat = false;
      // Captured before anything is read, because the length field and the fixed 17-byte payload
      // offset are both counted from here. Taking it after any read would shift endPosition and
      // break the realignment at the end of the method.
      long startPosition = streamDT.Position;
      // These 4 bytes are not used, but they must be consumed so the timestamp and length are read
      // from the right offsets.
      br.ReadUInt32();
      // suffix, passwordPrefix and counterValue are scratch strings that each case assigns before
      // use. None of them carries meaning from one case to another.
      string suffix;
      string? passwordPrefix;
      string counterValue;
      // It is built over streamDT itself, so whatever it reads for the timestamp moves the same
      // position br uses. That is why the 4-byte skip must come first and the length read must
      // come after the timestamp.
      DATETIMEFabric dtfabric = new DATETIMEFabric(streamDT);
      // The header row's index is the current row count, so this assumes the caller appends
      // archiveRow after this method returns.
      archiveRow.Values[0] = archiveStructure.Rows.Count;
      // Column 1 gets the decoded time and column 2 the summer-time flag from the same decoder
      // instance, so both describe one stored timestamp.
      archiveRow.Values[1] = dtfabric.GetDateTime();
      archiveRow.Values[2] = dtfabric.isSummerDST;
      // The length is counted from the record start, so it includes the 4 skipped bytes and the
      // timestamp. For example, a record starting at 100 with length 40 ends at 140. Every later
      // bound and the final repositioning use this value.
      long endPosition = startPosition + (long) br.ReadUInt16();
      // The record code byte follows the length. It drives three things: the label in column 5,
      // whether the extended layout with its extra 2-byte field applies, and which payload case
      // runs below.
      Enums.SETUPARCHIVE setuparchive = (Enums.SETUPARCHIVE) br.ReadByte();
      // A 2-byte field that both layouts carry at this offset. It is stored raw in column 3 of the
      // header row, and nothing here interprets it.
      archiveRow.Values[3] = br.ReadUInt16();
      // Codes 1..16 use the basic layout. Any other code uses the extended layout, which carries
      // an extra 2-byte field, and its label index is shifted down by 16. For example, code 20
      // shows label entry 4.
      if ((int) setuparchive >= 1 && (int) setuparchive <= 16)
      {
        extendedFormat = false;
        // For example, code 5 reads entry 5 of TxtPoleSetupArchive. Column 4 is not touched in
        // this layout, so it keeps whatever the new row held.
        archiveRow.Values[5] = ResourceString.GetStringPole(Constants.TxtPoleSetupArchive, (int) setuparchive);
      }
      else
      {
        // Every code outside 1..16 takes this branch. Each such record is therefore read as
        // carrying the extra 2-byte field, and the offsets of all later payload reads assume it.
        extendedFormat = true;
        archiveRow.Values[5] = ResourceString.GetStringPole(Constants.TxtPoleSetupArchive, (int) setuparchive - 16);
        // The extra field goes to column 4 of the header row. It is consumed here, before the
        // switch, because most payload cases start reading at the current position.
        archiveRow.Values[4] = br.ReadUInt16();
        // For this OEM, the two extension-module download codes get a generic module-download
        // label instead of the table entry.
        if (treeStructure.ConstParam.oem == Enums.OEM_Version.RMG && Enums.In<Enums.SETUPARCHIVE>(setuparchive, new Enums.SETUPARCHIVE[]
        {
          Enums.SETUPARCHIVE.NAST_DOWNLOAD_EXT1,
          Enums.SETUPARCHIVE.NAST_DOWNLOAD_EXT2
        }))
          archiveRow.Values[5] = ResourceString.GetString("SNastaveniDownloadModulu");
      }
      // Codes with no case here read no payload in this switch. Several of them, such as
      // NAST_VYMENA_ENKODERU_ZACATEK, NAST_AKTIVACE_DEFAULT and NAST_ZAPIS_KOREKCE_TMR, are in the
      // counter list after the switch, so their counter snapshot is read straight after the
      // header.
      switch (setuparchive)
      {
        // These three codes share a fixed payload. Old and new each have a 12-byte text plus a
        // 2-byte value, followed by one firmware type byte, for 29 bytes in all. None of them is
        // in the counter list.
        case Enums.SETUPARCHIVE.NAST_DOWNLOADCPU:
        case Enums.SETUPARCHIVE.NAST_DOWNLOADMSP:
        case Enums.SETUPARCHIVE.NAST_NOVE_DOWNLOADMSP:
          // Sub-rows share one column layout: 2 is the item name, 3 the setting label, 4 the old
          // value and 5 the new value. Column 3 is left unset for these codes.
          row = new PARAM.ArchiveStructure.ArchiveRow(archiveStructure, true);
          // Column 0 is the sub-row's own index and column 1 links it to the parent record, whose
          // index is Rows.Count.
          row.Values[0] = archiveStructure.SubRows.Count;
          row.Values[1] = archiveStructure.Rows.Count;
          // The structure's first column carries the system object in its Tag. Its name becomes
          // the item name for these firmware rows.
          row.Values[2] = ((PARAM.SYSTEMDATA) archiveStructure.Columns[0].Tag).Nazev;
          // Array initializer elements are evaluated in order, so the 12 text bytes are read
          // before the 2-byte value that follows them in the payload.
          object[] cpuOld = new object[2]
          {
            EntityFabric.GetString(br.ReadBytes(12), null),
            br.ReadUInt16()
          };
          // X4 pads to four upper-case hex digits. For example, a text of "ABC" and a value of 258
          // give "ABC, 0102".
          row.Values[4] = string.Format("{0}, {1:X4}", cpuOld);
          // The new block is read right after the old one, with the same 14-byte layout.
          object[] cpuNew = new object[2]
          {
            EntityFabric.GetString(br.ReadBytes(12), null),
            br.ReadUInt16()
          };
          row.Values[5] = string.Format("{0}, {1:X4}", cpuNew);
          // With a software variant below 2, only the first 11 characters are shown, so the text
          // after the name is hidden.
          if ((int) HASP.HaspInfo.VariantaSW < 2)
          {
            row.Values[4] = ((string) row.Values[4]).Substring(0, 11);
            row.Values[5] = ((string) row.Values[5]).Substring(0, 11);
          }
          // A firmware type byte always follows the two old/new blocks for these codes.
          string cpuText = row.Values[5]?.ToString() + $", {ResourceString.GetStringPole(Constants.TxtPoleDownloadFW_Typ, (int) br.ReadByte())}";
          // The type text is appended after any truncation, so it stays visible even when the hex
          // part has been cut off.
          row.Values[5] = cpuText;
          // Appending here makes SubRows.Count one larger, so the next sub-row, from this record
          // or a later one, gets the next index.
          archiveStructure.SubRows.Add(row);
          break;
        // These four codes use a device-dependent layout. Each old/new block is a 5-byte text plus
        // a 2- or 4-byte checksum, followed by an optional timestamp and an optional type byte.
        // Only NAST_INIT_REMOTE_DOWNLOADCPU_OBJEMY and NAST_NOVE_DOWNLOADCPU_OBJEMY are in the
        // counter list.
        case Enums.SETUPARCHIVE.NAST_NOVE_DOWNLOADCPU:
        case Enums.SETUPARCHIVE.NAST_INIT_REMOTE_DOWNLOADCPU:
        case Enums.SETUPARCHIVE.NAST_INIT_REMOTE_DOWNLOADCPU_OBJEMY:
        case Enums.SETUPARCHIVE.NAST_NOVE_DOWNLOADCPU_OBJEMY:
          // These codes read their payload from a fixed offset of 17 bytes after the record start,
          // not from where the header parsing stopped. For example, a record at 100 is read from
          // 117.
          streamDT.Position = startPosition + 17L;
          row = new PARAM.ArchiveStructure.ArchiveRow(archiveStructure, true);
          row.Values[0] = archiveStructure.SubRows.Count;
          row.Values[1] = archiveStructure.Rows.Count;
          row.Values[2] = ((PARAM.SYSTEMDATA) archiveStructure.Columns[0].Tag).Nazev;
          // The checksum width depends on the device. With CRC32 each block is 5 + 4 bytes and the
          // checksum is printed as 8 hex digits. Otherwise each block is 5 + 2 bytes with 4 hex
          // digits.
          if (treeStructure.ConstParam.UmiFWCRC32)
          {
            object[] fwOld32 = new object[2]
            {
              EntityFabric.GetString(br.ReadBytes(5), null),
              br.ReadUInt32()
            };
            // For example, a text of "ABCDE" and a checksum of 0x1234ABCD give "ABCDE, 1234ABCD".
            row.Values[4] = string.Format("{0}, {1:X8}", fwOld32);
            object[] fwNew32 = new object[2]
            {
              EntityFabric.GetString(br.ReadBytes(5), null),
              br.ReadUInt32()
            };
            row.Values[5] = string.Format("{0}, {1:X8}", fwNew32);
          }
          else
          {
            // The same layout with a 16-bit checksum: 7 bytes per block and 14 for both.
            object[] fwOld16 = new object[2]
            {
              EntityFabric.GetString(br.ReadBytes(5), null),
              br.ReadUInt16()
            };
            // For example, a checksum of 0x00FF prints as 00FF.
            row.Values[4] = string.Format("{0}, {1:X4}", fwOld16);
            object[] fwNew16 = new object[2]
            {
              EntityFabric.GetString(br.ReadBytes(5), null),
              br.ReadUInt16()
            };
            row.Values[5] = string.Format("{0}, {1:X4}", fwNew16);
          }
          // With a software variant below 2, only the first 4 characters are kept, which drops the
          // hex checksum.
          if ((int) HASP.HaspInfo.VariantaSW < 2)
          {
            row.Values[4] = ((string) row.Values[4]).Substring(0, 4);
            row.Values[5] = ((string) row.Values[5]).Substring(0, 4);
          }
          // A timestamp is appended only if at least 6 bytes remain before the record end. The
          // volume variant of this code never carries one.
          if (streamDT.Position + 6L <= endPosition && setuparchive != Enums.SETUPARCHIVE.NAST_NOVE_DOWNLOADCPU_OBJEMY)
          {
            // The setting label is set only when a timestamp is present. Otherwise column 3 keeps
            // whatever the new row held.
            row.Values[3] = ResourceString.GetString("SNastaveniVerzeFW_TypCas");
            // DateTimeSafe reads from streamDT, so the type-byte check below sees only the bytes
            // left after the timestamp.
            suffix = $", {DateTimeSafe(streamDT)}";
            string withTime = row.Values[5]?.ToString() + suffix;
            row.Values[5] = withTime;
          }
          // The trailing firmware type byte is optional, and it is read only while the record
          // still has bytes left.
          if (streamDT.Position < endPosition)
          {
            // For example, with the position at 139 and endPosition 140 one byte remains, so the
            // type byte is read. At 140 nothing is appended.
            suffix = $", {ResourceString.GetStringPole(Constants.TxtPoleDownloadFW_Typ, (int) br.ReadByte())}";
            string withType = row.Values[5]?.ToString() + suffix;
            row.Values[5] = withType;
          }
          // One sub-row is added for the whole firmware record, whichever optional parts were
          // present.
          archiveStructure.SubRows.Add(row);
          break;
        // These eleven module codes share one 14-byte payload of two blocks, each a 5-byte text
        // and a 2-byte value. All of them are in the counter list after the switch, so a counter
        // snapshot follows the payload.
        case Enums.SETUPARCHIVE.NAST_DOWNLOAD_HF:
        case Enums.SETUPARCHIVE.NAST_DOWNLOAD_INDEXER:
        case Enums.SETUPARCHIVE.NAST_DOWNLOAD_SCR3:
        case Enums.SETUPARCHIVE.NAST_DOWNLOAD_NAMUR3:
        case Enums.SETUPARCHIVE.NAST_DOWNLOAD_KLAVESNICE:
        case Enums.SETUPARCHIVE.NAST_DOWNLOAD_EXT1:
        case Enums.SETUPARCHIVE.NAST_DOWNLOAD_AI:
        case Enums.SETUPARCHIVE.NAST_DOWNLOAD_AO:
        case Enums.SETUPARCHIVE.NAST_DOWNLOAD_SRM:
        case Enums.SETUPARCHIVE.NAST_DOWNLOAD_TMR:
        case Enums.SETUPARCHIVE.NAST_DOWNLOAD_EXT2:
          row = new PARAM.ArchiveStructure.ArchiveRow(archiveStructure, true);
          row.Values[0] = archiveStructure.SubRows.Count;
          row.Values[1] = archiveStructure.Rows.Count;
          row.Values[2] = ((PARAM.SYSTEMDATA) archiveStructure.Columns[0].Tag).Nazev;
          object[] moduleOld = new object[2]
          {
            EntityFabric.GetString(br.ReadBytes(5), null),
            br.ReadUInt16()
          };
          // No checksum flag is checked here. Module blocks always use the 2-byte value, unlike
          // the firmware cases above that look at UmiFWCRC32.
          row.Values[4] = string.Format("{0}, {1:X4}", moduleOld);
          object[] moduleNew = new object[2]
          {
            EntityFabric.GetString(br.ReadBytes(5), null),
            br.ReadUInt16()
          };
          row.Values[5] = string.Format("{0}, {1:X4}", moduleNew);
          // Module rows are cut to 4 characters on both sides, like the firmware rows.
          if ((int) HASP.HaspInfo.VariantaSW < 2)
          {
            row.Values[4] = ((string) row.Values[4]).Substring(0, 4);
            row.Values[5] = ((string) row.Values[5]).Substring(0, 4);
          }
          // There is no timestamp or type byte for these codes, so the next bytes belong to the
          // counter snapshot.
          archiveStructure.SubRows.Add(row);
          break;
        // These five codes share one payload that stores only a new block. Only
        // NAST_ACTIVACE_FW_OK and NAST_ACTIVACE_FW_ERROR_OBJEMY are in the counter list, so only
        // those two are followed by a counter snapshot.
        case Enums.SETUPARCHIVE.NAST_VERIFI_FW_OK:
        case Enums.SETUPARCHIVE.NAST_VERIFI_FW_ERROR:
        case Enums.SETUPARCHIVE.NAST_ACTIVACE_FW_OK:
        case Enums.SETUPARCHIVE.NAST_ACTIVACE_FW_ERROR:
        case Enums.SETUPARCHIVE.NAST_ACTIVACE_FW_ERROR_OBJEMY:
          row = new PARAM.ArchiveStructure.ArchiveRow(archiveStructure, true);
          row.Values[0] = archiveStructure.SubRows.Count;
          row.Values[1] = archiveStructure.Rows.Count;
          row.Values[2] = ((PARAM.SYSTEMDATA) archiveStructure.Columns[0].Tag).Nazev;
          // Verification and activation events have no previous value, so the old column shows a
          // placeholder.
          row.Values[4] = "--";
          // The single block is a 5-byte text plus a checksum whose width follows UmiFWCRC32, as
          // in the download cases.
          if (treeStructure.ConstParam.UmiFWCRC32)
          {
            object[] verifyCrc32 = new object[2]
            {
              EntityFabric.GetString(br.ReadBytes(5), null),
              br.ReadUInt32()
            };
            row.Values[5] = string.Format("{0}, {1:X8}", verifyCrc32);
          }
          else
          {
            object[] verifyCrc16 = new object[2]
            {
              EntityFabric.GetString(br.ReadBytes(5), null),
              br.ReadUInt16()
            };
            row.Values[5] = string.Format("{0}, {1:X4}", verifyCrc16);
          }
          // Only column 5 is truncated, because column 4 holds the fixed placeholder.
          if ((int) HASP.HaspInfo.VariantaSW < 2)
            row.Values[5] = ((string) row.Values[5]).Substring(0, 4);
          // The firmware type byte is present only on devices that keep a CRC on their archives.
          if (treeStructure.ConstParam.UmiArchivyCRC)
          {
            // The type text is appended after any truncation, as in the download cases.
            suffix = $", {ResourceString.GetStringPole(Constants.TxtPoleDownloadFW_Typ, (int) br.ReadByte())}";
            string withFwType = row.Values[5]?.ToString() + suffix;
            row.Values[5] = withFwType;
          }
          archiveStructure.SubRows.Add(row);
          break;
        // The payload is two single bytes. This code is in the counter list, so a counter snapshot
        // follows them.
        case Enums.SETUPARCHIVE.NAST_ACTIVACE_TARIF_ARCH:
          row = new PARAM.ArchiveStructure.ArchiveRow(archiveStructure, true);
          row.Values[0] = archiveStructure.SubRows.Count;
          row.Values[1] = archiveStructure.Rows.Count;
          row.Values[2] = ((PARAM.SYSTEMDATA) archiveStructure.Columns[0].Tag).Nazev;
          row.Values[3] = ResourceString.GetString("SNastaveniRokID");
          row.Values[4] = "--";
          // For example, bytes 0x05 then 0x18 fill slots 0 and 1 and are shown as "24, 5".
          object[] tariffArgs = new object[2]
          {
            br.ReadByte(),
            br.ReadByte()
          };
          // The format arguments are swapped, so the second byte read is shown first.
          row.Values[5] = string.Format("{1}, {0}", tariffArgs);
          archiveStructure.SubRows.Add(row);
          break;
        // The payload is one byte. This code is in the counter list, so a counter snapshot follows
        // it.
        case Enums.SETUPARCHIVE.NAST_DUVOD_ZAZNAMU_FAKT_ARCH:
          row = new PARAM.ArchiveStructure.ArchiveRow(archiveStructure, true);
          row.Values[0] = archiveStructure.SubRows.Count;
          row.Values[1] = archiveStructure.Rows.Count;
          row.Values[2] = ((PARAM.SYSTEMDATA) archiveStructure.Columns[0].Tag).Nazev;
          row.Values[4] = "--";
          // The single payload byte indexes the billing-archive reason text table.
          row.Values[5] = ResourceString.GetStringPole(Constants.TxtPoleCTR_TypeDateTime, (int) br.ReadByte());
          archiveStructure.SubRows.Add(row);
          break;
        // Neither code is in the counter list, so the payload ends after the two timestamps, apart
        // from any CRC trailer.
        case Enums.SETUPARCHIVE.NAST_CASU:
        case Enums.SETUPARCHIVE.NAST_CASU_EXT_PROT:
          row = new PARAM.ArchiveStructure.ArchiveRow(archiveStructure, true);
          row.Values[0] = archiveStructure.SubRows.Count;
          row.Values[1] = archiveStructure.Rows.Count;
          // These rows use the generic SSystem label instead of the system object's name used by
          // the firmware cases.
          row.Values[2] = ResourceString.GetString("SSystem");
          row.Values[3] = ResourceString.GetString("SCas");
          // Both timestamps are read in sequence, old time first and then new time.
          row.Values[4] = DateTimeSafe(streamDT);
          row.Values[5] = DateTimeSafe(streamDT);
          archiveStructure.SubRows.Add(row);
          break;
        // Of these seven codes, only the three ending in _OBJEMY are in the counter list, so only
        // they carry a counter snapshot after the timestamp.
        case Enums.SETUPARCHIVE.NAST_NOVE_CASU:
        case Enums.SETUPARCHIVE.NAST_NOVE_CASU_EXT_PROT:
        case Enums.SETUPARCHIVE.NAST_NEUSPESNE_NASTAVENI_CASU:
        case Enums.SETUPARCHIVE.NAST_NOVE_CASU_TIME_SERVER:
        case Enums.SETUPARCHIVE.NAST_NOVE_CASU_OBJEMY:
        case Enums.SETUPARCHIVE.NAST_NOVE_CASU_EXT_PROT_OBJEMY:
        case Enums.SETUPARCHIVE.NAST_NOVE_CASU_TIME_SERVER_OBJEMY:
          row = new PARAM.ArchiveStructure.ArchiveRow(archiveStructure, true);
          row.Values[0] = archiveStructure.SubRows.Count;
          row.Values[1] = archiveStructure.Rows.Count;
          row.Values[2] = ResourceString.GetString("SSystem");
          // Only the new time is stored for these codes. The label depends on how the time was
          // set, and any code not matched below keeps an empty label.
          if (setuparchive == Enums.SETUPARCHIVE.NAST_NOVE_CASU || setuparchive == Enums.SETUPARCHIVE.NAST_NOVE_CASU_OBJEMY)
            row.Values[3] = ResourceString.GetString("SCas");
          if (setuparchive == Enums.SETUPARCHIVE.NAST_NOVE_CASU_EXT_PROT || setuparchive == Enums.SETUPARCHIVE.NAST_NOVE_CASU_EXT_PROT_OBJEMY)
            row.Values[3] = ResourceString.GetString("STxtArchivNastaveniNastaveniCasuExtProt");
          if (setuparchive == Enums.SETUPARCHIVE.NAST_NEUSPESNE_NASTAVENI_CASU)
            row.Values[3] = ResourceString.GetString("SNeuspesneNastaveniCasu");
          if (setuparchive == Enums.SETUPARCHIVE.NAST_NOVE_CASU_TIME_SERVER || setuparchive == Enums.SETUPARCHIVE.NAST_NOVE_CASU_TIME_SERVER_OBJEMY)
            row.Values[3] = ResourceString.GetString("STxtArchivNastaveniCasuServerem");
          // Column 4 is never assigned for these codes, so the old-value cell keeps whatever the
          // new row held.
          row.Values[5] = DateTimeSafe(streamDT);
          archiveStructure.SubRows.Add(row);
          break;
        // No sub-row is made here. The status text goes into the header row, and all three codes
        // then get a counter snapshot from the list after the switch.
        case Enums.SETUPARCHIVE.NAST_NUL_ARCHIVU:
        case Enums.SETUPARCHIVE.NAST_NOVE_NUL_ARCHIVU:
        case Enums.SETUPARCHIVE.NAST_OBNOVA_ARCHIVU:
          // The status block is 4 bytes in the extended layout and 2 bytes in the basic one. Its
          // text is appended to a header field of the parent record instead of making a sub-row.
          StatusParam statusParam = new StatusParam(br.ReadBytes(extendedFormat ? 4 : 2), 0);
          // This finds the column that holds this header field and appends to whatever text it
          // already has.
          int fieldIndex = archiveStructure.FindField(Constants.TxtPoleDatabazeNastaveni[5]);
          // If the cell is null, the status text stands alone. Otherwise it is appended directly,
          // with no separator added here.
          string statusText = archiveRow.Values[fieldIndex]?.ToString() + statusParam.StringList();
          archiveRow.Values[fieldIndex] = statusText;
          break;
        // These four codes are not in the counter list. The payload is an object reference (type
        // byte, number byte) followed by the old and new values in whatever width that object
        // decodes.
        case Enums.SETUPARCHIVE.NAST_CITAC:
        case Enums.SETUPARCHIVE.NAST_CITACPREP:
        case Enums.SETUPARCHIVE.NAST_NOVE_CITAC:
        case Enums.SETUPARCHIVE.NAST_NOVE_CITACPREP:
          // The type byte is read before the number byte because C# evaluates arguments left to
          // right. If no object matches, no row is added and the rest of the payload is skipped by
          // the final repositioning.
          PARAM.VELICINADIGITDOUBLEDATA velicinadigitdoubleData = (PARAM.VELICINADIGITDOUBLEDATA) treeStructure.FindObjectTypCislo((Enums.TYP) br.ReadByte(), br.ReadByte());
          if (velicinadigitdoubleData != null)
          {
            row = new PARAM.ArchiveStructure.ArchiveRow(archiveStructure, true);
            row.Values[0] = archiveStructure.SubRows.Count;
            row.Values[1] = archiveStructure.Rows.Count;
            // The item name joins the object's designation and its name with one space.
            row.Values[2] = velicinadigitdoubleData.Oznaceni + " " + velicinadigitdoubleData.Nazev;
            row.Values[3] = ResourceString.GetString("SOkamzitaHodnota");
            // The object decodes its own value width. The old value must be read before the new
            // one.
            counterValue = velicinadigitdoubleData.GetValue(br).ToString();
            row.Values[4] = counterValue;
            counterValue = velicinadigitdoubleData.GetValue(br).ToString();
            row.Values[5] = counterValue;
            archiveStructure.SubRows.Add(row);
            break;
          }
          break;
        // These codes store only a new value, built from a byte and two fixed 17-byte texts. All
        // four are in the counter list, so a counter snapshot follows the 35 payload bytes.
        case Enums.SETUPARCHIVE.NAST_ZAPIS_KOREKCE_PLYNOMERU:
        case Enums.SETUPARCHIVE.NAST_ZAPIS_KOREKCE_HF:
        case Enums.SETUPARCHIVE.NAST_ZAPIS_KOREKCE_NAMUR3:
        case Enums.SETUPARCHIVE.NAST_ZAPIS_KOREKCE_EXT1:
          row = new PARAM.ArchiveStructure.ArchiveRow(archiveStructure, true);
          row.Values[0] = archiveStructure.SubRows.Count;
          row.Values[1] = archiveStructure.Rows.Count;
          row.Values[2] = ResourceString.GetString("SSystem");
          row.Values[3] = ResourceString.GetString("SNastaveniKorekcePlynomeru");
          row.Values[4] = "--";
          // The payload is 1 byte followed by two 17-byte text fields, for 35 bytes in all.
          object[] correctionArgs = new object[3]
          {
            br.ReadByte(),
            EntityFabric.GetString(br.ReadBytes(17), null),
            EntityFabric.GetString(br.ReadBytes(17), null)
          };
          // For example, a byte of 2 and texts "A" and "B" give "2, A, B". The texts are decoded
          // with a null encoding argument, unlike the item strings that use the system's own
          // encoding.
          row.Values[5] = string.Format("{0}, {1}, {2}", correctionArgs);
          archiveStructure.SubRows.Add(row);
          break;
        // Both codes are in the counter list. The payload is 5 bytes, and the old column holds
        // only a placeholder.
        case Enums.SETUPARCHIVE.NAST_ZAPIS_KOREKCE_TLAKU:
        case Enums.SETUPARCHIVE.NAST_ZAPIS_KOREKCE_TEPLOTY:
          row = new PARAM.ArchiveStructure.ArchiveRow(archiveStructure, true);
          row.Values[0] = archiveStructure.SubRows.Count;
          row.Values[1] = archiveStructure.Rows.Count;
          row.Values[2] = ResourceString.GetString("SSystem");
          row.Values[3] = ResourceString.GetString("SNastaveniKorekceTlakuTeploty");
          row.Values[4] = "--";
          // The payload is 1 byte followed by a 4-byte unsigned value, printed in decimal.
          object[] sensorCorrectionArgs = new object[2]
          {
            br.ReadByte(),
            br.ReadUInt32()
          };
          // For example, a byte of 1 and a 4-byte value of 1000 give "1, 1000". The value is read
          // little-endian.
          row.Values[5] = string.Format("{0}, {1}", sensorCorrectionArgs);
          archiveStructure.SubRows.Add(row);
          break;
        // In the counter list. The payload is two bytes: a value shown in hex, and an index into
        // TxtPasiveActive whose entry is then looked up as a resource key.
        case Enums.SETUPARCHIVE.NAST_PLOMBA_AKTIV_DEAKTIV:
          row = new PARAM.ArchiveStructure.ArchiveRow(archiveStructure, true);
          row.Values[0] = archiveStructure.SubRows.Count;
          row.Values[1] = archiveStructure.Rows.Count;
          row.Values[2] = ResourceString.GetString("SSystem");
          row.Values[3] = ResourceString.GetString("SSealsAktivDeaktiv");
          row.Values[4] = "--";
          // The initializer reads the first byte into slot 0, then reads the second byte to pick
          // the text.
          object[] sealArgs = new object[2]
          {
            br.ReadByte(),
            ResourceString.GetString(Constants.TxtPasiveActive[(int) br.ReadByte()])
          };
          // X8 pads even a single byte to 8 hex digits. For example, 0x1F is shown as 0000001F.
          row.Values[5] = string.Format("{0:X8}, {1}", sealArgs);
          archiveStructure.SubRows.Add(row);
          break;
        // In the counter list. Two mode bytes index TxtPracovniMody, and each entry is then used
        // as a resource key.
        case Enums.SETUPARCHIVE.NAST_ZMENA_REZIMU:
          row = new PARAM.ArchiveStructure.ArchiveRow(archiveStructure, true);
          row.Values[0] = archiveStructure.SubRows.Count;
          row.Values[1] = archiveStructure.Rows.Count;
          row.Values[2] = ResourceString.GetString("SSystem");
          row.Values[3] = ResourceString.GetString("SNastaveniSystemZmenaRezimu");
          // Both bytes index the working-mode table, old mode first and then new mode.
          row.Values[4] = $"{ResourceString.GetString(Constants.TxtPracovniMody[(int) br.ReadByte()])}";
          row.Values[5] = $"{ResourceString.GetString(Constants.TxtPracovniMody[(int) br.ReadByte()])}";
          archiveStructure.SubRows.Add(row);
          break;
        // Only NAST_KRYPTOVACI_KLICE_OBJEMY is in the counter list. The payload is a 2-byte value,
        // a mask byte and a trailing byte, for 4 bytes in all.
        case Enums.SETUPARCHIVE.NAST_KRYPTOVACI_KLICE:
        case Enums.SETUPARCHIVE.NAST_KRYPTOVACI_KLICE_OBJEMY:
          row = new PARAM.ArchiveStructure.ArchiveRow(archiveStructure, true);
          row.Values[0] = archiveStructure.SubRows.Count;
          row.Values[1] = archiveStructure.Rows.Count;
          row.Values[2] = ResourceString.GetString("SSystem");
          row.Values[3] = ResourceString.GetString("SNastaveniKryptovaciKlice");
          // The leading 2-byte value is printed first, followed by a semicolon.
          string keyText = $"{(object) br.ReadUInt16()}; ";
          List<string> keyList = new List<string>();
          byte keyMask = br.ReadByte();
          // Bits 1..7 of the mask are listed by bit number, and bit 0 is shown separately as 0 or
          // 1. For example, a mask of 0x0B gives "1,3;1;" and then the last byte.
          for (int bit = 1; bit <= 7; ++bit)
          {
            // Shift binds tighter than &, so this tests keyMask & (1 << bit). For bit 3 that is
            // keyMask & 0x08.
            if (((int) keyMask & 1 << bit) != 0)
              keyList.Add(bit.ToString());
          }
          // The bit-0 flag sits between two semicolons. With a leading value of 513, a mask of
          // 0x0B and a trailing byte of 7, the full text is "513; 1,3;1;7". A mask of 0 gives
          // "513; ;0;" before the trailing byte.
          string keySummary = $"{keyText}{string.Join(",", keyList.ToArray())};{(int) keyMask & 1};";
          // The trailing byte is read last, after the mask, and is added with no separator after
          // the final semicolon.
          row.Values[5] = keySummary + br.ReadByte().ToString();
          archiveStructure.SubRows.Add(row);
          break;
        // In the counter list. The payload is two bytes, a list type and then a client type.
        case Enums.SETUPARCHIVE.NAST_KRYPTOVACI_KLIC_INFO_OBJEMY:
          row = new PARAM.ArchiveStructure.ArchiveRow(archiveStructure, true);
          row.Values[0] = archiveStructure.SubRows.Count;
          row.Values[1] = archiveStructure.Rows.Count;
          row.Values[2] = ResourceString.GetString("SSystem");
          row.Values[3] = ResourceString.GetString("SNastaveniKryptovaciKliceInfo");
          // Both bytes are read before they are interpreted. List and client values outside the
          // known ones are shown as bare numbers.
          byte listType = br.ReadByte();
          byte clientType = br.ReadByte();
          string listText = listType.ToString();
          string listDescription;
          switch (listType)
          {
            case 1:
              listDescription = listText + " " + ResourceString.GetString("SNastaveniKlicuInfoSeznam0");
              break;
            case 2:
              listDescription = listText + " " + ResourceString.GetString("SNastaveniKlicuInfoSeznam1");
              break;
            default:
              listDescription = listText;
              break;
          }
          // For example, list type 2 and client 3 give "2", a space, the
          // SNastaveniKlicuInfoSeznam1 text, "; 3", a space and the SNastaveniKlicuInfoKlient3
          // text. Client 7 has no case, so its text ends at "; 7".
          string keyInfo = listDescription + $"; {(object) clientType}";
          switch (clientType)
          {
            case 0:
              keyInfo += $" {ResourceString.GetString("SNastaveniKlicuInfoKlient0")}";
              break;
            case 1:
              keyInfo += $" {ResourceString.GetString("SNastaveniKlicuInfoKlient1")}";
              break;
            case 2:
              keyInfo += $" {ResourceString.GetString("SNastaveniKlicuInfoKlient2")}";
              break;
            case 3:
              keyInfo += $" {ResourceString.GetString("SNastaveniKlicuInfoKlient3")}";
              break;
            case 4:
              keyInfo += $" {ResourceString.GetString("SNastaveniKlicuInfoKlient4")}";
              break;
          }
          row.Values[5] = keyInfo;
          archiveStructure.SubRows.Add(row);
          break;
        // In the counter list. The payload is one 2-byte event code.
        case Enums.SETUPARCHIVE.NAST_UDALOST_OBJEMY:
          row = new PARAM.ArchiveStructure.ArchiveRow(archiveStructure, true);
          row.Values[0] = archiveStructure.SubRows.Count;
          row.Values[1] = archiveStructure.Rows.Count;
          row.Values[2] = ResourceString.GetString("SSystem");
          row.Values[3] = ResourceString.GetString("SNastaveniUdalostDLMS");
          // The code is read little-endian, so bytes 0x8B 0x00 give 139.
          ushort eventCode = br.ReadUInt16();
          string eventCodeText = eventCode.ToString();
          string eventText;
          // Only these event codes get a text, and any other code is shown as its number alone.
          switch ((uint) eventCode)
          {
            case 139:
              eventText = eventCodeText + " " + ResourceString.GetString("SNastaveniEventDLMS_139");
              break;
            case 140:
              eventText = eventCodeText + " " + ResourceString.GetString("SNastaveniEventDLMS_140");
              break;
            case 141:
              eventText = eventCodeText + " " + ResourceString.GetString("SNastaveniEventDLMS_141");
              break;
            case 142:
              eventText = eventCodeText + " " + ResourceString.GetString("SNastaveniEventDLMS_142");
              break;
            case 164:
              eventText = eventCodeText + " " + ResourceString.GetString("SNastaveniEventDLMS_164");
              break;
            case 178:
              eventText = eventCodeText + " " + ResourceString.GetString("SNastaveniEventDLMS_178");
              break;
            case 181:
              eventText = eventCodeText + " " + ResourceString.GetString("SNastaveniEventDLMS_181");
              break;
            default:
              eventText = eventCodeText;
              break;
          }
          row.Values[5] = eventText;
          archiveStructure.SubRows.Add(row);
          break;
        // In the counter list. The payload is a 2-byte value and a 7-byte bit field, 9 bytes in
        // all.
        case Enums.SETUPARCHIVE.NAST_ZMENA_HESEL:
          row = new PARAM.ArchiveStructure.ArchiveRow(archiveStructure, true);
          row.Values[0] = archiveStructure.SubRows.Count;
          row.Values[1] = archiveStructure.Rows.Count;
          row.Values[2] = ResourceString.GetString("SSystem");
          row.Values[3] = ResourceString.GetString("SNastaveniHesla");
          // The leading 2-byte value is printed before the list of changed password ids.
          passwordPrefix = $"{(object) br.ReadUInt16()}; ";
          List<string> passwordList = new List<string>();
          // Exactly 7 bytes are read, covering bit indexes 0..55. The highest bit tested below is
          // 52, which sits in byte 6.
          byte[] passwordBits = br.ReadBytes(7);
          // The 7 bytes form a 56-bit little-endian bit field. Bit n sits in byte n/8 under mask 1
          // << (n % 8). Bits 1..50 map to ids 801..850, so bit 9 (byte 1, mask 0x02) is id 809.
          // Bit 0 is never reported.
          for (int bit = 1; bit <= 50; ++bit)
          {
            // For example, bit 50 sits in byte 6 under mask 0x04 and gives id 850.
            if (((uint) passwordBits[bit / 8] & (uint) (1 << bit % 8)) > 0U)
            {
              int passwordId = bit + 800;
              passwordList.Add(passwordId.ToString());
            }
          }
          // Bits 51 and 52 map to ids 999 and 1000. Bits 53..55 are ignored.
          for (int bit = 51; bit <= 52; ++bit)
          {
            // Bit 51 is byte 6 under mask 0x08 and gives 999. Bit 52 is byte 6 under mask 0x10 and
            // gives 1000.
            if (((int) passwordBits[bit / 8] & 1 << bit % 8) > 0)
            {
              int passwordId = bit + 999 - 51;
              passwordList.Add(passwordId.ToString());
            }
          }
          // Ids are listed in bit order. With bits 1, 9 and 52 set and a leading value of 12 the
          // text is "12; 801, 809, 1000". With no bits set, only "12; " remains.
          string passwordText = passwordPrefix + string.Join(", ", passwordList.ToArray());
          row.Values[5] = passwordText;
          archiveStructure.SubRows.Add(row);
          break;
        // In the counter list. The payload is one 2-byte value.
        case Enums.SETUPARCHIVE.NAST_RESET_ARCHIVU_NASTAVENI:
          row = new PARAM.ArchiveStructure.ArchiveRow(archiveStructure, true);
          row.Values[0] = archiveStructure.SubRows.Count;
          row.Values[1] = archiveStructure.Rows.Count;
          row.Values[2] = ResourceString.GetString("SSystem");
          // The label comes straight from the header field-name table, not from a resource key.
          row.Values[3] = Constants.TxtPoleDatabazeNastaveni[4];
          // Unlike most cases, the read value goes into the old column and the new column gets the
          // placeholder.
          row.Values[4] = br.ReadUInt16().ToString();
          row.Values[5] = "--";
          archiveStructure.SubRows.Add(row);
          break;
        // Both codes are in the counter list. The payload is the info byte, a percentage byte and
        // a 4-byte value, 6 bytes in all.
        case Enums.SETUPARCHIVE.NAST_VYMENA_BATERIE:
        case Enums.SETUPARCHIVE.NAST_VYMENA_BATERIE_MODEMU:
          row = new PARAM.ArchiveStructure.ArchiveRow(archiveStructure, true);
          row.Values[0] = archiveStructure.SubRows.Count;
          row.Values[1] = archiveStructure.Rows.Count;
          row.Values[2] = ResourceString.GetString("SSystem");
          row.Values[3] = ResourceString.GetString("SNastaveniVymenaBaterie");
          row.Values[4] = "--";
          // One byte carries two fields. The type comes from bit 1 only, so it is index 0 or 2.
          // The manufacturer comes from the high nibble. For example, 0x32 gives type index 2 and
          // manufacturer index 3.
          byte batteryInfo = br.ReadByte();
          object[] batteryArgs = new object[4]
          {
            ResourceString.GetStringPole(Constants.TxtPoleBaterie_Typ, (int) batteryInfo & 2),
            ResourceString.GetStringPole(Constants.TxtPoleBaterie_Vyrobce, (int) batteryInfo >> 4),
            br.ReadByte(),
            br.ReadUInt32()
          };
          // The third value is a percentage. The 4-byte value is zero-padded to 10 digits, so 1234
          // becomes 0000001234.
          row.Values[5] = $"{batteryArgs[0]}; {batteryArgs[1]}; {batteryArgs[2]} %; {batteryArgs[3]:D10}";
          archiveStructure.SubRows.Add(row);
          break;
        // Not in the counter list. The payload is a 4-byte value followed by an access byte.
        case Enums.SETUPARCHIVE.NAST_HLAVICE_PRILOZENA:
          row = new PARAM.ArchiveStructure.ArchiveRow(archiveStructure, true);
          row.Values[0] = archiveStructure.SubRows.Count;
          row.Values[1] = archiveStructure.Rows.Count;
          row.Values[2] = ResourceString.GetString("SSystem");
          row.Values[3] = ResourceString.GetString("SPrilozeniHlaviceVC");
          row.Values[4] = "--";
          // The 4-byte value is read before the access byte. A zero byte means read, and any other
          // value means write.
          object[] headArgs = new object[2]
          {
            br.ReadUInt32(),
            br.ReadByte() == (byte) 0 ? ResourceString.GetString("SCteni") : ResourceString.GetString("SZapis")
          };
          // For example, 1234 and an access byte of 0 give "1234; " followed by the SCteni text.
          row.Values[5] = string.Format("{0}; {1}", headArgs);
          archiveStructure.SubRows.Add(row);
          break;
        // These four codes carry a list of items, each naming an object and holding one or more
        // settings with old and new values. None of them is in the counter list. Counter values
        // appear here only as items of type HODNOTYCITACU.
        case Enums.SETUPARCHIVE.NAST_METROLOGICKE_VYCET:
        case Enums.SETUPARCHIVE.NAST_NEMETROLOG_VYCET:
        case Enums.SETUPARCHIVE.NAST_NOVE_METROLOGICKE_VYCET:
        case Enums.SETUPARCHIVE.NAST_NOVE_NEMETROLOG_VYCET:
          // These texts are declared once for the whole item loop and are only overwritten, never
          // reset. A setting branch that assigns nothing therefore keeps the previous setting's
          // text in the new sub-row.
          string? itemName = "";
          string? itemSetting = "";
          string? valueBefore = "";
          string? valueAfter = "";
          // unit and Jednotky are shared the same way, and every branch that uses them assigns
          // both first.
          string Jednotky = "";
          Enums.UNIT unit = Enums.UNIT.Default;
          // The item loop stops before the 2-byte CRC trailer when the device has one, so the
          // trailer is never parsed as an item.
          while (streamDT.Position < endPosition - (treeStructure.ConstParam.UmiArchivyCRC ? 2L : 0L))
          {
            // The item header is read in the order type, number, length. The length computation
            // below needs the position that follows the number byte.
            Enums.TYP typ = (Enums.TYP) br.ReadByte();
            // For ordinary types this selects which object of the type the item describes. For
            // system types it is reused as the high byte of the length below.
            byte number = br.ReadByte();
            // Each item starts with a type byte, a number byte and a length byte, and the length
            // is counted from the type byte. The position is taken before the length byte is read,
            // so if the type byte is at 200 and the length byte holds 12, the item ends at 212.
            long rawEnd = streamDT.Position + (long) br.ReadByte() - 2L;
            bool unknownSetting = false;
            // For system types, the number byte is instead the high byte of the length. A number
            // of 1 adds 256 to the length, and the number is then treated as 0.
            if (Constants.DejVlastnostiTypu(typ).Systemy)
            {
              // For example, a system item whose type byte is at 200, with number 1 and a length
              // byte of 12, ends at 212 + 256 = 468.
              rawEnd += 256L * (long) number;
              number = (byte) 0;
            }
            // The end is clamped so that an oversized length cannot move reads past the record
            // end.
            long itemEnd = Math.Min(rawEnd, endPosition);
            // Nullable because every lookup below can fail. A null object with a type other than
            // HODNOTYCITACU makes the whole item skipped.
            PARAM.OBJEKTDATA? objektdata = null;
            // System types always resolve to the single system object. Other types are looked up
            // by type and number first, then by type alone.
            if (Constants.DejVlastnostiTypu(typ).Systemy)
              objektdata = treeStructure.SystemData;
            // For system types the number was zeroed above, so this lookup then uses number 0.
            if (objektdata == null)
              objektdata = treeStructure.FindObjectTypCislo(typ, number);
            // This looks the type up without its number, so it can still resolve when no object
            // with the stored number exists.
            if (objektdata == null)
              objektdata = treeStructure.FindObjectTyp(typ);
            // For these types a missing object is created in the tree, so the change can still be
            // shown with a name rather than being skipped.
            if (objektdata == null && Enums.In<Enums.TYP>(typ, new Enums.TYP[]
            {
              Enums.TYP.TLAKELGAS,
              Enums.TYP.DIFTLAKELGAS,
              Enums.TYP.TEPLOTAELGAS,
              Enums.TYP.TEPLOTA_4W,
              Enums.TYP.KOMBICIDLOELGAS,
              Enums.TYP.INDEXER,
              Enums.TYP.ENCODER_SCR,
              Enums.TYP.ENCODER_NAMUR,
              Enums.TYP.ENCODER_SCR3,
              Enums.TYP.AI_ELCOR3,
              Enums.TYP.AO_ELCOR3,
              Enums.TYP.SRM,
              Enums.TYP.ENCODER_HF,
              Enums.TYP.ENCODER_NAMUR3,
              Enums.TYP.EXT1,
              Enums.TYP.EXT2,
              Enums.TYP.TMR,
              Enums.TYP.ANALOG,
              Enums.TYP.CITAC,
              Enums.TYP.CITACDOUBLE,
              Enums.TYP.CITACNAHR,
              Enums.TYP.CITACNAHRDOUBLE,
              Enums.TYP.CITACPREP,
              Enums.TYP.CITACPREPNAHR,
              Enums.TYP.CITACKOR,
              Enums.TYP.ENERGIE,
              Enums.TYP.ENERGIENAHR,
              Enums.TYP.KOEFPREP,
              Enums.TYP.KOMPRES,
              Enums.TYP.KOMPRES_Z,
              Enums.TYP.KOMPRES_ZB,
              Enums.TYP.DIAGNOSTIKA,
              Enums.TYP.OKNOTARIF,
              Enums.TYP.BINARVYSTUP,
              Enums.TYP.MODBUSMAPA,
              Enums.TYP.MODBUSMAPA_E3,
              Enums.TYP.QUICKBUTTONMAPA,
              Enums.TYP.SMSCTRMAPA,
              Enums.TYP.SMSTXTMAPA,
              Enums.TYP.VOLANIMAPA,
              Enums.TYP.OKNO,
              Enums.TYP.DLMSSERVER,
              Enums.TYP.MODEM,
              Enums.TYP.DSFGKLIENT
            }))
              objektdata = treeStructure.Add(typ, number, null);
            // The counter-value item has no object of its own. Any other item whose object could
            // not be resolved is skipped whole by the repositioning after this block.
            if (objektdata != null || typ == Enums.TYP.HODNOTYCITACU)
            {
              // One item can hold several settings one after another. Each pass decodes one
              // setting and adds one sub-row.
              while (streamDT.Position < itemEnd)
              {
                // The decoder is picked by object type. Most decoders read the setting id once for
                // its label, step back, and read it again to choose the value layout. DIAGNOSTIKA,
                // BINARVYSTUP, the map types, VOLANIMAPA, OKNO, DLMSSERVER and DSFGKLIENT read it
                // only once.
                switch (typ)
                {
                  case Enums.TYP.HODNOTYCITACU:
                    // The helper reads counter values into the parent record up to the item end.
                    UlozCitaceDoZaznamu(streamDT, treeStructure, archiveStructure, archiveRow, itemEnd, extendedFormat, floatDoubleToString);
                    break;
                  case Enums.TYP.SYSTEMELCOR2:
                  case Enums.TYP.SYSTEMDATCOM2:
                  case Enums.TYP.SYSTEMMELCOR2:
                  case Enums.TYP.SYSTEMMAXELCOR2:
                  case Enums.TYP.SYSTEMNANOELCOR:
                  case Enums.TYP.SYSTEMPICOELCOR:
                  case Enums.TYP.SYSTEMNANOELCOR3:
                  case Enums.TYP.SYSTEMMELCOR3:
                  case Enums.TYP.SYSTEMLITEELCOR3:
                  case Enums.TYP.SYSTEMPICOELCOR3:
                  case Enums.TYP.SYSTEMPICODATCOM:
                  case Enums.TYP.SYSTEMULTRAPICOELCOR3:
                    // System settings are listed under the name of the system object held in the
                    // structure's first column, not under objektdata.
                    itemName = ((PARAM.SYSTEMDATA) archiveStructure.Columns[0].Tag).Nazev;
                    itemSetting = ResourceString.GetStringPole(Constants.TxtPoleSetupArchiveSystem, (int) br.ReadByte());
                    // The setting id byte is read twice. It is read once to pick its label, then
                    // the stream steps back one byte so the same byte can drive the switch.
                    // Removing the rewind would shift every following field by one byte.
                    --streamDT.Position;
                    // This second read of the same byte selects the layout. Each case then reads
                    // the old value and then the new value in that layout.
                    switch (br.ReadByte())
                    {
                      case 0:
                        // Pressure uses the system's default unit. If that unit is unset or has no
                        // text, bar is used.
                        unit = ((PARAM.SYSTEMDATA) archiveStructure.Columns[0].Tag).TypTlakDefaultJednotka;
                        Jednotky = ((PARAM.SYSTEMDATA) archiveStructure.Columns[0].Tag).TlakDefaultJednotka;
                        // Either condition alone triggers the fallback: a unit of 0, or an empty
                        // unit text.
                        if ((int) unit == 0 || Jednotky == "")
                        {
                          unit = Enums.UNIT.barr;
                          Jednotky = ResourceString.GetJednotky(unit);
                        }
                        // The raw float is scaled by the unit's factor and then shifted by its
                        // offset. It is printed with up to 7 significant digits.
                        value = (double) br.ReadSingle() * Constants.DigitJednotek[unit] + Constants.OffsetJednotek[unit];
                        // G7 rounds to 7 significant digits, so 1.23456789 is shown as 1.234568,
                        // followed by a space and the unit text.
                        valueBefore = $"{value:G7} {Jednotky}";
                        // The new value goes through the same unit, scale and offset as the old
                        // one.
                        value = (double) br.ReadSingle() * Constants.DigitJednotek[unit] + Constants.OffsetJednotek[unit];
                        valueAfter = $"{value:G7} {Jednotky}";
                        break;
                      case 1:
                        // Temperature falls back to degrees Celsius when the system default unit
                        // is unset.
                        unit = ((PARAM.SYSTEMDATA) archiveStructure.Columns[0].Tag).TypTeplotaDefaultJednotka;
                        Jednotky = ((PARAM.SYSTEMDATA) archiveStructure.Columns[0].Tag).TeplotaDefaultJednotka;
                        if ((int) unit == 0 || Jednotky == "")
                        {
                          unit = Enums.UNIT.C;
                          Jednotky = ResourceString.GetJednotky(unit);
                        }
                        value = (double) br.ReadSingle() * Constants.DigitJednotek[unit] + Constants.OffsetJednotek[unit];
                        valueBefore = $"{value:G7} {Jednotky}";
                        value = (double) br.ReadSingle() * Constants.DigitJednotek[unit] + Constants.OffsetJednotek[unit];
                        valueAfter = $"{value:G7} {Jednotky}";
                        break;
                      case 2:
                        // These codes are looked up in the map of conversion standards the system
                        // supports.
                        Dictionary<object, string> dictionary = treeStructure.SystemData.SupportedPrepocetPodleNormy();
                        // Both bytes are cast to the standard enum and used as keys into the same
                        // map, which is fetched once per setting.
                        valueBefore = dictionary[(Enums.PREPOCETPODLENORMY) br.ReadByte()];
                        valueAfter = dictionary[(Enums.PREPOCETPODLENORMY) br.ReadByte()];
                        break;
                      // These ids carry two 4-byte floats, 8 bytes in all, shown with G7 and no
                      // unit.
                      case 3:
                      case 4:
                      case 6:
                      case 9:
                      case 10:
                      case 11:
                      case 12:
                      case 13:
                      case 14:
                      case 15:
                      case 16:
                      case 17:
                      case 18:
                      case 19:
                      case 20:
                      case 21:
                      case 22:
                      case 23:
                      case 24:
                      case 25:
                      case 26:
                      case 27:
                      case 67:
                      case 68:
                      case 71:
                      case 72:
                        valueBefore = $"{br.ReadSingle():G7}";
                        valueAfter = $"{br.ReadSingle():G7}";
                        break;
                      case 5:
                        // Calorific value falls back to MJ/m3 when the system default unit is
                        // unset.
                        unit = ((PARAM.SYSTEMDATA) archiveStructure.Columns[0].Tag).TypSpalneTeploDefaultJednotka;
                        Jednotky = ((PARAM.SYSTEMDATA) archiveStructure.Columns[0].Tag).SpalneTeploDefaultJednotka;
                        if ((int) unit == 0 || Jednotky == "")
                        {
                          unit = Enums.UNIT.MJm3;
                          Jednotky = ResourceString.GetJednotky(unit);
                        }
                        value = (double) br.ReadSingle() * Constants.DigitJednotek[unit] + Constants.OffsetJednotek[unit];
                        valueBefore = $"{value:G7} {Jednotky}";
                        value = (double) br.ReadSingle() * Constants.DigitJednotek[unit] + Constants.OffsetJednotek[unit];
                        valueAfter = $"{value:G7} {Jednotky}";
                        break;
                      case 7:
                        // Only bits 2..3 are used, giving a table index of 0..3. For example, 0x0C
                        // gives 3.
                        valueBefore = ResourceString.GetStringPole(Constants.TxtPoleVyznamPrepinace, (int) br.ReadByte() >> 2 & 3);
                        valueAfter = ResourceString.GetStringPole(Constants.TxtPoleVyznamPrepinace, (int) br.ReadByte() >> 2 & 3);
                        break;
                      case 8:
                        // The region is stored zero-based and shown one-based, so 0 is shown as
                        // region 1.
                        valueBefore = ResourceString.GetString("SNastaveniSystemRegion") + ((int) br.ReadByte() + 1).ToString();
                        valueAfter = ResourceString.GetString("SNastaveniSystemRegion") + ((int) br.ReadByte() + 1).ToString();
                        break;
                      case 28:
                        // Ids 28, 32 and 50 all carry one plain byte per side, shown in decimal.
                        valueBefore = br.ReadByte().ToString();
                        valueAfter = br.ReadByte().ToString();
                        break;
                      case 29:
                      case 34:
                      case 55:
                      case 58:
                      case 61:
                      case 64:
                        // The modulo keeps any stored byte inside the speed table.
                        valueBefore = Constants.Rychlosti[br.ReadByte() % Constants.Rychlosti.Length].ToString();
                        valueAfter = Constants.Rychlosti[br.ReadByte() % Constants.Rychlosti.Length].ToString();
                        break;
                      case 30:
                      case 56:
                      case 59:
                      case 62:
                      case 65:
                        // When the OEM value has no named enum member, its text is numeric. In
                        // that case the old value starts blank, and otherwise both sides start
                        // with the OEM's protocol name.
                        if (int.TryParse(treeStructure.ConstParam.oem.ToString(), out int oemNumber))
                        {
                          valueBefore = "";
                        }
                        else
                        {
                          // The OEM value is cast to a byte to index the protocol-name table, and
                          // the same entry is used for both sides.
                          valueBefore = Constants.NameByOEM["NameProtocolPELMELIO"][(int) (byte) treeStructure.ConstParam.oem];
                          valueAfter = Constants.NameByOEM["NameProtocolPELMELIO"][(int) (byte) treeStructure.ConstParam.oem];
                        }
                        // Both protocol bytes are read whichever default text was chosen, which
                        // keeps the next setting aligned.
                        Enums.PROTOCOLS protocolBefore = (Enums.PROTOCOLS) br.ReadByte();
                        Enums.PROTOCOLS protocolAfter = (Enums.PROTOCOLS) br.ReadByte();
                        // A protocol byte of 0 keeps the default text set above. Nonzero values
                        // are shown from the protocol table.
                        if ((int) protocolBefore != 0 && Constants.TxtPoleProtokolu.Count >= (int) (byte) protocolBefore)
                          valueBefore = ResourceString.GetString(Constants.TxtPoleProtokolu[protocolBefore]);
                        if ((int) protocolAfter != 0 && Constants.TxtPoleProtokolu.Count >= (int) (byte) protocolAfter)
                          valueAfter = ResourceString.GetString(Constants.TxtPoleProtokolu[protocolAfter]);
                        break;
                      case 31:
                        // Two 16-bit values, read little-endian and shown in decimal.
                        valueBefore = br.ReadUInt16().ToString();
                        valueAfter = br.ReadUInt16().ToString();
                        break;
                      case 32:
                        valueBefore = br.ReadByte().ToString();
                        valueAfter = br.ReadByte().ToString();
                        break;
                      case 33:
                        // The strings are 17 bytes each and decoded with the system's own text
                        // encoding.
                        valueBefore = EntityFabric.GetString(br.ReadBytes(17), treeStructure.SystemData.GetEncoding());
                        valueAfter = EntityFabric.GetString(br.ReadBytes(17), treeStructure.SystemData.GetEncoding());
                        break;
                      case 35:
                      case 36:
                      case 37:
                        // Ids 35 to 37 carry no value bytes. The byte after the id is already the
                        // next setting's id.
                        valueBefore = "--";
                        valueAfter = "--";
                        break;
                      case 38:
                        // The offset byte is signed, so 0xFF is shown as -1 hours.
                        valueBefore = string.Format("{0}, {1}{2}", ResourceString.GetStringPole(Constants.TxtPoleDST, (int) br.ReadByte()), ((sbyte) br.ReadByte()).ToString(), ResourceString.GetString("SHodin"));
                        // The new side repeats the old layout: a TxtPoleDST index byte, then a
                        // signed hour byte. For example, bytes 1 and 0x02 give entry 1 of
                        // TxtPoleDST, then "2" followed by the SHodin text.
                        valueAfter = string.Format("{0}, {1}{2}", ResourceString.GetStringPole(Constants.TxtPoleDST, (int) br.ReadByte()), ((sbyte) br.ReadByte()).ToString(), ResourceString.GetString("SHodin"));
                        break;
                      case 39:
                        // The two bytes are BCD and the third indexes the billing period table.
                        valueBefore = string.Format("{0}, {1}, {2}", PelmelioConvert.HexToBcd(br.ReadByte()), PelmelioConvert.HexToBcd(br.ReadByte()), ResourceString.GetStringPole(Constants.TxtPolePeriodaFakturacnihoArchivu, (int) br.ReadByte()));
                        valueAfter = string.Format("{0}, {1}, {2}", PelmelioConvert.HexToBcd(br.ReadByte()), PelmelioConvert.HexToBcd(br.ReadByte()), ResourceString.GetStringPole(Constants.TxtPolePeriodaFakturacnihoArchivu, (int) br.ReadByte()));
                        break;
                      case 40:
                        // The value is 5 bytes: two BCD fields, then day, month and two-digit year
                        // in BCD. A byte of 255 marks a field as unset.
                        byte[] startBytes = br.ReadBytes(5);
                        // Each side is built field by field. A 255 in the first byte shows "-"
                        // instead of a number.
                        if (startBytes[0] == (byte) 255)
                          valueBefore = "-, ";
                        else
                          valueBefore = string.Format("{0}, ", PelmelioConvert.HexToBcd(startBytes[0]));
                        if (startBytes[1] == (byte) 255)
                          valueBefore += "start hour, ";
                        else
                          valueBefore += string.Format("{0}, ", PelmelioConvert.HexToBcd(startBytes[1]));
                        // If any date byte is 255, the whole value is shown as inactive.
                        if (startBytes[4] == (byte) 255 || startBytes[3] == (byte) 255 || startBytes[2] == (byte) 255)
                        {
                          // This is an assignment, not an append, so the two fields already built
                          // for this side are dropped.
                          valueBefore = ResourceString.GetString("SNeaktivni");
                        }
                        else
                        {
                          try
                          {
                            // The year is stored as two BCD digits from 2000, so 0x24 is 2024. An
                            // impossible date is caught and shown as "?? ?? ??".
                            valueBefore += new DateTime(PelmelioConvert.HexToBcd(startBytes[4]) + 2000, (int) PelmelioConvert.HexToBcd(startBytes[3]), (int) PelmelioConvert.HexToBcd(startBytes[2])).ToShortDateString();
                          }
                          catch (Exception)
                          {
                            // A BCD date that does not exist, such as month 13, makes the DateTime
                            // constructor throw. The exception lands here and the placeholder is
                            // appended.
                            valueBefore += "?? ?? ??";
                          }
                        }
                        // The new side reuses the buffer with the same 5-byte layout and the same
                        // rules.
                        startBytes = br.ReadBytes(5);
                        if (startBytes[0] == (byte) 255)
                          valueAfter = "-, ";
                        else
                          valueAfter = string.Format("{0}, ", PelmelioConvert.HexToBcd(startBytes[0]));
                        if (startBytes[1] == (byte) 255)
                          valueAfter += ResourceString.GetString("SHodinaStartu");
                        else
                          valueAfter += string.Format("{0}, ", PelmelioConvert.HexToBcd(startBytes[1]));
                        if (startBytes[4] == (byte) 255 || startBytes[3] == (byte) 255 || startBytes[2] == (byte) 255)
                        {
                          valueAfter = ResourceString.GetString("SNeaktivni");
                        }
                        else
                        {
                          try
                          {
                            valueAfter += new DateTime(PelmelioConvert.HexToBcd(startBytes[4]) + 2000, (int) PelmelioConvert.HexToBcd(startBytes[3]), (int) PelmelioConvert.HexToBcd(startBytes[2])).ToShortDateString();
                          }
                          catch
                          {
                            valueAfter += "?? ?? ??";
                          }
                        }
                        break;
                      case 41:
                        // Id 41 uses the same date-type table as NAST_DUVOD_ZAZNAMU_FAKT_ARCH.
                        valueBefore = ResourceString.GetStringPole(Constants.TxtPoleCTR_TypeDateTime, (int) br.ReadByte());
                        valueAfter = ResourceString.GetStringPole(Constants.TxtPoleCTR_TypeDateTime, (int) br.ReadByte());
                        break;
                      case 42:
                        // Id 42 indexes the modem type table, one byte per side. MODEM items
                        // decode the same id the same way below.
                        valueBefore = ResourceString.GetStringPole(Constants.TxtPoleTypModemu, (int) br.ReadByte());
                        valueAfter = ResourceString.GetStringPole(Constants.TxtPoleTypModemu, (int) br.ReadByte());
                        break;
                      case 43:
                      case 44:
                      case 57:
                      case 60:
                      case 63:
                      case 66:
                      case 69:
                        // X2 gives two upper-case hex digits, so 10 is shown as 0A.
                        valueBefore = $"{br.ReadByte():X2}";
                        valueAfter = $"{br.ReadByte():X2}";
                        break;
                      case 45:
                      case 46:
                      case 47:
                      case 70:
                        // Each byte is cast straight to the unit enum and turned into unit text.
                        valueBefore = ResourceString.GetJednotky((Enums.UNIT) br.ReadByte());
                        valueAfter = ResourceString.GetJednotky((Enums.UNIT) br.ReadByte());
                        break;
                      case 48:
                        // The measuring period is stored as one byte and mapped to a period-table
                        // index.
                        valueBefore = ResourceString.GetStringPole(Constants.TxtPolePeriodaArchivu, DejItemIndexPeriodyMereniData(br.ReadByte(), -1));
                        valueAfter = ResourceString.GetStringPole(Constants.TxtPolePeriodaArchivu, DejItemIndexPeriodyMereniData(br.ReadByte(), -1));
                        break;
                      case 49:
                        // The archive period is stored as 2 bytes, unlike the 1-byte measuring
                        // period in the case above.
                        valueBefore = ResourceString.GetStringPole(Constants.TxtPolePeriodaArchivu, DejItemIndexPeriodyArchivuData(br.ReadUInt16(), -1));
                        valueAfter = ResourceString.GetStringPole(Constants.TxtPolePeriodaArchivu, DejItemIndexPeriodyArchivuData(br.ReadUInt16(), -1));
                        break;
                      case 50:
                        valueBefore = br.ReadByte().ToString();
                        valueAfter = br.ReadByte().ToString();
                        break;
                      case 51:
                        valueBefore = ResourceString.GetStringPole(Constants.TxtPoleJazykaPristroje, (int) br.ReadByte());
                        valueAfter = ResourceString.GetStringPole(Constants.TxtPoleJazykaPristroje, (int) br.ReadByte());
                        break;
                      case 52:
                        // Each side is a single byte.
                        byte displayValue = br.ReadByte();
                        // A stored 0 is shown as 11.
                        if (displayValue == (byte) 0)
                          displayValue = (byte) 11;
                        valueBefore = displayValue.ToString();
                        displayValue = br.ReadByte();
                        if (displayValue == (byte) 0)
                          displayValue = (byte) 11;
                        valueAfter = displayValue.ToString();
                        break;
                      case 53:
                        // Only bit 5 matters. 0x20 gives table index 1 and anything without it
                        // gives 0.
                        valueBefore = ResourceString.GetStringPole(Constants.TxtPoleModemVypnut, ((int) br.ReadByte() & 32) > 0 ? 1 : 0);
                        valueAfter = ResourceString.GetStringPole(Constants.TxtPoleModemVypnut, ((int) br.ReadByte() & 32) > 0 ? 1 : 0);
                        break;
                      case 54:
                        // The same two-digit hex form as id 43 and its group above.
                        valueBefore = br.ReadByte().ToString("X2");
                        valueAfter = br.ReadByte().ToString("X2");
                        break;
                      default:
                        // An id this decoder does not know ends the whole item list through the
                        // unknown handling after the outer switch.
                        unknownSetting = true;
                        break;
                    }
                    break;
                  // Sensor types. HWLITEELCOR3 is not in the create-if-missing list above, so it
                  // is decoded only when a lookup found an existing object.
                  case Enums.TYP.DIFTLAKELGAS:
                  case Enums.TYP.TLAKELGAS:
                  case Enums.TYP.TEPLOTAELGAS:
                  case Enums.TYP.HWLITEELCOR3:
                  case Enums.TYP.TEPLOTA_4W:
                  case Enums.TYP.KOMBICIDLOELGAS:
                    // Device types are named straight from the object's Nazev, not through
                    // DejNazevVDatabazi.
                    itemName = ((PARAM.ZARIZENIDATA) objektdata).Nazev;
                    itemSetting = ResourceString.GetStringPole(Constants.TxtPoleNastaveniTlakPelmelio, (int) br.ReadByte());
                    --streamDT.Position;
                    switch (br.ReadByte())
                    {
                      case 0:
                        // The mapping here is inverted: 1 shows index 0, and any other value shows
                        // index 1. Case 1 below uses the direct mapping.
                        valueBefore = ResourceString.GetStringPole(Constants.TxtPoleNeAno, br.ReadByte() != (byte) 1 ? 1 : 0);
                        valueAfter = ResourceString.GetStringPole(Constants.TxtPoleNeAno, br.ReadByte() != (byte) 1 ? 1 : 0);
                        break;
                      case 1:
                        // Direct mapping: 1 shows index 1 of TxtPoleNeAno, and any other value
                        // shows index 0.
                        valueBefore = ResourceString.GetStringPole(Constants.TxtPoleNeAno, br.ReadByte() == (byte) 1 ? 1 : 0);
                        valueAfter = ResourceString.GetStringPole(Constants.TxtPoleNeAno, br.ReadByte() == (byte) 1 ? 1 : 0);
                        break;
                      case 2:
                        // Id 2 is a 4-byte decimal value per side. Id 3 is a 2-byte value shown as
                        // 4 hex digits, so 0x00FF appears as 00FF.
                        valueBefore = br.ReadUInt32().ToString();
                        valueAfter = br.ReadUInt32().ToString();
                        break;
                      case 3:
                        valueBefore = $"{br.ReadUInt16():X4}";
                        valueAfter = $"{br.ReadUInt16():X4}";
                        break;
                      default:
                        unknownSetting = true;
                        break;
                    }
                    break;
                  // HWELCOR2 is not in the create-if-missing list, so it is decoded only when a
                  // lookup found it. The other types here can be created. Only ids 0 and 1 are
                  // known for this group.
                  case Enums.TYP.HWELCOR2:
                  case Enums.TYP.ENCODER_SCR:
                  case Enums.TYP.INDEXER:
                  case Enums.TYP.ENCODER_SCR3:
                  case Enums.TYP.ENCODER_NAMUR:
                  case Enums.TYP.SRM:
                    itemName = ((PARAM.ZARIZENIDATA) objektdata).Nazev;
                    itemSetting = ResourceString.GetStringPole(Constants.TxtPoleNastaveniTlakPelmelio, (int) br.ReadByte());
                    --streamDT.Position;
                    switch (br.ReadByte())
                    {
                      case 0:
                        valueBefore = ResourceString.GetStringPole(Constants.TxtPoleNeAno, br.ReadByte() != (byte) 1 ? 1 : 0);
                        valueAfter = ResourceString.GetStringPole(Constants.TxtPoleNeAno, br.ReadByte() != (byte) 1 ? 1 : 0);
                        break;
                      case 1:
                        valueBefore = ResourceString.GetStringPole(Constants.TxtPoleNeAno, br.ReadByte() == (byte) 1 ? 1 : 0);
                        valueAfter = ResourceString.GetStringPole(Constants.TxtPoleNeAno, br.ReadByte() == (byte) 1 ? 1 : 0);
                        break;
                      default:
                        unknownSetting = true;
                        break;
                    }
                    break;
                  // Module types take their labels from TxtPoleNastaveniModulHF instead of the
                  // sensor table.
                  case Enums.TYP.ENCODER_HF:
                  case Enums.TYP.ENCODER_NAMUR3:
                  case Enums.TYP.EXT1:
                  case Enums.TYP.TMR:
                  case Enums.TYP.EXT2:
                    itemName = ((PARAM.ZARIZENIDATA) objektdata).Nazev;
                    itemSetting = ResourceString.GetStringPole(Constants.TxtPoleNastaveniModulHF, (int) br.ReadByte());
                    --streamDT.Position;
                    switch (br.ReadByte())
                    {
                      case 0:
                        valueBefore = ResourceString.GetStringPole(Constants.TxtPoleNeAno, br.ReadByte() != (byte) 1 ? 1 : 0);
                        valueAfter = ResourceString.GetStringPole(Constants.TxtPoleNeAno, br.ReadByte() != (byte) 1 ? 1 : 0);
                        break;
                      case 1:
                        valueBefore = ResourceString.GetStringPole(Constants.TxtPoleNeAno, br.ReadByte() == (byte) 1 ? 1 : 0);
                        valueAfter = ResourceString.GetStringPole(Constants.TxtPoleNeAno, br.ReadByte() == (byte) 1 ? 1 : 0);
                        break;
                      // Id 2 uses the same mapping as id 0, so 1 shows index 0.
                      case 2:
                        valueBefore = ResourceString.GetStringPole(Constants.TxtPoleNeAno, br.ReadByte() != (byte) 1 ? 1 : 0);
                        valueAfter = ResourceString.GetStringPole(Constants.TxtPoleNeAno, br.ReadByte() != (byte) 1 ? 1 : 0);
                        break;
                      default:
                        unknownSetting = true;
                        break;
                    }
                    break;
                  // None of these types is in the create-if-missing list, so they are decoded only
                  // for objects already in the tree.
                  case Enums.TYP.HWMELCOR2:
                  case Enums.TYP.HWOPTIONMELCOR2:
                  case Enums.TYP.HWMAXELCOR2:
                  case Enums.TYP.HWNANOELCOR:
                  case Enums.TYP.HWPICOELCOR:
                  case Enums.TYP.HWPICODATCOM:
                    itemName = ((PARAM.ZARIZENIDATA) objektdata).Nazev;
                    itemSetting = ResourceString.GetStringPole(Constants.TxtPoleNastaveniTlakPelmelio, (int) br.ReadByte());
                    --streamDT.Position;
                    switch (br.ReadByte())
                    {
                      case 0:
                        valueBefore = ResourceString.GetStringPole(Constants.TxtPoleNeAno, br.ReadByte() != (byte) 1 ? 1 : 0);
                        valueAfter = ResourceString.GetStringPole(Constants.TxtPoleNeAno, br.ReadByte() != (byte) 1 ? 1 : 0);
                        break;
                      case 1:
                        valueBefore = ResourceString.GetStringPole(Constants.TxtPoleNeAno, br.ReadByte() == (byte) 1 ? 1 : 0);
                        valueAfter = ResourceString.GetStringPole(Constants.TxtPoleNeAno, br.ReadByte() == (byte) 1 ? 1 : 0);
                        break;
                      case 2:
                      case 3:
                        // Steps back again to relabel from a different table. Ids 2 and 3 become
                        // index 0 and index 1, followed by two 4-byte serial numbers.
                        --streamDT.Position;
                        itemSetting = ResourceString.GetStringPole(Constants.TxtPoleNastaveniTeplotaVyrobniCislo, (int) br.ReadByte() - 2);
                        valueBefore = br.ReadUInt32().ToString();
                        valueAfter = br.ReadUInt32().ToString();
                        break;
                      default:
                        unknownSetting = true;
                        break;
                    }
                    break;
                  // Neither of these two types is in the create-if-missing list either. Only the
                  // yes/no ids 0 and 1 are known.
                  case Enums.TYP.HWNANOELCOR3:
                  case Enums.TYP.HWMELCOR3:
                    itemName = ((PARAM.ZARIZENIDATA) objektdata).Nazev;
                    itemSetting = ResourceString.GetStringPole(Constants.TxtPoleNastaveniTlakPelmelio, (int) br.ReadByte());
                    --streamDT.Position;
                    switch (br.ReadByte())
                    {
                      case 0:
                        valueBefore = ResourceString.GetStringPole(Constants.TxtPoleNeAno, br.ReadByte() != (byte) 1 ? 1 : 0);
                        valueAfter = ResourceString.GetStringPole(Constants.TxtPoleNeAno, br.ReadByte() != (byte) 1 ? 1 : 0);
                        break;
                      case 1:
                        valueBefore = ResourceString.GetStringPole(Constants.TxtPoleNeAno, br.ReadByte() == (byte) 1 ? 1 : 0);
                        valueAfter = ResourceString.GetStringPole(Constants.TxtPoleNeAno, br.ReadByte() == (byte) 1 ? 1 : 0);
                        break;
                      default:
                        unknownSetting = true;
                        break;
                    }
                    break;
                  // Analog inputs are named through DejNazevVDatabazi and use their own label
                  // table.
                  case Enums.TYP.ANALOG:
                    itemName = DejNazevVDatabazi(objektdata);
                    itemSetting = ResourceString.GetStringPole(Constants.TxtPoleNastaveniAnalogVstup, (int) br.ReadByte());
                    --streamDT.Position;
                    switch (br.ReadByte())
                    {
                      case 0:
                        valueBefore = br.ReadByte().ToString();
                        valueAfter = br.ReadByte().ToString();
                        break;
                      case 1:
                      case 2:
                      case 4:
                      case 5:
                        // Ids 1, 2, 4 and 5 are pairs of 4-byte floats, 8 bytes in all.
                        valueBefore = $"{br.ReadSingle():G7}";
                        valueAfter = $"{br.ReadSingle():G7}";
                        break;
                      case 3:
                        valueBefore = ResourceString.GetStringPole(Constants.TxtPoleNeAno, br.ReadByte() == (byte) 1 ? 1 : 0);
                        valueAfter = ResourceString.GetStringPole(Constants.TxtPoleNeAno, br.ReadByte() == (byte) 1 ? 1 : 0);
                        break;
                      case 6:
                        valueBefore = ResourceString.GetStringPole(Constants.TxtPoleNeAno, br.ReadByte() == (byte) 1 ? 1 : 0);
                        valueAfter = ResourceString.GetStringPole(Constants.TxtPoleNeAno, br.ReadByte() == (byte) 1 ? 1 : 0);
                        break;
                      // Ids 7 to 9 carry no value bytes.
                      case 7:
                      case 8:
                      case 9:
                        valueBefore = "--";
                        valueAfter = "--";
                        break;
                      case 10:
                        // Id 10 holds one unit byte per side.
                        valueBefore = ResourceString.GetJednotky((Enums.UNIT) br.ReadByte());
                        valueAfter = ResourceString.GetJednotky((Enums.UNIT) br.ReadByte());
                        break;
                      default:
                        unknownSetting = true;
                        break;
                    }
                    break;
                  // Counter objects. The value layouts here mix 1-, 2-, 4- and 8-byte fields and
                  // 17-byte texts, so each id must read exactly its own width to keep the next id
                  // aligned.
                  case Enums.TYP.CITAC:
                  case Enums.TYP.CITACDOUBLE:
                    itemName = DejNazevVDatabazi(objektdata);
                    itemSetting = ResourceString.GetStringPole(Constants.TxtPoleNastaveniCitacVstup, (int) br.ReadByte());
                    --streamDT.Position;
                    switch (br.ReadByte())
                    {
                      case 0:
                        // The stored value is zero-based and shown one-based.
                        valueBefore = (br.ReadByte() + 1).ToString();
                        valueAfter = (br.ReadByte() + 1).ToString();
                        break;
                      case 1:
                      case 3:
                        // Ids 1 and 3 are 8-byte doubles per side, 16 bytes in all.
                        valueBefore = $"{br.ReadDouble():G7}";
                        valueAfter = $"{br.ReadDouble():G7}";
                        break;
                      case 2:
                        valueBefore = ResourceString.GetStringPole(Constants.TxtPoleNeAno, br.ReadByte() == (byte) 1 ? 1 : 0);
                        valueAfter = ResourceString.GetStringPole(Constants.TxtPoleNeAno, br.ReadByte() == (byte) 1 ? 1 : 0);
                        break;
                      case 4:
                      case 5:
                      case 7:
                        valueBefore = "--";
                        valueAfter = "--";
                        break;
                      case 6:
                        valueBefore = br.ReadUInt32().ToString();
                        valueAfter = br.ReadUInt32().ToString();
                        break;
                      case 8:
                        valueBefore = EntityFabric.GetString(br.ReadBytes(17), treeStructure.SystemData.GetEncoding());
                        valueAfter = EntityFabric.GetString(br.ReadBytes(17), treeStructure.SystemData.GetEncoding());
                        break;
                      case 9:
                        // Bits 5..6 select the mode. 0x20, 0x40, 0x60 and 0 each have a text.
                        int modeBefore = (int) br.ReadByte() & 96 /*0x60*/;
                        // Masking with 0x60 can yield only 0, 0x20, 0x40 or 0x60, so the final
                        // null branch is never reached. For example, 0xE5 & 0x60 is 0x60.
                        valueBefore = modeBefore == 32 /*0x20*/ ? ResourceString.GetString("SMoodyCitaceVF") : (modeBefore == 64 /*0x40*/ ? ResourceString.GetString("SObaSmeryCitani") : (modeBefore == 96 /*0x60*/ ? ResourceString.GetString("SMoodyCitaceVF_Smer") : (modeBefore == 0 ? ResourceString.GetString("SMoodyCitaceNF") : null)));
                        int modeAfter = (int) br.ReadByte() & 96 /*0x60*/;
                        valueAfter = modeAfter == 32 /*0x20*/ ? ResourceString.GetString("SMoodyCitaceVF") : (modeAfter == 64 /*0x40*/ ? ResourceString.GetString("SObaSmeryCitani") : (modeAfter == 96 /*0x60*/ ? ResourceString.GetString("SMoodyCitaceVF_Smer") : (modeAfter == 0 ? ResourceString.GetString("SMoodyCitaceNF") : null)));
                        break;
                      case 10:
                        valueBefore = br.ReadByte().ToString();
                        valueAfter = br.ReadByte().ToString();
                        break;
                      case 11:
                      case 12:
                        // These floats use the default ToString, not G7, so the text follows the
                        // current culture. After the widening to double, a value such as 0.1f
                        // shows extra digits.
                        value = (double) br.ReadSingle();
                        valueBefore = value.ToString();
                        value = (double) br.ReadSingle();
                        valueAfter = value.ToString();
                        break;
                      case 13:
                        // Each side is a mode byte followed by a counter-type byte. Both bytes of
                        // the old side are read before the new side.
                        byte modeByteBefore = br.ReadByte();
                        byte counterTypeBefore = br.ReadByte();
                        // Only bits 5..6 of the mode byte pick the branch. The counter-type byte
                        // matters only when both bits are clear.
                        switch ((int) modeByteBefore & 96 /*0x60*/)
                        {
                          case 32 /*0x20*/:
                            valueBefore = ResourceString.GetString("SMoodyCitaceVF");
                            break;
                          case 64 /*0x40*/:
                            valueBefore = ResourceString.GetString("SObaSmeryCitani");
                            break;
                          case 96 /*0x60*/:
                            valueBefore = ResourceString.GetString("SMoodyCitaceVF_Smer");
                            break;
                          case 0:
                            // With a mode of 0 the counter type decides the text. For encoder-type
                            // parents, inputs 0 and 1 show as disabled. Types other than 0..3
                            // leave the value from the previous setting in place.
                            if ((int) counterTypeBefore == 0)
                            {
                              // The parent object's type and the counter's Vstup decide the text.
                              // For example, input 1 under an INDEXER parent shows SZakazan, while
                              // input 2 shows SMoodyCitaceNF.
                              valueBefore = Enums.In<Enums.TYP>(objektdata.Parent.Typ, new Enums.TYP[]
                              {
                                Enums.TYP.ENCODER_NAMUR3,
                                Enums.TYP.ENCODER_SCR3,
                                Enums.TYP.INDEXER,
                                Enums.TYP.EXT1,
                                Enums.TYP.EXT2
                              }) && ((PARAM.CITACDATA) objektdata).Vstup < 2 ? ResourceString.GetString("SZakazan") : ResourceString.GetString("SMoodyCitaceNF");
                            }
                            else
                            {
                              if ((int) counterTypeBefore == 1 || (int) counterTypeBefore == 2)
                                valueBefore = ResourceString.GetString("SMoodyCitaceGWF");
                              if ((int) counterTypeBefore == 3)
                                valueBefore = ResourceString.GetString("SMoodyCitaceIndexer");
                            }
                            break;
                        }
                        // The new side is read only after the old side is decoded, so the four
                        // bytes are old mode, old type, new mode, new type.
                        byte modeByteAfter = br.ReadByte();
                        byte counterTypeAfter = br.ReadByte();
                        switch ((int) modeByteAfter & 96 /*0x60*/)
                        {
                          case 32 /*0x20*/:
                            valueAfter = ResourceString.GetString("SMoodyCitaceVF");
                            break;
                          case 64 /*0x40*/:
                            valueAfter = ResourceString.GetString("SObaSmeryCitani");
                            break;
                          case 96 /*0x60*/:
                            valueAfter = ResourceString.GetString("SMoodyCitaceVF_Smer");
                            break;
                          case 0:
                            if ((int) counterTypeAfter == 0)
                            {
                              // The same rule as the old side, applied to the new bytes.
                              valueAfter = Enums.In<Enums.TYP>(objektdata.Parent.Typ, new Enums.TYP[]
                              {
                                Enums.TYP.ENCODER_NAMUR3,
                                Enums.TYP.ENCODER_SCR3,
                                Enums.TYP.INDEXER,
                                Enums.TYP.EXT1,
                                Enums.TYP.EXT2
                              }) && ((PARAM.CITACDATA) objektdata).Vstup < 2 ? ResourceString.GetString("SZakazan") : ResourceString.GetString("SMoodyCitaceNF");
                            }
                            else
                            {
                              if ((int) counterTypeAfter == 1 || (int) counterTypeAfter == 2)
                                valueAfter = ResourceString.GetString("SMoodyCitaceGWF");
                              if ((int) counterTypeAfter == 3)
                                valueAfter = ResourceString.GetString("SMoodyCitaceIndexer");
                            }
                            break;
                        }
                        break;
                      case 14:
                        valueBefore = ResourceString.GetJednotky((Enums.UNIT) br.ReadByte());
                        valueAfter = ResourceString.GetJednotky((Enums.UNIT) br.ReadByte());
                        break;
                      case 15:
                        // Id 15 is a 16-bit decimal value per side.
                        valueBefore = br.ReadUInt16().ToString();
                        valueAfter = br.ReadUInt16().ToString();
                        break;
                      default:
                        unknownSetting = true;
                        break;
                    }
                    break;
                  // These counters share TxtPoleNastaveniCitacNahrDigit labels. Ids 0 and 2 are
                  // doubles, and id 8 names a linked object.
                  case Enums.TYP.CITACNAHR:
                  case Enums.TYP.CITACNAHRDOUBLE:
                    itemName = DejNazevVDatabazi(objektdata);
                    itemSetting = ResourceString.GetStringPole(Constants.TxtPoleNastaveniCitacNahrDigit, (int) br.ReadByte());
                    --streamDT.Position;
                    switch (br.ReadByte())
                    {
                      case 0:
                      case 2:
                        valueBefore = $"{br.ReadDouble():G7}";
                        valueAfter = $"{br.ReadDouble():G7}";
                        break;
                      case 1:
                      case 6:
                        valueBefore = ResourceString.GetStringPole(Constants.TxtPoleNeAno, br.ReadByte() == (byte) 1 ? 1 : 0);
                        valueAfter = ResourceString.GetStringPole(Constants.TxtPoleNeAno, br.ReadByte() == (byte) 1 ? 1 : 0);
                        break;
                      case 7:
                        // Bits 5..6 are shifted down to a table index of 0..3. For example, 0x40
                        // gives 2.
                        valueBefore = ResourceString.GetStringPole(Constants.TxtPoleNastaveniModCitacNahr, ((int) br.ReadByte() & 96 /*0x60*/) >> 5);
                        valueAfter = ResourceString.GetStringPole(Constants.TxtPoleNastaveniModCitacNahr, ((int) br.ReadByte() & 96 /*0x60*/) >> 5);
                        break;
                      case 8:
                        // Each side is a type byte and a number byte naming a linked object.
                        valueBefore = DejNazevOznaceniPodleTypCislo((Enums.TYP) br.ReadByte(), br.ReadByte(), treeStructure);
                        valueAfter = DejNazevOznaceniPodleTypCislo((Enums.TYP) br.ReadByte(), br.ReadByte(), treeStructure);
                        break;
                      case 3:
                      case 4:
                      case 5:
                        valueBefore = "--";
                        valueAfter = "--";
                        break;
                      default:
                        unknownSetting = true;
                        break;
                    }
                    break;
                  // The same pattern as above. Here ids 6 and 7 both name linked objects, and id 8
                  // is a unit byte.
                  case Enums.TYP.CITACPREP:
                    itemName = DejNazevVDatabazi(objektdata);
                    itemSetting = ResourceString.GetStringPole(Constants.TxtPoleNastaveniCitacPrepDigit, (int) br.ReadByte());
                    --streamDT.Position;
                    switch (br.ReadByte())
                    {
                      case 0:
                      case 2:
                        valueBefore = $"{br.ReadDouble():G7}";
                        valueAfter = $"{br.ReadDouble():G7}";
                        break;
                      case 1:
                        valueBefore = ResourceString.GetStringPole(Constants.TxtPoleNeAno, br.ReadByte() == (byte) 1 ? 1 : 0);
                        valueAfter = ResourceString.GetStringPole(Constants.TxtPoleNeAno, br.ReadByte() == (byte) 1 ? 1 : 0);
                        break;
                      case 3:
                      case 4:
                      case 5:
                        valueBefore = "--";
                        valueAfter = "--";
                        break;
                      case 6:
                      case 7:
                        valueBefore = DejNazevOznaceniPodleTypCislo((Enums.TYP) br.ReadByte(), br.ReadByte(), treeStructure);
                        valueAfter = DejNazevOznaceniPodleTypCislo((Enums.TYP) br.ReadByte(), br.ReadByte(), treeStructure);
                        break;
                      case 8:
                        valueBefore = ResourceString.GetJednotky((Enums.UNIT) br.ReadByte());
                        valueAfter = ResourceString.GetJednotky((Enums.UNIT) br.ReadByte());
                        break;
                      default:
                        unknownSetting = true;
                        break;
                    }
                    break;
                  // Like CITACPREP but with its own labels, and only id 6 names a linked object.
                  case Enums.TYP.CITACPREPNAHR:
                    itemName = DejNazevVDatabazi(objektdata);
                    itemSetting = ResourceString.GetStringPole(Constants.TxtPoleNastaveniCitacPrepNahrDigit, (int) br.ReadByte());
                    --streamDT.Position;
                    switch (br.ReadByte())
                    {
                      case 0:
                      case 2:
                        valueBefore = $"{br.ReadDouble():G7}";
                        valueAfter = $"{br.ReadDouble():G7}";
                        break;
                      case 1:
                        valueBefore = ResourceString.GetStringPole(Constants.TxtPoleNeAno, br.ReadByte() == (byte) 1 ? 1 : 0);
                        valueAfter = ResourceString.GetStringPole(Constants.TxtPoleNeAno, br.ReadByte() == (byte) 1 ? 1 : 0);
                        break;
                      case 3:
                      case 4:
                      case 5:
                        valueBefore = "--";
                        valueAfter = "--";
                        break;
                      case 6:
                        valueBefore = DejNazevOznaceniPodleTypCislo((Enums.TYP) br.ReadByte(), br.ReadByte(), treeStructure);
                        valueAfter = DejNazevOznaceniPodleTypCislo((Enums.TYP) br.ReadByte(), br.ReadByte(), treeStructure);
                        break;
                      default:
                        unknownSetting = true;
                        break;
                    }
                    break;
                  // The same layout as CITACPREPNAHR, with the TxtPoleNastaveniCitacKorDigit
                  // labels.
                  case Enums.TYP.CITACKOR:
                    itemName = DejNazevVDatabazi(objektdata);
                    itemSetting = ResourceString.GetStringPole(Constants.TxtPoleNastaveniCitacKorDigit, (int) br.ReadByte());
                    --streamDT.Position;
                    switch (br.ReadByte())
                    {
                      case 0:
                      case 2:
                        valueBefore = $"{br.ReadDouble():G7}";
                        valueAfter = $"{br.ReadDouble():G7}";
                        break;
                      case 1:
                        valueBefore = ResourceString.GetStringPole(Constants.TxtPoleNeAno, br.ReadByte() == (byte) 1 ? 1 : 0);
                        valueAfter = ResourceString.GetStringPole(Constants.TxtPoleNeAno, br.ReadByte() == (byte) 1 ? 1 : 0);
                        break;
                      case 3:
                      case 4:
                      case 5:
                        valueBefore = "--";
                        valueAfter = "--";
                        break;
                      case 6:
                        valueBefore = DejNazevOznaceniPodleTypCislo((Enums.TYP) br.ReadByte(), br.ReadByte(), treeStructure);
                        valueAfter = DejNazevOznaceniPodleTypCislo((Enums.TYP) br.ReadByte(), br.ReadByte(), treeStructure);
                        break;
                      default:
                        unknownSetting = true;
                        break;
                    }
                    break;
                  // Ids 0, 1 and 3 carry no value bytes. Id 6 is an 8-byte double per side.
                  case Enums.TYP.ENERGIE:
                  case Enums.TYP.ENERGIENAHR:
                    itemName = DejNazevVDatabazi(objektdata);
                    itemSetting = ResourceString.GetStringPole(Constants.TxtPoleNastaveniEnergie, (int) br.ReadByte());
                    --streamDT.Position;
                    switch (br.ReadByte())
                    {
                      case 0:
                      case 1:
                      case 3:
                        valueBefore = "--";
                        valueAfter = "--";
                        break;
                      case 2:
                        valueBefore = ResourceString.GetStringPole(Constants.TxtPoleNeAno, br.ReadByte() == (byte) 1 ? 1 : 0);
                        valueAfter = ResourceString.GetStringPole(Constants.TxtPoleNeAno, br.ReadByte() == (byte) 1 ? 1 : 0);
                        break;
                      case 4:
                        valueBefore = ResourceString.GetJednotky((Enums.UNIT) br.ReadByte());
                        valueAfter = ResourceString.GetJednotky((Enums.UNIT) br.ReadByte());
                        break;
                      case 5:
                        valueBefore = DejNazevOznaceniPodleTypCislo((Enums.TYP) br.ReadByte(), br.ReadByte(), treeStructure);
                        valueAfter = DejNazevOznaceniPodleTypCislo((Enums.TYP) br.ReadByte(), br.ReadByte(), treeStructure);
                        break;
                      case 6:
                        valueBefore = $"{br.ReadDouble():G7}";
                        valueAfter = $"{br.ReadDouble():G7}";
                        break;
                      default:
                        unknownSetting = true;
                        break;
                    }
                    break;
                  // Ids 1 and 2 convert floats with the resolved pressure or temperature unit. The
                  // other ids read plain floats, yes/no bytes or object references.
                  case Enums.TYP.KOEFPREP:
                    itemName = DejNazevVDatabazi(objektdata);
                    itemSetting = ResourceString.GetStringPole(Constants.TxtPoleNastaveniKoefPrep, (int) br.ReadByte());
                    --streamDT.Position;
                    switch (br.ReadByte())
                    {
                      case 0:
                        valueBefore = ResourceString.GetStringPole(Constants.TxtPoleNeAno, br.ReadByte() == (byte) 1 ? 1 : 0);
                        valueAfter = ResourceString.GetStringPole(Constants.TxtPoleNeAno, br.ReadByte() == (byte) 1 ? 1 : 0);
                        break;
                      case 1:
                        // Starts from the system default pressure unit, which the loop below may
                        // replace.
                        unit = ((PARAM.SYSTEMDATA) archiveStructure.Columns[0].Tag).TypTlakDefaultJednotka;
                        Jednotky = ((PARAM.SYSTEMDATA) archiveStructure.Columns[0].Tag).TlakDefaultJednotka;
                        // If the pressure source is an analog input, its own unit is used instead
                        // of the system default.
                        foreach (PARAM.OBJEKTCISLODATA objektcislodata in treeStructure.ListOfVeliciny(null))
                        {
                          // Only analog quantities are compared, and the break keeps the first one
                          // the pressure address points to.
                          if (objektcislodata.Typ == Enums.TYP.ANALOG && ((PARAM.KOEFPREPDATA) objektdata).AdresaDatTlaku.TypCisloObjekt == objektcislodata)
                          {
                            unit = ((PARAM.ANALOGDATA) objektcislodata).TypJednotky;
                            Jednotky = ((PARAM.ANALOGDATA) objektcislodata).Jednotky;
                            break;
                          }
                        }
                        // If no unit has been resolved by this point, the value is shown in bar.
                        if ((int) unit == 0 || Jednotky == "")
                        {
                          unit = Enums.UNIT.barr;
                          Jednotky = ResourceString.GetJednotky(unit);
                        }
                        value = (double) br.ReadSingle() * Constants.DigitJednotek[unit] + Constants.OffsetJednotek[unit];
                        valueBefore = $"{value:G7} {Jednotky}";
                        value = (double) br.ReadSingle() * Constants.DigitJednotek[unit] + Constants.OffsetJednotek[unit];
                        valueAfter = $"{value:G7} {Jednotky}";
                        break;
                      case 2:
                        unit = ((PARAM.SYSTEMDATA) archiveStructure.Columns[0].Tag).TypTeplotaDefaultJednotka;
                        Jednotky = ((PARAM.SYSTEMDATA) archiveStructure.Columns[0].Tag).TeplotaDefaultJednotka;
                        // The same lookup for temperature, using AdresaDatTeploty.
                        foreach (PARAM.OBJEKTCISLODATA objektcislodata in treeStructure.ListOfVeliciny(null))
                        {
                          if (objektcislodata.Typ == Enums.TYP.ANALOG && ((PARAM.KOEFPREPDATA) objektdata).AdresaDatTeploty.TypCisloObjekt == objektcislodata)
                          {
                            unit = ((PARAM.ANALOGDATA) objektcislodata).TypJednotky;
                            Jednotky = ((PARAM.ANALOGDATA) objektcislodata).Jednotky;
                            break;
                          }
                        }
                        if ((int) unit == 0 || Jednotky == "")
                        {
                          // If no unit has been resolved by this point, the value is shown in
                          // degrees Celsius.
                          unit = Enums.UNIT.C;
                          Jednotky = ResourceString.GetJednotky(unit);
                        }
                        value = (double) br.ReadSingle() * Constants.DigitJednotek[unit] + Constants.OffsetJednotek[unit];
                        valueBefore = $"{value:G7} {Jednotky}";
                        value = (double) br.ReadSingle() * Constants.DigitJednotek[unit] + Constants.OffsetJednotek[unit];
                        valueAfter = $"{value:G7} {Jednotky}";
                        break;
                      case 3:
                        valueBefore = $"{br.ReadSingle():G7}";
                        valueAfter = $"{br.ReadSingle():G7}";
                        break;
                      case 4:
                        // Id 4 maps 1 to index 1, and anything else to index 0, of
                        // TxtPoleTypyPrepKonst.
                        valueBefore = ResourceString.GetStringPole(Constants.TxtPoleTypyPrepKonst, br.ReadByte() == (byte) 1 ? 1 : 0);
                        valueAfter = ResourceString.GetStringPole(Constants.TxtPoleTypyPrepKonst, br.ReadByte() == (byte) 1 ? 1 : 0);
                        break;
                      case 5:
                        // This maps onto the same table shifted up by one: 1 shows index 2, and
                        // anything else shows index 1.
                        valueBefore = ResourceString.GetStringPole(Constants.TxtPoleTypyPrepKonst, br.ReadByte() == (byte) 1 ? 2 : 1);
                        valueAfter = ResourceString.GetStringPole(Constants.TxtPoleTypyPrepKonst, br.ReadByte() == (byte) 1 ? 2 : 1);
                        break;
                      case 6:
                        // Ids 6 and 7 both map 1 to index 1, and anything else to index 0, of
                        // TxtPoleKonstantniVelicina.
                        valueBefore = ResourceString.GetStringPole(Constants.TxtPoleKonstantniVelicina, br.ReadByte() == (byte) 1 ? 1 : 0);
                        valueAfter = ResourceString.GetStringPole(Constants.TxtPoleKonstantniVelicina, br.ReadByte() == (byte) 1 ? 1 : 0);
                        break;
                      case 7:
                        valueBefore = ResourceString.GetStringPole(Constants.TxtPoleKonstantniVelicina, br.ReadByte() == (byte) 1 ? 1 : 0);
                        valueAfter = ResourceString.GetStringPole(Constants.TxtPoleKonstantniVelicina, br.ReadByte() == (byte) 1 ? 1 : 0);
                        break;
                      case 8:
                      case 9:
                        valueBefore = "--";
                        valueAfter = "--";
                        break;
                      // Ids 10 and 11 each name a linked object, 2 bytes per side.
                      case 10:
                        valueBefore = DejNazevOznaceniPodleTypCislo((Enums.TYP) br.ReadByte(), br.ReadByte(), treeStructure);
                        valueAfter = DejNazevOznaceniPodleTypCislo((Enums.TYP) br.ReadByte(), br.ReadByte(), treeStructure);
                        break;
                      case 11:
                        valueBefore = DejNazevOznaceniPodleTypCislo((Enums.TYP) br.ReadByte(), br.ReadByte(), treeStructure);
                        valueAfter = DejNazevOznaceniPodleTypCislo((Enums.TYP) br.ReadByte(), br.ReadByte(), treeStructure);
                        break;
                      default:
                        unknownSetting = true;
                        break;
                    }
                    break;
                  // Three KOMPRES variants share one decoder. Only id 3 behaves differently by
                  // variant.
                  case Enums.TYP.KOMPRES:
                  case Enums.TYP.KOMPRES_Z:
                  case Enums.TYP.KOMPRES_ZB:
                    itemName = DejNazevVDatabazi(objektdata);
                    itemSetting = ResourceString.GetStringPole(Constants.TxtPoleNastaveniKompres, (int) br.ReadByte());
                    --streamDT.Position;
                    switch (br.ReadByte())
                    {
                      case 0:
                        valueBefore = ResourceString.GetStringPole(Constants.TxtPoleNeAno, br.ReadByte() == (byte) 1 ? 1 : 0);
                        valueAfter = ResourceString.GetStringPole(Constants.TxtPoleNeAno, br.ReadByte() == (byte) 1 ? 1 : 0);
                        break;
                      case 1:
                      case 5:
                        valueBefore = "--";
                        valueAfter = "--";
                        break;
                      case 2:
                        valueBefore = DejNazevOznaceniPodleTypCislo((Enums.TYP) br.ReadByte(), br.ReadByte(), treeStructure);
                        valueAfter = DejNazevOznaceniPodleTypCislo((Enums.TYP) br.ReadByte(), br.ReadByte(), treeStructure);
                        break;
                      case 3:
                        // Only the base compressibility type carries yes/no bytes under this id.
                        // The other variants read no bytes here and show "??".
                        if (typ == Enums.TYP.KOMPRES)
                        {
                          valueBefore = ResourceString.GetStringPole(Constants.TxtPoleNeAno, br.ReadByte() == (byte) 1 ? 1 : 0);
                          valueAfter = ResourceString.GetStringPole(Constants.TxtPoleNeAno, br.ReadByte() == (byte) 1 ? 1 : 0);
                          break;
                        }
                        // unknownSetting stays false on this path. The row shows "??" with empty
                        // values, and the loop then reads the next byte as a new setting id.
                        valueBefore = "";
                        valueAfter = "";
                        itemSetting = "??";
                        break;
                      default:
                        unknownSetting = true;
                        break;
                    }
                    break;
                  // DIAGNOSTIKA has one fixed label. Id 0 carries no value bytes, and id 1 carries
                  // two 32-bit words per side.
                  case Enums.TYP.DIAGNOSTIKA:
                    itemName = DejNazevVDatabazi(objektdata);
                    itemSetting = ResourceString.GetString("SNastaveniDiagnostikaUdalost0");
                    // There is no rewind here, so the id byte is consumed only once and the label
                    // stays fixed.
                    switch (br.ReadByte())
                    {
                      case 0:
                        valueBefore = "--";
                        valueAfter = "--";
                        break;
                      case 1:
                        object[] diagBefore = new object[2]
                        {
                          br.ReadUInt32(),
                          br.ReadUInt32()
                        };
                        // Each side is two 32-bit words, printed high word first as 16 hex digits.
                        valueBefore = string.Format("{1:X8} {0:X8}", diagBefore);
                        object[] diagAfter = new object[2]
                        {
                          br.ReadUInt32(),
                          br.ReadUInt32()
                        };
                        // For example, words 0x11111111 then 0x22222222 are shown as "22222222
                        // 11111111".
                        valueAfter = string.Format("{1:X8} {0:X8}", diagAfter);
                        break;
                      default:
                        unknownSetting = true;
                        break;
                    }
                    break;
                  // Ids 0 and 1 carry two bytes per side. Ids 2 and 3 carry a 4-byte seconds count
                  // per side.
                  case Enums.TYP.OKNOTARIF:
                    itemName = DejNazevVDatabazi(objektdata);
                    itemSetting = ResourceString.GetStringPole(Constants.TxtPoleNastaveniOknoTarif, (int) br.ReadByte());
                    --streamDT.Position;
                    switch (br.ReadByte())
                    {
                      case 0:
                        // The year/id label is appended to the setting name. The two bytes are
                        // shown second byte first.
                        itemSetting += ResourceString.GetString("SNastaveniRokID");
                        object[] tariffBefore = new object[2]
                        {
                          br.ReadByte(),
                          br.ReadByte()
                        };
                        valueBefore = string.Format("{1}, {0}", tariffBefore);
                        object[] tariffAfter = new object[2]
                        {
                          br.ReadByte(),
                          br.ReadByte()
                        };
                        valueAfter = string.Format("{1}, {0}", tariffAfter);
                        break;
                      // Id 1 has the same layout and label suffix as id 0.
                      case 1:
                        itemSetting += ResourceString.GetString("SNastaveniRokID");
                        object[] yearBefore = new object[2]
                        {
                          br.ReadByte(),
                          br.ReadByte()
                        };
                        valueBefore = string.Format("{1}, {0}", yearBefore);
                        object[] yearAfter = new object[2]
                        {
                          br.ReadByte(),
                          br.ReadByte()
                        };
                        valueAfter = string.Format("{1}, {0}", yearAfter);
                        break;
                      case 2:
                        // The value counts seconds from 2000-01-01 00:00. For example, 86400 is
                        // 2000-01-02.
                        DateTime epochStart = new DateTime(2000, 1, 1);
                        // The count is unsigned, so it reaches about 136 years past the start.
                        // ToString uses the current culture's date and time format.
                        DateTime changeTime = epochStart.AddSeconds((double) br.ReadUInt32());
                        valueBefore = changeTime.ToString();
                        epochStart = new DateTime(2000, 1, 1);
                        changeTime = epochStart.AddSeconds((double) br.ReadUInt32());
                        valueAfter = changeTime.ToString();
                        break;
                      case 3:
                        // Id 3 repeats the layout of id 2.
                        DateTime epochStart2 = new DateTime(2000, 1, 1);
                        DateTime changeTime2 = epochStart2.AddSeconds((double) br.ReadUInt32());
                        valueBefore = changeTime2.ToString();
                        epochStart2 = new DateTime(2000, 1, 1);
                        changeTime2 = epochStart2.AddSeconds((double) br.ReadUInt32());
                        valueAfter = changeTime2.ToString();
                        break;
                      default:
                        unknownSetting = true;
                        break;
                    }
                    break;
                  // There is no rewind. The id byte is read in the condition, and only id 0 is
                  // known, carrying two yes/no bytes.
                  case Enums.TYP.BINARVYSTUP:
                    itemName = DejNazevVDatabazi(objektdata);
                    itemSetting = ResourceString.GetString("SNastaveniVystupPovolen");
                    if (br.ReadByte() == (byte) 0)
                    {
                      valueBefore = ResourceString.GetStringPole(Constants.TxtPoleNeAno, br.ReadByte() == (byte) 1 ? 1 : 0);
                      valueAfter = ResourceString.GetStringPole(Constants.TxtPoleNeAno, br.ReadByte() == (byte) 1 ? 1 : 0);
                      break;
                    }
                    unknownSetting = true;
                    break;
                  case Enums.TYP.MODBUSMAPA:
                  case Enums.TYP.QUICKBUTTONMAPA:
                  case Enums.TYP.SMSCTRMAPA:
                  case Enums.TYP.SMSTXTMAPA:
                  case Enums.TYP.MODBUSMAPA_E3:
                    // The name adds the object's ordinal marker from DejOznaceni after a space.
                    itemName = ((PARAM.OBJEKTCISLODATA) objektdata).Nazev + " " + ((PARAM.OBJEKTCISLODATA) objektdata).DejOznaceni(Enums.ZNACKY.ZNACKA_PORADI, false);
                    itemSetting = ResourceString.GetString("SNastaveniZmenaMapy");
                    // Only id 0 is known for these maps, and it carries no value bytes.
                    if (br.ReadByte() == (byte) 0)
                    {
                      valueBefore = "--";
                      valueAfter = "--";
                      break;
                    }
                    unknownSetting = true;
                    break;
                  case Enums.TYP.VOLANIMAPA:
                    itemName = ((PARAM.OBJEKTCISLODATA) objektdata).Nazev + " " + ((PARAM.OBJEKTCISLODATA) objektdata).DejOznaceni(Enums.ZNACKY.ZNACKA_PORADI, false);
                    itemSetting = ResourceString.GetString("SNastaveniZmenaMapy");
                    // This byte is both the setting id and the profile number. No value bytes
                    // follow for any known profile.
                    byte mapProfile = br.ReadByte();
                    if ((uint) mapProfile <= 0U)
                    {
                      valueBefore = "--";
                      valueAfter = "--";
                      break;
                    }
                    // The unsigned wrap accepts profiles 1..5 only. Profile 0 is handled above.
                    if ((uint) ((int) mapProfile - 1) <= 4U)
                    {
                      // For example, profile 3 shows the SNastaveniZmenaOknaDLMSProfil text
                      // followed by " 3".
                      itemSetting = ResourceString.GetString("SNastaveniZmenaOknaDLMSProfil") + " " + ((int) mapProfile).ToString();
                      valueBefore = "--";
                      valueAfter = "--";
                      break;
                    }
                    unknownSetting = true;
                    break;
                  case Enums.TYP.OKNO:
                    itemName = DejNazevVDatabazi(objektdata);
                    itemSetting = ResourceString.GetString("SNastaveniZmenaOkna");
                    // The same profile rule as VOLANIMAPA, under the SNastaveniZmenaOkna label.
                    byte windowProfile = br.ReadByte();
                    if ((uint) windowProfile <= 0U)
                    {
                      valueBefore = "--";
                      valueAfter = "--";
                      break;
                    }
                    if ((uint) ((int) windowProfile - 1) <= 4U)
                    {
                      itemSetting = ResourceString.GetString("SNastaveniZmenaOknaDLMSProfil") + " " + ((int) windowProfile).ToString();
                      valueBefore = "--";
                      valueAfter = "--";
                      break;
                    }
                    unknownSetting = true;
                    break;
                  case Enums.TYP.DLMSSERVER:
                    itemName = DejNazevVDatabazi(objektdata);
                    itemSetting = ResourceString.GetString("SNastaveniZmenaDLMSPush");
                    // Push ids carry no value bytes.
                    byte pushIndex = br.ReadByte();
                    // Push ids 0..3 are shown as 1..4, and 4 is a specific event. Any higher id
                    // falls through to the unknown handling.
                    if ((uint) pushIndex > 3U)
                    {
                      if ((int) pushIndex == 4)
                      {
                        itemSetting = ResourceString.GetString("sDLMS_Event_165");
                        valueBefore = "--";
                        valueAfter = "--";
                        break;
                      }
                    }
                    else
                    {
                      // For example, push id 2 shows the label followed by " 3".
                      itemSetting = ResourceString.GetString("SNastaveniZmenaDLMSPush") + " " + ((int) pushIndex + 1).ToString();
                      valueBefore = "--";
                      valueAfter = "--";
                      break;
                    }
                    // Ids 5 and above land here. They set the same placeholders that the unknown
                    // handling sets again.
                    valueBefore = "";
                    valueAfter = "";
                    itemSetting = "??";
                    unknownSetting = true;
                    break;
                  case Enums.TYP.MODEM:
                    itemName = DejNazevVDatabazi(objektdata);
                    // Modems take their label from the system setting table
                    // TxtPoleSetupArchiveSystem, indexed by the same id.
                    itemSetting = ResourceString.GetStringPole(Constants.TxtPoleSetupArchiveSystem, (int) br.ReadByte());
                    --streamDT.Position;
                    switch (br.ReadByte())
                    {
                      // Modems reuse the system setting table, but only ids 42 and 43 are decoded
                      // here.
                      case 42:
                        valueBefore = ResourceString.GetStringPole(Constants.TxtPoleTypModemu, (int) br.ReadByte());
                        valueAfter = ResourceString.GetStringPole(Constants.TxtPoleTypModemu, (int) br.ReadByte());
                        break;
                      case 43:
                        valueBefore = $"{br.ReadByte():X2}";
                        valueAfter = $"{br.ReadByte():X2}";
                        break;
                      default:
                        unknownSetting = true;
                        break;
                    }
                    break;
                  // There is no rewind. Id 0 carries two packed bytes, and id 1 carries none.
                  case Enums.TYP.DSFGKLIENT:
                    itemName = DejNazevVDatabazi(objektdata);
                    itemSetting = ResourceString.GetString("SNastaveniDSFG0");
                    switch (br.ReadByte())
                    {
                      case 0:
                        // Both bytes are read first, old then new, and then each is split into its
                        // two fields.
                        byte dsfgBefore = br.ReadByte();
                        byte dsfgAfter = br.ReadByte();
                        // The low 3 bits and bits 3..5 are shown as two numbers. For example, 0x1A
                        // gives "2, 3".
                        valueBefore = ((int) dsfgBefore & 7).ToString() + ", " + (((int) dsfgBefore & 56) >> 3).ToString();
                        valueAfter = ((int) dsfgAfter & 7).ToString() + ", " + (((int) dsfgAfter & 56) >> 3).ToString();
                        break;
                      case 1:
                        valueBefore = "--";
                        valueAfter = "--";
                        break;
                      default:
                        unknownSetting = true;
                        break;
                    }
                    break;
                  // An object type with no decoder here, even one with a resolved object, triggers
                  // the unknown handling.
                  default:
                    unknownSetting = true;
                    break;
                }
                // An unknown setting id means the rest of the payload cannot be parsed safely. The
                // stream jumps to the record body end, before the CRC, which also ends both loops.
                // The row is still added and shown with "??".
                if (unknownSetting)
                {
                  valueBefore = "";
                  valueAfter = "";
                  itemSetting = "??";
                  // Moving itemEnd to the body end stops the inner while. The position then equals
                  // the outer loop's bound, so the outer loop stops too.
                  itemEnd = endPosition - (treeStructure.ConstParam.UmiArchivyCRC ? 2L : 0L);
                  streamDT.Position = itemEnd;
                }
                // Counter values were written into the parent record, so they produce no sub-row.
                if (typ != Enums.TYP.HODNOTYCITACU)
                {
                  // One sub-row is added per setting pass, unknown ones included, so an unknown
                  // setting still shows up as a "??" row.
                  row = new PARAM.ArchiveStructure.ArchiveRow(archiveStructure, true);
                  row.Values[0] = archiveStructure.SubRows.Count;
                  row.Values[1] = archiveStructure.Rows.Count;
                  row.Values[2] = itemName;
                  row.Values[3] = itemSetting;
                  row.Values[4] = valueBefore;
                  row.Values[5] = valueAfter;
                  archiveStructure.SubRows.Add(row);
                }
              }
            }
            // If an item was decoded short of its length, its unread bytes are skipped. A setting
            // decoded past its length is left where it stopped.
            streamDT.Position = Math.Max(streamDT.Position, itemEnd);
          }
          // After the item loop the position is at or past the body end. The CRC skip and the
          // final realignment below follow.
          break;
      }
      // For these codes, a counter snapshot follows the payload and is read into the parent record
      // up to the record end.
      if (Enums.In<Enums.SETUPARCHIVE>(setuparchive, new Enums.SETUPARCHIVE[]
      {
        Enums.SETUPARCHIVE.NAST_DOWNLOAD_HF, 
        Enums.SETUPARCHIVE.NAST_DOWNLOAD_INDEXER, 
        Enums.SETUPARCHIVE.NAST_DOWNLOAD_KLAVESNICE, 
        Enums.SETUPARCHIVE.NAST_DOWNLOAD_SCR3, 
        Enums.SETUPARCHIVE.NAST_DOWNLOAD_NAMUR3, 
        Enums.SETUPARCHIVE.NAST_DOWNLOAD_EXT1, 
        Enums.SETUPARCHIVE.NAST_DOWNLOAD_SRM, 
        Enums.SETUPARCHIVE.NAST_DOWNLOAD_AI, 
        Enums.SETUPARCHIVE.NAST_DOWNLOAD_AO, 
        Enums.SETUPARCHIVE.NAST_DOWNLOAD_TMR, 
        Enums.SETUPARCHIVE.NAST_DOWNLOAD_EXT2, 
        Enums.SETUPARCHIVE.NAST_ACTIVACE_FW_OK, 
        Enums.SETUPARCHIVE.NAST_ACTIVACE_TARIF_ARCH, 
        Enums.SETUPARCHIVE.NAST_DUVOD_ZAZNAMU_FAKT_ARCH, 
        Enums.SETUPARCHIVE.NAST_NUL_ARCHIVU, 
        Enums.SETUPARCHIVE.NAST_NOVE_NUL_ARCHIVU, 
        Enums.SETUPARCHIVE.NAST_OBNOVA_ARCHIVU, 
        Enums.SETUPARCHIVE.NAST_VYMENA_ENKODERU_ZACATEK, 
        Enums.SETUPARCHIVE.NAST_VYMENA_ENKODERU_KONEC, 
        Enums.SETUPARCHIVE.NAST_VYMENA_ENKODERU2_ZACATEK, 
        Enums.SETUPARCHIVE.NAST_VYMENA_ENKODERU2_KONEC, 
        Enums.SETUPARCHIVE.NAST_ZAPIS_KOREKCE_PLYNOMERU, 
        Enums.SETUPARCHIVE.NAST_ZAPIS_KOREKCE_HF, 
        Enums.SETUPARCHIVE.NAST_ZAPIS_KOREKCE_NAMUR3, 
        Enums.SETUPARCHIVE.NAST_ZAPIS_KOREKCE_EXT1, 
        Enums.SETUPARCHIVE.NAST_ZAPIS_KOREKCE_TMR, 
        Enums.SETUPARCHIVE.NAST_ZAPIS_KOREKCE_TLAKU, 
        Enums.SETUPARCHIVE.NAST_ZAPIS_KOREKCE_TEPLOTY, 
        Enums.SETUPARCHIVE.NAST_AKTIVACE_DEFAULT, 
        Enums.SETUPARCHIVE.NAST_PLOMBA_AKTIV_DEAKTIV, 
        Enums.SETUPARCHIVE.NAST_ZMENA_REZIMU, 
        Enums.SETUPARCHIVE.NAST_KRYPTOVACI_KLICE_OBJEMY, 
        Enums.SETUPARCHIVE.NAST_ZMENA_HESEL, 
        Enums.SETUPARCHIVE.NAST_RESET_ARCHIVU_NASTAVENI, 
        Enums.SETUPARCHIVE.NAST_VYMENA_BATERIE, 
        Enums.SETUPARCHIVE.NAST_VYMENA_BATERIE_MODEMU, 
        Enums.SETUPARCHIVE.NAST_KRYPTOVACI_KLIC_INFO_OBJEMY, 
        Enums.SETUPARCHIVE.NAST_UDALOST_OBJEMY, 
        Enums.SETUPARCHIVE.NAST_NOVE_CASU_OBJEMY, 
        Enums.SETUPARCHIVE.NAST_NOVE_CASU_EXT_PROT_OBJEMY, 
        Enums.SETUPARCHIVE.NAST_NOVE_CASU_TIME_SERVER_OBJEMY, 
        Enums.SETUPARCHIVE.NAST_INIT_REMOTE_DOWNLOADCPU_OBJEMY,
        Enums.SETUPARCHIVE.NAST_ACTIVACE_FW_ERROR_OBJEMY, 
        Enums.SETUPARCHIVE.NAST_NOVE_DOWNLOADCPU_OBJEMY
      }))
        UlozCitaceDoZaznamu(streamDT, treeStructure, archiveStructure, archiveRow, endPosition, extendedFormat, floatDoubleToString);
      // The 2-byte CRC trailer is skipped.
      if (treeStructure.ConstParam.UmiArchivyCRC)
        streamDT.Position += 2L;
      // The stream is forced to the record end so the next record stays aligned, whether this
      // payload was read short or overran.
      if (streamDT.Position != endPosition)
        streamDT.Position = endPosition;
    }
  }
}
