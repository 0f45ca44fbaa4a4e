/*
 * Maps a modem configuration record to and from a fixed binary layout. A hidden subclass instead
 * maps the same fields onto the owning tree's system data and leaves the stream alone. MODEMDATA
 * reads and writes its fields in one fixed order after the OBJEKTCISLODATA fields. It sizes every
 * raw byte buffer first, so each ReadBytes call consumes exactly that field's width.
 * MODEMSYSTEMDATA replaces the stream round trip with a field-by-field copy between itself and
 * OwnerTreeStructure.SystemData, and for SYSTEMDATCOMK4DATA it uses the MasterData entry selected
 * by Port. Heslo and PIN bytes pass through XorujUZIVATELSKE on both read and write.
 */
using System.IO;
using static Obvivo.Comms.Core.Enums;


namespace Obvivo.Comms.Core.DataFabric
{
	public partial class PARAM
	{
		
		public partial class MODEMDATA : OBJEKTCISLODATA
		{
			/// <summary>
			/// Gives each raw buffer its fixed wire width, for example 32 bytes for
			/// ModemInicializaceRaw and 4 for each IP address. Deserialize reads exactly
			/// Buffer.Length bytes per field, so a wrong width shifts every later field.
			/// OznaceniRaw and NazevRaw are sized by OBJEKTCISLODATA.Align, which this non-virtual
			/// method hides rather than overrides.
			/// </summary>
			public void Align()
			{
				ModemInicializaceRaw   = EntityFabric.Align(ModemInicializaceRaw, 32);
				ModemVytoceniRaw       = EntityFabric.Align(ModemVytoceniRaw, 32);
				ModemZaveseniRaw       = EntityFabric.Align(ModemZaveseniRaw, 8);
				SpecialInicializaceRaw = EntityFabric.Align(SpecialInicializaceRaw, 80);
				UzivatelskeJmenoRaw    = EntityFabric.Align(UzivatelskeJmenoRaw, 49);
				HesloRaw               = EntityFabric.Align(HesloRaw, 33);
				ModemPrikazovyRezimRaw = EntityFabric.Align(ModemPrikazovyRezimRaw, 8);
				PINRaw                 = EntityFabric.Align(PINRaw, 9);
				CislaSMSRaw            = EntityFabric.Align(CislaSMSRaw, 32);

				IPAdresaRegistraceRaw  = EntityFabric.Align(IPAdresaRegistraceRaw, 4);
				IPAdresaAlarmRaw       = EntityFabric.Align(IPAdresaAlarmRaw, 4);
				IPAdresaPingRaw        = EntityFabric.Align(IPAdresaPingRaw, 4);
				ModemCisloSIMRaw       = EntityFabric.Align(ModemCisloSIMRaw, 17);
			}
			public override long Deserialize(MemoryStream memStream)
			{
				BinaryReader br = new BinaryReader(memStream);

				// Sizing must come before the reads below, because each read takes its byte count
				// from the current buffer length.
				Align();
				// base.Deserialize runs OBJEKTCISLODATA.Align, so OznaceniRaw is already 7 bytes
				// long when it is read two lines below.
				base.Deserialize(memStream);
				BitControl0 = br.ReadByte();
				OznaceniRaw = br.ReadBytes(OznaceniRaw.Length);
				TypModemu   = (Enums.TYPMODEMU)br.ReadByte();
				AdresaVstBituOvlModemu.Deserialize(memStream);
				AdresaVystBituOvlModemu.Deserialize(memStream);
				ModemInicializaceRaw = br.ReadBytes(ModemInicializaceRaw.Length);
				ModemVytoceniRaw = br.ReadBytes(ModemVytoceniRaw.Length);
				ModemZaveseniRaw = br.ReadBytes(ModemZaveseniRaw.Length);
				SpecialInicializaceRaw = br.ReadBytes(SpecialInicializaceRaw.Length);
				IPAdresaRegistraceRaw = br.ReadBytes(IPAdresaRegistraceRaw.Length);
				IPAdresaAlarmRaw = br.ReadBytes(IPAdresaAlarmRaw.Length);
				PeriodaPosilaniRegistrDiagn = br.ReadByte();
				ModAutentizace = (Enums.TYPAUTHENTIC)br.ReadByte();
				SWPortRegistrace = br.ReadUInt16();
				SWPortAlarm = br.ReadUInt16();
				CislaSMSRaw = br.ReadBytes(CislaSMSRaw.Length);
				UzivatelskeJmenoRaw = br.ReadBytes(UzivatelskeJmenoRaw.Length);
				HesloRaw = br.ReadBytes(HesloRaw.Length);
				IPAdresaPingRaw = br.ReadBytes(IPAdresaPingRaw.Length);
				PeriodaPing = br.ReadUInt16();
				ModemPrikazovyRezimRaw = br.ReadBytes(ModemPrikazovyRezimRaw.Length);
				PINRaw = br.ReadBytes(PINRaw.Length);
				ModemCisloSIMRaw = br.ReadBytes(ModemCisloSIMRaw.Length);
				TimeoutOpakovaniAlarmu = br.ReadUInt16();
				PocetOpakovaniAlarmu = br.ReadByte();
				ListeningPort = br.ReadUInt16();
				// The last three fields are optional. They are read only when fewer than Delka
				// bytes have been consumed since StartPosition, so a shorter record leaves PLMN,
				// EARFCN and band at their previous values.
				if(memStream.Position - StartPosition < Delka)
				{
					PLMN = br.ReadUInt32();
					EARFCN = br.ReadUInt16();
					band = br.ReadByte();
				}
				// HesloRaw and PINRaw are kept in memory as the result of XorujUZIVATELSKE applied
				// to the bytes just read.
				XorujUZIVATELSKE(HesloRaw, HesloRaw.Length);
				XorujUZIVATELSKE(PINRaw, PINRaw.Length);

				return memStream.Position;
			}
			public override MemoryStream Serialize(MemoryStream memStream)
			{
				BinaryWriter bw = new BinaryWriter(memStream);

				Align();
				// The same two calls that follow reading in Deserialize are made here before
				// anything is written, so both directions treat Heslo and PIN alike.
				XorujUZIVATELSKE(HesloRaw, HesloRaw.Length);
				XorujUZIVATELSKE(PINRaw, PINRaw.Length);
				base.Serialize(memStream);
				bw.Write(BitControl0);
				bw.Write(OznaceniRaw);
				bw.Write((byte)TypModemu);
				AdresaVstBituOvlModemu.Serialize(memStream);
				AdresaVystBituOvlModemu.Serialize(memStream);
				bw.Write(ModemInicializaceRaw);
				bw.Write(ModemVytoceniRaw);
				bw.Write(ModemZaveseniRaw);
				bw.Write(SpecialInicializaceRaw);
				bw.Write(IPAdresaRegistraceRaw);
				bw.Write(IPAdresaAlarmRaw);
				bw.Write(PeriodaPosilaniRegistrDiagn);
				bw.Write((byte)ModAutentizace);
				bw.Write(SWPortRegistrace);
				bw.Write(SWPortAlarm);
				bw.Write(CislaSMSRaw);
				bw.Write(UzivatelskeJmenoRaw);
				bw.Write(HesloRaw);
				bw.Write(IPAdresaPingRaw);
				bw.Write(PeriodaPing);
				bw.Write(ModemPrikazovyRezimRaw);
				bw.Write(PINRaw);
				bw.Write(ModemCisloSIMRaw);
				bw.Write(TimeoutOpakovaniAlarmu);
				bw.Write(PocetOpakovaniAlarmu);
				bw.Write(ListeningPort);
				// PLMN, EARFCN and band are always written, although Deserialize reads them only
				// when Delka leaves room for them.
				bw.Write(PLMN);
				bw.Write(EARFCN);
				bw.Write(band);

				ZapisDelku(memStream, 0);
				// A second pass over HesloRaw and PINRaw after writing, paired with the pass made
				// before base.Serialize.
				XorujUZIVATELSKE(HesloRaw, HesloRaw.Length);
				XorujUZIVATELSKE(PINRaw, PINRaw.Length);
				return memStream;
			}
		}
		
