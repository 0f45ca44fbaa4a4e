/*
 * Holds a diagnostic quantity made of three 64-bit masks (status, alarm and call), each split into
 * two 32-bit halves, plus Errors and Warnings dictionaries of per-bit entries built from a
 * StatusWord. Deserialize reads the masks and then calls RebuildState, which fills both
 * dictionaries from the mask bits. For the status type it then calls SetEnables, which ORs
 * device-dependent forced bits into the status masks and marks those entries as disabled. SetStav
 * changes one bit and keeps the entry and its mask half in step. Two ADRESATYPCISLO references are
 * forwarded through the address-handling overrides.
 */
namespace Obvivo.Comms.Core.DataFabric;


using System;
using System.Collections.Generic;
using System.IO;

public partial class PARAM
{
    #region DIAGNOSTIKA 0xE50B
    [Serializable]
    public class DIAGNOSTIKADATA : VELICINADATA
    {
        /// <summary>
        /// 73 is the default value of the record length for this type.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public override ushort Delka { get; internal set; } = 73;
        public DIAGNOSTIKADATA() { }
        #region Properties
        public ushort Rezerva; // Ciselne  // default: 0x0000
        public uint MaskaStatusu0 { get; set; }
        public uint MaskaStatusu1 { get; set; }
        public uint MaskaAlarm0 { get; set; }
        public uint MaskaAlarm1 { get; set; }
        public uint MaskaVolat0 { get; set; }
        public uint MaskaVolat1 { get; set; }
        /// <summary>
        /// AkcePriZmene is read as flags through masks 2, 4, 64 and 128 below.
        /// </summary>
        public byte AkcePriZmene;
        public bool Bit_ArchivOH { get { return EntityFabric.GetBool(AkcePriZmene, 64); } set { AkcePriZmene = EntityFabric.SetBool(AkcePriZmene, 64, value); } }
        public bool Bit_Alarm { get { return EntityFabric.GetBool(AkcePriZmene, 2); } set { AkcePriZmene = EntityFabric.SetBool(AkcePriZmene, 2, value); } }
        public bool Bit_Volat { get { return EntityFabric.GetBool(AkcePriZmene, 4); } set { AkcePriZmene = EntityFabric.SetBool(AkcePriZmene, 4, value); } }
        public bool Bit_ArchivObeDiagnostiky { get { return EntityFabric.GetBool(AkcePriZmene, 128); } set { AkcePriZmene = EntityFabric.SetBool(AkcePriZmene, 128, value); } }
        public ADRESATYPCISLO AdresaDatVelicinyBin1;
        public ADRESATYPCISLO AdresaDatVelicinyBin2;
        /// <summary>
        /// Errors is keyed first by status type and then by bit index (PoradiBitu). It is excluded
        /// from XML and filled only by RebuildState.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public Dictionary<Enums.DIAGNOSTIC_STATUS, Dictionary<int, INFORMACEBITUSTATUSU>> Errors = new Dictionary<Enums.DIAGNOSTIC_STATUS, Dictionary<int, INFORMACEBITUSTATUSU>>();
        [System.Xml.Serialization.XmlIgnore]
        public Dictionary<Enums.DIAGNOSTIC_STATUS, Dictionary<int, INFORMACEBITUSTATUSU>> Warnings = new Dictionary<Enums.DIAGNOSTIC_STATUS, Dictionary<int, INFORMACEBITUSTATUSU>>();
        #endregion Properties
        #region NAHRADY_ADRESATYPCISLO
        /// <summary>
        /// After the base constructor, both address references get this object as their parent
        /// through RebuildParent.
        /// </summary>
        public DIAGNOSTIKADATA(MemoryStream memStream, OBJEKTDATA parent, TreeStructure treeStructure) : base(memStream, parent, treeStructure)
        {
            AdresaDatVelicinyBin1.RebuildParent(this);
            AdresaDatVelicinyBin2.RebuildParent(this);
        }
        public override void AdresaDatDoOBJEKTDATA()
        {
            AdresaDatVelicinyBin1.AdresaDatDoOBJEKTDATA();
            AdresaDatVelicinyBin2.AdresaDatDoOBJEKTDATA();
        }

