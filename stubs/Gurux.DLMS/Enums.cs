// Stand-in for the enums of the Gurux.DLMS library (Gurux.DLMS.Enums, Gurux.DLMS.Objects.Enums):
// only the values Obvivo.Comms.Core spells. Numbers follow the DLMS/COSEM tables where one exists.
namespace Gurux.DLMS.Enums
{
    public enum InterfaceType { HDLC = 0, WRAPPER = 1 }

    public enum ServiceClass { UnConfirmed = 0, Confirmed = 0x40 }

    public enum DataType { None = 0, Structure = 2 }

    public enum ErrorCode { TemporaryFailure = 2 }
}

namespace Gurux.DLMS.Objects.Enums
{
    public enum ImageTransferStatus
    {
        TransferNotInitiated = 0,
        TransferInitiated = 1,
        VerificationInitiated = 2,
        VerificationSuccessful = 3,
        VerificationFailed = 4,
        ActivationFailed = 7
    }
}