		/// <summary>
		/// Modem settings that live in the owning tree's system data rather than in a record of
		/// their own; both constructors mark the object Hidden.
		/// </summary>
		public class MODEMSYSTEMDATA : MODEMDATA
		{
			/// <summary>
			/// Zero-based index into SYSTEMDATCOMK4DATA.MasterData, used only when the system data
			/// is of that type; it must be set before either copy method runs, since it selects the
			/// entry copied.
			/// </summary>
			public byte Port;
			
			public MODEMSYSTEMDATA()
			{
				Hidden = true;
			}
			public MODEMSYSTEMDATA(MemoryStream memStream, OBJEKTDATA parent, TreeStructure treeStructure)
				:base(memStream, parent, treeStructure)
			{
				Parent             = parent;
				OwnerTreeStructure = treeStructure;
				Hidden = true;
			}
			/// <summary>
			/// Ignores the stream's bytes and fills the fields from OwnerTreeStructure.SystemData.
			/// It returns the stream position unchanged, or 0 when no stream is given. Without an
			/// owner tree the overload receives null and only sizes the buffers.
			/// </summary>
			public override long Deserialize(MemoryStream memStream)
			{
				Deserialize(OwnerTreeStructure?.SystemData);
				if(memStream == null)
					return 0;
				return memStream.Position;
			}
			/// <summary>
			/// Writes nothing to the stream: the fields are copied into
			/// OwnerTreeStructure.SystemData and the same stream is returned.
			/// </summary>
			public override MemoryStream Serialize(MemoryStream memStream)
			{
				Serialize(OwnerTreeStructure?.SystemData);
				return memStream;
			}
			public void Deserialize(SYSTEMDATA SystemData)
			{
				// Align here resolves to MODEMDATA.Align, which leaves out the two OBJEKTCISLODATA
				// buffers, so those are sized explicitly at 7 and 17 bytes.
				Align();
				OznaceniRaw = EntityFabric.Align(OznaceniRaw, 7);
				NazevRaw    = EntityFabric.Align(NazevRaw, 17);
				if(SystemData != null)
				{
					// Defaults for plain system data, type MODEM and number 0; the
					// SYSTEMDATCOMK4DATA branch replaces both from MasterData[Port].
					Typ    = Enums.TYP.MODEM;
					Cislo  = 0;

					AdresaVstBituOvlModemu = SystemData.AdresaVstBituOvlModemu;
					AdresaVystBituOvlModemu = SystemData.AdresaVystBituOvlModemu;
					BitControl0 = SystemData.BitControl0;
					TypModemu = SystemData.TypModemu;
					ModemVytoceni = SystemData.ModemVytoceni;
					ModemZaveseni = SystemData.ModemZaveseni;
					ModemInicializace = SystemData.ModemInicializace;
					SpecialInicializace = SystemData.SpecialInicializace;
					IPAdresaRegistrace = SystemData.IPAdresaRegistrace;
					IPAdresaAlarm = SystemData.IPAdresaAlarm;
					PeriodaPosilaniRegistrDiagn = SystemData.PeriodaPosilaniRegistrDiagn;
					ModAutentizace = SystemData.ModAutentizace;
					SWPortRegistrace = SystemData.SWPortRegistrace;
					SWPortAlarm = SystemData.SWPortAlarm;
					CislaSMS = SystemData.CislaSMS;
					UzivatelskeJmeno = SystemData.UzivatelskeJmeno;
					Heslo = SystemData.Heslo;
					IPAdresaPing = SystemData.IPAdresaPing;
					PeriodaPing = SystemData.PeriodaPing;
					ModemPrikazovyRezim = SystemData.ModemPrikazovyRezim;
					PIN = SystemData.PIN;
					ModemCisloSIM = SystemData.ModemCisloSIM;
					TimeoutOpakovaniAlarmu = SystemData.TimeoutOpakovaniAlarmu;
					PocetOpakovaniAlarmu = SystemData.PocetOpakovaniAlarmu;

					// For SYSTEMDATCOMK4DATA every field copied above is overwritten from
					// MasterData[Port]. RychlostRS232, Protokol and SmerovatNaPort are set only
					// here. CislaSMS and ModemCisloSIM become empty and both alarm repeat settings
					// become 0 rather than being taken from the entry.
					if(SystemData is SYSTEMDATCOMK4DATA)
					{
						var d = (SYSTEMDATCOMK4DATA)SystemData;

						Typ    = d.MasterData[Port].Typ;
						Cislo  = d.MasterData[Port].Cislo;
						RychlostRS232 = d.MasterData[Port].RychlostRS232;
						Protokol = d.MasterData[Port].Protokol;
						SmerovatNaPort = d.MasterData[Port].SmerovatNaPort;
						AdresaVstBituOvlModemu = d.MasterData[Port].AdresaVstBituOvlModemu;
						AdresaVystBituOvlModemu = d.MasterData[Port].AdresaVystBituOvlModemu;
						BitControl0 = d.MasterData[Port].BitControl0;
						TypModemu = d.MasterData[Port].TypModemu;
						ModemVytoceni = d.MasterData[Port].ModemVytoceni;
						ModemZaveseni = d.MasterData[Port].ModemZaveseni;
						ModemInicializace = d.MasterData[Port].ModemInicializace;
						SpecialInicializace = d.MasterData[Port].SpecialInicializace;
						IPAdresaRegistrace = d.MasterData[Port].IPAdresaRegistrace;
						IPAdresaAlarm = d.MasterData[Port].IPAdresaAlarm;
						PeriodaPosilaniRegistrDiagn = d.MasterData[Port].PeriodaPosilaniRegistrDiagn;
						ModAutentizace = d.MasterData[Port].ModAutentizace;
						SWPortRegistrace = d.MasterData[Port].SWPortRegistrace;
						SWPortAlarm = d.MasterData[Port].SWPortAlarm;
						CislaSMS = "";
						UzivatelskeJmeno = d.MasterData[Port].UzivatelskeJmeno;
						Heslo = d.MasterData[Port].Heslo;
						IPAdresaPing = d.MasterData[Port].IPAdresaPing;
						PeriodaPing = d.MasterData[Port].PeriodaPing;
						ModemPrikazovyRezim = d.MasterData[Port].ModemPrikazovyRezim;
						PIN = d.MasterData[Port].PIN;
						ModemCisloSIM = "";
						TimeoutOpakovaniAlarmu = 0;
						PocetOpakovaniAlarmu = 0;
					}
				}
			}
			/// <summary>
			/// Copies this object's fields into the system data; when SystemData is null only the
			/// buffers are sized.
			/// </summary>
			public void Serialize(SYSTEMDATA SystemData)
			{
				Align();
				OznaceniRaw = EntityFabric.Align(OznaceniRaw, 7);
				NazevRaw    = EntityFabric.Align(NazevRaw, 17);

				if(SystemData != null)
				{
					SystemData.AdresaVstBituOvlModemu = AdresaVstBituOvlModemu;
					SystemData.AdresaVystBituOvlModemu = AdresaVystBituOvlModemu;
					SystemData.BitControl0 = BitControl0;
					SystemData.TypModemu = TypModemu;
					SystemData.ModemVytoceni = ModemVytoceni;
					SystemData.ModemZaveseni = ModemZaveseni;
					SystemData.ModemInicializace = ModemInicializace;
					SystemData.SpecialInicializace = SpecialInicializace;
					SystemData.IPAdresaRegistrace = IPAdresaRegistrace;
					SystemData.IPAdresaAlarm = IPAdresaAlarm;
					SystemData.PeriodaPosilaniRegistrDiagn = PeriodaPosilaniRegistrDiagn;
					SystemData.ModAutentizace = ModAutentizace;
					SystemData.SWPortRegistrace = SWPortRegistrace;
					SystemData.SWPortAlarm = SWPortAlarm;
					SystemData.CislaSMS = CislaSMS;
					SystemData.UzivatelskeJmeno = UzivatelskeJmeno;
					SystemData.Heslo = Heslo;
					SystemData.IPAdresaPing = IPAdresaPing;
					SystemData.PeriodaPing = PeriodaPing;
					SystemData.ModemPrikazovyRezim = ModemPrikazovyRezim;
					SystemData.PIN = PIN;
					SystemData.ModemCisloSIM = ModemCisloSIM;
					SystemData.TimeoutOpakovaniAlarmu = TimeoutOpakovaniAlarmu;
					SystemData.PocetOpakovaniAlarmu = PocetOpakovaniAlarmu;

					// The per-port entry also receives RychlostRS232, Protokol and SmerovatNaPort,
					// which the shared system data does not get. Typ, Cislo, CislaSMS,
					// ModemCisloSIM and the alarm repeat settings are not written to the entry, so
					// a round trip through Deserialize clears the last four on this object.
					if(SystemData is SYSTEMDATCOMK4DATA)
					{
						var d = (SYSTEMDATCOMK4DATA)SystemData;

						// Port od 0.. indexovany tabulkou
						d.MasterData[Port].RychlostRS232 = RychlostRS232;
						d.MasterData[Port].Protokol = Protokol;
						d.MasterData[Port].SmerovatNaPort = SmerovatNaPort;
						d.MasterData[Port].AdresaVstBituOvlModemu = AdresaVstBituOvlModemu;
						d.MasterData[Port].AdresaVystBituOvlModemu = AdresaVystBituOvlModemu;
						d.MasterData[Port].BitControl0 = BitControl0;
						d.MasterData[Port].TypModemu = TypModemu;
						d.MasterData[Port].ModemVytoceni = ModemVytoceni;
						d.MasterData[Port].ModemZaveseni = ModemZaveseni;
						d.MasterData[Port].ModemInicializace = ModemInicializace;
						d.MasterData[Port].SpecialInicializace = SpecialInicializace;
						d.MasterData[Port].IPAdresaRegistrace = IPAdresaRegistrace;
						d.MasterData[Port].IPAdresaAlarm = IPAdresaAlarm;
						d.MasterData[Port].PeriodaPosilaniRegistrDiagn = PeriodaPosilaniRegistrDiagn;
						d.MasterData[Port].ModAutentizace = ModAutentizace;
						d.MasterData[Port].SWPortRegistrace = SWPortRegistrace;
						d.MasterData[Port].SWPortAlarm = SWPortAlarm;
						d.MasterData[Port].UzivatelskeJmeno = UzivatelskeJmeno;
						d.MasterData[Port].Heslo = Heslo;
						d.MasterData[Port].IPAdresaPing = IPAdresaPing;
						d.MasterData[Port].PeriodaPing = PeriodaPing;
						d.MasterData[Port].ModemPrikazovyRezim = ModemPrikazovyRezim;
						d.MasterData[Port].PIN = PIN;
					}
				}
			}
		}
		
	}
}