        public override void OBJEKTDATADoAdresaDat()
        {
            AdresaDatVelicinyBin1.OBJEKTDATADoAdresaDat();
            AdresaDatVelicinyBin2.OBJEKTDATADoAdresaDat();
        }

        public override void TypCisloDoOBJEKTDATA()
        {
            AdresaDatVelicinyBin1.TypCisloDoOBJEKTDATA();
            AdresaDatVelicinyBin2.TypCisloDoOBJEKTDATA();
        }

        public override void AdresaDatReplace(OBJEKTCISLODATA TypCisloObjekt, OBJEKTCISLODATA TypCisloObjektNew)
        {
            AdresaDatVelicinyBin1.Replace(TypCisloObjekt, TypCisloObjektNew);
            AdresaDatVelicinyBin2.Replace(TypCisloObjekt, TypCisloObjektNew);
        }

        /// <summary>
        /// Before returning both references in a new list, this writes each one's field name into
        /// Meno.
        /// </summary>
        public override List<ADRESATYPCISLO> AdresaDatList()
        {
            AdresaDatVelicinyBin1.Meno = "AdresaDatVelicinyBin1";
            AdresaDatVelicinyBin2.Meno = "AdresaDatVelicinyBin2";
            return new List<ADRESATYPCISLO>() { AdresaDatVelicinyBin1, AdresaDatVelicinyBin2 };
        }
        #endregion NAHRADY_ADRESATYPCISLO
        #region CORE
        /// <summary>
        /// Dynamically reconstruct state. This process depends on product type
        /// </summary>
        public void RebuildState(Enums.DIAGNOSTIC_STATUS status_type, bool jednoKanal)
        {
            // Both 32-bit words of the StatusWord are set to all ones, and the second channel is
            // optionally removed. Its errors and warnings collections then supply the bit entries
            // that this method fills in.
            StatusWord statusWord = new StatusWord(Enums.TYPDIAGNOSTIKY.ACTUALVALUE, OwnerTreeStructure?.ConstParam);
            statusWord.w32_0 = 0xFFFFFFFF;
            statusWord.w32_1 = 0xFFFFFFFF;
            if (jednoKanal) { statusWord.OdstranDruhyKanal(); }
            // The high half is shifted into bits 32 to 63. For example, Maska…1 = 0x1 and Maska…0
            // = 0x80 give 0x0000000100000080, which has bits 32 and 7 set. Any other status type
            // leaves the value at 0, so every Stav becomes false.
            UInt64 diagnostikaValue = 0;
            switch (status_type)
            {
                case Enums.DIAGNOSTIC_STATUS.Status: diagnostikaValue = (((UInt64)MaskaStatusu1) << 32) + MaskaStatusu0; break;
                case Enums.DIAGNOSTIC_STATUS.Alarm: diagnostikaValue = (((UInt64)MaskaAlarm1) << 32) + MaskaAlarm0; break;
                case Enums.DIAGNOSTIC_STATUS.Call: diagnostikaValue = (((UInt64)MaskaVolat1) << 32) + MaskaVolat0; break;
            }
            // Inner dictionaries are created on first use and then cleared, so entries from an
            // earlier rebuild never survive.
            if (!Errors.ContainsKey(status_type)) { Errors.Add(status_type, new Dictionary<int, INFORMACEBITUSTATUSU>()); }
            if (!Warnings.ContainsKey(status_type)) { Warnings.Add(status_type, new Dictionary<int, INFORMACEBITUSTATUSU>()); }
            Errors[status_type].Clear();
            Warnings[status_type].Clear();
            foreach (var e in statusWord.errors)
            {
                // For a long, C# uses only the low six bits of the shift count, so bit indexes 0
                // to 63 map one to one.
                e.Stav = ((long)diagnostikaValue & ((long)1 << e.PoradiBitu)) != 0;
                // The entry is keyed by its bit index, so a later entry with the same index
                // replaces an earlier one.
                Errors[status_type][e.PoradiBitu] = e;
            } // foreach (var e in statusWord.errors)
            foreach (var w in statusWord.warnings)
            {
                w.Stav = ((long)diagnostikaValue & ((long)1 << w.PoradiBitu)) != 0;
                Warnings[status_type][w.PoradiBitu] = w;
            } // foreach (var w in statusWord.warnings)
            // SetEnables reads Errors[Status], so it may only run after the Status rebuild.
            // OwnerTreeStructure must also be non-null, because SetEnables dereferences it without
            // a check.
            if (status_type == Enums.DIAGNOSTIC_STATUS.Status && OwnerTreeStructure != null) { SetEnables(); }
        }

