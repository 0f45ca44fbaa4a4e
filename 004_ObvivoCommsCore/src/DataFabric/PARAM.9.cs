/*
 * Reads and writes fixed-layout binary parameter records for several device and communication
 * objects nested in PARAM. Each Deserialize or Serialize uses a BinaryReader or BinaryWriter on
 * the caller's MemoryStream and handles fields in one fixed order, so the two methods of a class
 * must stay in step field for field. Where a class has Align, it runs first: it replaces null
 * arrays and references and sets each buffer to its wire length, and ReadBytes then takes that
 * length as its byte count. The DLMS lock-setup time is stored as raw seconds with one
 * daylight-saving hour removed, and DST flags set from the owner's region choose whether that hour
 * is removed or added back.
 */
using KeyManager;
using System;
using System.Diagnostics;
using System.IO;
using System.Text;
using System.Xml.Serialization;
using Obvivo.Comms.Core.DataFabric;


namespace Obvivo.Comms.Core.DataFabric
{
    public partial class PARAM
    {
        public partial class DLMSSERVERDATA : OBJEKTCISLODATA
        {
            /// <summary>
            /// Value type holding the association-lock settings. Because scheduled_time is a
            /// reference, every copy of this struct points at the same DATETIMEFabric object, so
            /// changing its flags through one copy changes them for all copies.
            /// </summary>
            public struct T_IM_assocLockSetup
            {
                public byte permission;

                public DATETIMEFabric scheduled_time;

                public uint preset_duration_s;

                /// <summary>
                /// Wire form of scheduled_time as a uint. It reads and writes through
                /// scheduled_time, so that reference must not be null (Align creates it).
                /// </summary>
                public uint scheduled_timeRaw
                {
                    get
                    {
                        // Example: if PelmelioUnixTime gives 1,000,000 and isSummerDST is set, the
                        // result is 996,400. In winter, or with the flag clear, it stays
                        // 1,000,000.
                        uint result = scheduled_time.PelmelioUnixTime(true);
                        // The result > 3600 test stops the uint subtraction from wrapping for
                        // values of one hour or less. Such values are returned unchanged.
                        if (scheduled_time.isSummerDST && result > 3600)
                        {
                            result -= 3600u;
                        }
                        return result;
                    }
                    set
                    {
                        // This is the inverse of the getter. The raw value is taken as standard
                        // time, and one hour is added back when DST is active and the resulting
                        // local time falls in daylight saving. isActiveDST is copied from the
                        // current scheduled_time, so that value must be non-null and its flags
                        // must be set before this setter runs.
                        DATETIMEFabric val = new DATETIMEFabric(value);
                        val.isActiveDST = scheduled_time.isActiveDST;
                        if (val.isActiveDST && val.GetDateTime().IsDaylightSavingTime())
                        {
                            // Example: raw 996,400 with DST active and a summer date becomes
                            // 1,000,000. The getter turns that back into 996,400.
                            val = val.AddSeconds(3600.0);
                            // Both flags are set on the value returned by AddSeconds, so the
                            // stored object carries them whether or not AddSeconds copies them.
                            val.isActiveDST = true;
                            val.isSummerDST = true;
                        }
                        scheduled_time = val;
                    }
                }

                public override string ToString()
                {
                    // A null scheduled_time prints as an empty string because of the
                    // null-conditional call.
                    return "permission=" + permission + ", scheduled_time=" + scheduled_time?.ToString() + ", preset_duration_s=" + preset_duration_s;
                }
            }

            /// <summary>
            /// Five bytes on the wire: high_threshold as a little-endian uint32, then low_threshold
            /// as one byte.
            /// </summary>
            public struct T_frameCounterThresholds
            {
                public uint high_threshold;

                public byte low_threshold;

                public override string ToString()
                {
                    string str = "high_threshold=" + high_threshold + ", low_threshold=" + low_threshold;
                    return str;
                }
            }

            /// <summary>
            /// One of the four push-setup entries. Each takes six bytes on the wire: two ushorts,
            /// the retry count and one mask byte.
            /// </summary>
            public struct T_pushSetupData
            {
                public ushort repetitionDelay;

                public ushort startDelay;

                public byte numberOfRetries;

                /// <summary>
                /// After Align this array holds exactly one byte. Every Bit_ property indexes
                /// element 0, so a null or empty array makes them throw.
                /// </summary>
                public byte[] pushListAllMask;

