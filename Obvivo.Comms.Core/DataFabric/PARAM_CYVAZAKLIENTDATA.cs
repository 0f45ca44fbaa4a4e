/*
 * Reads and writes one parameter object as a fixed binary layout, and exposes its raw byte fields
 * as IP address strings, encoded strings and single-bit flags. Deserialize and Serialize first
 * call Align, then let the base class handle its own part of the stream, then move every field of
 * this class in the same order. The reads use the current array lengths as byte counts, so Align
 * must run before any read. Serialize finishes by calling ZapisDelku on the stream.
 */
namespace Obvivo.Comms.Core.DataFabric;

using System.IO;
using System.Net;
using System.Text;

public partial class PARAM
{
   public partial class CYVAZAKLIENTDATA : OBJEKTCISLODATA
   {
        /// <summary>
        /// The getter builds a System.Net.IPAddress from the raw bytes, and that constructor throws
        /// unless the array holds 4 or 16 bytes. The setter stores whatever PelmelioConvert.ParseIP
        /// returns.
        /// </summary>
        public string IPAdresaBS { get { return new IPAddress(IPAdresaBSRaw).ToString(); } set { IPAdresaBSRaw = PelmelioConvert.ParseIP(value); } }
        public string IPAdresaLWM2M { get { return new IPAddress(IPAdresaLWM2MRaw).ToString(); } set { IPAdresaLWM2MRaw = PelmelioConvert.ParseIP(value); } }
        /// <summary>
        /// The flag is the lowest bit of BitControl, mask value 1.
        /// </summary>
        public bool Bit_ProtokolCityGAS { get { return EntityFabric.GetBool(BitControl, 1); } set { BitControl = EntityFabric.SetBool(BitControl, 1, value); } }
        /// <summary>
        /// The six VyberHodnot flags use masks 1, 2, 4, 8, 16 and 32, each one bit of the same
        /// ushort.
        /// </summary>
        public bool Bit_OkamziteHodnoty { get { return EntityFabric.GetBool(VyberHodnot, 1); } set { VyberHodnot = EntityFabric.SetBool(VyberHodnot, 1, value); } }
        public bool Bit_DatovyArchiv { get { return EntityFabric.GetBool(VyberHodnot, 2); } set { VyberHodnot = EntityFabric.SetBool(VyberHodnot, 2, value); } }
        public bool Bit_DenniArchiv { get { return EntityFabric.GetBool(VyberHodnot, 4); } set { VyberHodnot = EntityFabric.SetBool(VyberHodnot, 4, value); } }
        public bool Bit_LogOperaci { get { return EntityFabric.GetBool(VyberHodnot, 8); } set { VyberHodnot = EntityFabric.SetBool(VyberHodnot, 8, value); } }
        public bool Bit_CasSynchronizace { get { return EntityFabric.GetBool(VyberHodnot, 16); } set { VyberHodnot = EntityFabric.SetBool(VyberHodnot, 16, value); } }
        public bool Bit_Prikazy { get { return EntityFabric.GetBool(VyberHodnot, 32); } set { VyberHodnot = EntityFabric.SetBool(VyberHodnot, 32, value); } }
        /// <summary>
        /// The setter passes the existing LGUSerialRaw array to StringToArray instead of assigning
        /// a new array, so the field must already be allocated.
        /// </summary>
        public string LGUSerial { get { return EntityFabric.GetString(LGUSerialRaw, GetEncoding()); } set { EntityFabric.StringToArray(value, LGUSerialRaw, GetEncoding()); } }
        public string StationID { get { return EntityFabric.GetString(StationIDRaw, GetEncoding()); } set { EntityFabric.StringToArray(value, StationIDRaw, GetEncoding()); } }

        /// <summary>
        /// Each raw field goes through EntityFabric.Align with a fixed length: 4 for the IP
        /// addresses, 11 for LGUSerialRaw and 21 for StationIDRaw.
        /// </summary>
        public void Align()
        {
            IPAdresaRaw = EntityFabric.Align(IPAdresaRaw, 4);
            IPAdresaQDTRaw = EntityFabric.Align(IPAdresaQDTRaw, 4);
            IPAdresaBSRaw = EntityFabric.Align(IPAdresaBSRaw, 4);
            IPAdresaLWM2MRaw = EntityFabric.Align(IPAdresaLWM2MRaw, 4);
            LGUSerialRaw = EntityFabric.Align(LGUSerialRaw, 11);
            StationIDRaw = EntityFabric.Align(StationIDRaw, 21);
        }

        public override long Deserialize(MemoryStream memStream)
        {
            var memRead = new BinaryReader(memStream);
            // This runs before the reads below because ReadBytes takes its byte counts from the
            // current array lengths.
            Align();
            base.Deserialize(memStream);
            BitControl = memRead.ReadByte();
            OznaceniRaw = memRead.ReadBytes(OznaceniRaw.Length);
            IPAdresaRaw = memRead.ReadBytes(IPAdresaRaw.Length);
            IPPort = memRead.ReadUInt16();
            VyberHodnot = memRead.ReadUInt16();
            IPAdresaQDTRaw = memRead.ReadBytes(IPAdresaQDTRaw.Length);
            IPPortQDT = memRead.ReadUInt16();
            LGUSerialRaw = memRead.ReadBytes(LGUSerialRaw.Length);
            IPAdresaBSRaw = memRead.ReadBytes(IPAdresaBSRaw.Length);
            IPPortBS = memRead.ReadUInt16();
            IPAdresaLWM2MRaw = memRead.ReadBytes(IPAdresaLWM2MRaw.Length);
            IPPortLWM2M = memRead.ReadUInt16();
            StationIDRaw = memRead.ReadBytes(StationIDRaw.Length);
            HloubkaDat = memRead.ReadUInt32();
            // The return value is the stream position just after HloubkaDat, the last field of
            // this record.
            return (memStream.Position);
        }

        public override MemoryStream Serialize(MemoryStream memStream)
        {
            var memWrite = new BinaryWriter(memStream);
            Align();
            base.Serialize(memStream);
            // The write order must match the read order in Deserialize field for field, or a round
            // trip shifts every later value.
            memWrite.Write(BitControl);
            memWrite.Write(OznaceniRaw);
            memWrite.Write(IPAdresaRaw);
            memWrite.Write(IPPort);
            memWrite.Write(VyberHodnot);
            memWrite.Write(IPAdresaQDTRaw);
            memWrite.Write(IPPortQDT);
            memWrite.Write(LGUSerialRaw);
            memWrite.Write(IPAdresaBSRaw);
            memWrite.Write(IPPortBS);
            memWrite.Write(IPAdresaLWM2MRaw);
            memWrite.Write(IPPortLWM2M);
            memWrite.Write(StationIDRaw);
            memWrite.Write(HloubkaDat);
            // ZapisDelku runs only after every field is written.
            ZapisDelku(memStream, 0);
            return memStream;
        }
    }
}
