/*
 * Plays back a recorded communication log as if it were a live interface. Log lines are parsed
 * into LogPacketInterface entries, each holding a direction, a packet group and bytes. Step
 * selects the current entry and Index the read position inside it. Read hands out bytes of the
 * current entry. Each Write records the sent bytes and moves Step forward; in Smart mode it moves
 * just past the logged write of the same packet group, so the next Read returns what followed that
 * write in the log. Reads need the stream constructor or Connect first, and running past the last
 * entry closes the interface.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using Obvivo.Comms.Core;
using Obvivo.Comms.Core.Communication;
using Obvivo.Comms.Core.Drivers.PelmelioII;
using static Obvivo.Comms.Core.Enums;
using Obvivo.Comms.Core.Protocols;

namespace Obvivo.Comms.Win.Communication
{
    public class FileCommunicationInterface : ICommunicationInterface
    {
        private Stream stream;
        private ICommunicationProtocol protocol;

        public delegate void StepUserRequest(object sender, int step);
        /// <summary>
        /// Raised with the new Step after Connect and after each Write, so a listener can follow
        /// the replay position.
        /// </summary>
        public event StepUserRequest OnStepUserRequest;

        /// <summary>
        /// False until the stream constructor or Connect loads a log. Write clears it once Step
        /// runs past the last entry, and Disconnect and Close clear it too.
        /// </summary>
        bool IsOpen = false;

        /// <summary>
        /// Parsed entries in log order. AnalyzeLog appends to this list, and Connect replaces it
        /// with an empty list first.
        /// </summary>
        public List<LogPacketInterface> packet = new List<LogPacketInterface>();
        public List<byte[]> packetW = new List<byte[]>();
        
        /// <summary>
        /// When true, Write searches forward for the matching logged write. When false, each Write
        /// advances Step by exactly two.
        /// </summary>
        public bool Smart = true;

        public int Step = 0;
        /// <summary>
        /// Read position inside packet[Step].data; Connect, Write and DiscardInBuffer reset it to
        /// 0.
        /// </summary>
        public int Index = 0;

        /// <summary>
        /// Leaves the log empty and the interface closed, so Connected is false until Connect loads
        /// data.
        /// </summary>
        public FileCommunicationInterface(ICommunicationProtocol newProtocol)
        {
            this.protocol = newProtocol;
        }

        /// <summary>
        /// Parses the whole stream at once and opens the interface with Step and Index at 0. The
        /// stream is kept so that Connect(null) can parse it again.
        /// </summary>
        public FileCommunicationInterface(ICommunicationProtocol newProtocol, Stream newStream)
        {
            if (newStream == null)
            {
                throw new System.ArgumentNullException("File");
            }
            this.stream = newStream;
            this.protocol = newProtocol;
            this.ReadTimeout = 1000;
            this.WriteTimeout = 1000;
            AnalyzeLog(stream);
            IsOpen = true;
        }

        #region ICommunicationChannel Members

        public override string ToString()
        {
            return $"Stream, protocol {this.protocol}";
        }

        public CommunicationInterfaceType Type
        {
            get { return CommunicationInterfaceType.LogFile; }
        }

        public virtual bool Connected
        {
            // Requires both a non-empty log and the open flag.
            get { return packet.Count > 0 && IsOpen; }
        }

        #endregion

        #region ISerialCommunicationInterface Members

        public int MaxPacketLength { get; set; }

        public int ReadTimeout { get; set; }

        public int WriteTimeout { get; set; }

        public bool NoDelay { get; set; }

        public Parity Parity { get; set; }

        public int DataBits { get; set; }

        public StopBits StopBits { get; set; }

        public int BaudRate { get; set; }

        /// <summary>
        /// Reports the full length of the current entry, not what remains after Index. Throws
        /// NackException when the interface is closed.
        /// </summary>
        public virtual int BytesToRead
        {
            get
            {
                if (!IsOpen) throw new NackException(TYPEERRORCOMMUNICATION.konec_souboru, ResourceString.GetString("sChybaKonecSouboru") + "\r\n\r\n" + ResourceString.GetString("sViceInfoLog"));
                return packet[Step].data.Length;
            }
        }

        public int BytesToWrite
        {
            get { return 0; }
        }

        public bool CDHoldingAvailable
        {
            get { return false; }
        }

        public bool CDHolding
        {
            get { return false; }
        }

        public bool CanBlockAnswer
        {
            get { return false; }
        }

        #endregion
        
        /// <summary>
        /// Writes each line plus the platform newline into a MemoryStream, then rewinds to position
        /// 0 so parsing starts at the beginning. The writer is flushed but not disposed, because
        /// disposing it would also close the stream.
        /// </summary>
        public Stream GenerateStreamFromString(string[] lines)
        {
            var stream = new MemoryStream();
            var writer = new StreamWriter(stream);
            foreach (var line in lines)
            {
                writer.Write(line + System.Environment.NewLine);
            }
            writer.Flush();
            stream.Position = 0;

            return stream;
        }
        
        /// <summary>
        /// Reloads the log from the argument. A Stream is parsed as it is, a string is read as a
        /// file path, and a string array is taken as the log lines. Any load restarts replay at
        /// entry 0 and reports step 0. A Stream argument does not replace the stored stream.
        /// </summary>
        public virtual void Connect(object connectionArgs)
        {            
            packet = new List<LogPacketInterface>();
            packetW = new List<byte[]>();
            if (connectionArgs is Stream) AnalyzeLog(connectionArgs as Stream);
            if (connectionArgs is string) AnalyzeLog(new MemoryStream(File.ReadAllBytes(connectionArgs as string)));
            if (connectionArgs is string[]) AnalyzeLog(GenerateStreamFromString(connectionArgs as string[]));
            // this.stream is parsed again from its start; with no stream the log stays empty.
            if (connectionArgs == null && stream != null) { stream.Seek(0, SeekOrigin.Begin); AnalyzeLog(stream); } //aktualni log je vzdy ulozen v this.stream
            Step = 0;
            Index = 0;
            IsOpen = true;
            OnStepUserRequest?.Invoke(this, Step);
        }

        /// <summary>
        /// Reopens without resetting Step, Index or the entries, so replay continues where it
        /// stopped.
        /// </summary>
        public virtual void ReConnect()
        {   
            IsOpen = true;
        }

        public virtual void Disconnect()
        {
            // Move cursor to begin of my stream, keep it open we dont need reopen it
            stream?.Seek(0, SeekOrigin.Begin);
            IsOpen = false;
        }

        /// <summary>
        /// Reads line by line from the stream's current position and appends one entry per line. A
        /// line that fails to parse, for example odd-length hex or a tagged line without '&gt;', is
        /// dropped silently.
        /// </summary>
        public void AnalyzeLog(Stream stream)
        {
            StreamReader streamRead = new StreamReader(stream);   
            while(!streamRead.EndOfStream)
            {
                try
                {
                    packet.Add(new LogPacketInterface(protocol, streamRead.ReadLine()));
                }
                catch { }
            }            
        }       

        /// <summary>
        /// Returns the length of the current entry's data, or 0 when the interface is closed or
        /// Step is past the last entry.
        /// </summary>
        public int ReadByte()
        {
            if (IsOpen && Step < packet.Count)
                return packet[Step].data.Length;
            else
                return 0;
        }

        public virtual byte[] Read(int offset, int count)
        {
            // Throws when closed or when Index lies beyond the entry. A positive offset first
            // moves Index to that offset. Example: with a 10-byte entry, Index 4 and count 8,
            // count becomes 6, bytes 4 to 9 are returned and Index ends at 10. The next call then
            // returns an empty array.
            if (!IsOpen || Index > packet[Step].data.Length) throw new NackException(TYPEERRORCOMMUNICATION.konec_souboru, ResourceString.GetString("sChybaSkoroKonecSouboru") + System.Environment.NewLine + System.Environment.NewLine + ResourceString.GetString("sViceInfoLog"));
            if (offset > 0) Index = offset;           
            count = System.Math.Min(count, packet[Step].data.Length - Index);            
            byte[] newData = new byte[count];
            System.Array.Copy(packet[Step].data, Index, newData, 0, count);            
            Index += count;
            return newData;
        }

        public virtual void Write(byte[] buffer, int offset, int count)
        {
            // Clamps count to the bytes left in the buffer after offset, and keeps a copy of the
            // written block in packetW.
            count = System.Math.Min(count, buffer.Length - offset);            
            byte[] newData = new byte[count];
            System.Array.Copy(buffer, offset, newData, 0, count);
            packetW.Add(newData);
            if (Smart)
            {
                LogPacketInterface newPacket = new LogPacketInterface(protocol, newData);
                // Starting at the current Step, skips entries until it reaches a logged write with
                // the same group as the written data; an Unknown group stops the search at once.
                // Example: for entries [write A, read A, write B, read B] with Step 0 and a
                // written B packet, entries 0 and 1 are skipped, the loop stops at 2, and the
                // increment below moves Step to 3, the read B.
                for (; Step < packet.Count; Step++)
                {
                    if (newPacket.GetPacketGroup() == PacketGroup.Unknown)
                    {
                        break;
                    }
                    if (packet[Step].GetPacketGroup() == newPacket.GetPacketGroup() && packet[Step].GetPacketDirect() == LogPacketInterface.Direction.write)
                    {
                        break;
                    }
                }
            }
            else Step++;
            // Moves past the matched write, so Step points at the entry after it. Outside Smart
            // mode, this increment and the one before it move Step by two.
            Step++;

            // Past the last entry the interface closes, so later Read and BytesToRead calls throw
            // NackException. When the search finds no match, Step ends at packet.Count + 1.
            if (Step >= packet.Count) IsOpen = false;
            Index = 0;
            OnStepUserRequest?.Invoke(this, Step);
        }

        public void DiscardInBuffer()
        {
            // Rewinds reading of the current entry to its first byte.
            Index = 0;
        }

        public void DiscardOutBuffer()
        {
            // no output buffer.
        }

        public void BlockAnswer()
        {
        }

        public void UnblockAnswer()
        {
        }

        public virtual void Set(object communicationComponent)
        {

        }

        public virtual void ResetCommunicationComponent()
        {
        }

        #region IDisposable Members

        public virtual void Dispose()
        {            
        }

        public virtual void Bind(object connectionArgs)
        {
        }

        public virtual void Listen(int backLog)
        {
        }

        public void Close()
        {
            // Move cursor to begin of my stream, keep it open we dont need reopen it
            stream?.Seek(0, SeekOrigin.Begin);
            IsOpen = false;
        }         

        #endregion
    }

    /// <summary>
    /// Represents one log line or written block: its direction, the packet group taken from the
    /// protocol's group byte, and the raw bytes.
    /// </summary>
    public class LogPacketInterface
    {
        public enum Direction
        {
            unknown,
            read,
            write
        };


        public Direction direct;
        public PacketGroup command;

        ICommunicationProtocol protocol;        
        /// <summary>
        /// Starts empty, so GetPacketGroup returns Unknown until Unpack sets data.
        /// </summary>
        public byte[] data = new byte[0];

        public LogPacketInterface(ICommunicationProtocol newProtocol)
        {
            this.protocol = newProtocol;
        }

        public LogPacketInterface(ICommunicationProtocol newProtocol, string line)
        {
            this.protocol = newProtocol;
            Unpack(line);
        }

        public LogPacketInterface(ICommunicationProtocol newProtocol, byte[] newData)
        {
            this.protocol = newProtocol;            
            Unpack(newData);
        }

        public override string ToString()
        {
            // Shows at most the first 20 bytes as dash-separated hex and appends "-.." when more
            // exist.
            return $"{direct.ToString()}, {command.ToString()}, data={System.BitConverter.ToString(System.Linq.Enumerable.ToArray(System.Linq.Enumerable.Take(data, 20)))}{(data.Length > 20 ? "-.." : "")}";
        }

        /// <summary>
        /// Converts each pair of hex digits at an even position into a byte, so "02C3" gives {0x02,
        /// 0xC3}. An odd length throws when the final single digit is read, and non-hex text throws
        /// FormatException.
        /// </summary>
        public byte[] StringToByteArray(string hex)
        {
            return Enumerable.Range(0, hex.Length)
                .Where(x => x % 2 == 0)
                .Select(x => System.Convert.ToByte(hex.Substring(x, 2), 16))
                .ToArray();
        }

        public PacketGroup GetPacketGroup()
        {
            // A packet shorter than PacketGroupIndex + 1 bytes gives Unknown.
            if (protocol.PacketGroupIndex < data.Length)
                return (PacketGroup)data[protocol.PacketGroupIndex];
            else
                return PacketGroup.Unknown;
        }
        
        public Direction GetPacketDirect()
        {
            return direct;
        }

        public void Unpack(string line)
        {
            //1.format  w:02-01-C3-E5-CE                          (write)
            //2.format  r:2F EC 03 6B 02 00 10 00 00 5E 00 BC 00 05 00 00 26 49  (read)
            line = line.Replace(" ", "").Replace("-", "");
            // After spaces and dashes are removed, a line containing "w:" is a write; this check
            // comes before "r:". For tagged lines the hex is the text after the first '>' and then
            // after the first ':', so a tagged line with no '>' throws. Example: ">w:02-01"
            // becomes ">w:0201" and yields {0x02, 0x01}.
            direct = Direction.unknown;
            if (line.Contains("w:"))
            {
                direct = Direction.write;
                data = StringToByteArray(line.Split('>')[1].Split(':')[1]);
                command = GetPacketGroup();
            }
            else if (line.Contains("r:"))
            {
                direct = Direction.read;
                data = StringToByteArray(line.Split('>')[1].Split(':')[1]);
                command = GetPacketGroup();
            }
            else
            {
                // An untagged line is hex throughout, and the protocol decides from the bytes
                // whether the packet is a read.
                data = StringToByteArray(line);
                command = GetPacketGroup();
                direct = protocol.IsPacketRead(data) ? Direction.read : Direction.write;
            }
        }

        public void Unpack(byte[] newData)
        {
            // Keeps the given array itself as data, then derives group and direction from it.
            data = newData;
            command = GetPacketGroup();
            direct = protocol.IsPacketRead(data) ? Direction.read : Direction.write;
        }
    }
}
