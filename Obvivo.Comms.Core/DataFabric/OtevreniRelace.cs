/*
 * Builds and parses a session-opening message: a length, three random numbers, the board serial
 * number deskaVC and a HlaviceHIE header, closed by a 16-bit CRC. Serialize draws fresh random
 * values, writes the fields, computes the CRC over the bytes it wrote and then calls ZapisDelku.
 * Deserialize reads back in the same order, taking Delka from the message instead of the default
 * 54.
 */
namespace Obvivo.Comms.Core.DataFabric
{
    using Obvivo.Comms.Core.Security;
    using System;
    using System.IO;
    using System.Security.Cryptography;
    using System.Xml.Serialization;
    

    /// <summary>
    /// Otevreni relace
    /// </summary>
    [System.Serializable()]
    public class OtevreniRelace : EntityFabric
    {
        /// <summary>
        /// Nahodne cislo 
        /// </summary>
        public uint rand1;
        /// <summary>
        ///  Masterova relace - nikdy 0-? ale spis 1
        /// </summary>
        public uint deskaVC;
        /// <summary>
        /// Hlavice pro identifikaci Host-Client
        /// </summary>
        public HlaviceHIE hlavice;
        /// <summary>
        /// Nahodne cislo 
        /// </summary>
        public uint rand2;
        /// <summary>
        /// Nahodne cislo 
        /// </summary>
        public uint rand3;
        public ushort CRC;

        [XmlIgnore()]
        public override ushort Delka 
        { 
           get; 
           internal set; 
        } = 54;

        #region Constructors
        /// <summary>
        /// Creates hlavice so that Serialize and ToString have a header to use.
        /// </summary>
        public OtevreniRelace()
        {
            hlavice = new HlaviceHIE();
        }

        public OtevreniRelace(MemoryStream memStream) : base(memStream) { }

        public override string ToString()
        {
            return "Delka:" + Delka.ToString() +
                   ", rand1:" + rand1.ToString() +
                   ", deskaVC:" + deskaVC.ToString() +
                   ", hlavice:[" + hlavice.ToString() + "]" +
                   ", rand2:" + rand2.ToString() +
                   ", rand3:" + rand3.ToString() +
                   ", CRC:" + CRC.ToString();
        }
        #endregion

        #region Deserialize
        public override long Deserialize(MemoryStream memStream)
        {
            BinaryReader reader = new BinaryReader(memStream);
            StartPosition = memStream.Position;
            TimeStamp = DateTime.Now;
            Delka = reader.ReadUInt16();
            rand1 = reader.ReadUInt32();
            deskaVC = reader.ReadUInt32();
            // The header parses itself from the current stream position, so its own size decides
            // where rand2 begins.
            hlavice = new HlaviceHIE(memStream);
            rand2 = reader.ReadUInt32();
            rand3 = reader.ReadUInt32();
            CRC = reader.ReadUInt16();
            return memStream.Position;
        }
        #endregion

        #region Serialize
        /// <summary>
        /// Every call replaces rand1, rand2 and rand3, so serializing the same object twice gives
        /// different bytes and a different CRC. Delka is written first with its current value, and
        /// ZapisDelku runs only after the CRC is written.
        /// </summary>
        public override MemoryStream Serialize(MemoryStream memStream)
        {
            BinaryWriter writer = new BinaryWriter(memStream);
            IDeviceCrcVerifier crcGenerator = new PelmelioIIProtocolCrcVerifier();

            StartPosition = memStream.Position;
            TimeStamp = DateTime.Now;

            rand1 = NahodneCislo();
            rand2 = NahodneCislo();
            rand3 = NahodneCislo();

            writer.Write(Delka);
            writer.Write(rand1);
            writer.Write(deskaVC);

            hlavice.Serialize(memStream);

            writer.Write(rand2);
            writer.Write(rand3);

            // The CRC covers only the bytes of this message written so far. Only the first two
            // bytes of the generator output are used.
            byte[] vse = memStream.ToArray();
            // Starting at position 10 with the stream now at 60, this copies 50 bytes into zprava.
            byte[] zprava = new byte[memStream.Position - StartPosition];
            Array.Copy(vse, StartPosition, zprava, 0, zprava.Length);
            CRC = BitConverter.ToUInt16(crcGenerator.CreateCrc(zprava), 0);
            writer.Write(CRC);

            ZapisDelku(memStream);

            return memStream;
        }

        /// <summary>
        /// Fills four bytes from a cryptographic generator and clears the top bit, giving a value
        /// from 0 to 2^31 - 1. A new generator is created and disposed on each call.
        /// </summary>
        private static uint NahodneCislo()
        {
            byte[] bytes = new byte[4];
            using (RandomNumberGenerator rng = RandomNumberGenerator.Create())
                rng.GetBytes(bytes);
            return BitConverter.ToUInt32(bytes, 0) & 0x7FFFFFFF;
        }
        #endregion
    }
}
