/*
 * Builds and parses a session-opening message made of a length, three random 32-bit values around
 * a board value and a HlaviceHIE header, closed by a 16-bit CRC. Serialize draws fresh random
 * values on every call, writes the fields, computes the CRC over everything written so far and
 * appends it, then calls ZapisDelku. Deserialize reads the same order back, taking Delka from the
 * stream and letting HlaviceHIE read its own part from the shared stream. Deserialize does not
 * check the CRC it reads.
 */
namespace Obvivo.Comms.Core.DataFabric
{   
    [System.Serializable]
    public class OtevreniRelace : EntityFabric
    {
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private ushort delka = 54;
        [System.Xml.Serialization.XmlIgnore]
        public override ushort Delka
        {
            get
            {
                return delka;
            }
            internal set
            {
                delka = value;
            }
        }

        public uint rand1;
        public uint deskaVC;
        public HlaviceHIE hlavice;
        public uint rand2;
        public uint rand3;
        public ushort CRC;      
        

        public OtevreniRelace()
        {
            hlavice = new HlaviceHIE();
        }
        public OtevreniRelace(System.IO.MemoryStream memStream) : base(memStream, 0)
        {
        }

        public override string ToString()
        {
            return "Otevreni relace [" + Delka + "] rand1=" + rand1 + " DeskaVC=" + deskaVC + " Hlavice{" +
                hlavice.ToString() + "} rand2=" + rand2 + " rand3=" + rand3 + " CRC=" + CRC;
        }

        public override long Deserialize(System.IO.MemoryStream memStream)
        {
            System.IO.BinaryReader reader = new System.IO.BinaryReader(memStream);
            StartPosition = memStream.Position;
            TimeStamp = System.DateTime.Now;

            this.Delka = reader.ReadUInt16();
            rand1 = reader.ReadUInt32();
            deskaVC = reader.ReadUInt32();
            // The header reads from the same stream, so rand2 is read from wherever the header
            // leaves the position.
            hlavice = new Obvivo.Comms.Core.DataFabric.HlaviceHIE(memStream);
            rand2 = reader.ReadUInt32();
            rand3 = reader.ReadUInt32();
            CRC = reader.ReadUInt16();

            return memStream.Position;
        }


        public override System.IO.MemoryStream Serialize(System.IO.MemoryStream memStream)
        {
            System.IO.BinaryWriter writer = new System.IO.BinaryWriter(memStream);
            Obvivo.Comms.Core.Security.IDeviceCrcVerifier crcVerifier = new Security.PelmelioIIProtocolCrcVerifier();
            System.Security.Cryptography.RandomNumberGenerator rnd = System.Security.Cryptography.RandomNumberGenerator.Create();
            StartPosition = memStream.Position;
            TimeStamp = System.DateTime.Now;

            // Any values the caller set are overwritten, so two calls produce different bytes and
            // different CRCs.
            rand1 = NahodneCislo(rnd);
            rand2 = NahodneCislo(rnd);
            rand3 = NahodneCislo(rnd);

            writer.Write(this.Delka);
            writer.Write(rand1);
            // This slot carries the board value from deskaVC.
            writer.Write(deskaVC);
            hlavice.Serialize(memStream);
            writer.Write(rand2);
            writer.Write(rand3);
            
            // The CRC is computed over the bytes of this message from StartPosition, and is taken
            // before the CRC itself is appended. The first two bytes of the verifier's result
            // become the value, in BitConverter's machine byte order.
            byte[] zprava = new byte[memStream.Position - StartPosition];
            // ToArray copies the whole buffer and only the slice from StartPosition to the current
            // position is kept, so bytes written before this message are not covered by the CRC.
            System.Array.Copy(memStream.ToArray(), StartPosition, zprava, 0, zprava.Length);
            CRC = System.BitConverter.ToUInt16(crcVerifier.CreateCrc(zprava),0);
            writer.Write(CRC);
            ZapisDelku(memStream, 0);
            return memStream;
        }

        private static uint NahodneCislo(System.Security.Cryptography.RandomNumberGenerator rnd)
        {
            // Four random bytes become one uint in machine byte order, and any value from 0 to
            // uint.MaxValue can occur.
            byte[] buffer = new byte[4];
            rnd.GetBytes(buffer);
            return System.BitConverter.ToUInt32(buffer, 0);
        }
    }
}
