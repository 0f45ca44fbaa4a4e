/*
 * Keeps three 64-bit masks (status, alarm, call), each split into low and high 32-bit properties,
 * and turns them into per-category dictionaries of error and warning bit descriptors. RebuildState
 * fills those dictionaries from a StatusWord and sets each descriptor's Stav from the category
 * mask. For the Status category it then calls SetEnables, which ORs in forced bits that depend on
 * the device and locks their descriptors. SetStav changes one bit in both the descriptors and the
 * mask. It needs RebuildState to have run for that category first. Deserialize reads the masks and
 * then rebuilds all three categories.
 */
namespace Obvivo.Comms.Core.DataFabric
{
    using System.Collections.Generic;
    using System.Diagnostics;
    using System.IO;
    using System.Xml.Serialization;

    public partial class PARAM
    {
        public partial class DIAGNOSTIKADATA : VELICINADATA
        {
            /// <summary>
            /// Keyed by category and then by bit position (PoradiBitu). Only RebuildState creates
            /// and fills these entries, and XML serialization skips them.
            /// </summary>
            [XmlIgnore]
            public Dictionary<Enums.DIAGNOSTIC_STATUS, Dictionary<int, INFORMACEBITUSTATUSU>> Errors = new Dictionary<Enums.DIAGNOSTIC_STATUS, Dictionary<int, INFORMACEBITUSTATUSU>>();

            [XmlIgnore]
            public Dictionary<Enums.DIAGNOSTIC_STATUS, Dictionary<int, INFORMACEBITUSTATUSU>> Warnings = new Dictionary<Enums.DIAGNOSTIC_STATUS, Dictionary<int, INFORMACEBITUSTATUSU>>();

            /// <summary>
            /// Binary length of this record, 73 unless it is set internally.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            private ushort _delka = 73;

            /// <summary>
            /// Bits 0–31 of the status mask. MaskaStatusu1 holds bits 32–63, and the alarm and call
            /// pairs are split the same way.
            /// </summary>
            public uint MaskaStatusu0
            {
                get
                {
                    uint mask_u = dje_zCMVLX8PPGQQU9VJYVSFP3TENDJFVVRP52GN5X7WU_ejd;
                    return mask_u;
                }
                set
                {
                    dje_zCMVLX8PPGQQU9VJYVSFP3TENDJFVVRP52GN5X7WU_ejd = value;
                }
            }

            public uint MaskaStatusu1
            {
                get
                {
                    uint mask_u = dje_zCKQSBKFSMUDLPZ9HLNGJC4SCC5XVHTMMFA63CZL3_ejd;
                    return mask_u;
                }
                set
                {
                    dje_zCKQSBKFSMUDLPZ9HLNGJC4SCC5XVHTMMFA63CZL3_ejd = value;
                }
            }

            public uint MaskaAlarm0
            {
                get
                {
                    uint mask_u = dje_z3LMC3FGZM8J6NZ3X33UW6MHSB4LW3RCU8Q_ejd;
                    return mask_u;
                }
                set
                {
                    dje_z3LMC3FGZM8J6NZ3X33UW6MHSB4LW3RCU8Q_ejd = value;
                }
            }

            public uint MaskaAlarm1
            {
                get
                {
                    uint mask_u = dje_zAXKG72SP2JSCDRQ5YPECJZL7DADHWSAGZ3_ejd;
                    return mask_u;
                }
                set
                {
                    dje_zAXKG72SP2JSCDRQ5YPECJZL7DADHWSAGZ3_ejd = value;
                }
            }

            public uint MaskaVolat0
            {
                get
                {
                    uint mask_u = dje_z2R5KC7FGU78SWZRV4AKC4SVRV4NKRCJ7JZ_ejd;
                    return mask_u;
                }
                set
                {
                    dje_z2R5KC7FGU78SWZRV4AKC4SVRV4NKRCJ7JZ_ejd = value;
                }
            }

            public uint MaskaVolat1
            {
                get
                {
                    uint mask_u = dje_zLBTRDQXGYJCQQBC2EBKN2BYZ4TLSENS44X_ejd;
                    return mask_u;
                }
                set
                {
                    dje_zLBTRDQXGYJCQQBC2EBKN2BYZ4TLSENS44X_ejd = value;
                }
            }

            /// <summary>
            /// These four flags share the AkcePriZmene byte through the distinct masks 64, 2, 4 and
            /// 128.
            /// </summary>
            public bool Bit_ArchivOH
            {
                get
                {
                    bool flag_u = EntityFabric.GetBool(AkcePriZmene, 64);
                    return flag_u;
                }
                set
                {
                    AkcePriZmene = EntityFabric.SetBool(AkcePriZmene, 64, value);
                }
            }