                /// <summary>
                /// Reads bit 0x80 of the mask byte. The following properties use 0x40, 0x20, 0x10,
                /// 0x08 and 0x04 in turn. Values 0x02 and 0x01 have no property.
                /// </summary>
                public bool Bit_CF51
                {
                    get
                    {
                        return EntityFabric.GetBool(pushListAllMask[0], 128);
                    }
                    // The struct holds the array by reference, so this setter writes into an array
                    // that every copy of the entry shares, even when it is called on a copy.
                    set
                    {
                        byte[] array = pushListAllMask;
                        int num = 0;
                        byte mask = pushListAllMask[0];
                        byte b = 128;
                        bool value2 = value;
                        array[num] = EntityFabric.SetBool(mask, b, value2);
                    }
                }

                /// <summary>
                /// Same pattern as Bit_CF51, with mask 64. Only the mask constant differs from one
                /// bit property to the next.
                /// </summary>
                public bool Bit_CF61
                {
                    get
                    {
                        return EntityFabric.GetBool(pushListAllMask[0], 64);
                    }
                    set
                    {
                        byte[] array = pushListAllMask;
                        int num = 0;
                        byte mask = pushListAllMask[0];
                        byte b = 64;
                        bool value2 = value;
                        array[num] = EntityFabric.SetBool(mask, b, value2);
                    }
                }

                public bool Bit_CF62
                {
                    get
                    {
                        return EntityFabric.GetBool(pushListAllMask[0], 32);
                    }
                    set
                    {
                        byte[] array = pushListAllMask;
                        int num = 0;
                        byte mask = pushListAllMask[0];
                        byte b = 32;
                        bool value2 = value;
                        array[num] = EntityFabric.SetBool(mask, b, value2);
                    }
                }

                public bool Bit_CF63
                {
                    get
                    {
                        return EntityFabric.GetBool(pushListAllMask[0], 16);
                    }
                    set
                    {
                        byte[] array = pushListAllMask;
                        int num = 0;
                        byte mask = pushListAllMask[0];
                        byte b = 16;
                        bool value2 = value;
                        array[num] = EntityFabric.SetBool(mask, b, value2);
                    }
                }

                public bool Bit_CF64
                {
                    get
                    {
                        return EntityFabric.GetBool(pushListAllMask[0], 8);
                    }
                    set
                    {
                        byte[] array = pushListAllMask;
                        int num = 0;
                        byte mask = pushListAllMask[0];
                        byte b = 8;
                        bool value2 = value;
                        array[num] = EntityFabric.SetBool(mask, b, value2);
                    }
                }

                public bool Bit_CF65
                {
                    get
                    {
                        return EntityFabric.GetBool(pushListAllMask[0], 4);
                    }
                    set
                    {
                        byte[] array = pushListAllMask;
                        int num = 0;
                        byte mask = pushListAllMask[0];
                        byte b = 4;
                        bool value2 = value;
                        array[num] = EntityFabric.SetBool(mask, b, value2);
                    }
                }

                /// <summary>
                /// Builds the text through the bit properties, so it needs the one-byte mask that
                /// Align guarantees.
                /// </summary>
                public override string ToString()
                {
                    string result = "repetitionDelay=" + repetitionDelay + ", startDelay=" + startDelay + ", numberOfRetries=" + numberOfRetries + ", Bit_CF51=" + Bit_CF51 + ", Bit_CF61=" + Bit_CF61 + ", Bit_CF62=" + Bit_CF62 + ", Bit_CF63=" + Bit_CF63 + ", Bit_CF64=" + Bit_CF64 + ", Bit_CF65=" + Bit_CF65;
                    return result;
                }
            }

            /// <summary>
            /// Lists the control byte, the two thresholds and the two structs, which render through
            /// their own ToString overrides. pushSetupData is not included.
            /// </summary>
            public override string ToString()
            {
                string str = "" + "BitControl=" + BitControl + "orphanedThreshold=" + orphanedThreshold + "nonDLMS_deviation=" + nonDLMS_deviation + "IM_assocLockSetup=" + IM_assocLockSetup + "frameCounterThresholds=" + frameCounterThresholds;
                return str;
            }

