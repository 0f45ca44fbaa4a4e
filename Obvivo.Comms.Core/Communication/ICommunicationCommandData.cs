/*
 * Declares the read settings for one command exchange: framing bytes (begin byte, end bytes, extra
 * bytes after them), length rules, optional baud-rate switching around the answer with its
 * timeouts, the request to send, and flags for error and incomplete-data handling.
 * IReadDataController exposes it as CommandData.
 */
namespace Obvivo.Comms.Core.Communication
{
    public interface ICommunicationCommandData
    {
        byte BeginByte { get; set; }
        bool CheckBeginByteBeforeBeginStoring { get; set; }
        byte[] EndBytes { get; set; }
        int MinReadDataLenght { get; set; }
        bool StandaloneEndBytes { get; set; }
        int BytesCountAfterEndBytes { get; set; }
        bool SwitchAnswerBaud { get; set; }
        bool CheckCancellingReadEnabled { get; set; }
        bool EstablishedReadingEnd { get; set; }
        byte UnusefulEndBytesCount { get; set; }
        int UsefulDataCountIndexInReadData { get; set; }
        Obvivo.Comms.Core.Drivers.PelmelioII.PacketLen UsefulDataCountType { get; set; }
        ICommunicationRequest CommunicationRequest { get; set; }
        int AnswerBaudRate { get; set; }
        int BeforeSwitchBaudRateTimeout { get; set; }
        int AfterSwitchBaudRateTimeout { get; set; }
        Obvivo.Comms.Core.Drivers.PelmelioII.PacketGroup ExpectedPacketId { get; set; }
        bool ProcessIncompleteDataEnabled { get; set; }
        bool NotRepeatRequestAfterError { get; set; }
        bool NotCheckErrorPacketByte { get; set; }
    }
}
