/*
 * Reads and writes a server parameter record: control bytes, an association lock setup with a
 * scheduled time, four push setup entries with one mask byte each, and frame counter thresholds.
 * Align first makes sure the time object and all arrays exist at their fixed sizes, because the
 * reads take byte counts from those arrays. Before the raw time is converted, both Deserialize and
 * Serialize set the DST flags on scheduled_time from the owner's DST region. The scheduled_timeRaw
 * getter and setter then remove or add one summer hour based on those flags.
 */
using System;

namespace Obvivo.Comms.Core.DataFabric;

using System;
using System.IO;

public partial class PARAM
{
    public class DLMSSERVERDATA : OBJEKTCISLODATA
    {
        /// <summary>
        /// 53 is the default value of the record length for this type.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public override ushort Delka { get; internal set; } = 53;
        public DLMSSERVERDATA() { }
        public DLMSSERVERDATA(MemoryStream memStream, OBJEKTDATA parent, TreeStructure treeStructure) : base(memStream, parent, treeStructure) { }
        [System.Xml.Serialization.XmlIgnore]
        public byte BitControl;
        public ushort orphanedThreshold;
        public byte BitControlDLMS;
        /// <summary>
        /// The flag is the lowest bit of BitControlDLMS, mask value 1.
        /// </summary>
        public bool nonDLMS_deviation { get { return EntityFabric.GetBool(BitControlDLMS, 1); } set { BitControlDLMS = EntityFabric.SetBool(BitControlDLMS, 1, value); } }

        /// <summary>
        /// scheduled_time is a reference, so copying this struct shares one time object between the
        /// copies.
        /// </summary>
        public struct T_IM_assocLockSetup
        {
            public byte permission;
            public DATETIMEFabric scheduled_time;
            public uint preset_duration_s;// maximal doba zakazu od ted [s]
            /// <summary>
            /// The getter subtracts one hour when the time is flagged as summer. For example,
            /// 1,000,000 becomes 996,400, while values of 3600 or less are left as they are.
            /// </summary>
            public uint scheduled_timeRaw
            {
                get
                {
                    var value = scheduled_time.PelmelioUnixTime(true);
                    if (scheduled_time.isSummerDST)
                    {
                        if (value > 3600) { value -= 3600; }
                    }
                    return value;
                }
                set
                {
                    // Only isActiveDST is copied from the current scheduled_time, so the DST flags
                    // must be set before this setter runs, as Deserialize does.
                    var dt = new DATETIMEFabric(value)
                    {
                        isActiveDST = scheduled_time.isActiveDST
                    };
                    // The reverse of the getter: if DST is active and the decoded time falls within
                    // daylight saving time, one hour is added and the summer flags are set.
                    if (dt.isActiveDST && dt.GetDateTime().IsDaylightSavingTime())
                    {
                        // This reverses the getter. For example, 996,400 decoded in summer becomes
                        // 1,000,000 again.
                        dt = dt.AddSeconds(3600);//+1
                        dt.isActiveDST = true;
                        dt.isSummerDST = true;
                    }
                    scheduled_time = dt;
                }
            }// doba Unix time [s], kdy vstoupil nastaveny zakaz v platnost. Pokud je 0, zakaz zacal v dobe jeho nastaveni

            public override string ToString()
            {
                return ("permission = " + permission.ToString() + ", time=" + scheduled_time?.ToString() + ", duration=" + preset_duration_s.ToString());
            }
        }// IM_assocLockSetup
        public T_IM_assocLockSetup IM_assocLockSetup;

