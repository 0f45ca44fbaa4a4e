/*
 * Holds one packet of a communication log: its bytes, whether it was read or written, and its
 * packet group. The group is taken from the byte at the protocol's PacketGroupIndex. A packet is
 * built either from a text log line through Unpack(string) or from raw bytes, where the protocol
 * decides the direction. FileCommunicationInterface compares group and direction to match written
 * packets against the log.
 */
using System;
using System.Linq;
using Obvivo.Comms.Core.Drivers.ElgasII;
using Obvivo.Comms.Core.Drivers.PelmelioII;
using Obvivo.Comms.Core.Protocols;

namespace Obvivo.Comms.Driver.Communication
{
    public class LogPacketInterface
    {
        public enum Direction
        {
            unknown,
            read,
            write
        }

        public Direction direct;
        /// <summary>
        /// Starts as an empty array, so GetPacketGroup and ToString work before any Unpack has run.
        /// </summary>
        public byte[] data = new byte[0];
        public PacketGroup command;

        private ICommunicationProtocol mProtocol;

        public LogPacketInterface(ICommunicationProtocol newProtocol)
        {
            mProtocol = newProtocol;
        }

        public LogPacketInterface(ICommunicationProtocol newProtocol, string line)
        {
            mProtocol = newProtocol;
            Unpack(line);
        }

        public LogPacketInterface(ICommunicationProtocol newProtocol, byte[] newData)
        {
            mProtocol = newProtocol;
            Unpack(newData);
        }

        public override string ToString()
        {
            // Shows the direction and the group, then at most the first 20 bytes as dash-separated
            // hex, followed by the continuation marker when the packet is longer.
            return direct + RigthConstants.SPACE + command +
                         RigthConstants.JUMPLINE + BitConverter.ToString(data.Take(20).ToArray()) + (data.Length > 20 ? RigthConstants.CONTINUE 
                                                                                                                   : string.Empty);
        }

        public byte[] StringToByteArray(string hex)
        {
            // Reads two hex digits at each even position, so "0A1F" gives 0x0A and 0x1F. An
            // odd-length string throws when it reaches its last digit.
            return Enumerable.Range(0, hex.Length)
                .Where(x => x % 2 == 0)
                .Select(x => Convert.ToByte(hex.Substring(x, 2), 16))
                .ToArray();
        }

        public PacketGroup GetPacketGroup()
        {
            // Falls back to None when the packet is too short to hold the group byte. For example,
            // an index of 3 on a 2-byte packet gives None.
            return mProtocol.PacketGroupIndex < data.Length
                ? (PacketGroup) data[mProtocol.PacketGroupIndex]
                : PacketGroup.None;
        }

        public Direction GetPacketDirect()
        {
            return direct;
        }

        public void Unpack(string line)
        {
            // Spaces and line breaks are removed first, so the hex may be written with separators.
            // A line marked as write or read takes its hex from after the first ':' that follows
            // the first '>'. Any other line is read as bare hex, and the protocol decides the
            // direction.
            line = line.Replace(RigthConstants.SPACE, string.Empty).Replace(RigthConstants.SINGLEJUMPLINE, string.Empty);

            direct = Direction.unknown;

            if (line.Contains(AppConstants.LOG_CONTAIN_WRITE))
            {
                direct = Direction.write;
                data = StringToByteArray(line.Split('>')[1].Split(':')[1]);
                // The group must be read after data is assigned, because it comes from data.
                command = GetPacketGroup();
            }
            else if (line.Contains(AppConstants.LOG_CONTAIN_READ))
            {
                direct = Direction.read;
                data = StringToByteArray(line.Split('>')[1].Split(':')[1]);
                command = GetPacketGroup();
            }
            else
            {
                data = StringToByteArray(line);
                command = GetPacketGroup();
                direct = mProtocol.IsPacketRead(data) ? Direction.read : Direction.write;
            }
        }

        public void Unpack(byte[] newData)
        {
            // The array is stored as given, not copied, so later changes by the caller show
            // through in this packet.
            data = newData;
            command = GetPacketGroup();
            direct = mProtocol.IsPacketRead(data) ? Direction.read : Direction.write;
        }
    }
}