            /// <summary>
            /// Puts the nested data into the shape the wire layout expects. Example: a 6-entry
            /// array is cut to 4. A 2-entry array is padded with two default entries whose null
            /// masks are then given one byte each.
            /// </summary>
            public void Align()
            {
                if (pushSetupData == null)
                {
                    pushSetupData = new T_pushSetupData[4];
                }
                // Must run before any code touches the DST flags or scheduled_timeRaw, because
                // they dereference scheduled_time.
                if (IM_assocLockSetup.scheduled_time == null)
                {
                    IM_assocLockSetup.scheduled_time = new DATETIMEFabric();
                }
                Array.Resize(ref pushSetupData, 4);
                for (int i = 0; i < pushSetupData.Length; i++)
                {
                    if (pushSetupData[i].pushListAllMask == null)
                    {
                        pushSetupData[i].pushListAllMask = new byte[1];
                    }
                    Array.Resize(ref pushSetupData[i].pushListAllMask, 1);
                }
            }

            /// <summary>
            /// Layout after the base fields: 1 + OznaceniRaw.Length + 2 + 1 + 1 + 4 + 4 + 4×6 + 4 +
            /// 1 bytes, which is 42 bytes plus the OznaceniRaw length. Multi-byte values are
            /// little-endian, as BinaryReader reads them.
            /// </summary>
            public override long Deserialize(MemoryStream memStream)
            {
                BinaryReader binaryReader = new BinaryReader(memStream);
                // Align comes first so that the ReadBytes counts below (one byte per mask) are
                // correct and scheduled_time exists before its flags are set.
                Align();
                base.Deserialize(memStream);
                BitControl = binaryReader.ReadByte();
                // Reads as many bytes as OznaceniRaw already has, so that array must have its wire
                // length before this call.
                OznaceniRaw = binaryReader.ReadBytes(OznaceniRaw.Length);
                orphanedThreshold = binaryReader.ReadUInt16();
                BitControlDLMS = binaryReader.ReadByte();
                // The flags are set before the raw time is assigned, because the scheduled_timeRaw
                // setter copies isActiveDST from the current object. For DST_EVROPA or DST_US, the
                // hour can be added back. For any other region, or when owner or system data is
                // missing, the raw value is used unchanged.
                if (OwnerTreeStructure?.SystemData != null && Enums.In(OwnerTreeStructure.SystemData.RegionDST, Enums.REGIONDST.DST_EVROPA, Enums.REGIONDST.DST_US))
                {
                    IM_assocLockSetup.scheduled_time.isActiveDST = true;
                    IM_assocLockSetup.scheduled_time.isSummerDST = IM_assocLockSetup.scheduled_time.GetDateTime().IsDaylightSavingTime();
                }
                else
                {
                    IM_assocLockSetup.scheduled_time.isActiveDST = false;
                    IM_assocLockSetup.scheduled_time.isSummerDST = false;
                }
                IM_assocLockSetup.permission = binaryReader.ReadByte();
                // Goes through the property setter, which builds a new DATETIMEFabric and replaces
                // scheduled_time.
                IM_assocLockSetup.scheduled_timeRaw = binaryReader.ReadUInt32();
                IM_assocLockSetup.preset_duration_s = binaryReader.ReadUInt32();
                for (int i = 0; i < pushSetupData.Length; i++)
                {
                    pushSetupData[i].repetitionDelay = binaryReader.ReadUInt16();
                    pushSetupData[i].startDelay = binaryReader.ReadUInt16();
                    pushSetupData[i].numberOfRetries = binaryReader.ReadByte();
                    // ReadBytes returns a shorter array if the stream ends early. The next Align
                    // resizes it back to one byte.
                    pushSetupData[i].pushListAllMask = binaryReader.ReadBytes(pushSetupData[i].pushListAllMask.Length);
                }
                frameCounterThresholds.high_threshold = binaryReader.ReadUInt32();
                frameCounterThresholds.low_threshold = binaryReader.ReadByte();
                // Returns the position just past the last field consumed, so the caller can
                // continue reading from there.
                long position = memStream.Position;
                return position;
            }