        #region pushSetupData
        public struct T_pushSetupData
        {
            public ushort repetitionDelay;
            public ushort startDelay;
            public byte numberOfRetries;
            /// <summary>
            /// pushListAllMask must hold at least one byte, which Align ensures. The flag
            /// properties use the top six bits of byte 0, from 128 for Bit_CF51 down to 4 for
            /// Bit_CF65.
            /// </summary>
            public byte[] pushListAllMask;
            public bool Bit_CF51 { get { return EntityFabric.GetBool(pushListAllMask[0], 128); } set { pushListAllMask[0] = EntityFabric.SetBool(pushListAllMask[0], 128, value); } }
            public bool Bit_CF61 { get { return EntityFabric.GetBool(pushListAllMask[0], 64); } set { pushListAllMask[0] = EntityFabric.SetBool(pushListAllMask[0], 64, value); } }
            public bool Bit_CF62 { get { return EntityFabric.GetBool(pushListAllMask[0], 32); } set { pushListAllMask[0] = EntityFabric.SetBool(pushListAllMask[0], 32, value); } }
            public bool Bit_CF63 { get { return EntityFabric.GetBool(pushListAllMask[0], 16); } set { pushListAllMask[0] = EntityFabric.SetBool(pushListAllMask[0], 16, value); } }
            public bool Bit_CF64 { get { return EntityFabric.GetBool(pushListAllMask[0], 8); } set { pushListAllMask[0] = EntityFabric.SetBool(pushListAllMask[0], 8, value); } }
            public bool Bit_CF65 { get { return EntityFabric.GetBool(pushListAllMask[0], 4); } set { pushListAllMask[0] = EntityFabric.SetBool(pushListAllMask[0], 4, value); } }
            public override string ToString()
            {
                return ("Repetition=" + repetitionDelay.ToString() + ", Start=" + startDelay.ToString() + ", Count=" + numberOfRetries.ToString()
                    + ", BitCF5=" + Bit_CF51.ToString() + ", BitCF6=" + Bit_CF61.ToString() + "," + Bit_CF62.ToString() + "," + Bit_CF63.ToString() + "," + Bit_CF64.ToString() + "," + Bit_CF65.ToString()
                    );
            }
        }//T_pushSetupData
        /// <summary>
        /// There are always four entries. Align restores this count before every read or write.
        /// </summary>
        public T_pushSetupData[] pushSetupData = new T_pushSetupData[4];
        #endregion pushSetupData

        #region frameCounterThresholds
        public struct T_frameCounterThresholds
        {
            public uint high_threshold;
            public byte low_threshold;
            public override string ToString()
            {
                return ("threshold = " + high_threshold.ToString() + ":" + low_threshold.ToString());
            }
        }
        public T_frameCounterThresholds frameCounterThresholds;
        #endregion frameCounterThresholds

        public override string ToString()
        {
            return "BitControl = " + BitControl.ToString() + ", orphanedThreshold=" + orphanedThreshold.ToString() + ", nonDLMS_deviation=" + nonDLMS_deviation.ToString() + ", ["
                + IM_assocLockSetup.ToString() + "], [" + frameCounterThresholds.ToString() + "]";
        }

        /// <summary>
        /// Missing objects are created first. Array.Resize then keeps up to four existing entries
        /// and trims each mask to exactly one byte, so the reads and writes below use fixed sizes.
        /// </summary>
        public void Align()
        {
            if (pushSetupData == null) { pushSetupData = new T_pushSetupData[4]; }
            if (IM_assocLockSetup.scheduled_time == null) { IM_assocLockSetup.scheduled_time = new DATETIMEFabric(); }
            Array.Resize(ref pushSetupData, 4);
            for (int i = 0; i < pushSetupData.Length; i++)
            {
                if (pushSetupData[i].pushListAllMask == null) { pushSetupData[i].pushListAllMask = new byte[1]; }
                Array.Resize(ref pushSetupData[i].pushListAllMask, 1);
            }
        }

