// Stand-in for the COSEM object classes of the Gurux.DLMS library (Gurux.DLMS.Objects): an object is
// a logical name (OBIS, "a.b.c.d.e.f") plus the attribute values Obvivo.Comms.Core reads or writes.
using System;
using System.Linq;
using Gurux.DLMS.Objects.Enums;

namespace Gurux.DLMS.Objects
{
    public class GXDLMSObject
    {
        public GXDLMSObject(string logicalName) { LogicalName = logicalName; }

        public string LogicalName { get; set; }

        internal byte[] LogicalNameBytes() { return LogicalName.Split('.').Select(byte.Parse).ToArray(); }

        /// <summary>Value of attribute <paramref name="index"/>, as Write sends it; a plain object holds none.</summary>
        internal virtual object GetValue(int index) { return null; }

        internal virtual void SetValue(int index, object value) { }
    }

    /// <summary>Image transfer (COSEM class 18): attribute 2 block size, 5 enabled, 6 status.</summary>
    public class GXDLMSImageTransfer : GXDLMSObject
    {
        public GXDLMSImageTransfer() : base("0.0.44.0.0.255") { }

        public bool ImageTransferEnabled { get; set; }

        public uint ImageBlockSize { get; set; }

        public ImageTransferStatus ImageTransferStatus { get; set; }

        internal override object GetValue(int index)
        {
            return index == 2 ? ImageBlockSize : index == 5 ? ImageTransferEnabled : index == 6 ? (object)(byte)ImageTransferStatus : null;
        }

        internal override void SetValue(int index, object value)
        {
            if (index == 2) ImageBlockSize = Convert.ToUInt32(value);
            else if (index == 5) ImageTransferEnabled = Convert.ToBoolean(value);
            else if (index == 6) ImageTransferStatus = (ImageTransferStatus)Convert.ToInt32(value);
        }
    }
}