        /// <summary>
        /// Builds a 64-bit mask of forced bits from the owner's device attributes. The t_MASKA1_*
        /// constants form the high half and the t_MASKA_* constants the low half, and a device that
        /// is not metrological gets only the possible modem bit. The mask is ORed into both status
        /// halves, and every status error or warning whose bit is in the mask gets Enable = false
        /// and Stav = true. Precondition: OwnerTreeStructure is non-null and Errors and Warnings
        /// contain the Status key, otherwise the lookups throw.
        /// </summary>
        public void SetEnables()
        {
            UInt64 maska = 0;
            if (OwnerTreeStructure.SystemData.Attrib.MetrologickyPristroj)
            {
                if (OwnerTreeStructure.SystemData.Umi_ELCOR3)
                {
                    if (Enums.In<Enums.TYP>(OwnerTreeStructure.SystemData.Typ, Enums.TYP.SYSTEMPICOELCOR3, Enums.TYP.SYSTEMULTRAPICOELCOR3))
                    {
                        maska = Constants.t_MASKA1_METROLOG_PICO3;
                        maska <<= 32;
                        maska |= Constants.t_MASKA_METROLOG_PICO3;
                    }
                    else
                    {
                        maska = Constants.t_MASKA1_METROLOG_ELCOR3;
                        maska <<= 32;
                        maska |= Constants.t_MASKA_METROLOG_ELCOR3;
                    }
                }
                else
                {
                    if (Enums.In<Enums.TYP>(OwnerTreeStructure.SystemData.Typ, Enums.TYP.SYSTEMPICOELCOR, Enums.TYP.SYSTEMPICODATCOM))
                    {
                        maska = Constants.t_MASKA1_METROLOG_ELCOR3;
                        maska <<= 32;
                        maska |= Constants.t_MASKA_METROLOG_PICO;
                    }
                    else
                    {
                        maska = Constants.t_MASKA1_METROLOG_ELCOR3;
                        maska <<= 32;
                        maska |= Constants.t_MASKA_METROLOG;
                    }
                }
            }
            // 0x40000 is bit 18 of the low half.
            if (!OwnerTreeStructure.SystemData.Umi_ELCOR3 && OwnerTreeStructure.SystemData.Bit0_InterniModem) { maska |= 0x40000; }
            MaskaStatusu0 |= (UInt32)(maska & 0xFFFFFFFF);
            MaskaStatusu1 |= (UInt32)(maska >> 32);
            foreach (var kvp in Errors[Enums.DIAGNOSTIC_STATUS.Status])
            {
                // Example: if maska has bit 18 set, the entry with PoradiBitu 18 gets Enable =
                // false and is forced to Stav = true. An entry whose bit is clear gets Enable =
                // true.
                kvp.Value.Enable = ((long)maska & ((long)1 << kvp.Value.PoradiBitu)) == 0;
                if (!kvp.Value.Enable) { kvp.Value.Stav = true; }
            }
            foreach (var kvp in Warnings[Enums.DIAGNOSTIC_STATUS.Status])
            {
                kvp.Value.Enable = ((long)maska & ((long)1 << kvp.Value.PoradiBitu)) == 0;
                if (!kvp.Value.Enable) { kvp.Value.Stav = true; }
            }
            // Corrections
            if (OwnerTreeStructure?.ConstParam.UmiUltraLite ?? false)
            {
                if (OwnerTreeStructure?.ConstParam.Umi_Modem_Napajen_z_Bat_Pristroje ?? false)
                {
                    // 0xFFFFFFFF ^ 0x48000 clears bits 15 and 18 in the low half of all three
                    // masks. Because this runs after the OR above, it also removes bit 18 if the
                    // modem line set it.
                    MaskaStatusu0 &= (UInt32)(0xFFFFFFFF ^ 0x48000);
                    MaskaAlarm0 &= (UInt32)(0xFFFFFFFF ^ 0x48000);
                    MaskaVolat0 &= (UInt32)(0xFFFFFFFF ^ 0x48000);
                }
            }
        }

