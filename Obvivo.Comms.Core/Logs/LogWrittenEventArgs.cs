/*
 * Wraps one logged message for an event: its direction taken from a tag string, the raw bytes, the
 * time of construction, and a packet group read from the message when it looks like a framed
 * packet.
 */
using System;
using System.Linq;
using Obvivo.Comms.Core.DataFabric;
using Obvivo.Comms.Core.Drivers.PelmelioII;
using static Obvivo.Comms.Core.Enums;

namespace Obvivo.Comms.Core.Logs
{
    public enum LOG_DIRECTION { UNKNOWN, WRITE, READ }

    public class LogWrittenEventArgs : EventArgs
    {
        private readonly LOG_DIRECTION _direction;
        public LOG_DIRECTION Direction => this._direction;

        private readonly PacketGroup _packetId;
        public PacketGroup PacketId => this._packetId;

        private readonly byte[] _data;
        public byte[] Data => this._data;

        private readonly DateTime _ts;
        public DateTime Timestamp => this._ts;

        public LogWrittenEventArgs(string direction, byte[] message)
        {
            this._direction = LOG_DIRECTION.UNKNOWN;
            if (direction.Contains("W:"))
            {
                this._direction = LOG_DIRECTION.WRITE;
            }
            // Checked after "W:", so a tag containing both marks the message as READ, and a tag
            // with neither stays UNKNOWN.
            if (direction.Contains("R:"))
            {
                this._direction = LOG_DIRECTION.READ;
            }
            this._data = message;
            this._packetId = PacketGroup.HASH_MD5;
            this._ts = DateTime.Now;
            // Messages of 16 bytes or more that start with 0x02 and end with 0x0D take their group
            // from byte 3; all others keep HASH_MD5.
            if (message.Length >= 16)
            {
                if (message.First() == 0x02 && message.Last() == 0x0D)
                {
                    this._packetId = (PacketGroup)message[3];
                }
            }
        }

        public override string ToString()
        {
            return this._packetId + ": " + this.Direction + ": " + BitConverter.ToString(this.Data);
        }
    }
}