            /// <summary>
            /// Mirrors Deserialize exactly. A field added to one method must be added to the other
            /// at the same point, or records will shift.
            /// </summary>
            public override MemoryStream Serialize(MemoryStream memStream)
            {
                BinaryWriter binaryWriter = new BinaryWriter(memStream);
                Align();
                base.Serialize(memStream);
                binaryWriter.Write(BitControl);
                binaryWriter.Write(OznaceniRaw);
                binaryWriter.Write(orphanedThreshold);
                binaryWriter.Write(BitControlDLMS);
                // The flags are recomputed before the scheduled_timeRaw getter runs. The hour is
                // removed only for a DST region whose time falls in daylight saving, which matches
                // what Deserialize adds back.
                if (OwnerTreeStructure?.SystemData != null && Enums.In(OwnerTreeStructure.SystemData.RegionDST, Enums.REGIONDST.DST_EVROPA, Enums.REGIONDST.DST_US))
                {
                    IM_assocLockSetup.scheduled_time.isActiveDST = true;
                    IM_assocLockSetup.scheduled_time.isSummerDST = IM_assocLockSetup.scheduled_time.GetDateTime().IsDaylightSavingTime();
                }
                else
                {
                    IM_assocLockSetup.scheduled_time.isActiveDST = false;
                    IM_assocLockSetup.scheduled_time.isSummerDST = false;
                }
                binaryWriter.Write(IM_assocLockSetup.permission);
                binaryWriter.Write(IM_assocLockSetup.scheduled_timeRaw);
                binaryWriter.Write(IM_assocLockSetup.preset_duration_s);
                for (int i = 0; i < pushSetupData.Length; i++)
                {
                    binaryWriter.Write(pushSetupData[i].repetitionDelay);
                    binaryWriter.Write(pushSetupData[i].startDelay);
                    binaryWriter.Write(pushSetupData[i].numberOfRetries);
                    // Writes the whole mask array, and Align has made it one byte, so each entry
                    // stays at six bytes.
                    binaryWriter.Write(pushSetupData[i].pushListAllMask);
                }
                binaryWriter.Write(frameCounterThresholds.high_threshold);
                binaryWriter.Write(frameCounterThresholds.low_threshold);
                // Called only after the last field has been written.
                ZapisDelku(memStream, 0);
                return memStream;
            }
        }

        /// <summary>
        /// Impulse-time record of two bytes, Pulz and Podleva. It calls no base Deserialize or
        /// Serialize.
        /// </summary>
        public class DO_IMP_TIME : OBJEKTDATA
        {
            public byte Podleva;

            public byte Pulz;

            /// <summary>
            /// Backing value for Delka, 6 by default. The setter is internal.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            private ushort Delkaf = 6;

            [XmlIgnore]
            public override ushort Delka
            {
                get
                {
                    return Delkaf;
                }
                internal set
                {
                    Delkaf = value;
                }
            }

            public override string ToString()
            {
                string str = "Podleva=" + Podleva + ", Pulz=" + Pulz;
                return str;
            }

            /// <summary>
            /// Records StartPosition and takes TimeStamp from the local clock, then reads Pulz
            /// before Podleva. The wire order is the reverse of the declaration order.
            /// </summary>
            public override long Deserialize(MemoryStream memStream)
            {
                BinaryReader binaryReader = new BinaryReader(memStream);
                StartPosition = memStream.Position;
                TimeStamp = DateTime.Now;
                Pulz = binaryReader.ReadByte();
                Podleva = binaryReader.ReadByte();
                long position = memStream.Position;
                return position;
            }

            /// <summary>
            /// Writes the same two bytes in the same order that Deserialize reads them. No
            /// ZapisDelku call follows.
            /// </summary>
            public override MemoryStream Serialize(MemoryStream memStream)
            {
                BinaryWriter binaryWriter = new BinaryWriter(memStream);
                StartPosition = memStream.Position;
                TimeStamp = DateTime.Now;
                binaryWriter.Write(Pulz);
                binaryWriter.Write(Podleva);
                return memStream;
            }
        }

        /// <summary>
        /// Device record made of the ZARIZENIDATA base fields followed by one KonstantaPlynomeru
        /// byte.
        /// </summary>
        public class DRESSERMC2DATA : ZARIZENIDATA
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            private byte KonstantaPlynomeruf;

            /// <summary>
            /// Backing value for Delka, 8 by default.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            private ushort Delkaf = 8;

            public byte KonstantaPlynomeru
            {
                get
                {
                    return KonstantaPlynomeruf;
                }
                set
                {
                    KonstantaPlynomeruf = value;
                }
            }

