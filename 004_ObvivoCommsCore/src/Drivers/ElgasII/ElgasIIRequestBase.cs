/*
 * Holds one outgoing ElgasII request: its payload bytes, packet group, source and destination
 * address and port, and a Kryptuj flag. Addresses start as the protocol's DefaultAddress and ports
 * as 0. Every property is a plain getter and setter with no checks.
 */
using System;
using System.Diagnostics;
using Obvivo.Comms.Core.Communication;
using Obvivo.Comms.Core.DataFabric;

namespace Obvivo.Comms.Core.Drivers.ElgasII {
    public class ElgasIIRequestBase : ICommunicationRequest {

        private PacketGroup _packetGroup;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private bool _kryptuj;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private byte[] _dataBytes;

        private byte[] _destAddress = Protocols.ElgasIIProtocol.DefaultAddress;
        private byte _destPort;
        private byte[] _sourceAddress = Protocols.ElgasIIProtocol.DefaultAddress;
        private byte _sourcePort;

        /// <summary>
        /// Unlike the two-argument constructor, this one stores a null array as given and leaves
        /// Group at its default value.
        /// </summary>
        public ElgasIIRequestBase(byte[] _data) {
            Data = _data;
        }

        public ElgasIIRequestBase(byte[] _data, PacketGroup _group) {
            Data = _data ?? new byte[0];
            _packetGroup = _group;
        }

        private bool GetKryptuj() { return _kryptuj; }

        private void SetKryptuj(bool value) { _kryptuj = value; }

        public ICommunicationRequest Clone() {
            // MemberwiseClone copies fields shallowly, so the clone shares the Data and address
            // arrays with this request; changing an element in one shows in the other.
            ICommunicationRequest clone = (ICommunicationRequest)this.MemberwiseClone();
            return clone;
        }

        public override string ToString() {
            // Prints the first two destination address bytes high byte first, so an address {0x34,
            // 0x12} shows as 1234. The address needs at least two bytes.
            return "[DATA:" + Group.ToString() + " " + DestinationAddress[1].ToString("X2") + DestinationAddress[0].ToString("X2") + ":" + DestinationPort.ToString() + "]" + BitConverter.ToString(Data) + "";
        }

        /// <summary>
        /// Defaults for the error packet marker and length, which derived requests may override.
        /// </summary>
        public virtual byte ErrorPacketByte { get { return 255; } }
        public virtual byte ErrorPacketLength { get { return 0; } }

        public byte[] Data {
            get { return _dataBytes; }
            set { _dataBytes = value; }
        }

        public PacketGroup Group {
            get { return _packetGroup; }
            set { _packetGroup = value; }
        }

        public byte[] DestinationAddress {
            get { return _destAddress; }
            set { _destAddress = value; }
        }

        public byte DestinationPort {
            get { return _destPort; }
            set { _destPort = value; }
        }

        public byte[] SourceAddress {
            get { return _sourceAddress; }
            set { _sourceAddress = value; }
        }

        public byte SourcePort {
            get { return _sourcePort; }
            set { _sourcePort = value; }
        }

        public bool Kryptuj {
            get { return GetKryptuj(); }
            set { SetKryptuj(value); }
        }
    }
}