        public override long Deserialize(MemoryStream memStream)
        {
            var memRead = new BinaryReader(memStream);
            Align();
            base.Deserialize(memStream);
            BitControl = memRead.ReadByte();
            OznaceniRaw = memRead.ReadBytes(OznaceniRaw.Length);
            orphanedThreshold = memRead.ReadUInt16();
            BitControlDLMS = memRead.ReadByte();
            // Europe and US regions set isActiveDST, and isSummerDST is judged from the time held
            // before this read. The scheduled_timeRaw setter then builds a new time object and
            // derives its own summer flag from the decoded value.
            if (OwnerTreeStructure?.SystemData != null && Enums.In<Enums.REGIONDST>(OwnerTreeStructure.SystemData.RegionDST,
                Enums.REGIONDST.DST_EVROPA, Enums.REGIONDST.DST_US))
            {
                IM_assocLockSetup.scheduled_time.isActiveDST = true;
                if (IM_assocLockSetup.scheduled_time.GetDateTime().IsDaylightSavingTime()) { IM_assocLockSetup.scheduled_time.isSummerDST = true; }
                else { IM_assocLockSetup.scheduled_time.isSummerDST = false; }
            }
            else { IM_assocLockSetup.scheduled_time.isActiveDST = false; IM_assocLockSetup.scheduled_time.isSummerDST = false; }
            // The permission byte and both 4-byte time values come before the push entries.
            IM_assocLockSetup.permission = memRead.ReadByte();
            IM_assocLockSetup.scheduled_timeRaw = memRead.ReadUInt32();
            IM_assocLockSetup.preset_duration_s = memRead.ReadUInt32();
            // Each push entry takes 2 + 2 + 1 + 1 = 6 bytes, so the four entries take 24 bytes.
            for (int i = 0; i < pushSetupData.Length; i++)
            {
                pushSetupData[i].repetitionDelay = memRead.ReadUInt16();
                pushSetupData[i].startDelay = memRead.ReadUInt16();
                pushSetupData[i].numberOfRetries = memRead.ReadByte();
                pushSetupData[i].pushListAllMask = memRead.ReadBytes(pushSetupData[i].pushListAllMask.Length);
            }
            frameCounterThresholds.high_threshold = memRead.ReadUInt32();
            frameCounterThresholds.low_threshold = memRead.ReadByte();
            return (memStream.Position);
        }

        public override MemoryStream Serialize(MemoryStream memStream)
        {
            var memWrite = new BinaryWriter(memStream);
            Align();
            base.Serialize(memStream);
            memWrite.Write(BitControl);
            memWrite.Write(OznaceniRaw);
            memWrite.Write(orphanedThreshold);
            memWrite.Write(BitControlDLMS);
            // The flags are recomputed from the current time, so the getter below subtracts an
            // hour when that time falls in summer.
            if (OwnerTreeStructure?.SystemData != null && Enums.In<Enums.REGIONDST>(OwnerTreeStructure.SystemData.RegionDST,
                Enums.REGIONDST.DST_EVROPA, Enums.REGIONDST.DST_US))
            {
                IM_assocLockSetup.scheduled_time.isActiveDST = true;
                if (IM_assocLockSetup.scheduled_time.GetDateTime().IsDaylightSavingTime()) { IM_assocLockSetup.scheduled_time.isSummerDST = true; }
                else { IM_assocLockSetup.scheduled_time.isSummerDST = false; }
            }
            else { IM_assocLockSetup.scheduled_time.isActiveDST = false; IM_assocLockSetup.scheduled_time.isSummerDST = false; }
            memWrite.Write(IM_assocLockSetup.permission);
            memWrite.Write(IM_assocLockSetup.scheduled_timeRaw);
            memWrite.Write(IM_assocLockSetup.preset_duration_s);
            for (int i = 0; i < pushSetupData.Length; i++)
            {
                memWrite.Write(pushSetupData[i].repetitionDelay);
                memWrite.Write(pushSetupData[i].startDelay);
                memWrite.Write(pushSetupData[i].numberOfRetries);
                memWrite.Write(pushSetupData[i].pushListAllMask);
            }
            memWrite.Write(frameCounterThresholds.high_threshold);
            memWrite.Write(frameCounterThresholds.low_threshold);
            // ZapisDelku runs after the last threshold byte is written.
            ZapisDelku(memStream, 0);
            return memStream;
        }
    }
}
