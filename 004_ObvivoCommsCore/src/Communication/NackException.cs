/*
 * Carries a communication error code, and sometimes a packet group, as an exception. Most
 * constructors take the message text from ResourceString for the code, with an optional appended
 * detail. The byte constructor maps a device error byte through PelmelioChyba.
 */
using Obvivo.Comms.Core.Drivers;
using Obvivo.Comms.Core.Drivers.PelmelioII;
using System;

namespace Obvivo.Comms.Core.Communication
{
    public class NackException : Exception
    {
        public Enums.TYPEERRORCOMMUNICATION Code;
        /// <summary>
        /// Stays None unless a constructor that takes a group sets it.
        /// </summary>
        public PacketGroup PacketId = PacketGroup.None;

        public NackException(Enums.TYPEERRORCOMMUNICATION _code)
            : base(ResourceString.CommError(_code))
        {
            this.Code = _code;
        }

        public NackException(Enums.TYPEERRORCOMMUNICATION _code, string message)
            : base(ResourceString.CommError(_code) + " | " + message)
        {
            this.Code = _code;
        }


        public NackException(Enums.TYPEERRORCOMMUNICATION _code, PacketGroup ExpectedPacketId)
            : base(ResourceString.CommError(_code))
        {
            this.Code = _code;
            this.PacketId = ExpectedPacketId;
        }

        /// <summary>
        /// The message is used as given, and PacketId stays None.
        /// </summary>
        public NackException(INack nack, string message) : base(message)
        {
            this.Code = nack.Code;
        }

        /// <summary>
        /// The byte is mapped twice, once for the base message and once for Code, and both mappings
        /// give the same result.
        /// </summary>
        public NackException(byte chyba, PacketGroup ExpectedPacketId = PacketGroup.None): base(ResourceString.CommError(PelmelioChyba(chyba, ExpectedPacketId)))
        {
            this.Code = PelmelioChyba(chyba, ExpectedPacketId);
            this.PacketId = ExpectedPacketId;
        }

        /// <summary>
        /// Bits are tested from lowest to highest, and each set bit overwrites kod, so the highest
        /// set bit decides. Example: 0x09 first gives PASSWORD and then BUFFER_BLOCKED, or
        /// CHYBANASTAVITCASJINDY for WriteTime69. A byte of 0 gives UNKNOWN.
        /// </summary>
        public static Enums.TYPEERRORCOMMUNICATION PelmelioChyba(byte chyba, PacketGroup ExpectedPacketId = PacketGroup.None)
        {
            var kod = Enums.TYPEERRORCOMMUNICATION.UNKNOWN;
            if ((chyba & 0x1) > 0)
                kod = Enums.TYPEERRORCOMMUNICATION.PASSWORD;
            if ((chyba & 0x2) > 0)
                kod = Enums.TYPEERRORCOMMUNICATION.ERROR_ARCHIVE_SETUP;
            if ((chyba & 0x4) > 0)
                kod = Enums.TYPEERRORCOMMUNICATION.ERROR_SWITCH;
            if ((chyba & 0x8) > 0)
            {
                kod = Enums.TYPEERRORCOMMUNICATION.BUFFER_BLOCKED;
                // For a time write, this bit gets a time-specific code.
                if (ExpectedPacketId == PacketGroup.WriteTime69)
                    kod = Enums.TYPEERRORCOMMUNICATION.CHYBANASTAVITCASJINDY;
            }
            if ((chyba & 0x10) > 0)
            {
                // The meaning depends on the packet group: time write, Toshiba command or general
                // setup data.
                kod = Enums.TYPEERRORCOMMUNICATION.ERROR_SETUP_DATA;
                if (ExpectedPacketId == PacketGroup.WriteTime69)
                    kod = Enums.TYPEERRORCOMMUNICATION.ERROR_SETUP_TIME;
                if (ExpectedPacketId == PacketGroup.WriteCommandToshiba72)
                    kod = Enums.TYPEERRORCOMMUNICATION.ERROR_COMMAND_NO_SUPPORT;
            }
            if ((chyba & 0x20) > 0)
                kod = Enums.TYPEERRORCOMMUNICATION.ERROR_AES_KEY;
            if ((chyba & 0x40) > 0)
                kod = Enums.TYPEERRORCOMMUNICATION.ERROR_AES_KEY_ERR;
            if ((chyba & 0x80) > 0)
                kod = Enums.TYPEERRORCOMMUNICATION.WRITING_ERROR;

            return kod;
        }
    }
}
