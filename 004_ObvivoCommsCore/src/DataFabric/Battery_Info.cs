using System;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Xml.Serialization;
using System.IO;

namespace Obvivo.Comms.Core.DataFabric
{
    /// <summary>
    /// Battery profile of a module in a fixed binary layout: name bytes, then five single-precision
    /// floats, then one type byte.
    /// </summary>
    [Serializable()]
    public class Battery_Info : EntityFabric
    {
        public string customersMod { get { return GetString(customersModRaw); }  set   {   StringToArray(value, customersModRaw);    }}
        public Byte[] customersModRaw = null;
        public float moduleDailyChrg = 0; //!< [mAh/24h] Daily module discharge
        public float maxCapacity = 0; //!< [mAh] Battery capacity
        public float batVoltageWarning = 0; //!< [V] Low battery voltage warning limit 
        public float batVoltageError = 0; //!< [V] Low battery voltage error limit 
        public float batNomVoltage = 0; //!< [V] Battery nominal voltage
        public Enums.BATT_TYPE batType; //!< Battery type

        /// <summary>
        /// Delka reports 37 bytes, matching a 16-byte name plus five 4-byte floats and one type
        /// byte (16 + 20 + 1).
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never), SuppressMessage("Microsoft.Design", "CA1051:DoNotDeclareVisibleInstanceFields"), SuppressMessage("Microsoft.Design", "CA1051:DoNotDeclareVisibleInstanceFields")]
        private ushort _numBytes = 37;

        /// <summary>
        /// Align field values
        /// </summary>
        public void Align()
        {
            EntityFabric.Align(ref customersModRaw, 16);
        }

        public Battery_Info()
            : base()
        { }

        public Battery_Info(MemoryStream memStream)
            : base(memStream) { }

        public Battery_Info(string _customersMod, float _moduleDailyChrg, float _MaxCapacity, float _batVoltageWarning, float _batVoltageError, float _batNomVoltage, Enums.BATT_TYPE _batType)
        {
            Align();
            customersMod = _customersMod; moduleDailyChrg = _moduleDailyChrg; maxCapacity = _MaxCapacity; batVoltageWarning = _batVoltageWarning; batVoltageError = _batVoltageError; batNomVoltage = _batNomVoltage; batType = _batType;
        }

        [XmlIgnore]
        public override ushort Delka { get { return _numBytes; } internal set { _numBytes = value; } }


        public override string ToString()
        {
            return customersMod.Trim() + ",\t" + moduleDailyChrg.ToString() + ",\t" + maxCapacity.ToString() + ",\t" + batVoltageWarning.ToString() + ",\t" + batVoltageError.ToString() + ",\t" + batNomVoltage.ToString() + ",\t" + batType.ToString();
        }

        public override long Deserialize(MemoryStream memStream)
        {
            BinaryReader reader = new BinaryReader(memStream);
            StartPosition = memStream.Position;
            TimeStamp = DateTime.Now;
            // Align runs before the read so customersModRaw has the length ReadBytes consumes. The
            // read order must mirror Serialize field for field.
            Align();
            customersModRaw = reader.ReadBytes(customersModRaw.Length);
            moduleDailyChrg = reader.ReadSingle();//!< [mAh/24h] Daily module discharge
            maxCapacity = reader.ReadSingle();//!< [mAh] Battery capacity
            batVoltageWarning = reader.ReadSingle();//!< [V] Low battery voltage warning limit 
            batVoltageError = reader.ReadSingle();//!< [V] Low battery voltage error limit 
            batNomVoltage = reader.ReadSingle();//!< [V] Battery nominal voltage
            batType = (Enums.BATT_TYPE)reader.ReadByte();//!< Battery type
            // Returns the position just after the last field, so the caller can continue reading
            // the next record.
            return memStream.Position;
        }

        /// <summary>
        /// Serialize structure from memory steam to binary data in array format 
        /// </summary>
        /// <param name="memStream">Serialized target memory stream</param>
        /// <returns></returns>
        public override MemoryStream Serialize(MemoryStream memStream)
        {
            // The writer is not disposed, because disposing a BinaryWriter closes the underlying
            // stream, which is returned to the caller.
            BinaryWriter writer = new BinaryWriter(memStream);
            Align();
            writer.Write(customersModRaw, 0, customersModRaw.Length);
            writer.Write(moduleDailyChrg);//!< [mAh/24h] Daily module discharge
            writer.Write(maxCapacity);//!< [mAh] Battery capacity
            writer.Write(batVoltageWarning);//!< [V] Low battery voltage warning limit 
            writer.Write(batVoltageError);//!< [V] Low battery voltage error limit 
            writer.Write(batNomVoltage);//!< [V] Battery nominal voltage
            // The enum is stored as a single byte, so only values 0-255 survive a round trip.
            writer.Write((byte)batType);//!< Battery type
            return memStream;
        }
    }
}