            public bool Bit_Alarm
            {
                get
                {
                    bool flag_u = EntityFabric.GetBool(AkcePriZmene, 2);
                    return flag_u;
                }
                set
                {
                    AkcePriZmene = EntityFabric.SetBool(AkcePriZmene, 2, value);
                }
            }

            public bool Bit_Volat
            {
                get
                {
                    bool flag_u = EntityFabric.GetBool(AkcePriZmene, 4);
                    return flag_u;
                }
                set
                {
                    AkcePriZmene = EntityFabric.SetBool(AkcePriZmene, 4, value);
                }
            }

            public bool Bit_ArchivObeDiagnostiky
            {
                get
                {
                    bool flag_u = EntityFabric.GetBool(AkcePriZmene, 128);
                    return flag_u;
                }
                set
                {
                    AkcePriZmene = EntityFabric.SetBool(AkcePriZmene, 128, value);
                }
            }

            [XmlIgnore]
            public override ushort Delka
            {
                get
                {
                    ushort delka_u = _delka;
                    return delka_u;
                }
                internal set
                {
                    _delka = value;
                }
            }

            public DIAGNOSTIKADATA()
            {
            }

            /// <summary>
            /// After the base constructor runs, both address objects are pointed back at this
            /// instance through RebuildParent.
            /// </summary>
            public DIAGNOSTIKADATA(MemoryStream memStream, OBJEKTDATA parent, TreeStructure treeStructure) : base(memStream, parent, treeStructure)
            {
                AdresaDatVelicinyBin1.RebuildParent(this);
                AdresaDatVelicinyBin2.RebuildParent(this);
            }

            /// <summary>
            /// This and the next three overrides forward to both address objects, always Bin1 first
            /// and then Bin2.
            /// </summary>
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
            /// Display names are reassigned on every call. The new list holds references to the
            /// same two objects, not copies.
            /// </summary>
            public override List<ADRESATYPCISLO> AdresaDatList()
            {
                AdresaDatVelicinyBin1.Meno = StringResources.Get(2040543371);
                AdresaDatVelicinyBin2.Meno = StringResources.Get(2040543335);
                var list = new List<ADRESATYPCISLO>
                {
                    AdresaDatVelicinyBin1,
                    AdresaDatVelicinyBin2
                };
                return list;
            }

            /// <summary>
            /// Replaces the error and warning descriptors of one category with fresh ones from a
            /// new StatusWord. Each descriptor's Stav is taken from the category's 64-bit mask.
            /// </summary>
            public void RebuildState(Enums.DIAGNOSTIC_STATUS status_type, bool jednoKanal)
            {
                // ConstParam is passed as null when there is no owner tree.
                var statusWord = new StatusWord(Enums.TYPDIAGNOSTIKY.ACTUALVALUE, OwnerTreeStructure?.ConstParam);
                // Every bit of the word is set to one; descriptor state below comes from the
                // category mask, not from these values.
                statusWord.w32_0 = uint.MaxValue;
                statusWord.w32_1 = uint.MaxValue;
                // For a single-channel device, OdstranDruhyKanal is called before the word's
                // descriptors are read.
                var b2 = jednoKanal;
                if (b2)
                {
                    statusWord.OdstranDruhyKanal();
                }

                // The mask stays 0 for any other category, which leaves every Stav false. Example:
                // MaskaStatusu1 = 0x1 and MaskaStatusu0 = 0x8 give 0x0000000100000008, so bits 3
                // and 32 are set.
                ulong mask_value = 0;
                switch (status_type)
                {
                    case Enums.DIAGNOSTIC_STATUS.Status:
                        mask_value = ((ulong)MaskaStatusu1 << 32) + MaskaStatusu0;
                        break;
                    case Enums.DIAGNOSTIC_STATUS.Alarm:
                        mask_value = ((ulong)MaskaAlarm1 << 32) + MaskaAlarm0;
                        break;
                    case Enums.DIAGNOSTIC_STATUS.Call:
                        mask_value = ((ulong)MaskaVolat1 << 32) + MaskaVolat0;
                        break;
                }

                // The inner dictionary is created on first use, so the indexing below and in
                // SetStav finds the key.
                var x4 = !Errors.ContainsKey(status_type);
                if (x4)
                {
                    Errors.Add(status_type, new Dictionary<int, INFORMACEBITUSTATUSU>());
                }

                var x5 = !Warnings.ContainsKey(status_type);
                if (x5)
                {
                    Warnings.Add(status_type, new Dictionary<int, INFORMACEBITUSTATUSU>());
                }

                // Clearing drops the descriptors from an earlier rebuild; the entries become the
                // new objects from this StatusWord.
                Errors[status_type].Clear();
                Warnings[status_type].Clear();
                foreach (INFORMACEBITUSTATUSU item2 in statusWord.errors)
                {
                    // A 64-bit shift lets positions 32–63 test the high half. For example,
                    // PoradiBitu 33 tests 0x200000000, which is bit 1 of the high word.
                    item2.Stav = (mask_value & (1uL << item2.PoradiBitu)) != 0;
                    // Assigning through the indexer means two descriptors with the same bit
                    // position leave only the later one.
                    Errors[status_type][item2.PoradiBitu] = item2;
                }

                foreach (INFORMACEBITUSTATUSU item3 in statusWord.warnings)
                {
                    item3.Stav = (mask_value & (1uL << item3.PoradiBitu)) != 0;
                    Warnings[status_type][item3.PoradiBitu] = item3;
                }

                // SetEnables reads OwnerTreeStructure without null checks, so it runs only when an
                // owner exists, and only for Status.
                var x6 = status_type == Enums.DIAGNOSTIC_STATUS.Status && OwnerTreeStructure != null;
                if (x6)
                {
                    SetEnables();
                }
            }

