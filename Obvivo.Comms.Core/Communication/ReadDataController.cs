/*
 * Collects a device response byte by byte and decides when the frame is complete, using the rules
 * in the supplied ICommunicationCommandData. Add stores every byte in the whole buffer and, once
 * the begin byte is seen when one is required, in the useful buffer. It may then fix how many
 * bytes must follow the end marker, either from an error byte or from a length field, and finally
 * looks for the end bytes and counts the bytes after them. IsDataCompleted turns true once the end
 * bytes are matched, that count is fixed and enough trailing bytes have arrived. Reset restores
 * the configured starting state before a new response.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Obvivo.Comms.Core.Drivers.PelmelioII;


namespace Obvivo.Comms.Core.Communication
{
    public class ReadDataController : IReadDataController, IDisposable
    {
        protected readonly ICommunicationCommandData commandData;


        /// <summary>
        /// Užitočné prečítané dáta
        /// </summary>
        protected readonly List<byte> usefulReadData = new List<byte>();

        /// <summary>
        /// Nevyfiltrované prečítané dáta
        /// </summary>
        private readonly List<byte> wholeReadData = new List<byte>();






        /// <summary>
        /// Whether incoming bytes go into usefulReadData; it stays false until the begin byte
        /// arrives when the command data requires one.
        /// </summary>
        private bool cStoreUsefulData;

        private bool cExistsEndBytes = false;

        /// <summary>
        /// Bytes received after the end bytes were matched; the byte that completed the match is
        /// not counted.
        /// </summary>
        private int cAddedBytesCountAfterEndBytes = 0;

        /// <summary>
        /// Bytes required after the end bytes: it starts at BytesCountAfterEndBytes, is raised by
        /// the length field, and is replaced for an error packet.
        /// </summary>
        private int cExpectedBytesCountAfterEndBytes = 0;


        /// <summary>
        /// Once true, neither the error check nor the length field can change the expected count
        /// again.
        /// </summary>
        private bool cEstablishedReadingEnd = false;




        #region Get properties

        public bool ExistsEndBytes
        {
            get { return cExistsEndBytes; }
        }

        public bool StoreUsefulData
        {
            get { return cStoreUsefulData; }
        }

        public int ExpectedBytesCountAfterEndBytes
        {
            get { return cExpectedBytesCountAfterEndBytes; }
        }

        public bool IsEstablishedReadingEnd
        {
            get { return cEstablishedReadingEnd; }
        }

        public int AddedBytesCountAfterEndBytes
        {
            get { return cAddedBytesCountAfterEndBytes; }
        }


        public virtual byte[] EndBytes
        {
            get { return commandData.EndBytes; }
        }

        public ICommunicationCommandData CommandData
        {
            get { return commandData; }
        }

        public virtual byte[] UsefulReadData
        {
            get { return usefulReadData.ToArray(); }
        }


        public byte[] WholeReadData
        {
            get { return wholeReadData.ToArray(); }
        }



        public bool IsDataCompleted
        {
            get
            {
                // Example: with 2 bytes expected after the end marker, the frame completes on the
                // second byte after it.
                return (cExistsEndBytes && cEstablishedReadingEnd && (!(cAddedBytesCountAfterEndBytes < cExpectedBytesCountAfterEndBytes)));
            }
        }



        #endregion


        #region Constructors

        /// <summary>
        /// Reset reads commandData immediately, so it must not be null.
        /// </summary>
        public ReadDataController(ICommunicationCommandData commandData)
        {
            this.commandData = commandData;
            Reset();
        }

        #endregion Constructors


        #region Public methods

        public override string ToString()
        {
            return
                "IsDataCompleted: " + IsDataCompleted +
                " ExistsEndBytes: " + ExistsEndBytes +
                " StoreUsefulData: " + StoreUsefulData +
                " usefulReadData: " + UsefulReadData.Length.ToString() +
                " wholeReadData: " + WholeReadData.Length.ToString() +
                " usefulReadDataHex: " + BitConverter.ToString(UsefulReadData) +
                " ";
        }

        public void Add(byte readByte)
        {
            wholeReadData.Add(readByte);
            #region Detekcia iniciacneho znaku      

            // The begin byte itself becomes the first useful byte; bytes before it only reach
            // wholeReadData.
            if (!cStoreUsefulData && readByte.Equals(commandData.BeginByte))
            {
                cStoreUsefulData = true;
            }

            if (!cStoreUsefulData)
            {
                return;
            }

            #endregion

            #region Detekcia koncových znakov        

            usefulReadData.Add(readByte);
            #region Error
            // The error byte is searched anywhere in the useful data so far; because this check
            // runs before the length rule, a match sets the expected tail to ErrorPacketLength - 1
            // and blocks the length rule.
            if (!commandData.NotCheckErrorPacketByte && !cEstablishedReadingEnd && (usefulReadData.IndexOf(commandData.CommunicationRequest.ErrorPacketByte) != -1))
            {
                cExpectedBytesCountAfterEndBytes = commandData.CommunicationRequest.ErrorPacketLength - 1;
                cEstablishedReadingEnd = true;
            }
            #endregion

            #region  UsefulData
            if (!cEstablishedReadingEnd && commandData.UsefulDataCountIndexInReadData != -1)
            {
                // This fires once the byte at the length index has arrived; the index must be at
                // least 1 (3 for HDLC) because earlier bytes are read.
                if (commandData.UsefulDataCountIndexInReadData < usefulReadData.Count) // som na Bytes
                {                    
                    int iUsefulDataCount = 0;
                    switch (commandData.UsefulDataCountType)
                    {
                        case PacketLen.BigEndian:
                          // High byte at index - 1, low byte at index: 0x01 and 0x20 at positions
                          // 4 and 5, with index 5, give 288.
                          iUsefulDataCount = (usefulReadData[commandData.UsefulDataCountIndexInReadData - 1] * 256 + usefulReadData[commandData.UsefulDataCountIndexInReadData]);
                          break;
                        case PacketLen.LittleEndian:
                          // Here the order is reversed: the low byte is at index - 1 and the high
                          // byte at index.
                          iUsefulDataCount = (usefulReadData[commandData.UsefulDataCountIndexInReadData] * 256 + usefulReadData[commandData.UsefulDataCountIndexInReadData - 1]);
                          break;

                        case PacketLen.HDLC:
                          // The low 3 bits of the byte at index - 3 form the high part and the
                          // byte at index - 2 the low part, minus 3: 0xA0 and 0x1A give 26 - 3 =
                          // 23.
                          iUsefulDataCount = ((usefulReadData[commandData.UsefulDataCountIndexInReadData - 3] & 0x07) * 256 + usefulReadData[commandData.UsefulDataCountIndexInReadData - 2]) - 3;
                          break;

                    }
                    // The count is added to the preset value from Reset, together with
                    // UnusefulEndBytesCount.
                    cExpectedBytesCountAfterEndBytes = cExpectedBytesCountAfterEndBytes + iUsefulDataCount + commandData.UnusefulEndBytesCount;
                    cEstablishedReadingEnd = true;
                }
            }
            #endregion

            #region EndBytes
            if (!cExistsEndBytes)
            {
                // End bytes are checked only once at least MinReadDataLenght useful bytes exist; a
                // matching tail before that is ignored.
                cExistsEndBytes = usefulReadData.Count >= commandData.MinReadDataLenght && (commandData.StandaloneEndBytes
                    ? CheckStandaloneEndBytesExists()
                    : CheckCombinedEndBytesExists());
            }
            else
            {
                // Each later byte is counted here, and IsDataCompleted compares this count with
                // the expected one.
                cAddedBytesCountAfterEndBytes++;
            }
            #endregion


            #endregion
        }

        /// <summary>
        /// Resetuje controler
        /// </summary>
        public void Reset()
        {
            ResetData();
            cExistsEndBytes = false;
            // Storing starts at once unless the begin byte must be seen first.
            cStoreUsefulData = !commandData.CheckBeginByteBeforeBeginStoring;
            cExpectedBytesCountAfterEndBytes = commandData.BytesCountAfterEndBytes;
            // A preset true skips both the error check and the length field, leaving the expected
            // count at BytesCountAfterEndBytes.
            cEstablishedReadingEnd = commandData.EstablishedReadingEnd;

            cAddedBytesCountAfterEndBytes = 0;
        }

        #endregion Public methods

        #region Private methods

        private void ResetData()
        {
            usefulReadData.Clear();
            wholeReadData.Clear();
        }


        /// <summary>
        /// Compares the tail of usefulReadData with the whole EndBytes sequence from the last byte
        /// backwards; e.g. EndBytes 0x0D 0x0A needs exactly those as the last two bytes.
        /// </summary>
        private bool CheckCombinedEndBytesExists()
        {
            if (usefulReadData.Count < EndBytes.Length)
            {
                return false;
            }

            // After the loop, this index ends at the byte just before the matched end sequence.
            var readDataIndex = usefulReadData.Count - 1;

            for (int endBytesIndex = EndBytes.Length - 1; endBytesIndex >= 0; endBytesIndex--)
            {
                if (!EndBytes[endBytesIndex].Equals(usefulReadData[readDataIndex]))
                {
                    return false;
                }

                readDataIndex--;
            }

            // PELMELIO II (02 FE ...) escapes a 0x0D inside the frame as 03 0D: such a pair ends the
            // frame only where its length field (u16 LE at 4, unescaped) puts the end byte, and there
            // only when the 03 is the last CRC byte (an escaped last CRC byte 0D is followed by the end).
            if (readDataIndex > 1 && usefulReadData[1] == 0xFE && usefulReadData[readDataIndex] == 0x03)
            {
                // d must have at least 6 bytes, its length field must equal its own count, and a
                // CRC computed over all but its last three bytes must equal those three.
                var d = new Protocols.PelmelioIIProtocol().ReturnElgasIIProtocolReservedBytes(usefulReadData.Take(readDataIndex + 1).ToArray());
                return d.Count >= 6 && d.Count == d[4] + d[5] * 256
                    && new Security.PelmelioIIProtocolCrcVerifier().CreateCrc(d.Take(d.Count - 3).ToArray()).SequenceEqual(d.Skip(d.Count - 3));
            }
            // Other frames end on a plain tail match.
            return true;
        }

        /// <summary>
        /// Here EndBytes is a set of alternatives: any one of them as the last byte ends the frame.
        /// </summary>
        private bool CheckStandaloneEndBytesExists()
        {
            if (usefulReadData.Count == 0)
            {
                return false;
            }

            foreach (var endByte in EndBytes)
            {
                if (usefulReadData[usefulReadData.Count - 1] == endByte)
                {
                    return true;
                }
            }

            return false;
        }



        #endregion Private methods



        #region IDisposable

      #region Private variables
         private bool _disposed;
      #endregion Private variables

      #region Dispose methods

         /// <summary>
         /// Releases unmanaged and - optionally - managed resources
         /// </summary>
         public void Dispose()
         {
            // Calling Dispose(disposing) to perform the cleanup. 
            // disposing == true -> first call to this method
            Dispose(true);
            // This object will be cleaned up by the Dispose method.
            // Therefore, you should call GC.SupressFinalize to
            // take this object off the finalization queue 
            // and prevent finalization code for this object
            // from executing a second time.
            GC.SuppressFinalize(this);
         }

         /// <summary>
         /// Releases unmanaged and - optionally - managed resources
         /// </summary>
         /// <param name="disposing"> if true, will <c>Dispose()</c> managed resources
         /// <para>
         /// <see langword="true"/> - when called from the <c>Dispose()</c>;
         /// <see langword="false"/> - when called from  finalizer.</para>
         /// </param>
         protected virtual void Dispose(bool disposing)
         {
            // Repeated Dispose calls return here and do nothing.
            if (_disposed)
               return; // Do nothing if the object has already been disposed of.
            if (disposing) // == true - first call, otherwise finalizer
            {
               // Only the two buffers are cleared; the flags and counters keep their values.
               ResetData();
            }

            // Now Signing that the object was dispose
            _disposed = true;
         }

      #endregion Dispose methods

      #endregion IDisposable
   }
}