        /// <summary>
        /// Rebuilds all three types. Status comes first, which also applies SetEnables when an
        /// owner exists.
        /// </summary>
        public void RebuildState(bool jednoKanal)
        {
            RebuildState(Enums.DIAGNOSTIC_STATUS.Status, jednoKanal);
            RebuildState(Enums.DIAGNOSTIC_STATUS.Alarm, jednoKanal);
            RebuildState(Enums.DIAGNOSTIC_STATUS.Call, jednoKanal);
        }

        /// <summary>
        /// Nothing changes if either the error entry or the warning entry for this bit is disabled.
        /// Otherwise both entries and the matching mask half are updated. For example, poradiBitu
        /// 35 sets or clears bit 3 of Maska…1. Errors[status_type] must already exist, or the
        /// lookup throws.
        /// </summary>
        public void SetStav(Enums.DIAGNOSTIC_STATUS status_type, int poradiBitu, bool state)
        {
            if (Errors[status_type].ContainsKey(poradiBitu) && !Errors[status_type][poradiBitu].Enable) { return; }
            if (Warnings[status_type].ContainsKey(poradiBitu) && !Warnings[status_type][poradiBitu].Enable) { return; }
            if (Errors[status_type].ContainsKey(poradiBitu)) { Errors[status_type][poradiBitu].Stav = state; }
            if (Warnings[status_type].ContainsKey(poradiBitu)) { Warnings[status_type][poradiBitu].Stav = state; }
            if (poradiBitu < 32)
            {
                switch (status_type)
                {
                    case Enums.DIAGNOSTIC_STATUS.Status: MaskaStatusu0 = EntityFabric.SetBool(MaskaStatusu0, (UInt32)1 << poradiBitu, state); break;
                    case Enums.DIAGNOSTIC_STATUS.Alarm: MaskaAlarm0 = EntityFabric.SetBool(MaskaAlarm0, (UInt32)1 << poradiBitu, state); break;
                    case Enums.DIAGNOSTIC_STATUS.Call: MaskaVolat0 = EntityFabric.SetBool(MaskaVolat0, (UInt32)1 << poradiBitu, state); break;
                }
            }
            else
            {
                switch (status_type)
                {
                    case Enums.DIAGNOSTIC_STATUS.Status: MaskaStatusu1 = EntityFabric.SetBool(MaskaStatusu1, (UInt32)1 << (poradiBitu - 32), state); break;
                    case Enums.DIAGNOSTIC_STATUS.Alarm: MaskaAlarm1 = EntityFabric.SetBool(MaskaAlarm1, (UInt32)1 << (poradiBitu - 32), state); break;
                    case Enums.DIAGNOSTIC_STATUS.Call: MaskaVolat1 = EntityFabric.SetBool(MaskaVolat1, (UInt32)1 << (poradiBitu - 32), state); break;
                }
            }
        }