            /// <summary>
            /// Builds a 64-bit mask of forced bits from device attributes and ORs it into the
            /// status mask. Status descriptors for those bits get Enable false and Stav true.
            /// Errors[Status] and Warnings[Status] must already exist, which RebuildState for
            /// Status ensures before calling this.
            /// </summary>
            public void SetEnables()
            {
                var num = 0uL;
                // The mask remains 0 for devices that are not metrological; only the modem bit
                // below can then be added.
                var x = OwnerTreeStructure.SystemData.Attrib.MetrologickyPristroj;
                if (x)
                {
                    var x2 = OwnerTreeStructure.SystemData.Umi_ELCOR3;
                    if (x2)
                    {
                        // ELCOR3-capable devices choose between the PICO3 and ELCOR3 constant
                        // pairs according to the system type.
                        var x3 = Enums.In<Enums.TYP>(OwnerTreeStructure.SystemData.Typ, Enums.TYP.SYSTEMPICOELCOR3, Enums.TYP.SYSTEMULTRAPICOELCOR3);
                        if (x3)
                        {
                            num = ((ulong)Constants.t_MASKA1_METROLOG_PICO3 << 32) + Constants.t_MASKA_METROLOG_PICO3;
                        }
                        else
                        {
                            num = ((ulong)Constants.t_MASKA1_METROLOG_ELCOR3 << 32) + Constants.t_MASKA_METROLOG_ELCOR3;
                        }
                    }
                    else
                    {
                        var x4 = Enums.In<Enums.TYP>(OwnerTreeStructure.SystemData.Typ, Enums.TYP.SYSTEMPICOELCOR, Enums.TYP.SYSTEMPICODATCOM);
                        if (x4)
                        {
                            num = ((ulong)Constants.t_MASKA1_METROLOG_ELCOR3 << 32) + Constants.t_MASKA_METROLOG_PICO;
                        }
                        else
                        {
                            num = ((ulong)Constants.t_MASKA1_METROLOG_ELCOR3 << 32) + Constants.t_MASKA_METROLOG;
                        }
                    }
                }

                // Adds bit 18 (0x40000) when the device is not ELCOR3-capable but has an internal
                // modem.
                var x5 = !OwnerTreeStructure.SystemData.Umi_ELCOR3 && OwnerTreeStructure.SystemData.Bit0_InterniModem;
                if (x5)
                {
                    num |= 0x40000uL;
                }

                // OR keeps every bit already set: the low 32 bits go to MaskaStatusu0 and the high
                // 32 bits to MaskaStatusu1.
                MaskaStatusu0 |= (uint)(num & 0xFFFFFFFFu);
                MaskaStatusu1 |= (uint)(num >> 32);
                foreach (KeyValuePair<int, INFORMACEBITUSTATUSU> item in Errors[Enums.DIAGNOSTIC_STATUS.Status])
                {
                    // A descriptor whose bit is forced cannot be changed through SetStav. For
                    // example, with bit 18 in num, the descriptor at position 18 gets Enable false
                    // and Stav true.
                    item.Value.Enable = (num & (1uL << item.Value.PoradiBitu)) == 0;
                    var x6 = !item.Value.Enable;
                    if (x6)
                    {
                        item.Value.Stav = true;
                    }
                }

                foreach (KeyValuePair<int, INFORMACEBITUSTATUSU> item2 in Warnings[Enums.DIAGNOSTIC_STATUS.Status])
                {
                    item2.Value.Enable = (num & (1uL << item2.Value.PoradiBitu)) == 0;
                    var x7 = !item2.Value.Enable;
                    if (x7)
                    {
                        item2.Value.Stav = true;
                    }
                }

                bool x9;
                // True only when an owner exists and both UltraLite and
                // Umi_Modem_Napajen_z_Bat_Pristroje are set.
                if (OwnerTreeStructure?.ConstParam.UmiUltraLite ?? false)
                {
                    var ownerTreeStructure = OwnerTreeStructure;
                    bool x8;
                    if (ownerTreeStructure == null)
                    {
                        x8 = false;
                    }
                    else
                    {
                        x8 = ownerTreeStructure.ConstParam.Umi_Modem_Napajen_z_Bat_Pristroje;
                    }

                    x9 = x8;
                }
                else
                {
                    x9 = false;
                }

                var x10 = x9;
                if (x10)
                {
                    // 0xFFFB7FFF clears bits 15 (0x8000) and 18 (0x40000) in the low words of all
                    // three masks. This step changes only the masks; descriptor Enable and Stav
                    // values set above stay as they are.
                    MaskaStatusu0 &= 0xFFFB7FFFu;
                    MaskaAlarm0 &= 0xFFFB7FFFu;
                    MaskaVolat0 &= 0xFFFB7FFFu;
                }
            }