            [XmlIgnore]
            public override ushort Delka
            {
                get
                {
                    return Delkaf;
                }
                internal set
                {
                    Delkaf = value;
                }
            }

            public DRESSERMC2DATA()
            {
            }

            /// <summary>
            /// Hands the stream, parent and tree to the base constructor. Nothing else is set here.
            /// </summary>
            public DRESSERMC2DATA(MemoryStream memStream, OBJEKTDATA parent, TreeStructure treeStructure)
                : base(memStream, parent, treeStructure)
            {
            }

            /// <summary>
            /// Reads the base fields first, then one byte, and returns the position that follows
            /// it.
            /// </summary>
            public override long Deserialize(MemoryStream memStream)
            {
                BinaryReader binaryReader = new BinaryReader(memStream);
                base.Deserialize(memStream);
                KonstantaPlynomeru = binaryReader.ReadByte();
                long position = memStream.Position;
                return position;
            }

            /// <summary>
            /// Writes the base fields, then the byte, then calls ZapisDelku, in the same order as
            /// Deserialize.
            /// </summary>
            public override MemoryStream Serialize(MemoryStream memStream)
            {
                BinaryWriter binaryWriter = new BinaryWriter(memStream);
                base.Serialize(memStream);
                binaryWriter.Write(KonstantaPlynomeru);
                ZapisDelku(memStream, 0);
                return memStream;
            }
        }

        public partial class DSFGKLIENTDATA : OBJEKTCISLODATA
        {

            /// <summary>
            /// Packed control byte read by Bit_Rezim and Bit_TypPodpisu.
            /// </summary>
            [XmlIgnore]
            public byte BitControl;

            /// <summary>
            /// After Align this buffer is 41 bytes long, as is Codeword2Raw.
            /// </summary>
            [XmlIgnore]
            public byte[] Codeword1Raw;

            [XmlIgnore]
            public byte[] Codeword2Raw;

            /// <summary>
            /// Four characters read with ReadChars. BinaryReader decodes these with its default
            /// UTF-8 encoding, so non-ASCII content takes more than four bytes.
            /// </summary>
            [XmlIgnore]
            public char[] instE_addresses;

            [XmlIgnore]
            public byte[] busIdentificationRaw;

            /// <summary>
            /// Two buffers of 41 bytes each after Align. archGroupNames holds their decoded text.
            /// </summary>
            [XmlIgnore]
            public byte[][] archGroupNamesRaw;

            /// <summary>
            /// Four buffers of 17 bytes each after Align. ZentraleID holds their decoded text.
            /// </summary>
            [XmlIgnore]
            public byte[][] ZentraleIDRaw;

            [XmlIgnore]
            public ushort CRC_seed;

            [XmlIgnore]
            public ushort GPRS_maxPaketSize;

            [XmlIgnore]
            public string[] archGroupNames;

            [XmlIgnore]
            public string[] ZentraleID;

            /// <summary>
            /// The setter writes into the existing Codeword1Raw array, so that array must already
            /// exist at its Align length. Text is converted with GetEncoding() in both directions,
            /// and the other string properties work the same way.
            /// </summary>
            public string Codeword1
            {
                get
                {
                    return EntityFabric.GetString(Codeword1Raw, GetEncoding());
                }
                set
                {
                    EntityFabric.StringToArray(value, Codeword1Raw, GetEncoding());
                }
            }

            public string Codeword2
            {
                get
                {
                    return EntityFabric.GetString(Codeword2Raw, GetEncoding());
                }
                set
                {
                    EntityFabric.StringToArray(value, Codeword2Raw, GetEncoding());
                }
            }

            public string busIdentification
            {
                get
                {
                    return EntityFabric.GetString(busIdentificationRaw, GetEncoding());
                }
                set
                {
                    EntityFabric.StringToArray(value, busIdentificationRaw, GetEncoding());
                }
            }

            /// <summary>
            /// Reads or writes the part of BitControl chosen by the value 7.
            /// </summary>
            public Enums.DSFG_Rezim Bit_Rezim
            {
                get
                {
                    return (Enums.DSFG_Rezim)EntityFabric.GetBit(BitControl, 7);
                }
                set
                {
                    BitControl = (byte)EntityFabric.SetBit(BitControl, 7, (byte)value);
                }
            }

