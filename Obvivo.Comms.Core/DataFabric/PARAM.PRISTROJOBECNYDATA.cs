using System;
using System.IO;
using System.Xml.Serialization;
using static Obvivo.Comms.Core.Enums;

namespace Obvivo.Comms.Core.DataFabric
{
    /// <summary>
    /// Parametry STAR protokolu
    /// </summary>
    public partial class PARAM
    {
        /// <summary>
        /// Konfigurace pro načtení dat z reálného zařízení. Struktura musí být provedena pro zápis/čtení z/do konfiguračního souboru
        /// </summary>
		public class PRISTROJOBECNYDATA : ZARIZENIDATA
		{
            /// <summary>
            /// Default constructor
            /// </summary>
            public PRISTROJOBECNYDATA()
            {
            } // PRISTROJOBECNYDATA

            /// <summary>
            /// Constructor with deserialize
            /// </summary>
            /// <param name="memStream">stream for deserialize</param>
            /// <param name="parent">parent item</param>
            /// <param name="treeStructure">hierarchy</param>
            public PRISTROJOBECNYDATA(MemoryStream memStream, OBJEKTDATA parent, TreeStructure treeStructure)
                : base(memStream, parent, treeStructure)
            {
            } // PRISTROJOBECNYDATA

            /// <summary>
            /// Baud rate for RS232 port
            /// </summary>
            public byte RychlostRS232;
            /// <summary>
            /// Serial link wakeup sequence
            /// </summary>
            public byte WakeupSequence;

            /// <summary>
            /// Timeout during serial link communication
            /// </summary>
            public byte Timeout { get; set; }
            /// <summary>
            /// Baud rate for RS232 port, as number
            /// </summary>
            public int RychlostRS232Baud
            {
                // RychlostRS232 is an index into Constants.Rychlosti. An index outside that array
                // throws when the baud rate is read.
                get { return Constants.Rychlosti[(int)RychlostRS232]; }
                set { RychlostRS232 = EntityFabric.GetIdArray<int>(value, Constants.Rychlosti); }
            }
            /// <summary>
            /// Parity bit
            /// </summary>
            public PARITY Parity { get; set; }
            /// <summary>
            /// Stop bits
            /// </summary>
            public STOP_BITS StopBits { get; set; }
            /// <summary>
            /// Character space
            /// </summary>
            public byte CharSpace { get; set; }
            /// <summary>
            /// Serial link Wakeup Sequence as text
            /// </summary>
            public string WakeupSequenceStr
            {
                // WakeupSequence is an index into Constants.TxtPoleWakeupSequence. A value outside
                // that array throws on read.
                get { return Constants.TxtPoleWakeupSequence[WakeupSequence]; }
                set { WakeupSequence = EntityFabric.GetIdArray(value, Constants.TxtPoleWakeupSequence); }
            }
            /// <summary>
            /// Repeat count of communication requests
            /// </summary>
            public byte RepeatCount { get; set; }

            /// <summary>
            /// Object data length
            /// </summary>
            [XmlIgnore()]
            public override ushort Delka { get; internal set; } = 14;

            /// <summary>
            /// Načtení dat z proudu
            /// </summary>
            /// <param name="memStream">Proud</param>
            /// <returns>Aktuální pozice v proudu po načtení</returns>
            public override long Deserialize(MemoryStream memStream)
            {
                // The base fields are read first, then the seven serial-link bytes. Delka 14 is
                // the 7 bytes of ZARIZENIDATA plus these 7.
                BinaryReader reader = new BinaryReader(memStream);
                base.Deserialize(memStream);
                Timeout = reader.ReadByte();
                RychlostRS232 = reader.ReadByte();
                Parity = (PARITY)(reader.ReadByte());
                StopBits = (STOP_BITS)(reader.ReadByte());
                CharSpace = reader.ReadByte();
                WakeupSequence = reader.ReadByte();
                RepeatCount = reader.ReadByte();
                return memStream.Position;
            }

            /// <summary>
            /// Zápis dat do proudu
            /// </summary>
            /// <param name="memStream">Proud</param>
            public override MemoryStream Serialize(MemoryStream memStream)
            {
                // The write order must mirror Deserialize byte for byte. The base record is
                // written before the serial-link settings.
                BinaryWriter writer = new BinaryWriter(memStream);
                base.Serialize(memStream);
                writer.Write(Timeout);
                writer.Write(RychlostRS232);
                writer.Write((byte)Parity);
                writer.Write((byte)StopBits);
                writer.Write(CharSpace);
                writer.Write(WakeupSequence);
                writer.Write(RepeatCount);
                // The length is written only after all fields are in the stream, so it covers
                // everything serialized above.
                ZapisDelku(memStream, 0);
                return memStream;
            }
        }
    }
}