            /// <summary>
            /// Status is rebuilt first, so any alarm and call mask bits that SetEnables clears are
            /// already gone before those categories are rebuilt.
            /// </summary>
            public void RebuildState(bool jednoKanal)
            {
                RebuildState(Enums.DIAGNOSTIC_STATUS.Status, jednoKanal);
                RebuildState(Enums.DIAGNOSTIC_STATUS.Alarm, jednoKanal);
                RebuildState(Enums.DIAGNOSTIC_STATUS.Call, jednoKanal);
            }

            /// <summary>
            /// Sets or clears one bit in a category's descriptors and mask. If the bit belongs to a
            /// disabled descriptor in either list, nothing changes. A bit position with no
            /// descriptor still updates the mask. The indexing throws if RebuildState has not
            /// created this category.
            /// </summary>
            public void SetStav(Enums.DIAGNOSTIC_STATUS status_type, int poradiBitu, bool state)
            {
                var x = Errors[status_type].ContainsKey(poradiBitu) && !Errors[status_type][poradiBitu].Enable || Warnings[status_type].ContainsKey(poradiBitu) && !Warnings[status_type][poradiBitu].Enable;
                if (x)
                {
                }
                else
                {
                    var x2 = Errors[status_type].ContainsKey(poradiBitu);
                    if (x2)
                    {
                        Errors[status_type][poradiBitu].Stav = state;
                    }

                    var x3 = Warnings[status_type].ContainsKey(poradiBitu);
                    if (x3)
                    {
                        Warnings[status_type][poradiBitu].Stav = state;
                    }

                    // Subtraction binds tighter than shift, so the high branch shifts by
                    // poradiBitu - 32. For example, position 40 for Alarm sets bit 8 (0x100) of
                    // MaskaAlarm1.
                    var x4 = poradiBitu < 32;
                    if (x4)
                    {
                        switch (status_type)
                        {
                            case Enums.DIAGNOSTIC_STATUS.Status:
                                MaskaStatusu0 = EntityFabric.SetBool(MaskaStatusu0, 1u << poradiBitu, state);
                                break;
                            case Enums.DIAGNOSTIC_STATUS.Alarm:
                                MaskaAlarm0 = EntityFabric.SetBool(MaskaAlarm0, 1u << poradiBitu, state);
                                break;
                            case Enums.DIAGNOSTIC_STATUS.Call:
                                MaskaVolat0 = EntityFabric.SetBool(MaskaVolat0, 1u << poradiBitu, state);
                                break;
                        }
                    }
                    else
                    {
                        switch (status_type)
                        {
                            case Enums.DIAGNOSTIC_STATUS.Status:
                                MaskaStatusu1 = EntityFabric.SetBool(MaskaStatusu1, 1u << poradiBitu - 32, state);
                                break;
                            case Enums.DIAGNOSTIC_STATUS.Alarm:
                                MaskaAlarm1 = EntityFabric.SetBool(MaskaAlarm1, 1u << poradiBitu - 32, state);
                                break;
                            case Enums.DIAGNOSTIC_STATUS.Call:
                                MaskaVolat1 = EntityFabric.SetBool(MaskaVolat1, 1u << poradiBitu - 32, state);
                                break;
                        }
                    }
                }
            }