            /// <summary>
            /// Uses the value 56, which shares no set bits with the 7 used by Bit_Rezim.
            /// </summary>
            public Enums.DSFG_TypPodpisu Bit_TypPodpisu
            {
                get
                {
                    return (Enums.DSFG_TypPodpisu)EntityFabric.GetBit(BitControl, 56);
                }
                set
                {
                    BitControl = (byte)EntityFabric.SetBit(BitControl, 56, (byte)value);
                }
            }

            [XmlIgnore]
            public override ushort Delka
            {
                get
                {
                    return Delkaf;
                }
                internal set
                {
                    Delkaf = value;
                }
            }

            public DSFGKLIENTDATA()
            {
            }

            public DSFGKLIENTDATA(MemoryStream memStream, OBJEKTDATA parent, TreeStructure treeStructure)
                : base(memStream, parent, treeStructure)
            {
            }

            /// <summary>
            /// Array.Resize creates a new array when the reference is null, so this method also
            /// allocates every buffer on first use. Example: a null archGroupNamesRaw becomes two
            /// arrays of 41 bytes each.
            /// </summary>
            public void Align()
            {
                Codeword1Raw = EntityFabric.Align(Codeword1Raw, 41);
                Codeword2Raw = EntityFabric.Align(Codeword2Raw, 41);
                busIdentificationRaw = EntityFabric.Align(busIdentificationRaw, 13);
                Array.Resize(ref instE_addresses, 4);
                Array.Resize(ref archGroupNames, 2);
                Array.Resize(ref archGroupNamesRaw, 2);
                for (int i = 0; i < archGroupNamesRaw.Length; i++)
                {
                    // Aligns the string to 40 characters, one fewer than its 41-byte raw buffer.
                    EntityFabric.Align(ref archGroupNames[i], 40);
                    Array.Resize(ref archGroupNamesRaw[i], 41);
                }
                Array.Resize(ref ZentraleID, 4);
                Array.Resize(ref ZentraleIDRaw, 4);
                for (int j = 0; j < ZentraleIDRaw.Length; j++)
                {
                    EntityFabric.Align(ref ZentraleID[j], 16);
                    Array.Resize(ref ZentraleIDRaw[j], 17);
                }
            }

            /// <summary>
            /// After OznaceniRaw the stream holds 41 + 41 bytes of codewords, four chars, then 12 +
            /// 2×40 + 4×16 bytes of names, then two ushorts. That is 242 bytes plus the chars.
            /// </summary>
            public override long Deserialize(MemoryStream memStream)
            {
                BinaryReader binaryReader = new BinaryReader(memStream);
                Align();
                base.Deserialize(memStream);
                BitControl = binaryReader.ReadByte();
                OznaceniRaw = binaryReader.ReadBytes(OznaceniRaw.Length);
                Codeword1Raw = binaryReader.ReadBytes(Codeword1Raw.Length);
                Codeword2Raw = binaryReader.ReadBytes(Codeword2Raw.Length);
                instE_addresses = binaryReader.ReadChars(instE_addresses.Length);
                // Reads Length - 1 bytes, so 12 of the 13. The array shrinks to 12 until the final
                // Align.
                busIdentificationRaw = binaryReader.ReadBytes(busIdentificationRaw.Length - 1);
                for (int i = 0; i < archGroupNamesRaw.Length; i++)
                {
                    // Reads 40 bytes per name. The ZentraleID loop below reads 16 bytes each.
                    archGroupNamesRaw[i] = binaryReader.ReadBytes(archGroupNamesRaw[i].Length - 1);
                }
                for (int j = 0; j < ZentraleIDRaw.Length; j++)
                {
                    ZentraleIDRaw[j] = binaryReader.ReadBytes(ZentraleIDRaw[j].Length - 1);
                }
                // The strings are decoded from the shortened 40-byte and 16-byte buffers, before
                // any padding.
                archGroupNames = EntityFabric.GetString(archGroupNamesRaw, GetEncoding());
                ZentraleID = EntityFabric.GetString(ZentraleIDRaw, GetEncoding());
                CRC_seed = binaryReader.ReadUInt16();
                GPRS_maxPaketSize = binaryReader.ReadUInt16();
                // The second Align restores the wire lengths. Example: a 40-byte archGroupNamesRaw
                // entry becomes 41 bytes, with a zero final byte.
                Align();
                long position = memStream.Position;
                return position;
            }
        }
    }
}
