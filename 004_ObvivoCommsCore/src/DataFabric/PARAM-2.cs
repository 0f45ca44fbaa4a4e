/*
 * Decodes one binary record of a settings archive from a memory stream into a main archive row
 * plus zero or more detail sub-rows that describe what changed. ParseArchivNastaveni reads a
 * common header and uses the record-type byte to pick a payload layout. It turns old and new
 * values into text through the resource-string tables and appends sub-rows to
 * archiveStructure.SubRows, each linked to its parent through the current Rows count. For many
 * record types the trailing bytes go to UlozCitaceDoZaznamu, which fills counter columns of the
 * main row. The stream must sit at a record start, and on return it sits exactly at that record's
 * end, ready for the next call.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;
using System.Linq;
using System.IO;
using System.Security.Cryptography;
using Obvivo.Comms.Core.DataFabric;

namespace Obvivo.Comms.Core.DataFabric
{
public partial class PARAM
{
	/// <summary>
	/// archiveRow is filled in place: columns 0 to 5 here, plus counter columns through
	/// UlozCitaceDoZaznamu. contentDT supplies the object tree used to resolve object type and
	/// number bytes, and its ConstParam flags (UmiFWCRC32, UmiArchivyCRC, oem) change the byte
	/// layouts that are read. floatDoubleToString is only forwarded to UlozCitaceDoZaznamu. Several
	/// cases cast archiveStructure.Columns[0].Tag to PARAM.SYSTEMDATA, so that tag must hold a
	/// SYSTEMDATA before this is called.
	/// </summary>
	public static void ParseArchivNastaveni(
		ContentDT contentDT,
		PARAM.ArchiveStructure archiveStructure,
		PARAM.ArchiveStructure.ArchiveRow archiveRow,
		MemoryStream streamDT,
		bool floatDoubleToString)
	{
		// The reader and the stream share one position. The rewinds (Position--) and jumps
		// (Position = ...) below depend on each reader call taking exactly the bytes it asks for,
		// so that moving streamDT.Position moves the next read.
		BinaryReader binaryReader = new BinaryReader(streamDT);
		// One variable holds every detail row in turn; each case creates a fresh row, fills it and
		// adds it to SubRows, so an added row is never changed afterwards.
		PARAM.ArchiveStructure.ArchiveRow subRow = null;
		PARAM.TreeStructure treeStructure = contentDT.treeStructure;
		// startPosition anchors both the record end (start plus recordLength) and the fixed
		// payload offset used by the newer CPU download records.
		long startPosition = streamDT.Position;
		// The first four bytes of the record are read only to step over them; their value is not
		// used.
		binaryReader.ReadUInt32();
		// The date-time decoder works on the same stream, and the header fields that follow are
		// read from wherever it leaves the position. Its date goes into column 1 and its
		// summer-time flag into column 2.
		DATETIMEFabric dateTimeFabric = new DATETIMEFabric(streamDT);
		// Column 0 gets the number of rows already in the structure. Every sub-row made below
		// stores this same count in its column 1 to point back at this row.
		archiveRow.Values[0] = archiveStructure.Rows.Count;
		archiveRow.Values[1] = dateTimeFabric.GetDateTime();
		archiveRow.Values[2] = dateTimeFabric.isSummerDST;
		// recordLength counts from startPosition, so it covers the four skipped bytes and the
		// whole header. A record starting at offset 200 with length 40 ends at 240, whatever the
		// payload decoding consumes.
		ushort recordLength = binaryReader.ReadUInt16();
		Enums.SETUPARCHIVE setupArchive = (Enums.SETUPARCHIVE)binaryReader.ReadByte();
		// This header ushort is stored raw in column 3, before the type check, so standard and
		// extended records carry it alike.
		archiveRow.Values[3] = binaryReader.ReadUInt16();
		long endPosition = startPosition + recordLength;
		bool extendedRecord;
		// Types 1 to 16 are standard records, and their value indexes the caption table directly.
		// Any other value, 0 included, is read as an extended record.
		if ((int)setupArchive >= 1 && (int)setupArchive <= 16)
		{
			extendedRecord = false;
			archiveRow.Values[5] = ResourceString.GetStringPole(Constants.TxtPoleSetupArchive, (int)setupArchive, null);
		}
		else
		{
			// An extended type is shifted down by 16 before indexing the caption table, so type 20
			// shows entry 4. It also carries an extra ushort stored in column 4. The
			// extendedRecord flag later widens the status field of the archive-reset types from 2
			// to 4 bytes and is passed on to UlozCitaceDoZaznamu.
			extendedRecord = true;
			archiveRow.Values[5] = ResourceString.GetStringPole(Constants.TxtPoleSetupArchive, (int)setupArchive - 16, null);
			archiveRow.Values[4] = binaryReader.ReadUInt16();
			if (treeStructure.ConstParam.oem == Enums.OEM_Version.MIRINO && Enums.In(setupArchive, new Enums.SETUPARCHIVE[] { Enums.SETUPARCHIVE.NAST_DOWNLOAD_EXT1, Enums.SETUPARCHIVE.NAST_DOWNLOAD_EXT2 }))
			{
				// For the MIRINO OEM, the two external-module download types get a fixed caption
				// instead of the table name.
				archiveRow.Values[5] = ResourceString.GetString(StringLiterals.Get(2040639707), null);
			}
		}
		// Scratch buffer shared by the key, password and event cases, which build their text in
		// several steps.
		string text;
		// Each case reads its payload in a fixed order. C# evaluates method arguments left to
		// right, so the order of the arguments inside each string.Format call is the order in
		// which the bytes are read; reordering them changes the decoding. Record types with no
		// case here add no sub-row and go straight to the counter and end-of-record handling after
		// the switch.
		switch (setupArchive)
		{
		case Enums.SETUPARCHIVE.NAST_DOWNLOADCPU:
		case Enums.SETUPARCHIVE.NAST_DOWNLOADMSP:
		case Enums.SETUPARCHIVE.NAST_NOVE_DOWNLOADMSP:
			// Sub-row columns used throughout: 0 is the row's own index in SubRows, 1 the parent
			// row index, 2 the object name, 3 the setting name, 4 the old value and 5 the new
			// value, the names the metrological block gives them. For downloads column 2 holds the
			// name of the system object kept in Columns[0].Tag.
			subRow = new PARAM.ArchiveStructure.ArchiveRow(archiveStructure, true);
			subRow.Values[0] = archiveStructure.SubRows.Count;
			subRow.Values[1] = archiveStructure.Rows.Count;
			subRow.Values[2] = ((PARAM.SYSTEMDATA)archiveStructure.Columns[0].Tag).Nazev;
			// Each side is a 12-byte text followed by a ushort, both put through the same format
			// literal. The first pair becomes the old value and the second the new value, and the
			// reads happen in exactly that order.
			subRow.Values[4] = string.Format(StringLiterals.Get(2040639674), EntityFabric.GetString(binaryReader.ReadBytes(12), null), binaryReader.ReadUInt16());
			subRow.Values[5] = string.Format(StringLiterals.Get(2040639674), EntityFabric.GetString(binaryReader.ReadBytes(12), null), binaryReader.ReadUInt16());
			// Shortening depends on a global value, not on the record: when VariantaSW is below 2,
			// only the first 11 characters of each formatted text are kept. The same record can
			// therefore show differently depending on that value.
			if ((int)AHoHASP.HASP.HaspInfo.VariantaSW < 2)
			{
				subRow.Values[4] = ((string)subRow.Values[4]).Substring(0, 11);
				subRow.Values[5] = ((string)subRow.Values[5]).Substring(0, 11);
			}
			// A final byte indexes TxtPoleDownloadFW_Typ, and its caption is appended to the new
			// value only, after any shortening, so it is never cut off.
			subRow.Values[5] = subRow.Values[5] + string.Format(StringLiterals.Get(2040639656), ResourceString.GetStringPole(Constants.TxtPoleDownloadFW_Typ, binaryReader.ReadByte(), null));
			archiveStructure.SubRows.Add(subRow);
			break;
		case Enums.SETUPARCHIVE.NAST_NOVE_DOWNLOADCPU:
		case Enums.SETUPARCHIVE.NAST_INIT_REMOTE_DOWNLOADCPU:
		case Enums.SETUPARCHIVE.NAST_INIT_REMOTE_DOWNLOADCPU_OBJEMY:
		case Enums.SETUPARCHIVE.NAST_NOVE_DOWNLOADCPU_OBJEMY:
			// These layouts are read from a fixed offset of 17 bytes after the record start rather
			// than from where the header reads stopped. The payload position therefore does not
			// depend on whether the extended ushort was consumed.
			streamDT.Position = startPosition + 17L;
			subRow = new PARAM.ArchiveStructure.ArchiveRow(archiveStructure, true);
			subRow.Values[0] = archiveStructure.SubRows.Count;
			subRow.Values[1] = archiveStructure.Rows.Count;
			subRow.Values[2] = ((PARAM.SYSTEMDATA)archiveStructure.Columns[0].Tag).Nazev;
			// UmiFWCRC32 sets the width of the number after each 5-byte text: a uint with its own
			// format literal, or a ushort with the literal the 12-byte downloads use. The flag
			// must match the device, or every later read in this case is shifted.
			if (treeStructure.ConstParam.UmiFWCRC32)
			{
				subRow.Values[4] = string.Format(StringLiterals.Get(2040639636), EntityFabric.GetString(binaryReader.ReadBytes(5), null), binaryReader.ReadUInt32());
				subRow.Values[5] = string.Format(StringLiterals.Get(2040639636), EntityFabric.GetString(binaryReader.ReadBytes(5), null), binaryReader.ReadUInt32());
			}
			else
			{
				subRow.Values[4] = string.Format(StringLiterals.Get(2040639674), EntityFabric.GetString(binaryReader.ReadBytes(5), null), binaryReader.ReadUInt16());
				subRow.Values[5] = string.Format(StringLiterals.Get(2040639674), EntityFabric.GetString(binaryReader.ReadBytes(5), null), binaryReader.ReadUInt16());
			}
			// These 5-byte texts are cut to 4 characters, not the 11 used for the 12-byte texts
			// above, under the same VariantaSW condition.
			if ((int)AHoHASP.HASP.HaspInfo.VariantaSW < 2)
			{
				subRow.Values[4] = ((string)subRow.Values[4]).Substring(0, 4);
				subRow.Values[5] = ((string)subRow.Values[5]).Substring(0, 4);
			}
			// A trailing date is read only when at least 6 bytes remain before endPosition and the
			// type is not the _OBJEMY variant. With position 230 and end 236 it is read; with end
			// 235 it is skipped. When read, column 3 gets a caption and the date text is appended
			// to the new value.
			if (streamDT.Position + 6L <= endPosition && setupArchive != Enums.SETUPARCHIVE.NAST_NOVE_DOWNLOADCPU_OBJEMY)
			{
				subRow.Values[3] = ResourceString.GetString(StringLiterals.Get(2040639626), null);
				subRow.Values[5] = subRow.Values[5] + string.Format(StringLiterals.Get(2040639656), DateTimeSafe(streamDT));
			}
			// Any byte still left is taken as the firmware-type index, so shorter records that
			// omit it parse without it.
			if (streamDT.Position < endPosition)
			{
				subRow.Values[5] = subRow.Values[5] + string.Format(StringLiterals.Get(2040639656), ResourceString.GetStringPole(Constants.TxtPoleDownloadFW_Typ, binaryReader.ReadByte(), null));
			}
			archiveStructure.SubRows.Add(subRow);
			break;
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
			// Module downloads always use two 5-byte text plus ushort pairs. There is no CRC32
			// variant and no firmware-type byte, unlike the CPU cases above.
			subRow = new PARAM.ArchiveStructure.ArchiveRow(archiveStructure, true);
			subRow.Values[0] = archiveStructure.SubRows.Count;
			subRow.Values[1] = archiveStructure.Rows.Count;
			subRow.Values[2] = ((PARAM.SYSTEMDATA)archiveStructure.Columns[0].Tag).Nazev;
			subRow.Values[4] = string.Format(StringLiterals.Get(2040639674), EntityFabric.GetString(binaryReader.ReadBytes(5), null), binaryReader.ReadUInt16());
			subRow.Values[5] = string.Format(StringLiterals.Get(2040639674), EntityFabric.GetString(binaryReader.ReadBytes(5), null), binaryReader.ReadUInt16());
			if ((int)AHoHASP.HASP.HaspInfo.VariantaSW < 2)
			{
				subRow.Values[4] = ((string)subRow.Values[4]).Substring(0, 4);
				subRow.Values[5] = ((string)subRow.Values[5]).Substring(0, 4);
			}
			archiveStructure.SubRows.Add(subRow);
			break;
		case Enums.SETUPARCHIVE.NAST_VERIFI_FW_OK:
		case Enums.SETUPARCHIVE.NAST_VERIFI_FW_ERROR:
		case Enums.SETUPARCHIVE.NAST_ACTIVACE_FW_OK:
		case Enums.SETUPARCHIVE.NAST_ACTIVACE_FW_ERROR:
		case Enums.SETUPARCHIVE.NAST_ACTIVACE_FW_ERROR_OBJEMY:
			// Verification and activation records store a single text and number pair. It becomes
			// the new value, while column 4 gets a fixed literal.
			subRow = new PARAM.ArchiveStructure.ArchiveRow(archiveStructure, true);
			subRow.Values[0] = archiveStructure.SubRows.Count;
			subRow.Values[1] = archiveStructure.Rows.Count;
			subRow.Values[2] = ((PARAM.SYSTEMDATA)archiveStructure.Columns[0].Tag).Nazev;
			subRow.Values[4] = StringLiterals.Get(2040567429);
			if (treeStructure.ConstParam.UmiFWCRC32)
			{
				subRow.Values[5] = string.Format(StringLiterals.Get(2040639636), EntityFabric.GetString(binaryReader.ReadBytes(5), null), binaryReader.ReadUInt32());
			}
			else
			{
				subRow.Values[5] = string.Format(StringLiterals.Get(2040639674), EntityFabric.GetString(binaryReader.ReadBytes(5), null), binaryReader.ReadUInt16());
			}
			if ((int)AHoHASP.HASP.HaspInfo.VariantaSW < 2)
			{
				subRow.Values[5] = ((string)subRow.Values[5]).Substring(0, 4);
			}
			// UmiArchivyCRC also decides here whether a firmware-type byte follows. The same flag
			// later reserves two CRC bytes at the record end.
			if (treeStructure.ConstParam.UmiArchivyCRC)
			{
				subRow.Values[5] = subRow.Values[5] + string.Format(StringLiterals.Get(2040639656), ResourceString.GetStringPole(Constants.TxtPoleDownloadFW_Typ, binaryReader.ReadByte(), null));
			}
			archiveStructure.SubRows.Add(subRow);
			break;
		case Enums.SETUPARCHIVE.NAST_ACTIVACE_TARIF_ARCH:
			subRow = new PARAM.ArchiveStructure.ArchiveRow(archiveStructure, true);
			subRow.Values[0] = archiveStructure.SubRows.Count;
			subRow.Values[1] = archiveStructure.Rows.Count;
			subRow.Values[2] = ((PARAM.SYSTEMDATA)archiveStructure.Columns[0].Tag).Nazev;
			subRow.Values[3] = ResourceString.GetString(StringLiterals.Get(2040639589), null);
			subRow.Values[4] = StringLiterals.Get(2040567429);
			// Two bytes, read in order, fill one format string in the new-value column. The same
			// literal formats the tariff-window settings in the metrological block.
			subRow.Values[5] = string.Format(StringLiterals.Get(2040639583), binaryReader.ReadByte(), binaryReader.ReadByte());
			archiveStructure.SubRows.Add(subRow);
			break;
		case Enums.SETUPARCHIVE.NAST_DUVOD_ZAZNAMU_FAKT_ARCH:
			subRow = new PARAM.ArchiveStructure.ArchiveRow(archiveStructure, true);
			subRow.Values[0] = archiveStructure.SubRows.Count;
			subRow.Values[1] = archiveStructure.Rows.Count;
			subRow.Values[2] = ((PARAM.SYSTEMDATA)archiveStructure.Columns[0].Tag).Nazev;
			subRow.Values[4] = StringLiterals.Get(2040567429);
			// A single byte indexes TxtPoleCTR_TypeDateTime, the same table setting 41 of the
			// system object uses.
			subRow.Values[5] = ResourceString.GetStringPole(Constants.TxtPoleCTR_TypeDateTime, binaryReader.ReadByte(), null);
			archiveStructure.SubRows.Add(subRow);
			break;
		case Enums.SETUPARCHIVE.NAST_CASU:
		case Enums.SETUPARCHIVE.NAST_CASU_EXT_PROT:
			subRow = new PARAM.ArchiveStructure.ArchiveRow(archiveStructure, true);
			subRow.Values[0] = archiveStructure.SubRows.Count;
			subRow.Values[1] = archiveStructure.Rows.Count;
			subRow.Values[2] = ResourceString.GetString(StringLiterals.Get(2040639566), null);
			subRow.Values[3] = ResourceString.GetString(StringLiterals.Get(2040639544), null);
			// Two consecutive dates are read by DateTimeSafe from the stream: the first becomes
			// the old value and the second the new one.
			subRow.Values[4] = DateTimeSafe(streamDT);
			subRow.Values[5] = DateTimeSafe(streamDT);
			archiveStructure.SubRows.Add(subRow);
			break;
		case Enums.SETUPARCHIVE.NAST_NOVE_CASU:
		case Enums.SETUPARCHIVE.NAST_NOVE_CASU_EXT_PROT:
		case Enums.SETUPARCHIVE.NAST_NEUSPESNE_NASTAVENI_CASU:
		case Enums.SETUPARCHIVE.NAST_NOVE_CASU_TIME_SERVER:
		case Enums.SETUPARCHIVE.NAST_NOVE_CASU_OBJEMY:
		case Enums.SETUPARCHIVE.NAST_NOVE_CASU_EXT_PROT_OBJEMY:
		case Enums.SETUPARCHIVE.NAST_NOVE_CASU_TIME_SERVER_OBJEMY:
			subRow = new PARAM.ArchiveStructure.ArchiveRow(archiveStructure, true);
			subRow.Values[0] = archiveStructure.SubRows.Count;
			subRow.Values[1] = archiveStructure.Rows.Count;
			subRow.Values[2] = ResourceString.GetString(StringLiterals.Get(2040639566), null);
			// Each of the seven types in this group matches exactly one of the four checks below,
			// so column 3 always gets a caption. Only one date is stored, as the new value, and
			// column 4 stays unset.
			if (setupArchive == Enums.SETUPARCHIVE.NAST_NOVE_CASU || setupArchive == Enums.SETUPARCHIVE.NAST_NOVE_CASU_OBJEMY)
			{
				subRow.Values[3] = ResourceString.GetString(StringLiterals.Get(2040639544), null);
			}
			if (setupArchive == Enums.SETUPARCHIVE.NAST_NOVE_CASU_EXT_PROT || setupArchive == Enums.SETUPARCHIVE.NAST_NOVE_CASU_EXT_PROT_OBJEMY)
			{
				subRow.Values[3] = ResourceString.GetString(StringLiterals.Get(2040557533), null);
			}
			if (setupArchive == Enums.SETUPARCHIVE.NAST_NEUSPESNE_NASTAVENI_CASU)
			{
				subRow.Values[3] = ResourceString.GetString(StringLiterals.Get(2040639527), null);
			}
			if (setupArchive == Enums.SETUPARCHIVE.NAST_NOVE_CASU_TIME_SERVER || setupArchive == Enums.SETUPARCHIVE.NAST_NOVE_CASU_TIME_SERVER_OBJEMY)
			{
				subRow.Values[3] = ResourceString.GetString(StringLiterals.Get(2040556318), null);
			}
			subRow.Values[5] = DateTimeSafe(streamDT);
			archiveStructure.SubRows.Add(subRow);
			break;
		case Enums.SETUPARCHIVE.NAST_NUL_ARCHIVU:
		case Enums.SETUPARCHIVE.NAST_NOVE_NUL_ARCHIVU:
		case Enums.SETUPARCHIVE.NAST_OBNOVA_ARCHIVU:
		{
			// The status field is 4 bytes for extended records and 2 otherwise. Its text is
			// appended to the main row's column located by FindField, and no sub-row is made.
			StatusParam statusParam = new StatusParam(binaryReader.ReadBytes(extendedRecord ? 4 : 2), 0);
			archiveRow.Values[archiveStructure.FindField(Constants.TxtPoleDatabazeNastaveni[5])] = archiveRow.Values[archiveStructure.FindField(Constants.TxtPoleDatabazeNastaveni[5])] + statusParam.StringList();
			break;
		}
		case Enums.SETUPARCHIVE.NAST_CITAC:
		case Enums.SETUPARCHIVE.NAST_CITACPREP:
		case Enums.SETUPARCHIVE.NAST_NOVE_CITAC:
		case Enums.SETUPARCHIVE.NAST_NOVE_CITACPREP:
		{
			// The type byte is read before the number byte, and the object found is cast to the
			// counter data type. When no object matches, no sub-row is made and the value bytes
			// stay unread; the jump to endPosition at the end skips them.
			PARAM.VELICINADIGITDOUBLEDATA counter = (PARAM.VELICINADIGITDOUBLEDATA)treeStructure.FindObjectTypCislo((Enums.TYP)binaryReader.ReadByte(), binaryReader.ReadByte());
			if (counter != null)
			{
				subRow = new PARAM.ArchiveStructure.ArchiveRow(archiveStructure, true);
				subRow.Values[0] = archiveStructure.SubRows.Count;
				subRow.Values[1] = archiveStructure.Rows.Count;
				subRow.Values[2] = counter.Oznaceni + StringLiterals.Get(2040544421) + counter.Nazev;
				subRow.Values[3] = ResourceString.GetString(StringLiterals.Get(2040639489), null);
				// GetValue reads from the shared reader, so these two calls consume the old value
				// and then the new value. Their width is set by the counter object, not here.
				subRow.Values[4] = counter.GetValue(binaryReader).ToString();
				subRow.Values[5] = counter.GetValue(binaryReader).ToString();
				archiveStructure.SubRows.Add(subRow);
			}
			break;
		}
		case Enums.SETUPARCHIVE.NAST_VYMENA_ENKODERU_ZACATEK:
		case Enums.SETUPARCHIVE.NAST_VYMENA_ENKODERU_KONEC:
		case Enums.SETUPARCHIVE.NAST_AKTIVACE_DEFAULT:
		case Enums.SETUPARCHIVE.NAST_VYMENA_ENKODERU2_ZACATEK:
		case Enums.SETUPARCHIVE.NAST_VYMENA_ENKODERU2_KONEC:
		case Enums.SETUPARCHIVE.NAST_DSFG_GENEROVANI_KLICU:
		case Enums.SETUPARCHIVE.NAST_DSFG_RESET_KLICU:
		case Enums.SETUPARCHIVE.NAST_DLMS_INICIALIZACE:
			// These types carry no payload handled here. Several of them are still in the counter
			// list below, so their trailing bytes are read as counters.
			break;
		case Enums.SETUPARCHIVE.NAST_ZAPIS_KOREKCE_PLYNOMERU:
		case Enums.SETUPARCHIVE.NAST_ZAPIS_KOREKCE_HF:
		case Enums.SETUPARCHIVE.NAST_ZAPIS_KOREKCE_NAMUR3:
		case Enums.SETUPARCHIVE.NAST_ZAPIS_KOREKCE_EXT1:
			subRow = new PARAM.ArchiveStructure.ArchiveRow(archiveStructure, true);
			subRow.Values[0] = archiveStructure.SubRows.Count;
			subRow.Values[1] = archiveStructure.Rows.Count;
			subRow.Values[2] = ResourceString.GetString(StringLiterals.Get(2040639566), null);
			subRow.Values[3] = ResourceString.GetString(StringLiterals.Get(2040639992), null);
			subRow.Values[4] = StringLiterals.Get(2040567429);
			// One byte and two 17-byte texts make the new value. These texts are decoded with a
			// null encoding, while 17-byte texts in the metrological block use the system object's
			// encoding.
			subRow.Values[5] = string.Format(StringLiterals.Get(2040639961), binaryReader.ReadByte(), EntityFabric.GetString(binaryReader.ReadBytes(17), null), EntityFabric.GetString(binaryReader.ReadBytes(17), null));
			archiveStructure.SubRows.Add(subRow);
			break;
		case Enums.SETUPARCHIVE.NAST_ZAPIS_KOREKCE_TLAKU:
		case Enums.SETUPARCHIVE.NAST_ZAPIS_KOREKCE_TEPLOTY:
			subRow = new PARAM.ArchiveStructure.ArchiveRow(archiveStructure, true);
			subRow.Values[0] = archiveStructure.SubRows.Count;
			subRow.Values[1] = archiveStructure.Rows.Count;
			subRow.Values[2] = ResourceString.GetString(StringLiterals.Get(2040639566), null);
			subRow.Values[3] = ResourceString.GetString(StringLiterals.Get(2040639949), null);
			subRow.Values[4] = StringLiterals.Get(2040567429);
			// One byte and then a uint, read in that order, fill the new value for both correction
			// types.
			subRow.Values[5] = string.Format(StringLiterals.Get(2040639889), binaryReader.ReadByte(), binaryReader.ReadUInt32());
			archiveStructure.SubRows.Add(subRow);
			break;
		case Enums.SETUPARCHIVE.NAST_PLOMBA_AKTIV_DEAKTIV:
			subRow = new PARAM.ArchiveStructure.ArchiveRow(archiveStructure, true);
			subRow.Values[0] = archiveStructure.SubRows.Count;
			subRow.Values[1] = archiveStructure.Rows.Count;
			subRow.Values[2] = ResourceString.GetString(StringLiterals.Get(2040639566), null);
			subRow.Values[3] = ResourceString.GetString(StringLiterals.Get(2040639872), null);
			subRow.Values[4] = StringLiterals.Get(2040567429);
			// The second byte is used directly as an index into TxtPasiveActive. It must be a
			// valid index of that array.
			subRow.Values[5] = string.Format(StringLiterals.Get(2040639865), binaryReader.ReadByte(), ResourceString.GetString(Constants.TxtPasiveActive[binaryReader.ReadByte()], null));
			archiveStructure.SubRows.Add(subRow);
			break;
		case Enums.SETUPARCHIVE.NAST_ZMENA_REZIMU:
			subRow = new PARAM.ArchiveStructure.ArchiveRow(archiveStructure, true);
			subRow.Values[0] = archiveStructure.SubRows.Count;
			subRow.Values[1] = archiveStructure.Rows.Count;
			subRow.Values[2] = ResourceString.GetString(StringLiterals.Get(2040639566), null);
			subRow.Values[3] = ResourceString.GetString(StringLiterals.Get(2040556089), null);
			// Two bytes index TxtPracovniMody: the first gives the old mode, the second the new
			// one.
			subRow.Values[4] = string.Format(StringLiterals.Get(2040591891), ResourceString.GetString(Constants.TxtPracovniMody[binaryReader.ReadByte()], null));
			subRow.Values[5] = string.Format(StringLiterals.Get(2040591891), ResourceString.GetString(Constants.TxtPracovniMody[binaryReader.ReadByte()], null));
			archiveStructure.SubRows.Add(subRow);
			break;
		case Enums.SETUPARCHIVE.NAST_KRYPTOVACI_KLICE:
		case Enums.SETUPARCHIVE.NAST_KRYPTOVACI_KLICE_OBJEMY:
		{
			subRow = new PARAM.ArchiveStructure.ArchiveRow(archiveStructure, true);
			subRow.Values[0] = archiveStructure.SubRows.Count;
			subRow.Values[1] = archiveStructure.Rows.Count;
			subRow.Values[2] = ResourceString.GetString(StringLiterals.Get(2040639566), null);
			subRow.Values[3] = ResourceString.GetString(StringLiterals.Get(2040639855), null);
			// The text starts with a ushort put through the format literal also used by the
			// password case.
			text = string.Format(StringLiterals.Get(2040639823), binaryReader.ReadUInt16());
			List<string> keyNumbers = new List<string>();
			byte keyMask = binaryReader.ReadByte();
			// Bits 1 to 7 of the mask list key numbers, and bit 0 is printed on its own after a
			// separator. Mask 0x0B (binary 1011) yields "1" and "3" from bits 1 and 3, then 1 for
			// bit 0. A last byte is appended after another separator.
			for (int i = 1; i <= 7; i++)
			{
				if ((keyMask & 1 << i) != 0)
				{
					keyNumbers.Add(i.ToString());
				}
			}
			text += string.Join(StringLiterals.Get(2040544445), keyNumbers.ToArray());
			text = text + StringLiterals.Get(2040591915) + (keyMask & 1).ToString();
			text = text + StringLiterals.Get(2040591915) + binaryReader.ReadByte().ToString();
			subRow.Values[5] = text;
			archiveStructure.SubRows.Add(subRow);
			break;
		}
		case Enums.SETUPARCHIVE.NAST_KRYPTOVACI_KLIC_INFO_OBJEMY:
		{
			subRow = new PARAM.ArchiveStructure.ArchiveRow(archiveStructure, true);
			subRow.Values[0] = archiveStructure.SubRows.Count;
			subRow.Values[1] = archiveStructure.Rows.Count;
			subRow.Values[2] = ResourceString.GetString(StringLiterals.Get(2040639566), null);
			subRow.Values[3] = ResourceString.GetString(StringLiterals.Get(2040639803), null);
			// Key type is read before key state. Type 1 and 2 and states 0 to 4 get a caption
			// after the number; any other value shows the number alone.
			byte keyType = binaryReader.ReadByte();
			byte keyState = binaryReader.ReadByte();
			text = keyType.ToString();
			switch (keyType)
			{
			case 1:
				text = text + StringLiterals.Get(2040544421) + ResourceString.GetString(StringLiterals.Get(2040639775), null);
				break;
			case 2:
				text = text + StringLiterals.Get(2040544421) + ResourceString.GetString(StringLiterals.Get(2040640252), null);
				break;
			}
			text = text + StringLiterals.Get(2040561858) + keyState.ToString();
			switch (keyState)
			{
			case 0:
				text = text + StringLiterals.Get(2040544421) + ResourceString.GetString(StringLiterals.Get(2040640221), null);
				break;
			case 1:
				text = text + StringLiterals.Get(2040544421) + ResourceString.GetString(StringLiterals.Get(2040640162), null);
				break;
			case 2:
				text = text + StringLiterals.Get(2040544421) + ResourceString.GetString(StringLiterals.Get(2040640131), null);
				break;
			case 3:
				text = text + StringLiterals.Get(2040544421) + ResourceString.GetString(StringLiterals.Get(2040640096), null);
				break;
			case 4:
				text = text + StringLiterals.Get(2040544421) + ResourceString.GetString(StringLiterals.Get(2040640065), null);
				break;
			}
			subRow.Values[5] = text;
			archiveStructure.SubRows.Add(subRow);
			break;
		}
		case Enums.SETUPARCHIVE.NAST_UDALOST_OBJEMY:
		{
			subRow = new PARAM.ArchiveStructure.ArchiveRow(archiveStructure, true);
			subRow.Values[0] = archiveStructure.SubRows.Count;
			subRow.Values[1] = archiveStructure.Rows.Count;
			subRow.Values[2] = ResourceString.GetString(StringLiterals.Get(2040639566), null);
			subRow.Values[3] = ResourceString.GetString(StringLiterals.Get(2040555103), null);
			// The event code is a ushort. Seven codes get a caption after the number, and all
			// others show the number alone.
			ushort eventCode = binaryReader.ReadUInt16();
			text = eventCode.ToString();
			switch (eventCode)
			{
			case 139:
				text = text + StringLiterals.Get(2040544421) + ResourceString.GetString(StringLiterals.Get(2040640038), null);
				break;
			case 140:
				text = text + StringLiterals.Get(2040544421) + ResourceString.GetString(StringLiterals.Get(2040640000), null);
				break;
			case 141:
				text = text + StringLiterals.Get(2040544421) + ResourceString.GetString(StringLiterals.Get(2040640482), null);
				break;
			case 142:
				text = text + StringLiterals.Get(2040544421) + ResourceString.GetString(StringLiterals.Get(2040640476), null);
				break;
			case 164:
				text = text + StringLiterals.Get(2040544421) + ResourceString.GetString(StringLiterals.Get(2040640446), null);
				break;
			case 178:
				text = text + StringLiterals.Get(2040544421) + ResourceString.GetString(StringLiterals.Get(2040640408), null);
				break;
			case 181:
				text = text + StringLiterals.Get(2040544421) + ResourceString.GetString(StringLiterals.Get(2040640378), null);
				break;
			}
			subRow.Values[5] = text;
			archiveStructure.SubRows.Add(subRow);
			break;
		}
		case Enums.SETUPARCHIVE.NAST_ZMENA_HESEL:
		{
			subRow = new PARAM.ArchiveStructure.ArchiveRow(archiveStructure, true);
			subRow.Values[0] = archiveStructure.SubRows.Count;
			subRow.Values[1] = archiveStructure.Rows.Count;
			subRow.Values[2] = ResourceString.GetString(StringLiterals.Get(2040639566), null);
			subRow.Values[3] = ResourceString.GetString(StringLiterals.Get(2040640340), null);
			text = string.Format(StringLiterals.Get(2040639823), binaryReader.ReadUInt16());
			List<string> passwordNumbers = new List<string>();
			// The 7 bytes form a 56-bit mask, and bit i is bit i%8 of byte i/8. Bits 1 to 50 list
			// 801 to 850, so i=10 (byte 1, bit 2) gives "810". Bits 51 and 52 list 999 and 1000,
			// so i=51 is byte 6, bit 3. Bit 0 and bits 53 to 55 are never examined.
			byte[] passwordMask = binaryReader.ReadBytes(7);
			for (int i = 1; i <= 50; i++)
			{
				if ((passwordMask[i / 8] & 1 << i % 8) != 0)
				{
					passwordNumbers.Add((i + 800).ToString());
				}
			}
			for (int i = 51; i <= 52; i++)
			{
				if ((passwordMask[i / 8] & 1 << i % 8) != 0)
				{
					passwordNumbers.Add((i + 999 - 51).ToString());
				}
			}
			text += string.Join(StringLiterals.Get(2040544476), passwordNumbers.ToArray());
			subRow.Values[5] = text;
			archiveStructure.SubRows.Add(subRow);
			break;
		}
		case Enums.SETUPARCHIVE.NAST_RESET_ARCHIVU_NASTAVENI:
			subRow = new PARAM.ArchiveStructure.ArchiveRow(archiveStructure, true);
			subRow.Values[0] = archiveStructure.SubRows.Count;
			subRow.Values[1] = archiveStructure.Rows.Count;
			subRow.Values[2] = ResourceString.GetString(StringLiterals.Get(2040639566), null);
			// Column 3 takes TxtPoleDatabazeNastaveni[4] as it is, without ResourceString. The
			// ushort goes into the old-value column and the new value is a fixed literal.
			subRow.Values[3] = Constants.TxtPoleDatabazeNastaveni[4];
			subRow.Values[4] = binaryReader.ReadUInt16().ToString();
			subRow.Values[5] = StringLiterals.Get(2040567429);
			archiveStructure.SubRows.Add(subRow);
			break;
		case Enums.SETUPARCHIVE.NAST_VYMENA_BATERIE:
		case Enums.SETUPARCHIVE.NAST_VYMENA_BATERIE_MODEMU:
		{
			subRow = new PARAM.ArchiveStructure.ArchiveRow(archiveStructure, true);
			subRow.Values[0] = archiveStructure.SubRows.Count;
			subRow.Values[1] = archiveStructure.Rows.Count;
			subRow.Values[2] = ResourceString.GetString(StringLiterals.Get(2040639566), null);
			subRow.Values[3] = ResourceString.GetString(StringLiterals.Get(2040640334), null);
			subRow.Values[4] = StringLiterals.Get(2040567429);
			// In the battery byte, value & 2 (0 or 2) indexes the type table and the high nibble
			// indexes the manufacturer table. 0x32 gives type index 2 and manufacturer 3. A
			// further byte and a uint follow, in that order.
			byte batteryInfo = binaryReader.ReadByte();
			subRow.Values[5] = string.Format(StringLiterals.Get(2040640296), new object[]
			{
				ResourceString.GetStringPole(Constants.TxtPoleBaterie_Typ, batteryInfo & 2, null),
				ResourceString.GetStringPole(Constants.TxtPoleBaterie_Vyrobce, batteryInfo >> 4, null),
				binaryReader.ReadByte(),
				binaryReader.ReadUInt32()
			});
			archiveStructure.SubRows.Add(subRow);
			break;
		}
		case Enums.SETUPARCHIVE.NAST_HLAVICE_PRILOZENA:
			subRow = new PARAM.ArchiveStructure.ArchiveRow(archiveStructure, true);
			subRow.Values[0] = archiveStructure.SubRows.Count;
			subRow.Values[1] = archiveStructure.Rows.Count;
			subRow.Values[2] = ResourceString.GetString(StringLiterals.Get(2040639566), null);
			subRow.Values[3] = ResourceString.GetString(StringLiterals.Get(2040640267), null);
			subRow.Values[4] = StringLiterals.Get(2040567429);
			// A uint and then a byte are read. A zero byte selects one caption and any other value
			// the second.
			subRow.Values[5] = string.Format(StringLiterals.Get(2040638689), binaryReader.ReadUInt32(), (binaryReader.ReadByte() == 0) ? ResourceString.GetString(StringLiterals.Get(2040638685), null) : ResourceString.GetString(StringLiterals.Get(2040638672), null));
			archiveStructure.SubRows.Add(subRow);
			break;
		case Enums.SETUPARCHIVE.NAST_METROLOGICKE_VYCET:
		case Enums.SETUPARCHIVE.NAST_NEMETROLOG_VYCET:
		case Enums.SETUPARCHIVE.NAST_NOVE_METROLOGICKE_VYCET:
		case Enums.SETUPARCHIVE.NAST_NOVE_NEMETROLOG_VYCET:
		{
			// These values live outside the item loop, so they persist from one setting to the
			// next. A branch that assigns nothing leaves the previous setting's text in place.
			string objectName = string.Empty;
			string settingName = string.Empty;
			string oldValue = string.Empty;
			string newValue = string.Empty;
			string unitName = string.Empty;
			Enums.UNIT unit = Enums.UNIT.Default;
			// Items are read until the record end, stopping 2 bytes short when UmiArchivyCRC
			// reserves a trailing CRC. Each item is a type byte, a number byte and a length byte,
			// followed by one or more settings.
			while (streamDT.Position < endPosition - (treeStructure.ConstParam.UmiArchivyCRC ? 2 : 0))
			{
				Enums.TYP typ = (Enums.TYP)binaryReader.ReadByte();
				byte number = binaryReader.ReadByte();
				// Position is evaluated before the length byte is read, so it points just past the
				// type and number bytes; subtracting 2 makes the length count from the item's type
				// byte. For an item at 100 with length 9: Position 102, so itemEnd = 102 + 9 - 2 =
				// 109.
				long itemEnd = streamDT.Position + (long)binaryReader.ReadByte() - 2L;
				bool unknownSetting = false;
				// For system types the number byte does not select an object. It adds units of 256
				// to the item length and is then reset to 0. Number 1 with length 16 gives an item
				// of 272 bytes.
				if (Constants.DejVlastnostiTypu(typ).Systemy)
				{
					itemEnd += 256 * number;
					number = 0;
				}
				// Clamping keeps a length that runs past the record end from letting the settings
				// loop read into the next record.
				itemEnd = Math.Min(itemEnd, endPosition);
				// Lookup order: the tree's system data for system types, then an exact type and
				// number match, then any object of that type. Last, for the listed types, a new
				// object is added to treeStructure, so parsing can grow the tree.
				PARAM.OBJEKTDATA item = null;
				if (Constants.DejVlastnostiTypu(typ).Systemy)
				{
					item = treeStructure.SystemData;
				}
				if (item == null)
				{
					item = treeStructure.FindObjectTypCislo(typ, number);
				}
				if (item == null)
				{
					item = treeStructure.FindObjectTyp(typ);
				}
				if (item == null && Enums.In(typ, new Enums.TYP[]
				{
					Enums.TYP.TLAKELGAS, Enums.TYP.DIFTLAKELGAS, Enums.TYP.TEPLOTAELGAS, Enums.TYP.TEPLOTA_4W, Enums.TYP.KOMBICIDLOELGAS,
					Enums.TYP.INDEXER, Enums.TYP.ENCODER_SCR, Enums.TYP.ENCODER_NAMUR, Enums.TYP.ENCODER_SCR3, Enums.TYP.AI_ELCOR3,
					Enums.TYP.AO_ELCOR3, Enums.TYP.SRM, Enums.TYP.ENCODER_HF, Enums.TYP.ENCODER_NAMUR3, Enums.TYP.EXT1,
					Enums.TYP.EXT2, Enums.TYP.TMR, Enums.TYP.ANALOG, Enums.TYP.CITAC, Enums.TYP.CITACDOUBLE,
					Enums.TYP.CITACNAHR, Enums.TYP.CITACNAHRDOUBLE, Enums.TYP.CITACPREP, Enums.TYP.CITACPREPNAHR, Enums.TYP.CITACKOR,
					Enums.TYP.ENERGIE, Enums.TYP.ENERGIENAHR, Enums.TYP.KOEFPREP, Enums.TYP.KOMPRES, Enums.TYP.KOMPRES_Z,
					Enums.TYP.KOMPRES_ZB, Enums.TYP.DIAGNOSTIKA, Enums.TYP.OKNOTARIF, Enums.TYP.BINARVYSTUP, Enums.TYP.MODBUSMAPA,
					Enums.TYP.MODBUSMAPA_E3, Enums.TYP.QUICKBUTTONMAPA, Enums.TYP.SMSCTRMAPA, Enums.TYP.SMSTXTMAPA, Enums.TYP.VOLANIMAPA,
					Enums.TYP.OKNO, Enums.TYP.DLMSSERVER, Enums.TYP.MODEM, Enums.TYP.DSFGKLIENT
				}))
				{
					item = treeStructure.Add(typ, number, null);
				}
				// An item with no object is skipped whole by the Max step after this block. The
				// only exception is the counter-values type, which needs no object.
				if (item != null || typ == Enums.TYP.HODNOTYCITACU)
				{
					while (streamDT.Position < itemEnd)
					{
						double convertedValue;
						switch (typ)
						{
						// UlozCitaceDoZaznamu fills counter columns of the main row from this
						// item, up to itemEnd. The check below makes no sub-row for this type.
						case Enums.TYP.HODNOTYCITACU:
							UlozCitaceDoZaznamu(streamDT, treeStructure, archiveStructure, archiveRow, itemEnd, extendedRecord, floatDoubleToString);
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
							// For most types the setting code byte is read once to look up
							// settingName, then stepped back and read again to choose the layout.
							// Each layout then reads the old value before the new one.
							objectName = ((PARAM.SYSTEMDATA)archiveStructure.Columns[0].Tag).Nazev;
							settingName = ResourceString.GetStringPole(Constants.TxtPoleSetupArchiveSystem, (int)binaryReader.ReadByte(), null);
							streamDT.Position--;
							switch (binaryReader.ReadByte())
							{
							case 0:
								// The unit comes from the system's default pressure unit and falls
								// back to bar when unset (0 or empty). The temperature and
								// heating-value cases below follow the same pattern with °C and
								// MJ/m3.
								unit = ((PARAM.SYSTEMDATA)archiveStructure.Columns[0].Tag).TypTlakDefaultJednotka;
								unitName = ((PARAM.SYSTEMDATA)archiveStructure.Columns[0].Tag).TlakDefaultJednotka;
								if ((int)unit == 0 || unitName == string.Empty)
								{
									unit = Enums.UNIT.barr;
									unitName = ResourceString.GetJednotky(unit);
								}
								// Stored floats are converted as raw × DigitJednotek[unit] +
								// OffsetJednotek[unit]. With a factor of 2 and an offset of 1, a
								// stored 3.0 shows as 7 with the unit name.
								convertedValue = (double)binaryReader.ReadSingle() * Constants.DigitJednotek[unit] + Constants.OffsetJednotek[unit];
								oldValue = string.Format(StringLiterals.Get(2040638670), convertedValue, unitName);
								convertedValue = (double)binaryReader.ReadSingle() * Constants.DigitJednotek[unit] + Constants.OffsetJednotek[unit];
								newValue = string.Format(StringLiterals.Get(2040638670), convertedValue, unitName);
								break;
							case 1:
								unit = ((PARAM.SYSTEMDATA)archiveStructure.Columns[0].Tag).TypTeplotaDefaultJednotka;
								unitName = ((PARAM.SYSTEMDATA)archiveStructure.Columns[0].Tag).TeplotaDefaultJednotka;
								if ((int)unit == 0 || unitName == string.Empty)
								{
									unit = Enums.UNIT.C;
									unitName = ResourceString.GetJednotky(unit);
								}
								convertedValue = (double)binaryReader.ReadSingle() * Constants.DigitJednotek[unit] + Constants.OffsetJednotek[unit];
								oldValue = string.Format(StringLiterals.Get(2040638670), convertedValue, unitName);
								convertedValue = (double)binaryReader.ReadSingle() * Constants.DigitJednotek[unit] + Constants.OffsetJednotek[unit];
								newValue = string.Format(StringLiterals.Get(2040638670), convertedValue, unitName);
								break;
							case 5:
								unit = ((PARAM.SYSTEMDATA)archiveStructure.Columns[0].Tag).TypSpalneTeploDefaultJednotka;
								unitName = ((PARAM.SYSTEMDATA)archiveStructure.Columns[0].Tag).SpalneTeploDefaultJednotka;
								if ((int)unit == 0 || unitName == string.Empty)
								{
									unit = Enums.UNIT.MJm3;
									unitName = ResourceString.GetJednotky(unit);
								}
								convertedValue = (double)binaryReader.ReadSingle() * Constants.DigitJednotek[unit] + Constants.OffsetJednotek[unit];
								oldValue = string.Format(StringLiterals.Get(2040638670), convertedValue, unitName);
								convertedValue = (double)binaryReader.ReadSingle() * Constants.DigitJednotek[unit] + Constants.OffsetJednotek[unit];
								newValue = string.Format(StringLiterals.Get(2040638670), convertedValue, unitName);
								break;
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
								// These settings are plain floats formatted without unit or
								// conversion.
								oldValue = string.Format(StringLiterals.Get(2040638655), binaryReader.ReadSingle());
								newValue = string.Format(StringLiterals.Get(2040638655), binaryReader.ReadSingle());
								break;
							case 2:
							{
								// Both bytes are looked up as PREPOCETPODLENORMY keys in the
								// dictionary of supported methods. A byte that is not a key makes
								// the indexer throw.
								Dictionary<object, string> normy = treeStructure.SystemData.SupportedPrepocetPodleNormy();
								oldValue = normy[(Enums.PREPOCETPODLENORMY)binaryReader.ReadByte()];
								newValue = normy[(Enums.PREPOCETPODLENORMY)binaryReader.ReadByte()];
								break;
							}
							case 7:
								// Only bits 2 and 3 of each byte index the switch-meaning table:
								// 0x0C gives 3 and 0x04 gives 1.
								oldValue = ResourceString.GetStringPole(Constants.TxtPoleVyznamPrepinace, binaryReader.ReadByte() >> 2 & 3, null);
								newValue = ResourceString.GetStringPole(Constants.TxtPoleVyznamPrepinace, binaryReader.ReadByte() >> 2 & 3, null);
								break;
							case 8:
								// Each stored byte is shown one higher after a caption, so 0
								// displays as 1.
								oldValue = ResourceString.GetString(StringLiterals.Get(2040555270), null) + (binaryReader.ReadByte() + 1).ToString();
								newValue = ResourceString.GetString(StringLiterals.Get(2040555270), null) + (binaryReader.ReadByte() + 1).ToString();
								break;
							case 28:
								oldValue = binaryReader.ReadByte().ToString();
								newValue = binaryReader.ReadByte().ToString();
								break;
							case 29:
							case 34:
							case 55:
							case 58:
							case 61:
							case 64:
								// The modulo keeps any byte inside the Rychlosti array. With 8
								// entries, a byte of 9 shows entry 1.
								oldValue = Constants.Rychlosti[binaryReader.ReadByte() % Constants.Rychlosti.Length].ToString();
								newValue = Constants.Rychlosti[binaryReader.ReadByte() % Constants.Rychlosti.Length].ToString();
								break;
							case 30:
							case 56:
							case 59:
							case 62:
							case 65:
							{
								int oemNumber;
								// An OEM value with no enum name prints as digits, so TryParse
								// succeeds exactly when the value is undefined. Only a named OEM
								// gets a default text from NameByOEM.
								if (int.TryParse(treeStructure.ConstParam.oem.ToString(), out oemNumber))
								{
									oldValue = string.Empty;
								}
								else
								{
									oldValue = Constants.NameByOEM[StringLiterals.Get(2040558925)][(byte)treeStructure.ConstParam.oem];
									newValue = Constants.NameByOEM[StringLiterals.Get(2040558925)][(byte)treeStructure.ConstParam.oem];
								}
								Enums.PROTOCOLS oldProtocol = (Enums.PROTOCOLS)binaryReader.ReadByte();
								Enums.PROTOCOLS newProtocol = (Enums.PROTOCOLS)binaryReader.ReadByte();
								// The protocol caption replaces the default only for a nonzero
								// value not above the count of TxtPoleProtokolu. Both protocol
								// bytes are read whatever the OEM branch did.
								if ((int)oldProtocol != 0 && Constants.TxtPoleProtokolu.Count >= (byte)oldProtocol)
								{
									oldValue = ResourceString.GetString(Constants.TxtPoleProtokolu[oldProtocol], null);
								}
								if ((int)newProtocol != 0 && Constants.TxtPoleProtokolu.Count >= (byte)newProtocol)
								{
									newValue = ResourceString.GetString(Constants.TxtPoleProtokolu[newProtocol], null);
								}
								break;
							}
							case 31:
								oldValue = binaryReader.ReadUInt16().ToString();
								newValue = binaryReader.ReadUInt16().ToString();
								break;
							case 32:
								oldValue = binaryReader.ReadByte().ToString();
								newValue = binaryReader.ReadByte().ToString();
								break;
							case 33:
								// 17-byte texts are decoded with the system object's encoding.
								oldValue = EntityFabric.GetString(binaryReader.ReadBytes(17), treeStructure.SystemData.GetEncoding());
								newValue = EntityFabric.GetString(binaryReader.ReadBytes(17), treeStructure.SystemData.GetEncoding());
								break;
							case 35:
							case 36:
							case 37:
								oldValue = StringLiterals.Get(2040567429);
								newValue = StringLiterals.Get(2040567429);
								break;
							case 38:
								// The first byte indexes the DST table. The second is cast to
								// sbyte, so 0xFE shows as "-2", followed by a caption.
								oldValue = string.Format(StringLiterals.Get(2040638632), ResourceString.GetStringPole(Constants.TxtPoleDST, (int)binaryReader.ReadByte(), null), ((sbyte)binaryReader.ReadByte()).ToString(), ResourceString.GetString(StringLiterals.Get(2040638622), null));
								newValue = string.Format(StringLiterals.Get(2040638632), ResourceString.GetStringPole(Constants.TxtPoleDST, (int)binaryReader.ReadByte(), null), ((sbyte)binaryReader.ReadByte()).ToString(), ResourceString.GetString(StringLiterals.Get(2040638622), null));
								break;
							case 39:
								// Three bytes per side: two go through PelmelioConvert.HexToBcd
								// and the third indexes the billing-period table.
								oldValue = string.Format(StringLiterals.Get(2040639961), new object[]
								{
									PelmelioConvert.HexToBcd(binaryReader.ReadByte()),
									PelmelioConvert.HexToBcd(binaryReader.ReadByte()),
									ResourceString.GetStringPole(Constants.TxtPolePeriodaFakturacnihoArchivu, (int)binaryReader.ReadByte(), null)
								});
								newValue = string.Format(StringLiterals.Get(2040639961), new object[]
								{
									PelmelioConvert.HexToBcd(binaryReader.ReadByte()),
									PelmelioConvert.HexToBcd(binaryReader.ReadByte()),
									ResourceString.GetStringPole(Constants.TxtPolePeriodaFakturacnihoArchivu, (int)binaryReader.ReadByte(), null)
								});
								break;
							case 40:
							{
								DateTime date;
								// Five bytes per side. Bytes 0 and 1 become text parts, with 255
								// selecting a substitute text, and bytes 2 to 4 form a date.
								byte[] dateBytes = binaryReader.ReadBytes(5);
								if (dateBytes[0] == 255)
								{
									oldValue = StringLiterals.Get(2040638603);
								}
								else
								{
									oldValue = string.Format(StringLiterals.Get(2040638577), PelmelioConvert.HexToBcd(dateBytes[0]));
								}
								if (dateBytes[1] == 255)
								{
									oldValue += StringLiterals.Get(2040638589);
								}
								else
								{
									oldValue += string.Format(StringLiterals.Get(2040638577), PelmelioConvert.HexToBcd(dateBytes[1]));
								}
								// If any date byte is 255, the whole old value becomes one caption
								// and the text built from bytes 0 and 1 is discarded.
								if (dateBytes[4] == 255 || dateBytes[3] == 255 || dateBytes[2] == 255)
								{
									oldValue = ResourceString.GetString(StringLiterals.Get(2040609117), null);
								}
								else
								{
									try
									{
										string prefix = oldValue;
										// The year is 2000 plus the converted byte 4, the month
										// byte 3 and the day byte 2. An impossible date such as
										// month 13 makes the DateTime constructor throw, and the
										// catch appends a fallback literal instead.
										// ToShortDateString follows the current culture.
										date = new DateTime(PelmelioConvert.HexToBcd(dateBytes[4]) + 2000, (int)PelmelioConvert.HexToBcd(dateBytes[3]), (int)PelmelioConvert.HexToBcd(dateBytes[2]));
										oldValue = prefix + date.ToShortDateString();
									}
									catch (Exception)
									{
										oldValue += StringLiterals.Get(2040638544);
									}
								}
								// The new value repeats the same steps on the next 5 bytes. Only
								// the substitute text for byte 1 differs: here it goes through
								// ResourceString, while the old value uses the literal directly.
								dateBytes = binaryReader.ReadBytes(5);
								if (dateBytes[0] == 255)
								{
									newValue = StringLiterals.Get(2040638603);
								}
								else
								{
									newValue = string.Format(StringLiterals.Get(2040638577), PelmelioConvert.HexToBcd(dateBytes[0]));
								}
								if (dateBytes[1] == 255)
								{
									newValue += ResourceString.GetString(StringLiterals.Get(2040638531), null);
								}
								else
								{
									newValue += string.Format(StringLiterals.Get(2040638577), PelmelioConvert.HexToBcd(dateBytes[1]));
								}
								if (dateBytes[4] == 255 || dateBytes[3] == 255 || dateBytes[2] == 255)
								{
									newValue = ResourceString.GetString(StringLiterals.Get(2040609117), null);
								}
								else
								{
									try
									{
										string prefix = newValue;
										date = new DateTime(PelmelioConvert.HexToBcd(dateBytes[4]) + 2000, (int)PelmelioConvert.HexToBcd(dateBytes[3]), (int)PelmelioConvert.HexToBcd(dateBytes[2]));
										newValue = prefix + date.ToShortDateString();
									}
									catch
									{
										newValue += StringLiterals.Get(2040638544);
									}
								}
								break;
							}
							case 41:
								oldValue = ResourceString.GetStringPole(Constants.TxtPoleCTR_TypeDateTime, (int)binaryReader.ReadByte(), null);
								newValue = ResourceString.GetStringPole(Constants.TxtPoleCTR_TypeDateTime, (int)binaryReader.ReadByte(), null);
								break;
							case 42:
								oldValue = ResourceString.GetStringPole(Constants.TxtPoleTypModemu, (int)binaryReader.ReadByte(), null);
								newValue = ResourceString.GetStringPole(Constants.TxtPoleTypModemu, (int)binaryReader.ReadByte(), null);
								break;
							case 43:
							case 44:
							case 57:
							case 60:
							case 63:
							case 66:
							case 69:
								oldValue = string.Format(StringLiterals.Get(2040638519), binaryReader.ReadByte());
								newValue = string.Format(StringLiterals.Get(2040638519), binaryReader.ReadByte());
								break;
							case 45:
							case 46:
							case 47:
							case 70:
								oldValue = ResourceString.GetJednotky((Enums.UNIT)binaryReader.ReadByte());
								newValue = ResourceString.GetJednotky((Enums.UNIT)binaryReader.ReadByte());
								break;
							case 48:
								// Setting 48 stores a byte and setting 49 a ushort. Each is mapped
								// to an index of TxtPolePeriodaArchivu by its own helper, which is
								// given -1 as its second argument.
								oldValue = ResourceString.GetStringPole(Constants.TxtPolePeriodaArchivu, DejItemIndexPeriodyMereniData(binaryReader.ReadByte(), -1), null);
								newValue = ResourceString.GetStringPole(Constants.TxtPolePeriodaArchivu, DejItemIndexPeriodyMereniData(binaryReader.ReadByte(), -1), null);
								break;
							case 49:
								oldValue = ResourceString.GetStringPole(Constants.TxtPolePeriodaArchivu, DejItemIndexPeriodyArchivuData(binaryReader.ReadUInt16(), -1), null);
								newValue = ResourceString.GetStringPole(Constants.TxtPolePeriodaArchivu, DejItemIndexPeriodyArchivuData(binaryReader.ReadUInt16(), -1), null);
								break;
							case 50:
								oldValue = binaryReader.ReadByte().ToString();
								newValue = binaryReader.ReadByte().ToString();
								break;
							case 51:
								oldValue = ResourceString.GetStringPole(Constants.TxtPoleJazykaPristroje, (int)binaryReader.ReadByte(), null);
								newValue = ResourceString.GetStringPole(Constants.TxtPoleJazykaPristroje, (int)binaryReader.ReadByte(), null);
								break;
							case 52:
							{
								byte byteValue = binaryReader.ReadByte();
								// A stored 0 is shown as 11 on both sides; other values are shown
								// as they are.
								if (byteValue == 0)
								{
									byteValue = 11;
								}
								oldValue = byteValue.ToString();
								byteValue = binaryReader.ReadByte();
								if (byteValue == 0)
								{
									byteValue = 11;
								}
								newValue = byteValue.ToString();
								break;
							}
							case 53:
								// Only bit 5 (0x20) matters: set selects entry 1 of
								// TxtPoleModemVypnut, clear selects entry 0.
								oldValue = ResourceString.GetStringPole(Constants.TxtPoleModemVypnut, ((binaryReader.ReadByte() & 32) <= 0) ? 0 : 1, null);
								newValue = ResourceString.GetStringPole(Constants.TxtPoleModemVypnut, ((binaryReader.ReadByte() & 32) <= 0) ? 0 : 1, null);
								break;
							case 54:
								oldValue = binaryReader.ReadByte().ToString(StringLiterals.Get(2040564860));
								newValue = binaryReader.ReadByte().ToString(StringLiterals.Get(2040564860));
								break;
							default:
								unknownSetting = true;
								break;
							}
							break;
						case Enums.TYP.DIFTLAKELGAS:
						case Enums.TYP.TLAKELGAS:
						case Enums.TYP.TEPLOTAELGAS:
						case Enums.TYP.HWLITEELCOR3:
						case Enums.TYP.TEPLOTA_4W:
						case Enums.TYP.KOMBICIDLOELGAS:
							objectName = ((PARAM.ZARIZENIDATA)item).Nazev;
							// The yes/no codes are inverted against each other: code 0 shows entry
							// 0 when the byte is 1, while code 1 shows entry 1 when the byte is 1.
							// The same pairing repeats for the hardware types below.
							settingName = ResourceString.GetStringPole(Constants.TxtPoleNastaveniTlakPelmelio, (int)binaryReader.ReadByte(), null);
							streamDT.Position--;
							switch (binaryReader.ReadByte())
							{
							case 0:
								oldValue = ResourceString.GetStringPole(Constants.TxtPoleNeAno, (binaryReader.ReadByte() == 1) ? 0 : 1, null);
								newValue = ResourceString.GetStringPole(Constants.TxtPoleNeAno, (binaryReader.ReadByte() == 1) ? 0 : 1, null);
								break;
							case 1:
								oldValue = ResourceString.GetStringPole(Constants.TxtPoleNeAno, (binaryReader.ReadByte() != 1) ? 0 : 1, null);
								newValue = ResourceString.GetStringPole(Constants.TxtPoleNeAno, (binaryReader.ReadByte() != 1) ? 0 : 1, null);
								break;
							case 2:
								oldValue = binaryReader.ReadUInt32().ToString();
								newValue = binaryReader.ReadUInt32().ToString();
								break;
							case 3:
								oldValue = string.Format(StringLiterals.Get(2040638496), binaryReader.ReadUInt16());
								newValue = string.Format(StringLiterals.Get(2040638496), binaryReader.ReadUInt16());
								break;
							default:
								unknownSetting = true;
								break;
							}
							break;
						case Enums.TYP.HWELCOR2:
						case Enums.TYP.ENCODER_SCR:
						case Enums.TYP.INDEXER:
						case Enums.TYP.ENCODER_SCR3:
						case Enums.TYP.ENCODER_NAMUR:
						case Enums.TYP.SRM:
							objectName = ((PARAM.ZARIZENIDATA)item).Nazev;
							settingName = ResourceString.GetStringPole(Constants.TxtPoleNastaveniTlakPelmelio, (int)binaryReader.ReadByte(), null);
							streamDT.Position--;
							switch (binaryReader.ReadByte())
							{
							case 0:
								oldValue = ResourceString.GetStringPole(Constants.TxtPoleNeAno, (binaryReader.ReadByte() == 1) ? 0 : 1, null);
								newValue = ResourceString.GetStringPole(Constants.TxtPoleNeAno, (binaryReader.ReadByte() == 1) ? 0 : 1, null);
								break;
							case 1:
								oldValue = ResourceString.GetStringPole(Constants.TxtPoleNeAno, (binaryReader.ReadByte() != 1) ? 0 : 1, null);
								newValue = ResourceString.GetStringPole(Constants.TxtPoleNeAno, (binaryReader.ReadByte() != 1) ? 0 : 1, null);
								break;
							default:
								unknownSetting = true;
								break;
							}
							break;
						case Enums.TYP.ENCODER_HF:
						case Enums.TYP.ENCODER_NAMUR3:
						case Enums.TYP.EXT1:
						case Enums.TYP.TMR:
						case Enums.TYP.EXT2:
							objectName = ((PARAM.ZARIZENIDATA)item).Nazev;
							settingName = ResourceString.GetStringPole(Constants.TxtPoleNastaveniModulHF, (int)binaryReader.ReadByte(), null);
							streamDT.Position--;
							switch (binaryReader.ReadByte())
							{
							case 0:
								oldValue = ResourceString.GetStringPole(Constants.TxtPoleNeAno, (binaryReader.ReadByte() == 1) ? 0 : 1, null);
								newValue = ResourceString.GetStringPole(Constants.TxtPoleNeAno, (binaryReader.ReadByte() == 1) ? 0 : 1, null);
								break;
							case 1:
								oldValue = ResourceString.GetStringPole(Constants.TxtPoleNeAno, (binaryReader.ReadByte() != 1) ? 0 : 1, null);
								newValue = ResourceString.GetStringPole(Constants.TxtPoleNeAno, (binaryReader.ReadByte() != 1) ? 0 : 1, null);
								break;
							case 2:
								oldValue = ResourceString.GetStringPole(Constants.TxtPoleNeAno, (binaryReader.ReadByte() == 1) ? 0 : 1, null);
								newValue = ResourceString.GetStringPole(Constants.TxtPoleNeAno, (binaryReader.ReadByte() == 1) ? 0 : 1, null);
								break;
							default:
								unknownSetting = true;
								break;
							}
							break;
						case Enums.TYP.HWMELCOR2:
						case Enums.TYP.HWOPTIONMELCOR2:
						case Enums.TYP.HWMAXELCOR2:
						case Enums.TYP.HWNANOELCOR:
						case Enums.TYP.HWPICOELCOR:
						case Enums.TYP.HWPICODATCOM:
							objectName = ((PARAM.ZARIZENIDATA)item).Nazev;
							settingName = ResourceString.GetStringPole(Constants.TxtPoleNastaveniTlakPelmelio, (int)binaryReader.ReadByte(), null);
							streamDT.Position--;
							switch (binaryReader.ReadByte())
							{
							case 0:
								oldValue = ResourceString.GetStringPole(Constants.TxtPoleNeAno, (binaryReader.ReadByte() == 1) ? 0 : 1, null);
								newValue = ResourceString.GetStringPole(Constants.TxtPoleNeAno, (binaryReader.ReadByte() == 1) ? 0 : 1, null);
								break;
							case 1:
								oldValue = ResourceString.GetStringPole(Constants.TxtPoleNeAno, (binaryReader.ReadByte() != 1) ? 0 : 1, null);
								newValue = ResourceString.GetStringPole(Constants.TxtPoleNeAno, (binaryReader.ReadByte() != 1) ? 0 : 1, null);
								break;
							case 2:
							case 3:
								// Codes 2 and 3 step back once more to reuse the code byte as an
								// index of TxtPoleNastaveniTeplotaVyrobniCislo, shifted down by 2
								// (code 2 gives 0). Two uints follow.
								streamDT.Position--;
								settingName = ResourceString.GetStringPole(Constants.TxtPoleNastaveniTeplotaVyrobniCislo, (int)binaryReader.ReadByte() - 2, null);
								oldValue = binaryReader.ReadUInt32().ToString();
								newValue = binaryReader.ReadUInt32().ToString();
								break;
							default:
								unknownSetting = true;
								break;
							}
							break;
						case Enums.TYP.HWNANOELCOR3:
						case Enums.TYP.HWMELCOR3:
							objectName = ((PARAM.ZARIZENIDATA)item).Nazev;
							settingName = ResourceString.GetStringPole(Constants.TxtPoleNastaveniTlakPelmelio, (int)binaryReader.ReadByte(), null);
							streamDT.Position--;
							switch (binaryReader.ReadByte())
							{
							case 0:
								oldValue = ResourceString.GetStringPole(Constants.TxtPoleNeAno, (binaryReader.ReadByte() == 1) ? 0 : 1, null);
								newValue = ResourceString.GetStringPole(Constants.TxtPoleNeAno, (binaryReader.ReadByte() == 1) ? 0 : 1, null);
								break;
							case 1:
								oldValue = ResourceString.GetStringPole(Constants.TxtPoleNeAno, (binaryReader.ReadByte() != 1) ? 0 : 1, null);
								newValue = ResourceString.GetStringPole(Constants.TxtPoleNeAno, (binaryReader.ReadByte() != 1) ? 0 : 1, null);
								break;
							default:
								unknownSetting = true;
								break;
							}
							break;
						case Enums.TYP.ANALOG:
							objectName = DejNazevObjektu(item);
							settingName = ResourceString.GetStringPole(Constants.TxtPoleNastaveniAnalogVstup, (int)binaryReader.ReadByte(), null);
							streamDT.Position--;
							switch (binaryReader.ReadByte())
							{
							case 0:
								oldValue = binaryReader.ReadByte().ToString();
								newValue = binaryReader.ReadByte().ToString();
								break;
							case 1:
							case 2:
								oldValue = string.Format(StringLiterals.Get(2040638655), binaryReader.ReadSingle());
								newValue = string.Format(StringLiterals.Get(2040638655), binaryReader.ReadSingle());
								break;
							case 3:
								oldValue = ResourceString.GetStringPole(Constants.TxtPoleNeAno, (binaryReader.ReadByte() != 1) ? 0 : 1, null);
								newValue = ResourceString.GetStringPole(Constants.TxtPoleNeAno, (binaryReader.ReadByte() != 1) ? 0 : 1, null);
								break;
							case 4:
							case 5:
								oldValue = string.Format(StringLiterals.Get(2040638655), binaryReader.ReadSingle());
								newValue = string.Format(StringLiterals.Get(2040638655), binaryReader.ReadSingle());
								break;
							case 6:
								oldValue = ResourceString.GetStringPole(Constants.TxtPoleNeAno, (binaryReader.ReadByte() != 1) ? 0 : 1, null);
								newValue = ResourceString.GetStringPole(Constants.TxtPoleNeAno, (binaryReader.ReadByte() != 1) ? 0 : 1, null);
								break;
							case 7:
							case 8:
							case 9:
								oldValue = StringLiterals.Get(2040567429);
								newValue = StringLiterals.Get(2040567429);
								break;
							case 10:
								oldValue = ResourceString.GetJednotky((Enums.UNIT)binaryReader.ReadByte());
								newValue = ResourceString.GetJednotky((Enums.UNIT)binaryReader.ReadByte());
								break;
							default:
								unknownSetting = true;
								break;
							}
							break;
						case Enums.TYP.CITAC:
						case Enums.TYP.CITACDOUBLE:
							objectName = DejNazevObjektu(item);
							settingName = ResourceString.GetStringPole(Constants.TxtPoleNastaveniCitacVstup, (int)binaryReader.ReadByte(), null);
							streamDT.Position--;
							switch (binaryReader.ReadByte())
							{
							case 0:
								oldValue = (binaryReader.ReadByte() + 1).ToString();
								newValue = (binaryReader.ReadByte() + 1).ToString();
								break;
							case 1:
							case 3:
								oldValue = string.Format(StringLiterals.Get(2040638655), binaryReader.ReadDouble());
								newValue = string.Format(StringLiterals.Get(2040638655), binaryReader.ReadDouble());
								break;
							case 2:
								oldValue = ResourceString.GetStringPole(Constants.TxtPoleNeAno, (binaryReader.ReadByte() != 1) ? 0 : 1, null);
								newValue = ResourceString.GetStringPole(Constants.TxtPoleNeAno, (binaryReader.ReadByte() != 1) ? 0 : 1, null);
								break;
							case 4:
							case 5:
							case 7:
								oldValue = StringLiterals.Get(2040567429);
								newValue = StringLiterals.Get(2040567429);
								break;
							case 6:
								oldValue = binaryReader.ReadUInt32().ToString();
								newValue = binaryReader.ReadUInt32().ToString();
								break;
							case 8:
								oldValue = EntityFabric.GetString(binaryReader.ReadBytes(17), treeStructure.SystemData.GetEncoding());
								newValue = EntityFabric.GetString(binaryReader.ReadBytes(17), treeStructure.SystemData.GetEncoding());
								break;
							case 9:
								// Mask 96 keeps bits 5 and 6, so only 0, 32, 64 and 96 can occur,
								// and each has its caption.
								switch (binaryReader.ReadByte() & 96)
								{
								case 32:
									oldValue = ResourceString.GetString(StringLiterals.Get(2040638509), null);
									break;
								case 64:
									oldValue = ResourceString.GetString(StringLiterals.Get(2040638470), null);
									break;
								case 96:
									oldValue = ResourceString.GetString(StringLiterals.Get(2040638968), null);
									break;
								case 0:
									oldValue = ResourceString.GetString(StringLiterals.Get(2040638934), null);
									break;
								}
								switch (binaryReader.ReadByte() & 96)
								{
								case 32:
									newValue = ResourceString.GetString(StringLiterals.Get(2040638509), null);
									break;
								case 64:
									newValue = ResourceString.GetString(StringLiterals.Get(2040638470), null);
									break;
								case 96:
									newValue = ResourceString.GetString(StringLiterals.Get(2040638968), null);
									break;
								case 0:
									newValue = ResourceString.GetString(StringLiterals.Get(2040638934), null);
									break;
								}
								break;
							case 10:
								oldValue = binaryReader.ReadByte().ToString();
								newValue = binaryReader.ReadByte().ToString();
								break;
							case 11:
							case 12:
								convertedValue = binaryReader.ReadSingle();
								oldValue = convertedValue.ToString();
								convertedValue = binaryReader.ReadSingle();
								newValue = convertedValue.ToString();
								break;
							case 13:
							{
								byte counterMode = binaryReader.ReadByte();
								byte counterSource = binaryReader.ReadByte();
								// Each side is a mode byte and a source byte. A nonzero mode in
								// bits 5 and 6 picks a caption directly. Mode 0 defers to the
								// source: 0 depends on the parent module type and an input below
								// 2, 1 and 2 share a caption, and 3 has its own. A source above 3
								// assigns nothing.
								switch (counterMode & 96)
								{
								case 32:
									oldValue = ResourceString.GetString(StringLiterals.Get(2040638509), null);
									break;
								case 64:
									oldValue = ResourceString.GetString(StringLiterals.Get(2040638470), null);
									break;
								case 96:
									oldValue = ResourceString.GetString(StringLiterals.Get(2040638968), null);
									break;
								case 0:
									if (counterSource == 0)
									{
										if (Enums.In(item.Parent.Typ, new Enums.TYP[] { Enums.TYP.ENCODER_NAMUR3, Enums.TYP.ENCODER_SCR3, Enums.TYP.INDEXER, Enums.TYP.EXT1, Enums.TYP.EXT2 }) && ((PARAM.CITACDATA)item).Vstup < 2)
										{
											oldValue = ResourceString.GetString(StringLiterals.Get(2040638923), null);
										}
										else
										{
											oldValue = ResourceString.GetString(StringLiterals.Get(2040638934), null);
										}
									}
									else if (counterSource == 1 || counterSource == 2)
									{
										oldValue = ResourceString.GetString(StringLiterals.Get(2040638906), null);
									}
									else if (counterSource == 3)
									{
										oldValue = ResourceString.GetString(StringLiterals.Get(2040638892), null);
									}
									break;
								}
								counterMode = binaryReader.ReadByte();
								counterSource = binaryReader.ReadByte();
								switch (counterMode & 96)
								{
								case 32:
									newValue = ResourceString.GetString(StringLiterals.Get(2040638509), null);
									break;
								case 64:
									newValue = ResourceString.GetString(StringLiterals.Get(2040638470), null);
									break;
								case 96:
									newValue = ResourceString.GetString(StringLiterals.Get(2040638968), null);
									break;
								case 0:
									if (counterSource == 0)
									{
										if (Enums.In(item.Parent.Typ, new Enums.TYP[] { Enums.TYP.ENCODER_NAMUR3, Enums.TYP.ENCODER_SCR3, Enums.TYP.INDEXER, Enums.TYP.EXT1, Enums.TYP.EXT2 }) && ((PARAM.CITACDATA)item).Vstup < 2)
										{
											newValue = ResourceString.GetString(StringLiterals.Get(2040638923), null);
										}
										else
										{
											newValue = ResourceString.GetString(StringLiterals.Get(2040638934), null);
										}
									}
									else if (counterSource == 1 || counterSource == 2)
									{
										newValue = ResourceString.GetString(StringLiterals.Get(2040638906), null);
									}
									else if (counterSource == 3)
									{
										newValue = ResourceString.GetString(StringLiterals.Get(2040638892), null);
									}
									break;
								}
								break;
							}
							case 14:
								oldValue = ResourceString.GetJednotky((Enums.UNIT)binaryReader.ReadByte());
								newValue = ResourceString.GetJednotky((Enums.UNIT)binaryReader.ReadByte());
								break;
							case 15:
								oldValue = binaryReader.ReadUInt16().ToString();
								newValue = binaryReader.ReadUInt16().ToString();
								break;
							default:
								unknownSetting = true;
								break;
							}
							break;
						case Enums.TYP.CITACNAHR:
						case Enums.TYP.CITACNAHRDOUBLE:
							objectName = DejNazevObjektu(item);
							settingName = ResourceString.GetStringPole(Constants.TxtPoleNastaveniCitacNahrDigit, (int)binaryReader.ReadByte(), null);
							streamDT.Position--;
							switch (binaryReader.ReadByte())
							{
							case 0:
							case 2:
								oldValue = string.Format(StringLiterals.Get(2040638655), binaryReader.ReadDouble());
								newValue = string.Format(StringLiterals.Get(2040638655), binaryReader.ReadDouble());
								break;
							case 1:
							case 6:
								oldValue = ResourceString.GetStringPole(Constants.TxtPoleNeAno, (binaryReader.ReadByte() != 1) ? 0 : 1, null);
								newValue = ResourceString.GetStringPole(Constants.TxtPoleNeAno, (binaryReader.ReadByte() != 1) ? 0 : 1, null);
								break;
							case 7:
								// Bits 5 and 6 shifted down give an index 0 to 3: 0x40 gives 2.
								oldValue = ResourceString.GetStringPole(Constants.TxtPoleNastaveniModCitacNahr, (binaryReader.ReadByte() & 96) >> 5, null);
								newValue = ResourceString.GetStringPole(Constants.TxtPoleNastaveniModCitacNahr, (binaryReader.ReadByte() & 96) >> 5, null);
								break;
							case 8:
								// Each side names another object by a type byte and a number byte,
								// read in that order, and is shown through
								// DejNazevOznaceniPodleTypCislo.
								oldValue = DejNazevOznaceniPodleTypCislo((Enums.TYP)binaryReader.ReadByte(), binaryReader.ReadByte(), treeStructure);
								newValue = DejNazevOznaceniPodleTypCislo((Enums.TYP)binaryReader.ReadByte(), binaryReader.ReadByte(), treeStructure);
								break;
							case 3:
							case 4:
							case 5:
								oldValue = StringLiterals.Get(2040567429);
								newValue = StringLiterals.Get(2040567429);
								break;
							default:
								unknownSetting = true;
								break;
							}
							break;
						case Enums.TYP.CITACPREP:
							objectName = DejNazevObjektu(item);
							settingName = ResourceString.GetStringPole(Constants.TxtPoleNastaveniCitacPrepDigit, (int)binaryReader.ReadByte(), null);
							streamDT.Position--;
							switch (binaryReader.ReadByte())
							{
							case 0:
							case 2:
								oldValue = string.Format(StringLiterals.Get(2040638655), binaryReader.ReadDouble());
								newValue = string.Format(StringLiterals.Get(2040638655), binaryReader.ReadDouble());
								break;
							case 1:
								oldValue = ResourceString.GetStringPole(Constants.TxtPoleNeAno, (binaryReader.ReadByte() != 1) ? 0 : 1, null);
								newValue = ResourceString.GetStringPole(Constants.TxtPoleNeAno, (binaryReader.ReadByte() != 1) ? 0 : 1, null);
								break;
							case 3:
							case 4:
							case 5:
								oldValue = StringLiterals.Get(2040567429);
								newValue = StringLiterals.Get(2040567429);
								break;
							case 6:
							case 7:
								oldValue = DejNazevOznaceniPodleTypCislo((Enums.TYP)binaryReader.ReadByte(), binaryReader.ReadByte(), treeStructure);
								newValue = DejNazevOznaceniPodleTypCislo((Enums.TYP)binaryReader.ReadByte(), binaryReader.ReadByte(), treeStructure);
								break;
							case 8:
								oldValue = ResourceString.GetJednotky((Enums.UNIT)binaryReader.ReadByte());
								newValue = ResourceString.GetJednotky((Enums.UNIT)binaryReader.ReadByte());
								break;
							default:
								unknownSetting = true;
								break;
							}
							break;
						case Enums.TYP.CITACPREPNAHR:
							objectName = DejNazevObjektu(item);
							settingName = ResourceString.GetStringPole(Constants.TxtPoleNastaveniCitacPrepNahrDigit, (int)binaryReader.ReadByte(), null);
							streamDT.Position--;
							switch (binaryReader.ReadByte())
							{
							case 0:
							case 2:
								oldValue = string.Format(StringLiterals.Get(2040638655), binaryReader.ReadDouble());
								newValue = string.Format(StringLiterals.Get(2040638655), binaryReader.ReadDouble());
								break;
							case 1:
								oldValue = ResourceString.GetStringPole(Constants.TxtPoleNeAno, (binaryReader.ReadByte() != 1) ? 0 : 1, null);
								newValue = ResourceString.GetStringPole(Constants.TxtPoleNeAno, (binaryReader.ReadByte() != 1) ? 0 : 1, null);
								break;
							case 3:
							case 4:
							case 5:
								oldValue = StringLiterals.Get(2040567429);
								newValue = StringLiterals.Get(2040567429);
								break;
							case 6:
								oldValue = DejNazevOznaceniPodleTypCislo((Enums.TYP)binaryReader.ReadByte(), binaryReader.ReadByte(), treeStructure);
								newValue = DejNazevOznaceniPodleTypCislo((Enums.TYP)binaryReader.ReadByte(), binaryReader.ReadByte(), treeStructure);
								break;
							default:
								unknownSetting = true;
								break;
							}
							break;
						case Enums.TYP.CITACKOR:
							objectName = DejNazevObjektu(item);
							settingName = ResourceString.GetStringPole(Constants.TxtPoleNastaveniCitacKorDigit, (int)binaryReader.ReadByte(), null);
							streamDT.Position--;
							switch (binaryReader.ReadByte())
							{
							case 0:
							case 2:
								oldValue = string.Format(StringLiterals.Get(2040638655), binaryReader.ReadDouble());
								newValue = string.Format(StringLiterals.Get(2040638655), binaryReader.ReadDouble());
								break;
							case 1:
								oldValue = ResourceString.GetStringPole(Constants.TxtPoleNeAno, (binaryReader.ReadByte() != 1) ? 0 : 1, null);
								newValue = ResourceString.GetStringPole(Constants.TxtPoleNeAno, (binaryReader.ReadByte() != 1) ? 0 : 1, null);
								break;
							case 3:
							case 4:
							case 5:
								oldValue = StringLiterals.Get(2040567429);
								newValue = StringLiterals.Get(2040567429);
								break;
							case 6:
								oldValue = DejNazevOznaceniPodleTypCislo((Enums.TYP)binaryReader.ReadByte(), binaryReader.ReadByte(), treeStructure);
								newValue = DejNazevOznaceniPodleTypCislo((Enums.TYP)binaryReader.ReadByte(), binaryReader.ReadByte(), treeStructure);
								break;
							default:
								unknownSetting = true;
								break;
							}
							break;
						case Enums.TYP.ENERGIE:
						case Enums.TYP.ENERGIENAHR:
							objectName = DejNazevObjektu(item);
							settingName = ResourceString.GetStringPole(Constants.TxtPoleNastaveniEnergie, (int)binaryReader.ReadByte(), null);
							streamDT.Position--;
							switch (binaryReader.ReadByte())
							{
							case 2:
								oldValue = ResourceString.GetStringPole(Constants.TxtPoleNeAno, (binaryReader.ReadByte() != 1) ? 0 : 1, null);
								newValue = ResourceString.GetStringPole(Constants.TxtPoleNeAno, (binaryReader.ReadByte() != 1) ? 0 : 1, null);
								break;
							case 0:
							case 1:
							case 3:
								oldValue = StringLiterals.Get(2040567429);
								newValue = StringLiterals.Get(2040567429);
								break;
							case 4:
								oldValue = ResourceString.GetJednotky((Enums.UNIT)binaryReader.ReadByte());
								newValue = ResourceString.GetJednotky((Enums.UNIT)binaryReader.ReadByte());
								break;
							case 5:
								oldValue = DejNazevOznaceniPodleTypCislo((Enums.TYP)binaryReader.ReadByte(), binaryReader.ReadByte(), treeStructure);
								newValue = DejNazevOznaceniPodleTypCislo((Enums.TYP)binaryReader.ReadByte(), binaryReader.ReadByte(), treeStructure);
								break;
							case 6:
								oldValue = string.Format(StringLiterals.Get(2040638655), binaryReader.ReadDouble());
								newValue = string.Format(StringLiterals.Get(2040638655), binaryReader.ReadDouble());
								break;
							default:
								unknownSetting = true;
								break;
							}
							break;
						case Enums.TYP.KOEFPREP:
							objectName = DejNazevObjektu(item);
							settingName = ResourceString.GetStringPole(Constants.TxtPoleNastaveniKoefPrep, (int)binaryReader.ReadByte(), null);
							streamDT.Position--;
							switch (binaryReader.ReadByte())
							{
							case 0:
								oldValue = ResourceString.GetStringPole(Constants.TxtPoleNeAno, (binaryReader.ReadByte() != 1) ? 0 : 1, null);
								newValue = ResourceString.GetStringPole(Constants.TxtPoleNeAno, (binaryReader.ReadByte() != 1) ? 0 : 1, null);
								break;
							case 1:
								// The unit starts from the system's default pressure unit. It is
								// replaced by the unit of the first analog quantity that the
								// conversion object's pressure address points at, and falls back
								// to bar if still unset. Temperature below works the same way with
								// °C.
								unit = ((PARAM.SYSTEMDATA)archiveStructure.Columns[0].Tag).TypTlakDefaultJednotka;
								unitName = ((PARAM.SYSTEMDATA)archiveStructure.Columns[0].Tag).TlakDefaultJednotka;
								foreach (PARAM.OBJEKTCISLODATA quantity in treeStructure.ListOfVeliciny(null))
								{
									if (quantity.Typ == Enums.TYP.ANALOG && ((PARAM.KOEFPREPDATA)item).AdresaDatTlaku.TypCisloObjekt == (EntityFabric)quantity)
									{
										unit = ((PARAM.ANALOGDATA)quantity).TypJednotky;
										unitName = ((PARAM.ANALOGDATA)quantity).Jednotky;
										break;
									}
								}
								if ((int)unit == 0 || unitName == string.Empty)
								{
									unit = Enums.UNIT.barr;
									unitName = ResourceString.GetJednotky(unit);
								}
								convertedValue = (double)binaryReader.ReadSingle() * Constants.DigitJednotek[unit] + Constants.OffsetJednotek[unit];
								oldValue = string.Format(StringLiterals.Get(2040638670), convertedValue, unitName);
								convertedValue = (double)binaryReader.ReadSingle() * Constants.DigitJednotek[unit] + Constants.OffsetJednotek[unit];
								newValue = string.Format(StringLiterals.Get(2040638670), convertedValue, unitName);
								break;
							case 2:
								unit = ((PARAM.SYSTEMDATA)archiveStructure.Columns[0].Tag).TypTeplotaDefaultJednotka;
								unitName = ((PARAM.SYSTEMDATA)archiveStructure.Columns[0].Tag).TeplotaDefaultJednotka;
								foreach (PARAM.OBJEKTCISLODATA quantity in treeStructure.ListOfVeliciny(null))
								{
									if (quantity.Typ == Enums.TYP.ANALOG && ((PARAM.KOEFPREPDATA)item).AdresaDatTeploty.TypCisloObjekt == (EntityFabric)quantity)
									{
										unit = ((PARAM.ANALOGDATA)quantity).TypJednotky;
										unitName = ((PARAM.ANALOGDATA)quantity).Jednotky;
										break;
									}
								}
								if ((int)unit == 0 || unitName == string.Empty)
								{
									unit = Enums.UNIT.C;
									unitName = ResourceString.GetJednotky(unit);
								}
								convertedValue = (double)binaryReader.ReadSingle() * Constants.DigitJednotek[unit] + Constants.OffsetJednotek[unit];
								oldValue = string.Format(StringLiterals.Get(2040638670), convertedValue, unitName);
								convertedValue = (double)binaryReader.ReadSingle() * Constants.DigitJednotek[unit] + Constants.OffsetJednotek[unit];
								newValue = string.Format(StringLiterals.Get(2040638670), convertedValue, unitName);
								break;
							case 3:
								oldValue = string.Format(StringLiterals.Get(2040638655), binaryReader.ReadSingle());
								newValue = string.Format(StringLiterals.Get(2040638655), binaryReader.ReadSingle());
								break;
							case 4:
								// Codes 4 and 5 share TxtPoleTypyPrepKonst with shifted indices:
								// code 4 maps the byte to 0 or 1, code 5 to 1 or 2.
								oldValue = ResourceString.GetStringPole(Constants.TxtPoleTypyPrepKonst, (binaryReader.ReadByte() != 1) ? 0 : 1, null);
								newValue = ResourceString.GetStringPole(Constants.TxtPoleTypyPrepKonst, (binaryReader.ReadByte() != 1) ? 0 : 1, null);
								break;
							case 5:
								oldValue = ResourceString.GetStringPole(Constants.TxtPoleTypyPrepKonst, (binaryReader.ReadByte() != 1) ? 1 : 2, null);
								newValue = ResourceString.GetStringPole(Constants.TxtPoleTypyPrepKonst, (binaryReader.ReadByte() != 1) ? 1 : 2, null);
								break;
							case 6:
								oldValue = ResourceString.GetStringPole(Constants.TxtPoleKonstantniVelicina, (binaryReader.ReadByte() != 1) ? 0 : 1, null);
								newValue = ResourceString.GetStringPole(Constants.TxtPoleKonstantniVelicina, (binaryReader.ReadByte() != 1) ? 0 : 1, null);
								break;
							case 7:
								oldValue = ResourceString.GetStringPole(Constants.TxtPoleKonstantniVelicina, (binaryReader.ReadByte() != 1) ? 0 : 1, null);
								newValue = ResourceString.GetStringPole(Constants.TxtPoleKonstantniVelicina, (binaryReader.ReadByte() != 1) ? 0 : 1, null);
								break;
							case 8:
							case 9:
								oldValue = StringLiterals.Get(2040567429);
								newValue = StringLiterals.Get(2040567429);
								break;
							case 10:
								oldValue = DejNazevOznaceniPodleTypCislo((Enums.TYP)binaryReader.ReadByte(), binaryReader.ReadByte(), treeStructure);
								newValue = DejNazevOznaceniPodleTypCislo((Enums.TYP)binaryReader.ReadByte(), binaryReader.ReadByte(), treeStructure);
								break;
							case 11:
								oldValue = DejNazevOznaceniPodleTypCislo((Enums.TYP)binaryReader.ReadByte(), binaryReader.ReadByte(), treeStructure);
								newValue = DejNazevOznaceniPodleTypCislo((Enums.TYP)binaryReader.ReadByte(), binaryReader.ReadByte(), treeStructure);
								break;
							default:
								unknownSetting = true;
								break;
							}
							break;
						case Enums.TYP.KOMPRES:
						case Enums.TYP.KOMPRES_Z:
						case Enums.TYP.KOMPRES_ZB:
							objectName = DejNazevObjektu(item);
							settingName = ResourceString.GetStringPole(Constants.TxtPoleNastaveniKompres, (int)binaryReader.ReadByte(), null);
							streamDT.Position--;
							switch (binaryReader.ReadByte())
							{
							case 0:
								oldValue = ResourceString.GetStringPole(Constants.TxtPoleNeAno, (binaryReader.ReadByte() != 1) ? 0 : 1, null);
								newValue = ResourceString.GetStringPole(Constants.TxtPoleNeAno, (binaryReader.ReadByte() != 1) ? 0 : 1, null);
								break;
							case 1:
							case 5:
								oldValue = StringLiterals.Get(2040567429);
								newValue = StringLiterals.Get(2040567429);
								break;
							case 2:
								oldValue = DejNazevOznaceniPodleTypCislo((Enums.TYP)binaryReader.ReadByte(), binaryReader.ReadByte(), treeStructure);
								newValue = DejNazevOznaceniPodleTypCislo((Enums.TYP)binaryReader.ReadByte(), binaryReader.ReadByte(), treeStructure);
								break;
							case 3:
								// Only KOMPRES stores a yes/no here. For the other compression
								// types no value bytes are read and the setting name becomes the
								// generic literal, but unknownSetting stays false, so parsing goes
								// on with the next setting.
								if (typ == Enums.TYP.KOMPRES)
								{
									oldValue = ResourceString.GetStringPole(Constants.TxtPoleNeAno, (binaryReader.ReadByte() != 1) ? 0 : 1, null);
									newValue = ResourceString.GetStringPole(Constants.TxtPoleNeAno, (binaryReader.ReadByte() != 1) ? 0 : 1, null);
								}
								else
								{
									oldValue = string.Empty;
									newValue = string.Empty;
									settingName = StringLiterals.Get(2040591897);
								}
								break;
							default:
								unknownSetting = true;
								break;
							}
							break;
						case Enums.TYP.DIAGNOSTIKA:
							objectName = DejNazevObjektu(item);
							settingName = ResourceString.GetString(StringLiterals.Get(2040638858), null);
							// Diagnostics has a fixed setting name, so its code byte is read once,
							// with no step back. Code 1 reads two uints per side.
							switch (binaryReader.ReadByte())
							{
							case 0:
								oldValue = StringLiterals.Get(2040567429);
								newValue = StringLiterals.Get(2040567429);
								break;
							case 1:
								oldValue = string.Format(StringLiterals.Get(2040638830), binaryReader.ReadUInt32(), binaryReader.ReadUInt32());
								newValue = string.Format(StringLiterals.Get(2040638830), binaryReader.ReadUInt32(), binaryReader.ReadUInt32());
								break;
							default:
								unknownSetting = true;
								break;
							}
							break;
						case Enums.TYP.OKNOTARIF:
							objectName = DejNazevObjektu(item);
							settingName = ResourceString.GetStringPole(Constants.TxtPoleNastaveniOknoTarif, (int)binaryReader.ReadByte(), null);
							streamDT.Position--;
							switch (binaryReader.ReadByte())
							{
							case 0:
								// Codes 0 and 1 append a caption to the setting name and format
								// two bytes per side with the same literal as the
								// tariff-activation record.
								settingName += ResourceString.GetString(StringLiterals.Get(2040639589), null);
								oldValue = string.Format(StringLiterals.Get(2040639583), binaryReader.ReadByte(), binaryReader.ReadByte());
								newValue = string.Format(StringLiterals.Get(2040639583), binaryReader.ReadByte(), binaryReader.ReadByte());
								break;
							case 1:
								settingName += ResourceString.GetString(StringLiterals.Get(2040639589), null);
								oldValue = string.Format(StringLiterals.Get(2040639583), binaryReader.ReadByte(), binaryReader.ReadByte());
								newValue = string.Format(StringLiterals.Get(2040639583), binaryReader.ReadByte(), binaryReader.ReadByte());
								break;
							case 2:
							{
								// Codes 2 and 3 store seconds since 2000-01-01 midnight, so 86400
								// gives 2000-01-02 00:00:00. The text follows the current culture.
								DateTime dateTime = new DateTime(2000, 1, 1);
								dateTime = dateTime.AddSeconds((double)binaryReader.ReadUInt32());
								oldValue = dateTime.ToString();
								dateTime = new DateTime(2000, 1, 1);
								dateTime = dateTime.AddSeconds((double)binaryReader.ReadUInt32());
								newValue = dateTime.ToString();
								break;
							}
							case 3:
							{
								DateTime dateTime2 = new DateTime(2000, 1, 1);
								dateTime2 = dateTime2.AddSeconds((double)binaryReader.ReadUInt32());
								oldValue = dateTime2.ToString();
								dateTime2 = new DateTime(2000, 1, 1);
								dateTime2 = dateTime2.AddSeconds((double)binaryReader.ReadUInt32());
								newValue = dateTime2.ToString();
								break;
							}
							default:
								unknownSetting = true;
								break;
							}
							break;
						case Enums.TYP.BINARVYSTUP:
							objectName = DejNazevObjektu(item);
							settingName = ResourceString.GetString(StringLiterals.Get(2040638786), null);
							// Code 0 is the only one understood. It reads one yes/no byte per
							// side; any other code ends the record as unknown.
							if (binaryReader.ReadByte() != 0)
							{
								unknownSetting = true;
							}
							else
							{
								oldValue = ResourceString.GetStringPole(Constants.TxtPoleNeAno, (binaryReader.ReadByte() != 1) ? 0 : 1, null);
								newValue = ResourceString.GetStringPole(Constants.TxtPoleNeAno, (binaryReader.ReadByte() != 1) ? 0 : 1, null);
							}
							break;
						case Enums.TYP.MODBUSMAPA:
						case Enums.TYP.QUICKBUTTONMAPA:
						case Enums.TYP.SMSCTRMAPA:
						case Enums.TYP.SMSTXTMAPA:
						case Enums.TYP.MODBUSMAPA_E3:
							// The object name joins the map name and its order mark. Only code 0
							// is understood, and no value bytes follow it.
							objectName = ((PARAM.OBJEKTCISLODATA)item).Nazev + StringLiterals.Get(2040544421) + ((PARAM.OBJEKTCISLODATA)item).DejOznaceni(Enums.ZNACKY.ZNACKA_PORADI, false);
							settingName = ResourceString.GetString(StringLiterals.Get(2040638780), null);
							if (binaryReader.ReadByte() != 0)
							{
								unknownSetting = true;
							}
							else
							{
								oldValue = StringLiterals.Get(2040567429);
								newValue = StringLiterals.Get(2040567429);
							}
							break;
						case Enums.TYP.VOLANIMAPA:
						{
							objectName = ((PARAM.OBJEKTCISLODATA)item).Nazev + StringLiterals.Get(2040544421) + ((PARAM.OBJEKTCISLODATA)item).DejOznaceni(Enums.ZNACKY.ZNACKA_PORADI, false);
							settingName = ResourceString.GetString(StringLiterals.Get(2040638780), null);
							// Number 0 keeps the generic setting name, and 1 to 5 append the
							// number to a caption. Above 5 the setting is unknown. No value bytes
							// are read either way.
							byte callNumber = binaryReader.ReadByte();
							if (callNumber == 0)
							{
								oldValue = StringLiterals.Get(2040567429);
								newValue = StringLiterals.Get(2040567429);
							}
							else if (callNumber <= 5)
							{
								settingName = ResourceString.GetString(StringLiterals.Get(2040638746), null) + StringLiterals.Get(2040544421) + callNumber.ToString();
								oldValue = StringLiterals.Get(2040567429);
								newValue = StringLiterals.Get(2040567429);
							}
							else
							{
								unknownSetting = true;
							}
							break;
						}
						case Enums.TYP.OKNO:
						{
							objectName = DejNazevObjektu(item);
							settingName = ResourceString.GetString(StringLiterals.Get(2040639230), null);
							byte windowNumber = binaryReader.ReadByte();
							if (windowNumber == 0)
							{
								oldValue = StringLiterals.Get(2040567429);
								newValue = StringLiterals.Get(2040567429);
							}
							else if (windowNumber <= 5)
							{
								settingName = ResourceString.GetString(StringLiterals.Get(2040638746), null) + StringLiterals.Get(2040544421) + windowNumber.ToString();
								oldValue = StringLiterals.Get(2040567429);
								newValue = StringLiterals.Get(2040567429);
							}
							else
							{
								unknownSetting = true;
							}
							break;
						}
						case Enums.TYP.DLMSSERVER:
						{
							objectName = DejNazevObjektu(item);
							settingName = ResourceString.GetString(StringLiterals.Get(2040639188), null);
							byte serverNumber = binaryReader.ReadByte();
							// Server numbers 0 to 3 display as 1 to 4, and 4 has a caption of its
							// own. Anything higher blanks the values and is treated as unknown.
							if (serverNumber <= 3)
							{
								settingName = ResourceString.GetString(StringLiterals.Get(2040639188), null) + StringLiterals.Get(2040544421) + (serverNumber + 1).ToString();
								oldValue = StringLiterals.Get(2040567429);
								newValue = StringLiterals.Get(2040567429);
							}
							else if (serverNumber == 4)
							{
								settingName = ResourceString.GetString(StringLiterals.Get(2040639158), null);
								oldValue = StringLiterals.Get(2040567429);
								newValue = StringLiterals.Get(2040567429);
							}
							else
							{
								oldValue = string.Empty;
								newValue = string.Empty;
								settingName = StringLiterals.Get(2040591897);
								unknownSetting = true;
							}
							break;
						}
						case Enums.TYP.MODEM:
							objectName = DejNazevObjektu(item);
							settingName = ResourceString.GetStringPole(Constants.TxtPoleSetupArchiveSystem, (int)binaryReader.ReadByte(), null);
							streamDT.Position--;
							switch (binaryReader.ReadByte())
							{
							// Only codes 42 and 43 are understood, decoded like the system
							// object's codes of the same numbers.
							case 42:
								oldValue = ResourceString.GetStringPole(Constants.TxtPoleTypModemu, (int)binaryReader.ReadByte(), null);
								newValue = ResourceString.GetStringPole(Constants.TxtPoleTypModemu, (int)binaryReader.ReadByte(), null);
								break;
							case 43:
								oldValue = string.Format(StringLiterals.Get(2040638519), binaryReader.ReadByte());
								newValue = string.Format(StringLiterals.Get(2040638519), binaryReader.ReadByte());
								break;
							default:
								unknownSetting = true;
								break;
							}
							break;
						case Enums.TYP.DSFGKLIENT:
							objectName = DejNazevObjektu(item);
							settingName = ResourceString.GetString(StringLiterals.Get(2040639144), null);
							switch (binaryReader.ReadByte())
							{
							case 0:
							{
								byte oldAddress = binaryReader.ReadByte();
								byte newAddress = binaryReader.ReadByte();
								// The address byte splits into bits 0 to 2 and bits 3 to 5: 0x1A
								// (binary 011010) gives "2" and "3".
								oldValue = (oldAddress & 7).ToString() + StringLiterals.Get(2040544476) + ((oldAddress & 56) >> 3).ToString();
								newValue = (newAddress & 7).ToString() + StringLiterals.Get(2040544476) + ((newAddress & 56) >> 3).ToString();
								break;
							}
							case 1:
								oldValue = StringLiterals.Get(2040567429);
								newValue = StringLiterals.Get(2040567429);
								break;
							default:
								unknownSetting = true;
								break;
							}
							break;
						default:
							unknownSetting = true;
							break;
						}
						// An unknown setting's length cannot be known, so the rest of the record
						// is abandoned. itemEnd moves to the record end, before any CRC, and the
						// stream jumps there, which ends both loops. A sub-row with blank values
						// and the generic caption is still recorded.
						if (unknownSetting)
						{
							oldValue = string.Empty;
							newValue = string.Empty;
							settingName = StringLiterals.Get(2040591897);
							itemEnd = endPosition - (treeStructure.ConstParam.UmiArchivyCRC ? 2 : 0);
							streamDT.Position = itemEnd;
						}
						// Every decoded setting, unknown ones included, becomes its own sub-row.
						// Only the counter-values item writes into the main row instead.
						if (typ != Enums.TYP.HODNOTYCITACU)
						{
							subRow = new PARAM.ArchiveStructure.ArchiveRow(archiveStructure, true);
							subRow.Values[0] = archiveStructure.SubRows.Count;
							subRow.Values[1] = archiveStructure.Rows.Count;
							subRow.Values[2] = objectName;
							subRow.Values[3] = settingName;
							subRow.Values[4] = oldValue;
							subRow.Values[5] = newValue;
							archiveStructure.SubRows.Add(subRow);
						}
					}
				}
				// Moving to the larger of the two skips any bytes of the item left unread, but
				// never rewinds when a setting read past itemEnd.
				streamDT.Position = Math.Max(streamDT.Position, itemEnd);
			}
			break;
		}
		}
		// Record types whose trailing bytes hold counter values for the main row.
		// NAST_ZAPIS_KOREKCE_TMR has no case in the switch, so for it only the header has been
		// read when the counters start.
		if (Enums.In(setupArchive, new Enums.SETUPARCHIVE[]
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
		{
			// Counters are read from the current position up to endPosition, with the record's
			// extended flag and the float formatting choice forwarded.
			UlozCitaceDoZaznamu(streamDT, treeStructure, archiveStructure, archiveRow, endPosition, extendedRecord, floatDoubleToString);
		}
		// Two trailing CRC bytes are stepped over when the device records them; their value is not
		// checked.
		if (treeStructure.ConstParam.UmiArchivyCRC)
		{
			streamDT.Position += 2L;
		}
		// On return the position always equals endPosition, whether the payload was read short or
		// long, so the next record is read from its true start.
		if (streamDT.Position != endPosition)
		{
			streamDT.Position = endPosition;
		}
	}
}
}
