/*
 * Declares an executor over an ICommunicationInterface that writes raw bytes and reads a response
 * framed by the given IReadDataController. It also exposes serial parity and data bits, a
 * cancellation flag, a timeout before writing, transport-kind flags and a Reset.
 */
using Obvivo.Comms.Core.Logs;

namespace Obvivo.Comms.Core.Communication
{
    public interface ICommunicationCommandExecutor
    {
        ICommunicationInterface CommunicationInterface { get; }
        Obvivo.Comms.Core.Logs.ILogger Logger { get; } 
        /// <summary>
        /// Parita
        /// </summary>
        Parity Parity { get; set; }
        /// <summary>
        /// Data bits
        /// </summary>
        int DataBits { get; set; }
        /// <summary>
        /// Flag pro instantni zruseni komunikacni zadosti
        /// </summary>
        bool IsRequestCancelled { get; set; }

        int BeforeWriteRequestTimeout { get; set; }

        bool IsSerial { get; }
        bool IsNet { get; }

        byte[] Read(IReadDataController readDataController);
        void Write(byte[] dataToWrite);

        void Reset();
    }
}