            /// <summary>
            /// Names are always looked up in the Status descriptors, whatever status_type is. Each
            /// matching bit position is then applied to status_type, once for every match in either
            /// list.
            /// </summary>
            public void SetStav(Enums.DIAGNOSTIC_STATUS status_type, string Nazev, bool state)
            {
                foreach (KeyValuePair<int, INFORMACEBITUSTATUSU> item in Errors[Enums.DIAGNOSTIC_STATUS.Status])
                {
                    var x = item.Value.Nazev == Nazev;
                    if (x)
                    {
                        SetStav(status_type, item.Value.PoradiBitu, state);
                    }
                }

                foreach (KeyValuePair<int, INFORMACEBITUSTATUSU> item2 in Warnings[Enums.DIAGNOSTIC_STATUS.Status])
                {
                    var x2 = item2.Value.Nazev == Nazev;
                    if (x2)
                    {
                        SetStav(status_type, item2.Value.PoradiBitu, state);
                    }
                }
            }

            /// <summary>
            /// Returns the raw value unchanged.
            /// </summary>
            public ulong GetValue(BinaryReader reader)
            {
                var u64_value = GetValueRaw(reader);
                return u64_value;
            }

            /// <summary>
            /// Format depends on the device. ELCOR3-capable devices store 8 little-endian bytes.
            /// Other devices store 3 bytes: a UInt16 and then a byte for bits 16–23. For example,
            /// bytes 34 12 05 give 0x1234 + 0x050000 = 0x051234. OwnerTreeStructure must not be
            /// null.
            /// </summary>
            public ulong GetValueRaw(BinaryReader reader)
            {
                var b2 = OwnerTreeStructure.SystemData.Umi_ELCOR3;
                ulong u64_value;
                if (b2)
                {
                    u64_value = reader.ReadUInt64();
                }
                else
                {
                    u64_value = (uint)reader.ReadUInt16();
                    u64_value += (uint)(reader.ReadByte() << 16);
                }

                return u64_value;
            }

            /// <summary>
            /// The read order here is the binary layout, and Serialize must follow it exactly.
            /// Rebuilding at the end may OR forced bits into the masks just read, so writing the
            /// record back can give different bytes.
            /// </summary>
            public override long Deserialize(MemoryStream memStream)
            {
                var binaryReader = new BinaryReader(memStream);
                Align();
                base.Deserialize(memStream);
                Rezerva = binaryReader.ReadUInt16();
                AkcePriZmene = binaryReader.ReadByte();
                AdresaDatVelicinyBin1.Deserialize(memStream);
                AdresaDatVelicinyBin2.Deserialize(memStream);
                MaskaStatusu0 = binaryReader.ReadUInt32();
                MaskaStatusu1 = binaryReader.ReadUInt32();
                MaskaAlarm0 = binaryReader.ReadUInt32();
                MaskaAlarm1 = binaryReader.ReadUInt32();
                MaskaVolat0 = binaryReader.ReadUInt32();
                MaskaVolat1 = binaryReader.ReadUInt32();
                // The length of the existing array sets how many bytes are read. If the stream
                // ends early, ReadBytes returns a shorter array.
                OznaceniRaw = binaryReader.ReadBytes(OznaceniRaw.Length);
                // The rebuild always treats the device as two-channel here.
                RebuildState(false);
                var position = memStream.Position;
                return position;
            }

            /// <summary>
            /// Writes the fields in the same order Deserialize reads them, and the masks are
            /// written as they stand after any OR from SetEnables.
            /// </summary>
            public override MemoryStream Serialize(MemoryStream memStream)
            {
                var binaryWriter = new BinaryWriter(memStream);
                Align();
                base.Serialize(memStream);
                binaryWriter.Write(Rezerva);
                binaryWriter.Write(AkcePriZmene);
                AdresaDatVelicinyBin1.Serialize(memStream);
                AdresaDatVelicinyBin2.Serialize(memStream);
                binaryWriter.Write(MaskaStatusu0);
                binaryWriter.Write(MaskaStatusu1);
                binaryWriter.Write(MaskaAlarm0);
                binaryWriter.Write(MaskaAlarm1);
                binaryWriter.Write(MaskaVolat0);
                binaryWriter.Write(MaskaVolat1);
                binaryWriter.Write(OznaceniRaw);
                ZapisDelku(memStream, 0);
                return memStream;
            }
        }
    }
}
