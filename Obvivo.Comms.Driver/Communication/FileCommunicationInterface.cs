/*
 * Replays a recorded communication log as if it were a live link. Log lines from a stream, a file
 * path or a string array are parsed into LogPacketInterface entries. Read hands out the bytes of
 * the entry at Step and advances Index through it. Write records the outgoing bytes in packetW and
 * moves Step past the log entry that matches them. Step and Index are shared public state, and
 * every change of Step by Connect or Write raises OnStepUserRequest. Either the stream constructor
 * or Connect must load a log before Read can succeed.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using Obvivo.Comms.Core;
using Obvivo.Comms.Core.Communication;
using Obvivo.Comms.Core.Drivers.ElgasII;
using Obvivo.Comms.Core.Drivers.PelmelioII;
using Obvivo.Comms.Core.Protocols;

namespace Obvivo.Comms.Driver.Communication
{
    public class FileCommunicationInterface : ICommunicationInterface
    {
        /// <summary>
        /// Signature for step notifications; step carries the new value of Step.
        /// </summary>
        public delegate void StepUserRequest(object sender, int step);

        /// <summary>
        /// Set by Connect, ReConnect and the stream constructor. Cleared by Disconnect, Close, and
        /// by Write once Step runs past the last entry.
        /// </summary>
        private bool mConnected = false;

        private CommunicationInterfaceType mType = CommunicationInterfaceType.File;

        private Stream mStreamTest;
        private ICommunicationProtocol mProtocol;

        #region Properties

        /// <summary>
        /// Parsed log entries, indexed by Step. Connect replaces both this list and packetW with
        /// new empty lists before loading.
        /// </summary>
        public List<LogPacketInterface> packet = new List<LogPacketInterface>();
        /// <summary>
        /// Holds every buffer passed to Write, in call order. ToString reports its count as TX.
        /// </summary>
        public List<byte[]> packetW = new List<byte[]>();

        /// <summary>
        /// When true, Write searches forward for the log entry that matches the written packet.
        /// When false, Write advances Step by exactly two.
        /// </summary>
        public bool Smart = true;
        /// <summary>
        /// Step selects the current entry in packet, and Index is the next byte to hand out from
        /// that entry. Both are public fields and can be changed from outside.
        /// </summary>
        public int Step = 0;
        public int Index = 0;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private StepUserRequest mOnStepUserRequest;

        public event StepUserRequest OnStepUserRequest
        {
            add
            {
                // Add and remove use a compare-exchange loop. Each attempt combines with the
                // handler list it read and retries if another thread replaced the field in
                // between, so concurrent subscriptions are not dropped.
                var current = mOnStepUserRequest;
                StepUserRequest expected;
                do
                {
                    expected = current;
                    var combined =
                        (StepUserRequest) Delegate.Combine(expected, value);
                    current = Interlocked.CompareExchange(ref mOnStepUserRequest, combined,
                        expected);
                } while (current != expected);
            }
            remove
            {
                var current = mOnStepUserRequest;
                StepUserRequest expected;
                do
                {
                    expected = current;
                    var remaining =
                        (StepUserRequest) Delegate.Remove(expected, value);
                    current = Interlocked.CompareExchange(ref mOnStepUserRequest, remaining,
                        expected);
                } while (current != expected);
            }
        }

        public CommunicationInterfaceType Type
        {
            get { return mType; }
            set { mType = value; }
        }

        /// <summary>
        /// Reports connected only when at least one entry was parsed. An empty log therefore reads
        /// as disconnected even right after Connect.
        /// </summary>
        public virtual bool Connected => packet.Count > 0 && mConnected;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private int mMaxPacketLength;

        public int MaxPacketLength
        {
            get { return mMaxPacketLength; }
            set { mMaxPacketLength = value; }
        }

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private int mReadTimeout;

        public int ReadTimeout
        {
            get { return mReadTimeout; }
            set { mReadTimeout = value; }
        }

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private int mWriteTimeout;

        public int WriteTimeout
        {
            get { return mWriteTimeout; }
            set { mWriteTimeout = value; }
        }

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private bool mNoDelay;

        public bool NoDelay
        {
            get { return mNoDelay; }
            set { mNoDelay = value; }
        }

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private Parity mParity;

        public Parity Parity
        {
            get
            {
                return mParity;
            }
            set
            {
                mParity = value;
            }
        }

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private int mDataBits;

        public int DataBits
        {
            get { return mDataBits; }
            set { mDataBits = value; }
        }

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private StopBits mStopBits;

        public StopBits StopBits
        {
            get { return mStopBits; }
            set { mStopBits = value; }
        }

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private int mBaudRate;

        public int BaudRate
        {
            get { return mBaudRate; }
            set { mBaudRate = value; }
        }

        public virtual int BytesToRead
        {
            get
            {
                // Throws while disconnected. Otherwise it gives the full length of the entry at
                // Step, not the number of bytes left after Index.
                if (!mConnected)
                    throw new NackException(Core.Enums.TYPEERRORCOMMUNICATION.CANTREAD,
                        ResourceString.GetString("0x163F")
                        + RigthConstants.SPACE
                        + ResourceString.GetString("0x1653"));

                return packet[Step].data.Length;
            }
        }

        public int BytesToWrite => 0;

        public bool CDHoldingAvailable => false;

        public bool CDHolding => false;

        public bool CanBlockAnswer => false;

        #endregion

        public Stream GenerateStreamFromString(string[] lines)
        {
            // Writes the lines with newlines into a MemoryStream and rewinds it to 0, so
            // AnalyzeLog reads from the start. The writer is not disposed, because disposing it
            // would also close the stream.
            var stream = new MemoryStream();
            var streamWriter = new StreamWriter(stream);
            foreach (var line in lines) streamWriter.Write(line + Environment.NewLine);
            streamWriter.Flush();
            stream.Position = 0;

            return stream;
        }

        /// <summary>
        ///     Creates a new input file communication interface using the input protocol.
        /// </summary>
        /// <param name="newProtocol">The protocol to use.</param>
        public FileCommunicationInterface(ICommunicationProtocol newProtocol)
        {
            // With this constructor no log is loaded and both timeouts stay 0. Connect must be
            // given a stream, a path or lines, because Connect(null) has no stored stream to
            // parse.
            mProtocol = newProtocol;
        }

        /// <summary>
        ///     Creates a new input file communication interface using the input protocol and stream.
        /// </summary>
        /// <param name="newProtocol">The protocol to use.</param>
        public FileCommunicationInterface(ICommunicationProtocol newProtocol, Stream newStream)
        {
            // Unlike the protocol-only constructor, this one parses the stream at once and starts
            // connected, so reads work without calling Connect.
            if (newStream == null) throw new ArgumentNullException("newStream");

            // The stream is kept so that Connect(null) can rewind and reparse it, and Disconnect
            // and Close can rewind it.
            mStreamTest = newStream;
            mProtocol = newProtocol;
            ReadTimeout = 1000;
            WriteTimeout = 1000;

            AnalyzeLog(mStreamTest);
            mConnected = true;
        }

        public override string ToString()
        {
            return "File" + RigthConstants.JUMPLINE + "Connected: " + mConnected + "\r\nStep: " + Step +
                            "\r\nIndex: " + Index + "\r\nTX: " + packetW.Count + "\r\nProtocol: " +
                            mProtocol + RigthConstants.JUMPLINE;
        }

        /// <summary>Opens the connection to the server.</summary>
        public virtual void Connect(Object connectionArgs)
        {
            // Starting from new lists means each Connect replaces the loaded log rather than
            // adding to it. A Stream is parsed from its current position, a string is read as a
            // file path, a string array is read as log lines, and null reparses the stored stream
            // from its start.
            packet = new List<LogPacketInterface>();
            packetW = new List<byte[]>();

            if (connectionArgs is Stream) AnalyzeLog((Stream) connectionArgs);

            if (connectionArgs is string)
                AnalyzeLog(
                    new MemoryStream(File.ReadAllBytes((string) connectionArgs)));

            if (connectionArgs is string[])
                AnalyzeLog(GenerateStreamFromString((string[]) connectionArgs));

            if (connectionArgs == null)
            {
                mStreamTest?.Seek(0, SeekOrigin.Begin);
                AnalyzeLog(mStreamTest);
            }

            // Replay restarts at the first byte of the first entry, and listeners are told that
            // Step is 0.
            Step = 0;
            Index = 0;
            mConnected = true;
            mOnStepUserRequest?.Invoke(this, Step);
        }

        public void Connect()
        {
            Connect(null);
        }

        /// <summary>Marks the connection as open again.</summary>
        public virtual void ReConnect()
        {
            // Only sets the flag. Step, Index and the parsed entries are kept, so replay continues
            // where it stopped.
            mConnected = true;
        }

        /// <summary>Closes the connection to the server..</summary>
        public virtual void Disconnect()
        {
            // Rewinds the stored stream for a later Connect(null) but leaves the lists, Step and
            // Index as they are.
            if (mStreamTest != null) mStreamTest.Seek(0, SeekOrigin.Begin);

            mConnected = false;
        }

        /// <summary>
        /// Appends one entry per line to packet. A line whose parsing throws is skipped without a
        /// trace, for example one with an odd number of hex digits or without the expected
        /// separators.
        /// </summary>
        public void AnalyzeLog(Stream stream)
        {
            var streamReader = new StreamReader(stream);
            while (!streamReader.EndOfStream)
            {
                try
                {
                    packet.Add(new LogPacketInterface(mProtocol, streamReader.ReadLine()));
                }
                catch (Exception ex)
                {
                }
            }
        }

        /// <summary>
        ///     Gets the length of the current packet of the Mock communication file.
        /// </summary>
        /// <returns>The length of the current packet, or 0 when there is none.</returns>
        public int ReadByte()
        {
            // Gives the current entry's length rather than a byte value. It gives 0 when
            // disconnected or when Step is past the end, and it does not move Index.
            return mConnected && Step < packet.Count ? packet[Step].data.Length : 0;
        }

        /// <summary>This method reads a number of bytes from the mock file into a buffer</summary>
        public virtual byte[] Read(int offset, int count)
        {
            // Index equal to the entry length is allowed and yields an empty array; only a
            // position beyond it throws. A positive offset sets Index directly, so offset is a
            // position within the entry, not within the returned array.
            if (!mConnected || Index > packet[Step].data.Length)
                throw new NackException(Core.Enums.TYPEERRORCOMMUNICATION.CANTREAD,
                    ResourceString.GetString("0x1634") + Environment.NewLine + Environment.NewLine +
                    ResourceString.GetString("0x1653"));

            if (offset > 0) Index = offset;

            // count is clipped to what remains. With a 10-byte entry, Index 6 and count 8, four
            // bytes are copied and Index becomes 10.
            count = Math.Min(count, packet[Step].data.Length - Index);
            var array = new byte[count];

            Array.Copy(packet[Step].data, Index, array, 0, count);

            Index += count;

            return array;
        }

        /// <summary>
        ///     This methods records the data contained in the buffer and moves on
        ///     to the next expected packet of the log.
        /// </summary>
        public virtual void Write(byte[] buffer, int offset, int count)
        {
            // The slice is clipped to the end of the buffer. For example, a 5-byte buffer with
            // offset 2 and count 10 stores 3 bytes.
            count = Math.Min(count, buffer.Length - offset);
            var bufferToSend = new byte[count];
            Array.Copy(buffer, offset, bufferToSend, 0, count);
            packetW.Add(bufferToSend);

            if (Smart)
            {
                // The loop stops at the first entry from Step onward that is a write with the same
                // group, or stops at once if the written bytes have no group. The increment below
                // then lands Step on the entry after that write. If nothing matches, Step ends at
                // Count + 1.
                var PacketRX = new LogPacketInterface(mProtocol, bufferToSend);

                for (; Step < packet.Count; Step++)

                    if (PacketRX.GetPacketGroup() == PacketGroup.None)
                        break;
                    else if (packet[Step].GetPacketGroup() == PacketRX.GetPacketGroup() &&
                             packet[Step].GetPacketDirect() == LogPacketInterface.Direction.write)
                        break;
            }
            else
            {
                Step++;
            }

            Step++;

            // Passing the last entry ends replay. Connected then reports false and Read throws.
            if (Step >= packet.Count) mConnected = false;

            // The next entry is read from its first byte, and listeners receive the new Step.
            Index = 0;
            mOnStepUserRequest?.Invoke(this, Step);
        }

        public void DiscardInBuffer()
        {
            // Only rewinds within the current entry so its bytes can be read again; Step is
            // unchanged.
            Index = 0;
        }

        public void DiscardOutBuffer()
        {
        }

        public void BlockAnswer()
        {
        }

        public void UnblockAnswer()
        {
        }

        public virtual void Set(Object communicationComponent)
        {
        }

        public virtual void ResetCommunicationComponent()
        {
        }

        public virtual void Dispose()
        {
        }

        public virtual void Bind(Object connectionArgs)
        {
        }

        public virtual void Listen(int backLog)
        {
        }

        /// <summary>Closes the connection to the server..</summary>
        public void Close()
        {
            // Has the same effect as Disconnect.
            if (mStreamTest != null) mStreamTest.Seek(0, SeekOrigin.Begin);

            mConnected = false;
        }
    }
}
