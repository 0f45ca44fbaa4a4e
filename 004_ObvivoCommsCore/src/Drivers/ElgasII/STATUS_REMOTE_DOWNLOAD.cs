/*
 * Ten status codes from 0x00 to 0x09; zero is IMAGE_NOT_INITIALIZED, so a default-initialised
 * value reads as that member.
 */
namespace Obvivo.Comms.Core.Drivers.ElgasII
{
    public enum STATUS_REMOTE_DOWNLOAD
    {
        IMAGE_NOT_INITIALIZED = 0x00,
        IMAGE_INIT = 0x01,
        IMAGE_VERIFY_INIT = 0x02,
        IMAGE_VERIFY_SUCCESS = 0x03,
        IMAGE_VERIFY_FAILED = 0x04,
        IMAGE_ACTIVATE_INIT = 0x05,
        IMAGE_ACTIVATE_SUCCESS = 0x06,
        IMAGE_ACTIVATE_FAILED = 0x07,
        IMAGE_SUCCESS = 0x08,
        IMAGE_FAILURE = 0x09
    }

}
