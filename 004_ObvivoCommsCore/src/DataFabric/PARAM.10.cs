/*
 * Modem settings section of the PARAM data, stored as fixed-length raw byte arrays with string and
 * enum views laid over them. The Str properties translate enum bytes through resource text tables.
 * The two ADRESATYPCISLO fields for the modem control bits handle their own tree rebinding,
 * conversion and replacement. Deserialize and Serialize move the section in one fixed field order
 * and call Align first. They pass HesloRaw and PINRaw through XorujUZIVATELSKE around the
 * transfer.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Text;
using System.Xml.Serialization;

namespace Obvivo.Comms.Core.DataFabric
{
    /// <summary>
    /// Datová sekce datového centra
    /// </summary>
    public partial class PARAM
    {
        /// <summary>
        /// Datová struktura s nastavením Modemu
        /// </summary>
        public partial class MASTERDATA : OBJEKTCISLODATA
        {
            /// <summary>
            /// Uživatelské jméno pro modem
            /// </summary>
            public string UzivatelskeJmeno
            {
                // Text view over UzivatelskeJmenoRaw; the setter never reassigns the array, so its
                // length set by Align is kept.
                get
                {
                    return EntityFabric.GetString(UzivatelskeJmenoRaw);
                }
                set
                {
                    EntityFabric.StringToArray(value, UzivatelskeJmenoRaw);
                }
            }

            /// <summary>
            /// Heslo pro modem
            /// </summary>
            [XmlIgnore]
            public string Heslo
            {
                // XmlIgnore keeps this text out of XML output; it reads HesloRaw, which holds the
                // bytes as XorujUZIVATELSKE left them after Deserialize.
                get
                {
                    return EntityFabric.GetString(HesloRaw);
                }
                set
                {
                    EntityFabric.StringToArray(value, HesloRaw);
                }
            }

            /// <summary>
            /// Ping
            /// </summary>
            public string IPAdresaPing
            {
                get
                {
                    // System.Net.IPAddress accepts only 4- or 16-byte arrays, so IPAdresaPingRaw
                    // must have one of those lengths when this getter runs.
                    return new System.Net.IPAddress(IPAdresaPingRaw).ToString();
                }
                set
                {
                    IPAdresaPingRaw = PelmelioConvert.ParseIP(value);
                }
            }

            /// <summary>
            /// Příkazový režim modemu
            /// </summary>
            public string ModemPrikazovyRezim
            {
                get
                {
                    return EntityFabric.GetString(ModemPrikazovyRezimRaw);
                }
                set
                {
                    EntityFabric.StringToArray(value, ModemPrikazovyRezimRaw);
                }
            }

            /// <summary>
            /// PIN
            /// </summary>
            [XmlIgnore]
            public string PIN
            {
                get
                {
                    return EntityFabric.GetString(PINRaw);
                }
                set
                {
                    EntityFabric.StringToArray(value, PINRaw);
                }
            }

            [XmlIgnore]
            public string TypModemuStr
            {
                get
                {
                    // Uses the TypModemu byte as an index into TxtPoleTypModemu; the setter maps
                    // text back through the same table, so both directions depend on the table's
                    // order.
                    return ResourceString.GetStringPole(Constants.TxtPoleTypModemu, (byte)TypModemu);
                }
                set
                {
                    TypModemu = (Enums.TYPMODEMU)ResourceString.GetIdArray(value, Constants.TxtPoleTypModemu);
                }
            }

            [XmlIgnore]
            public string ModAutentizaceStr
            {
                get
                {
                    return ResourceString.GetStringPole(Constants.TxtPoleModAutentizace, (byte)ModAutentizace);
                }
                set
                {
                    ModAutentizace = (Enums.TYPAUTHENTIC)ResourceString.GetIdArray(value, Constants.TxtPoleModAutentizace);
                }
            }

            [XmlIgnore]
            public string PeriodaPosilaniRegistrDiagnStr
            {
                get
                {
                    // PeriodaPosilaniRegistrDiagn is stored as the table index itself, without an
                    // enum cast.
                    return ResourceString.GetStringPole(Constants.TxtPolePeriodaPosilaniRegistrDiagn, PeriodaPosilaniRegistrDiagn);
                }
                set
                {
                    PeriodaPosilaniRegistrDiagn = ResourceString.GetIdArray(value, Constants.TxtPolePeriodaPosilaniRegistrDiagn);
                }
            }
            /// <summary>
            /// Délka datové sekce
            /// </summary>
            [XmlIgnore]
            public override ushort Delka
            {
                get
                {
                    // Section length is held in a backing field, and the internal setter allows
                    // changes only from this assembly.
                    return dje_zN33J72RDR9RFTDADTP8YDF9KBEVA_ejd;
                }
                internal set
                {
                    dje_zN33J72RDR9RFTDADTP8YDF9KBEVA_ejd = value;
                }
            }

            public override void RebuildParent(OBJEKTDATA parent)
            {
                // A null parent leaves OwnerTreeStructure null; both control-bit addresses are
                // rebound to the same parent.
                this.OwnerTreeStructure = parent?.OwnerTreeStructure;
                this.AdresaVstBituOvlModemu.RebuildParent(parent);
                this.AdresaVystBituOvlModemu.RebuildParent(parent);
            }

            public override void AdresaDatDoOBJEKTDATA()
            {
                AdresaVstBituOvlModemu.AdresaDatDoOBJEKTDATA();
                AdresaVystBituOvlModemu.AdresaDatDoOBJEKTDATA();
            }
            /// <summary>
            /// Reverse of AdresaDatDoOBJEKTDATA for the two control-bit addresses, handled in the
            /// same order.
            /// </summary>
            public override void OBJEKTDATADoAdresaDat()
            {
                AdresaVstBituOvlModemu.OBJEKTDATADoAdresaDat();
                AdresaVystBituOvlModemu.OBJEKTDATADoAdresaDat();
            }

            public override void TypCisloDoOBJEKTDATA()
            {
                AdresaVstBituOvlModemu.TypCisloDoOBJEKTDATA();
                AdresaVystBituOvlModemu.TypCisloDoOBJEKTDATA();
            }

            /// <summary>
            /// Replaces TypCisloObjekt with TypCisloObjektNew in both control-bit addresses.
            /// </summary>
            public override void AdresaDatReplace(OBJEKTCISLODATA TypCisloObjekt, OBJEKTCISLODATA TypCisloObjektNew)
            {
                AdresaVstBituOvlModemu.Replace(TypCisloObjekt, TypCisloObjektNew);
                AdresaVystBituOvlModemu.Replace(TypCisloObjekt, TypCisloObjektNew);
            }

            public override List<ADRESATYPCISLO> AdresaDatList()
            {
                // Labels are set on every call so a caller listing addresses can tell the two
                // apart.
                AdresaVstBituOvlModemu.Meno = "AdresaVstBituOvlModemu";
                AdresaVystBituOvlModemu.Meno = "AdresaVystBituOvlModemu";
                List<ADRESATYPCISLO> list = new List<ADRESATYPCISLO>();
                list.Add(AdresaVstBituOvlModemu);
                list.Add(AdresaVystBituOvlModemu);
                return list;
            }

            public override string ToString()
            {
                // One-line summary: modem type text, registration and alarm endpoints as
                // address:port, and the user name.
                return this.TypModemuStr + ", " + this.IPAdresaRegistrace + ":" + this.SWPortRegistrace.ToString() + ", " +
                    this.IPAdresaAlarm + ":" + this.SWPortAlarm.ToString() + ", " + this.UzivatelskeJmeno;
            }

            public void Align()
            {
                // Passes each raw buffer through EntityFabric.Align with its field size, from 32
                // for ModemInicializaceRaw to 9 for PINRaw, before any transfer uses those
                // lengths.
                this.ModemInicializaceRaw = EntityFabric.Align(this.ModemInicializaceRaw, 32);
                this.ModemVytoceniRaw = EntityFabric.Align(this.ModemVytoceniRaw, 32);
                this.ModemZaveseniRaw = EntityFabric.Align(this.ModemZaveseniRaw, 8);
                this.SpecialInicializaceRaw = EntityFabric.Align(this.SpecialInicializaceRaw, 48);
                this.IPAdresaRegistraceRaw = EntityFabric.Align(this.IPAdresaRegistraceRaw, 4);
                this.IPAdresaAlarmRaw = EntityFabric.Align(this.IPAdresaAlarmRaw, 4);
                this.UzivatelskeJmenoRaw = EntityFabric.Align(this.UzivatelskeJmenoRaw, 17);
                this.HesloRaw = EntityFabric.Align(this.HesloRaw, 13);
                this.IPAdresaPingRaw = EntityFabric.Align(this.IPAdresaPingRaw, 4);
                this.ModemPrikazovyRezimRaw = EntityFabric.Align(this.ModemPrikazovyRezimRaw, 8);
                this.PINRaw = EntityFabric.Align(this.PINRaw, 9);
            }

            /// <summary>
            /// Deserializace datové sekce
            /// </summary>
            /// <param name="memStream"></param>
            /// <returns>Adresa následujícího bódu</returns>
            public override long Deserialize(MemoryStream memStream)
            {
                // Reads the section in the same order Serialize writes it; StartPosition records
                // where the section begins and TimeStamp the moment of reading.
                BinaryReader br = new BinaryReader(memStream);
                this.StartPosition = memStream.Position;
                this.TimeStamp = DateTime.Now;
                // Align must come before the reads because each ReadBytes below takes its count
                // from the array's current length, for example 17 for UzivatelskeJmenoRaw and 48
                // for SpecialInicializaceRaw.
                Align();
                Typ = Enums.TYP.MODEM;
                RychlostRS232 = br.ReadByte();
                Protokol = (Enums.PROTOCOLS)br.ReadByte();
                SmerovatNaPort = br.ReadByte();
                BitControl0 = br.ReadByte();
                TypModemu = (Enums.TYPMODEMU)br.ReadByte();
                // The two control-bit addresses read themselves from the shared stream, between
                // the five leading bytes and the raw buffers.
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
                UzivatelskeJmenoRaw = br.ReadBytes(UzivatelskeJmenoRaw.Length);
                HesloRaw = br.ReadBytes(HesloRaw.Length);
                IPAdresaPingRaw = br.ReadBytes(IPAdresaPingRaw.Length);
                PeriodaPing = br.ReadUInt16();
                ModemPrikazovyRezimRaw = br.ReadBytes(ModemPrikazovyRezimRaw.Length);
                PINRaw = br.ReadBytes(PINRaw.Length);
                // After reading, HesloRaw and PINRaw pass through XorujUZIVATELSKE, so the arrays
                // in memory hold the transformed bytes, not the stream bytes.
                XorujUZIVATELSKE(HesloRaw, HesloRaw.Length);
                XorujUZIVATELSKE(PINRaw, PINRaw.Length);

                return memStream.Position;
            }

            /// <summary>
            /// Serializace datové seikce
            /// </summary>
            /// <param name="memStream"></param>
            /// <returns>Adresa následujícího bódu</returns>
            public override MemoryStream Serialize(MemoryStream memStream)
            {
                // Writes fields in the same order as Deserialize; any field added or moved must
                // change both methods together.
                BinaryWriter bw = new BinaryWriter(memStream);
                this.StartPosition = memStream.Position;
                this.TimeStamp = DateTime.Now;
                this.Align();

                // XorujUZIVATELSKE runs on HesloRaw and PINRaw before writing and again after, so
                // the stream gets the transformed bytes while the arrays go through the call twice
                // on each Serialize.
                XorujUZIVATELSKE(HesloRaw, HesloRaw.Length);
                XorujUZIVATELSKE(PINRaw, PINRaw.Length);

                bw.Write(RychlostRS232);
                bw.Write((byte)Protokol);
                bw.Write(SmerovatNaPort);
                bw.Write(BitControl0);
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
                bw.Write(UzivatelskeJmenoRaw);
                bw.Write(HesloRaw);
                bw.Write(IPAdresaPingRaw);
                bw.Write(PeriodaPing);
                bw.Write(ModemPrikazovyRezimRaw);
                bw.Write(PINRaw);

                XorujUZIVATELSKE(HesloRaw, HesloRaw.Length);
                XorujUZIVATELSKE(PINRaw, PINRaw.Length);

                // Returns the same stream, positioned after the section, so the next section can
                // be written behind it.
                return memStream;
            }
        }
    }
}
