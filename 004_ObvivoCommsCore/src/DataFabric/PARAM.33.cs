/*
 * Extends the base event record with a totalizer reading, a one-byte value type code and two raw
 * value buffers, and turns those buffers into doubles on demand. Serialize and Deserialize both
 * call Align first, so the raw buffers exist and have the lengths used for writing and reading.
 * Each then handles the base fields before this record's own fields, in the same fixed order.
 * newValue and oldValue decode their buffers through GetValue according to typeValue.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Xml.Serialization;

namespace Obvivo.Comms.Core.DataFabric
{
    public partial class PARAM
    {
        public partial class dlms_uniEventMtrRecord : dlms_uniEventRecord
        {

            /// <summary>
            /// Written and read as an 8-byte double straight after the base fields.
            /// </summary>
            public double totalizerValue;
            /// <summary>
            /// Stored on the wire as a single byte, so only codes 0 to 255 survive the round trip.
            /// </summary>
            public Enums.value_type typeValue;

            public dlms_uniEventMtrRecord()
            {
            }

            public dlms_uniEventMtrRecord(MemoryStream memStream)
            {
                Deserialize(memStream);
            }

            /// <summary>
            /// BitConverter reads in machine byte order, so a UINT buffer starting 0x34, 0x12
            /// yields 4660 on a little-endian host. It throws if the buffer is shorter than the
            /// type needs.
            /// </summary>
            public double GetValue(Enums.value_type type, byte[] ValueRaw)
            {
                switch (type)
                {
                    // The BIT type is not decoded and always gives 0.
                    case Enums.value_type.VAL_TYPE_BIT:
                        return 0;
                    case Enums.value_type.VAL_TYPE_BITSET:
                        return ValueRaw[0];
                    case Enums.value_type.VAL_TYPE_BYTE:
                        return ValueRaw[0];
                    case Enums.value_type.VAL_TYPE_UINT:
                        return BitConverter.ToUInt16(ValueRaw, 0);
                    case Enums.value_type.VAL_TYPE_INT:
                        return BitConverter.ToInt16(ValueRaw, 0);
                    case Enums.value_type.VAL_TYPE_FLOAT:
                        return BitConverter.ToSingle(ValueRaw, 0);
                    case Enums.value_type.VAL_TYPE_FLOATRANGE:
                        return BitConverter.ToSingle(ValueRaw, 0);
                    case Enums.value_type.VAL_TYPE_ULONG:
                        return BitConverter.ToUInt32(ValueRaw, 0);
                    case Enums.value_type.VAL_TYPE_ULONG64:
                        return BitConverter.ToUInt64(ValueRaw, 0);
                    case Enums.value_type.VAL_TYPE_DOUBLE:
                        return BitConverter.ToDouble(ValueRaw, 0);
                }

                // Type codes with no case also give 0, the same as a real zero value.
                return 0;
            }

            public double newValue
            {
                get { return GetValue(typeValue, newValueRaw_); }
            }

            public double oldValue
            {
                get { return GetValue(typeValue, oldValueRaw_); }
            }

            /// <summary>
            /// XmlIgnore leaves this length out of XML serialization.
            /// </summary>
            [XmlIgnore]
            public override ushort Delka
            {
                get { return Delka_; }
                internal set { Delka_ = value; }
            }

            public override string ToString()
            {
                return
                    mspArchTime + " | " +
                    eventCode + " | " +
                    userID + " | " +
                    totalizerValue + " | " +
                    oldValue + " | " +
                    newValue + " | ";
            }

            public void Align()
            {
                if (mspArchTime == null)
                    mspArchTime = new DATETIMEFabric();

                newValueRaw_ = EntityFabric.Align(newValueRaw_, 8);
                oldValueRaw_ = EntityFabric.Align(oldValueRaw_, 8);
            }

            public override long Deserialize(MemoryStream memStream)
            {
                var binRead = new BinaryReader(memStream);
                // Align must run before reading, because the ReadBytes calls below take their
                // counts from the current buffer lengths.
                Align();
                base.Deserialize(memStream);
                totalizerValue = binRead.ReadDouble();
                typeValue = (Enums.value_type)binRead.ReadByte();
                newValueRaw_ = binRead.ReadBytes(newValueRaw_.Length);
                oldValueRaw_ = binRead.ReadBytes(oldValueRaw_.Length);
                // Returns the stream position after the last byte of this record.
                return memStream.Position;
            }

            public override MemoryStream Serialize(MemoryStream memStream)
            {
                var binWrite = new BinaryWriter(memStream);
                // The field order below must match Deserialize exactly, or every later field is
                // misread.
                Align();
                base.Serialize(memStream);
                binWrite.Write(totalizerValue);
                binWrite.Write((byte)typeValue);
                binWrite.Write(newValueRaw_);
                binWrite.Write(oldValueRaw_);
                return memStream;
            }
        }
    }
}
