/*
 * Wraps a communication failure in an exception that carries a TYPEERRORCOMMUNICATION code. Its
 * message comes from ResourceString.CommError for that code, sometimes followed by extra text. The
 * code arrives in one of three ways: passed directly, taken from an INack, or decoded from a raw
 * status byte by ElgasChyba, which can refine it using the packet group that was expected.
 */
using System;
using Obvivo.Comms.Core.Drivers;
using Obvivo.Comms.Core.Drivers.PelmelioII;

namespace Obvivo.Comms.Core.Communication
{
    public class NackException : Exception
    {
        public Enums.TYPEERRORCOMMUNICATION Code;
        public PacketGroup PacketId;

        public NackException(Enums.TYPEERRORCOMMUNICATION _code) : base(ResourceString.CommError(_code))
        {
            this.Code = _code;
        }

        public NackException(Enums.TYPEERRORCOMMUNICATION _code, string message) : base(ResourceString.CommError(_code) + " " + message)
        {
            this.Code = _code;
        }

        public NackException(Enums.TYPEERRORCOMMUNICATION _code, PacketGroup ExpectedPacketId) : base(ResourceString.CommError(_code))
        {
            this.Code = _code;
            this.PacketId = ExpectedPacketId;
        }

        /// <summary>
        /// The message is used exactly as passed, without the CommError text, and PacketId is left
        /// unset.
        /// </summary>
        public NackException(INack nack, string message) : base(message)
        {
            this.Code = nack.Code;
        }

        /// <summary>
        /// ElgasChyba runs on the same byte for both the message and Code, so the two always
        /// describe the same error.
        /// </summary>
        public NackException(byte chyba, PacketGroup ExpectedPacketId = PacketGroup.None) : base(ResourceString.CommError(ElgasChyba(chyba, ExpectedPacketId)))
        {
            this.Code = ElgasChyba(chyba, ExpectedPacketId);
            this.PacketId = ExpectedPacketId;
        }


        public static Enums.TYPEERRORCOMMUNICATION ElgasChyba(byte chyba, PacketGroup ExpectedPacketId = PacketGroup.None)
        {
            // Each bit of chyba is tested from lowest to highest, and every match overwrites Code,
            // so the highest set bit decides. For example, 0x09 (bits 1 and 8) yields
            // BUFFER_BLOCKED, and 0 yields UNKNOWN.
            Enums.TYPEERRORCOMMUNICATION Code = Enums.TYPEERRORCOMMUNICATION.UNKNOWN;
            if ((chyba & 1) > 0) { Code = Enums.TYPEERRORCOMMUNICATION.PASSWORD; }
            if ((chyba & 2) > 0) { Code = Enums.TYPEERRORCOMMUNICATION.ERROR_ARCHIVE_SETUP; }
            if ((chyba & 4) > 0) { Code = Enums.TYPEERRORCOMMUNICATION.ERROR_SWITCH; }
            if ((chyba & 8) > 0) { Code = Enums.TYPEERRORCOMMUNICATION.BUFFER_BLOCKED;
                // Bits 8 and 16 are the only ones whose meaning depends on the expected packet
                // group. A higher set bit still replaces the refined code.
                if (ExpectedPacketId == PacketGroup.WriteTime69) { Code = Enums.TYPEERRORCOMMUNICATION.CHYBANASTAVITCASJINDY; }
            }
            if ((chyba & 16) > 0) { Code = Enums.TYPEERRORCOMMUNICATION.ERROR_SETUP_DATA;
                if (ExpectedPacketId == PacketGroup.WriteTime69) { Code = Enums.TYPEERRORCOMMUNICATION.ERROR_SETUP_TIME; }
                if (ExpectedPacketId == PacketGroup.WriteCommandToshiba72) { Code = Enums.TYPEERRORCOMMUNICATION.ERROR_COMMAND_NO_SUPPORT; }
            }
            if ((chyba & 32) > 0) { Code = Enums.TYPEERRORCOMMUNICATION.ERROR_AES_KEY; }
            if ((chyba & 64) > 0) { Code = Enums.TYPEERRORCOMMUNICATION.ERROR_AES_KEY_ERR; }
            if ((chyba & 128) > 0) { Code = Enums.TYPEERRORCOMMUNICATION.WRITING_ERROR; }
            return Code;
        }
    }
}
