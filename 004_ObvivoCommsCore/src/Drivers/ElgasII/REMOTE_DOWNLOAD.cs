/*
 * Four enum codes, 0x01 to 0x04, named for image write, verify, activate and status-read commands.
 */
namespace Obvivo.Comms.Core.Drivers.ElgasII
{
    public enum REMOTE_DOWNLOAD
    {
        IMAGE_CMD_WRITEBLOCK = 0x01,
        IMAGE_CMD_VERIFY = 0x02,
        IMAGE_CMD_ACTIVATE = 0x03,
        IMAGE_CMD_READSTATUS = 0x04
    }

}