        /// <summary>
        /// Names are looked up only in the Status dictionaries, whatever status_type is. The bit
        /// index found there is then applied to the requested type, and every entry with a matching
        /// name is updated.
        /// </summary>
        public void SetStav(Enums.DIAGNOSTIC_STATUS status_type, string Nazev, bool state)
        {
            foreach (var kvp in Errors[Enums.DIAGNOSTIC_STATUS.Status]) { if (kvp.Value.Nazev == Nazev) { SetStav(status_type, kvp.Value.PoradiBitu, state); } }
            foreach (var kvp in Warnings[Enums.DIAGNOSTIC_STATUS.Status]) { if (kvp.Value.Nazev == Nazev) { SetStav(status_type, kvp.Value.PoradiBitu, state); } }
        }

        public UInt64 GetValue(BinaryReader reader)
        {
            return GetValueRaw(reader);
        }

        public UInt64 GetValueRaw(BinaryReader reader)
        {
            // ELCOR3 devices read 8 bytes. Other devices read 3 bytes: a little-endian ushort plus
            // one byte as bits 16 to 23. For example, bytes 34 12 05 give 0x1234 + 0x050000 =
            // 0x051234.
            if (OwnerTreeStructure.SystemData.Umi_ELCOR3) { return reader.ReadUInt64(); }
            return (UInt32)(reader.ReadUInt16() + (reader.ReadByte() << 16));
        }
        #endregion CORE
        #region SERIALIZATION
        /// <summary>
        /// Fields are read in this order: base part, Rezerva, AkcePriZmene, both addresses, the six
        /// mask halves, then Oznaceni. RebuildState(false) then rebuilds both dictionaries from the
        /// masks. Because SetEnables may OR forced bits into the status masks, those masks can
        /// differ from the bytes that were read.
        /// </summary>
        public override long Deserialize(MemoryStream memStream)
        {
            var memRead = new BinaryReader(memStream);
            Align();
            base.Deserialize(memStream);
            Rezerva = memRead.ReadUInt16();
            AkcePriZmene = memRead.ReadByte();
            AdresaDatVelicinyBin1.Deserialize(memStream);
            AdresaDatVelicinyBin2.Deserialize(memStream);
            MaskaStatusu0 = memRead.ReadUInt32();
            MaskaStatusu1 = memRead.ReadUInt32();
            MaskaAlarm0 = memRead.ReadUInt32();
            MaskaAlarm1 = memRead.ReadUInt32();
            MaskaVolat0 = memRead.ReadUInt32();
            MaskaVolat1 = memRead.ReadUInt32();
            OznaceniRaw = memRead.ReadBytes(OznaceniRaw.Length);
            RebuildState(false);
            return (memStream.Position);
        }

        /// <summary>
        /// Mirrors the Deserialize order exactly, then calls ZapisDelku once all fields are
        /// written.
        /// </summary>
        public override MemoryStream Serialize(MemoryStream memStream)
        {
            var memWrite = new BinaryWriter(memStream);
            Align();
            base.Serialize(memStream);
            memWrite.Write(Rezerva);
            memWrite.Write(AkcePriZmene);
            AdresaDatVelicinyBin1.Serialize(memStream);
            AdresaDatVelicinyBin2.Serialize(memStream);
            memWrite.Write(MaskaStatusu0);
            memWrite.Write(MaskaStatusu1);
            memWrite.Write(MaskaAlarm0);
            memWrite.Write(MaskaAlarm1);
            memWrite.Write(MaskaVolat0);
            memWrite.Write(MaskaVolat1);
            memWrite.Write(OznaceniRaw);
            ZapisDelku(memStream, 0);
            return memStream;
        }
        #endregion SERIALIZATION
    }
    #endregion DIAGNOSTIKA 0xE50B
}
