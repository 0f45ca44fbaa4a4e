/*
 * Reads and writes three fixed binary records to and from a MemoryStream with BinaryReader and
 * BinaryWriter, which use little-endian order and 4-byte IEEE floats: a 768-byte parameter block,
 * a 160-byte constants block, and a diagnostics block of two 4-byte values followed by 20
 * elements. Each class follows the same sequence. It records StartPosition, stamps TimeStamp, and
 * calls Align to set byte-array widths or the element count. It then reads or writes every field
 * in one fixed order, and the first two classes store the consumed length in Delka. Deserialize
 * and Serialize of a class must list the same fields in the same order with the same widths,
 * because the stream has no tags or separators and one slip shifts every later field.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Text;
using WSSADATA = Obvivo.Comms.Core.DataFabric.PARAM.WSSADATA;

namespace Obvivo.Comms.Core.DataFabric
{
    public partial class PARAM
    {
        public partial class DATCOMPARAM : EntityFabric
        {
            /// <summary>
            /// Passes each byte array with its field width to EntityFabric.Align. ReadBytes and
            /// Write take a block's size from the array's Length, so these widths set the layout.
            /// They total 538 bytes. Adding 44 single bytes, 44 floats (176 bytes) and 5 ushorts
            /// (10 bytes) gives a 768-byte record.
            /// </summary>
            public void Align()
            {
                EntityFabric.Align(ref PIC, 12);
                EntityFabric.Align(ref Tlak1NazevRaw, 17);
                EntityFabric.Align(ref Tlak1JednotkaRaw, 6);
                EntityFabric.Align(ref Tlak2NazevRaw, 17);
                EntityFabric.Align(ref Tlak2JednotkaRaw, 6);
                EntityFabric.Align(ref TeplNazevRaw, 17);
                EntityFabric.Align(ref TeplJednotkaRaw, 6);
                EntityFabric.Align(ref Impuls1NazevPrutRaw, 17);
                EntityFabric.Align(ref Impuls1JednotkaPrutRaw, 6);
                EntityFabric.Align(ref statAlarm, 3);
                EntityFabric.Align(ref PrepImp, 2);
                EntityFabric.Align(ref unused, 4);
                EntityFabric.Align(ref Impuls2JednotkaRaw, 6);
                EntityFabric.Align(ref Impuls2NazevPrutRaw, 17);
                EntityFabric.Align(ref Impuls2JednotkaPrutRaw, 6);
                EntityFabric.Align(ref Bin1NazevRaw, 17);
                EntityFabric.Align(ref Bin2NazevRaw, 17);
                EntityFabric.Align(ref Bin3NazevRaw, 17);
                EntityFabric.Align(ref Bin4NazevRaw, 17);
                EntityFabric.Align(ref Bin5NazevRaw, 17);
                EntityFabric.Align(ref Bin6NazevRaw, 17);
                EntityFabric.Align(ref Bin7NazevRaw, 17);
                EntityFabric.Align(ref Bin8NazevRaw, 17);
                EntityFabric.Align(ref Bin, 32);
                EntityFabric.Align(ref VyrobniCisloTeplotyRaw, 13);
                EntityFabric.Align(ref Impuls1JednotkaRaw, 6);
                EntityFabric.Align(ref CisloStaniceRaw, 13);
                EntityFabric.Align(ref KZ1VytRaw, 20);
                EntityFabric.Align(ref KZ1InicRaw, 20);
                EntityFabric.Align(ref KZ2VytRaw, 20);
                EntityFabric.Align(ref KZ2InicRaw, 20);
                EntityFabric.Align(ref RS232VytRaw, 20);
                EntityFabric.Align(ref RS232InicRaw, 20);
                EntityFabric.Align(ref RS232PrechodRaw, 8);
                EntityFabric.Align(ref Impuls1NazevRaw, 17);
                EntityFabric.Align(ref Impuls2NazevRaw, 17);
                EntityFabric.Align(ref KZ, 6);
                EntityFabric.Align(ref KompRaw, 24);
                EntityFabric.Align(ref unused1, 4);
            }

            /// <summary>
            /// Reads the record from the stream's current position and leaves the stream just past
            /// Chksum2. ReadByte, ReadSingle and ReadUInt16 throw EndOfStreamException on a short
            /// stream. ReadBytes instead returns fewer bytes than asked at the end, which leaves
            /// that array shorter than its width.
            /// </summary>
            public override long Deserialize(MemoryStream memStream)
            {
                // Left undisposed because disposing a BinaryReader closes the underlying stream,
                // which the caller keeps using; the reader only advances memStream.Position.
                var f = new BinaryReader(memStream);
                // Saved so Delka can be taken as the distance read once the last field is done.
                StartPosition = memStream.Position;
                TimeStamp = DateTime.Now; // Vždy jako právě načtený

                // Runs before any read because every ReadBytes below asks for exactly the array's
                // current Length.
                Align();
                // PIC fills offsets 0 to 11; the sixteen single bytes after it fill offsets 12 to
                // 27.
                PIC = f.ReadBytes(PIC.Length);
                Tlak1ArchOkPerioda = f.ReadByte();
                Tlak1ArchStatPerioda = f.ReadByte();
                Tlak2ArchOkPerioda = f.ReadByte();
                Tlak2ArchStatPerioda = f.ReadByte();

                TeplArchOkPerioda = f.ReadByte();
                TeplArchStatPerioda = f.ReadByte();
                Tlak1MinCas = f.ReadByte();
                Tlak1MaxCas = f.ReadByte();

                Tlak2MinCas = f.ReadByte();
                Tlak2MaxCas = f.ReadByte();
                TeplMinCas = f.ReadByte();
                TeplMaxCas = f.ReadByte();

                Impuls1StavPerioda = f.ReadByte();
                Impuls1PrutPerioda = f.ReadByte();
                Impuls2StavPerioda = f.ReadByte();
                Impuls2PrutPerioda = f.ReadByte();

                // Floats start at offset 28, four bytes each and with no padding, so these twelve
                // end at offset 76.
                Tlak1MinHodnota = f.ReadSingle();
                Tlak1MaxHodnota = f.ReadSingle();
                Tlak1GradHodnota = f.ReadSingle();
                Tlak2MinHodnota = f.ReadSingle();
                Tlak2MaxHodnota = f.ReadSingle();
                Tlak2GradHodnota = f.ReadSingle();

                TeplMinHodnota = f.ReadSingle();
                TeplMaxHodnota = f.ReadSingle();
                Impuls1MinHodnota = f.ReadSingle();
                Impuls1MaxHodnota = f.ReadSingle();
                Impuls2MinHodnota = f.ReadSingle();
                Impuls2MaxHodnota = f.ReadSingle();
                
                // These four occupy offsets 76 to 91 in Max-then-Min order, which Serialize must
                // repeat; the four bytes after them bring the position to 96.
                Tlak1Max2Hodnota = f.ReadSingle();
                Tlak1Min2Hodnota = f.ReadSingle();
                Tlak2Max2Hodnota = f.ReadSingle();
                Tlak2Min2Hodnota = f.ReadSingle();
                GradientP1 = f.ReadByte();
                GradientP2 = f.ReadByte();
                PlynHod = f.ReadByte();
                free1 = f.ReadByte();

                // Byte blocks and floats are interleaved from here on, so the sequence of
                // ReadBytes and ReadSingle calls, not any grouping by type, defines each offset;
                // Tlak1NazevRaw starts at 96.
                Tlak1NazevRaw = f.ReadBytes(Tlak1NazevRaw.Length);
                Tlak1JednotkaRaw = f.ReadBytes(Tlak1JednotkaRaw.Length);
                Tlak1Digit = f.ReadSingle();
                Tlak2NazevRaw = f.ReadBytes(Tlak2NazevRaw.Length);
                Tlak2JednotkaRaw = f.ReadBytes(Tlak2JednotkaRaw.Length);
                Tlak2Digit = f.ReadSingle();

                TeplNazevRaw = f.ReadBytes(TeplNazevRaw.Length);
                TeplJednotkaRaw = f.ReadBytes(TeplJednotkaRaw.Length);
                TeplOffset = f.ReadSingle();
                TeplDigit = f.ReadSingle();
                Impuls2DigitPrut = f.ReadSingle();
                Impuls1NazevPrutRaw = f.ReadBytes(Impuls1NazevPrutRaw.Length);

                Impuls1JednotkaPrutRaw = f.ReadBytes(Impuls1JednotkaPrutRaw.Length);
                Impuls1Digit = f.ReadSingle();
                free2 = f.ReadSingle();
                Impuls1DigitPrut = f.ReadSingle();

                // A single byte between float groups, so the floats after it sit at odd offsets;
                // the layout is packed, as BinaryReader never skips bytes.
                flags = f.ReadByte();
                Tlak1Offset = f.ReadSingle();
                Tlak2Offset = f.ReadSingle();
                SpustRychl = f.ReadByte();
                statAlarm = f.ReadBytes(statAlarm.Length);

                AtmTlak = f.ReadSingle();
                Vyska = f.ReadSingle();
                NormTepl = f.ReadSingle();
                NormTlak = f.ReadSingle();
                PrepImp = f.ReadBytes(PrepImp.Length);

                unused = f.ReadBytes(unused.Length);
                // Copied through as a plain byte; neither method computes or checks it, and
                // Chksum1 and Chksum2 are handled the same way.
                Chksum = f.ReadByte();
                Impuls2JednotkaRaw = f.ReadBytes(Impuls2JednotkaRaw.Length);
                Impuls2NazevPrutRaw = f.ReadBytes(Impuls2NazevPrutRaw.Length);
                Impuls2JednotkaPrutRaw = f.ReadBytes(Impuls2JednotkaPrutRaw.Length);

                Impuls2Digit = f.ReadSingle();
                free3 = f.ReadSingle();
                Bin1NazevRaw = f.ReadBytes(Bin1NazevRaw.Length);
                Bin2NazevRaw = f.ReadBytes(Bin2NazevRaw.Length);
                Bin3NazevRaw = f.ReadBytes(Bin3NazevRaw.Length);

                Bin4NazevRaw = f.ReadBytes(Bin4NazevRaw.Length);
                Bin5NazevRaw = f.ReadBytes(Bin5NazevRaw.Length);
                Bin6NazevRaw = f.ReadBytes(Bin6NazevRaw.Length);
                Bin7NazevRaw = f.ReadBytes(Bin7NazevRaw.Length);

                Bin8NazevRaw = f.ReadBytes(Bin8NazevRaw.Length);
                Bin = f.ReadBytes(Bin.Length);
                Out1Koef = f.ReadSingle();
                Out2Koef = f.ReadSingle();

                Analog1 = f.ReadByte();
                Analog1Min = f.ReadSingle();
                Analog1Max = f.ReadSingle();
                Analog2 = f.ReadByte();

                Analog2Min = f.ReadSingle();
                Analog2Max = f.ReadSingle();
                VyrobniCisloTeplotyRaw = f.ReadBytes(VyrobniCisloTeplotyRaw.Length);
                free4 = f.ReadByte();
                // Two little-endian bytes, so 0x10 0x00 reads as 16 and 0x00 0x01 as 256.
                Pretoceni = f.ReadUInt16();

                Impuls1JednotkaRaw = f.ReadBytes(Impuls1JednotkaRaw.Length);
                Impuls1Vystup = f.ReadByte();
                Impuls2Vystup = f.ReadByte();
                Chksum1 = f.ReadByte();
                CisloStaniceRaw = f.ReadBytes(CisloStaniceRaw.Length);

                // Another 2-byte little-endian value, like SluzbaImp1, SluzbaImp2 and AlarmAdresa
                // further down.
                AdresaVSiti = f.ReadUInt16();
                Port = f.ReadByte();
                JazykPar = f.ReadByte();
                JazykEldat = f.ReadByte();
                Master = f.ReadByte();
                RychlostRS232 = f.ReadByte();

                RychlostProud = f.ReadByte();
                RychlostIR = f.ReadByte();
                RychlostIrDa = f.ReadByte();
                ModeVystImp = f.ReadByte();
                KZ1VytRaw = f.ReadBytes(KZ1VytRaw.Length);
                KZ1InicRaw = f.ReadBytes(KZ1InicRaw.Length);

                Tlak1DigitPrep = f.ReadSingle();
                Tlak1OfsPrep = f.ReadSingle();
                Tlak2DigitPrep = f.ReadSingle();
                KZ2VytRaw = f.ReadBytes(KZ2VytRaw.Length);
                KZ2InicRaw = f.ReadBytes(KZ2InicRaw.Length);

                Tlak2OfsPrep = f.ReadSingle();
                TeplDigitPrep = f.ReadSingle();
                TeplOfsPrep = f.ReadSingle();
                RS2321 = f.ReadByte();
                RS232VytRaw = f.ReadBytes(RS232VytRaw.Length);
                RS232InicRaw = f.ReadBytes(RS232InicRaw.Length);

                RS232PrechodRaw = f.ReadBytes(RS232PrechodRaw.Length);
                SluzbaImp1 = f.ReadUInt16();
                SluzbaImp2 = f.ReadUInt16();
                Impuls1NazevRaw = f.ReadBytes(Impuls1NazevRaw.Length);
                Impuls2NazevRaw = f.ReadBytes(Impuls2NazevRaw.Length);
                KZ = f.ReadBytes(KZ.Length);
                SerSleep = f.ReadByte();

                AlarmRepeat = f.ReadByte();
                AlarmTimeout = f.ReadByte();
                AlarmAdresa = f.ReadUInt16();
                AlarmPort = f.ReadByte();
                // KompRaw (24 bytes) and unused1 (4 bytes) end at offset 766, so Chksum2 is the
                // final byte at offset 767.
                KompRaw = f.ReadBytes(KompRaw.Length);
                unused1 = f.ReadBytes(unused1.Length);
                Chksum2 = f.ReadByte();

                // Start 100 and end 868 give 768. The ushort cast would wrap only past 65535
                // bytes.
                Delka = (ushort)(memStream.Position - StartPosition);
                // Returns the absolute stream position, not the record length, so a caller can
                // read the next record from there.
                return memStream.Position;
            }

            /// <summary>
            /// Writes the same fields in the same order as Deserialize, starting at the stream's
            /// current position and overwriting or extending it. BinaryWriter.Write picks its
            /// overload from each field's declared type. Every field must therefore keep the type
            /// that matches its ReadByte, ReadSingle or ReadUInt16, or the written width changes.
            /// The stream is returned positioned after Chksum2.
            /// </summary>
            public override MemoryStream Serialize(MemoryStream memStream)
            {
                var f = new BinaryWriter(memStream);
                StartPosition = memStream.Position;
                // Set on writes as well, so TimeStamp marks the last read or write, whichever came
                // later.
                TimeStamp = DateTime.Now; // Vždy jako právě načtený

                // Write(byte[]) emits the whole array, so each block's length at this point is
                // exactly what lands in the stream.
                Align();
                f.Write(PIC);
                f.Write(Tlak1ArchOkPerioda);
                f.Write(Tlak1ArchStatPerioda);
                f.Write(Tlak2ArchOkPerioda);
                f.Write(Tlak2ArchStatPerioda);

                f.Write(TeplArchOkPerioda);
                f.Write(TeplArchStatPerioda);
                f.Write(Tlak1MinCas);
                f.Write(Tlak1MaxCas);

                f.Write(Tlak2MinCas);
                f.Write(Tlak2MaxCas);
                f.Write(TeplMinCas);
                f.Write(TeplMaxCas);

                f.Write(Impuls1StavPerioda);
                f.Write(Impuls1PrutPerioda);
                f.Write(Impuls2StavPerioda);
                f.Write(Impuls2PrutPerioda);

                f.Write(Tlak1MinHodnota);
                f.Write(Tlak1MaxHodnota);
                f.Write(Tlak1GradHodnota);
                f.Write(Tlak2MinHodnota);
                f.Write(Tlak2MaxHodnota);
                f.Write(Tlak2GradHodnota);

                f.Write(TeplMinHodnota);
                f.Write(TeplMaxHodnota);

                f.Write(Impuls1MinHodnota);
                f.Write(Impuls1MaxHodnota);
                f.Write(Impuls2MinHodnota);
                f.Write(Impuls2MaxHodnota);

                f.Write(Tlak1Max2Hodnota);
                f.Write(Tlak1Min2Hodnota);
                f.Write(Tlak2Max2Hodnota);
                f.Write(Tlak2Min2Hodnota);
                f.Write(GradientP1);
                f.Write(GradientP2);
                f.Write(PlynHod);
                f.Write(free1);

                f.Write(Tlak1NazevRaw);
                f.Write(Tlak1JednotkaRaw);
                f.Write(Tlak1Digit);
                f.Write(Tlak2NazevRaw);
                f.Write(Tlak2JednotkaRaw);
                f.Write(Tlak2Digit);

                f.Write(TeplNazevRaw);
                f.Write(TeplJednotkaRaw);
                f.Write(TeplOffset);
                f.Write(TeplDigit);
                f.Write(Impuls2DigitPrut);
                f.Write(Impuls1NazevPrutRaw);

                f.Write(Impuls1JednotkaPrutRaw);
                f.Write(Impuls1Digit);
                f.Write(free2);
                f.Write(Impuls1DigitPrut);
                f.Write(flags);

                f.Write(Tlak1Offset);
                f.Write(Tlak2Offset);
                f.Write(SpustRychl);
                // statAlarm is a 3-byte block and PrepImp a 2-byte block; both are copied as
                // stored.
                f.Write(statAlarm);

                f.Write(AtmTlak);
                f.Write(Vyska);
                f.Write(NormTepl);
                f.Write(NormTlak);
                f.Write(PrepImp);

                f.Write(unused);
                f.Write(Chksum);
                f.Write(Impuls2JednotkaRaw);
                f.Write(Impuls2NazevPrutRaw);
                f.Write(Impuls2JednotkaPrutRaw);

                f.Write(Impuls2Digit);
                f.Write(free3);
                f.Write(Bin1NazevRaw);
                f.Write(Bin2NazevRaw);
                f.Write(Bin3NazevRaw);

                f.Write(Bin4NazevRaw);
                f.Write(Bin5NazevRaw);
                f.Write(Bin6NazevRaw);
                f.Write(Bin7NazevRaw);
                f.Write(Bin8NazevRaw);

                f.Write(Bin);
                f.Write(Out1Koef);
                f.Write(Out2Koef);

                f.Write(Analog1);
                f.Write(Analog1Min);
                f.Write(Analog1Max);
                f.Write(Analog2);
                f.Write(Analog2Min);

                f.Write(Analog2Max);
                f.Write(VyrobniCisloTeplotyRaw);
                f.Write(free4);
                f.Write(Pretoceni);

                f.Write(Impuls1JednotkaRaw);
                f.Write(Impuls1Vystup);
                f.Write(Impuls2Vystup);
                f.Write(Chksum1);
                f.Write(CisloStaniceRaw);

                f.Write(AdresaVSiti);
                f.Write(Port);
                f.Write(JazykPar);
                f.Write(JazykEldat);
                f.Write(Master);
                f.Write(RychlostRS232);

                f.Write(RychlostProud);
                f.Write(RychlostIR);
                f.Write(RychlostIrDa);
                f.Write(ModeVystImp);
                f.Write(KZ1VytRaw);
                f.Write(KZ1InicRaw);

                f.Write(Tlak1DigitPrep);
                f.Write(Tlak1OfsPrep);
                f.Write(Tlak2DigitPrep);
                f.Write(KZ2VytRaw);
                f.Write(KZ2InicRaw);

                f.Write(Tlak2OfsPrep);
                f.Write(TeplDigitPrep);
                f.Write(TeplOfsPrep);
                f.Write(RS2321);
                f.Write(RS232VytRaw);
                f.Write(RS232InicRaw);

                f.Write(RS232PrechodRaw);
                f.Write(SluzbaImp1);
                f.Write(SluzbaImp2);
                f.Write(Impuls1NazevRaw);
                f.Write(Impuls2NazevRaw);
                f.Write(KZ);
                f.Write(SerSleep);

                f.Write(AlarmRepeat);
                f.Write(AlarmTimeout);
                f.Write(AlarmAdresa);
                f.Write(AlarmPort);
                f.Write(KompRaw);
                f.Write(unused1);
                f.Write(Chksum2);

                // Recomputed on write, so Delka reflects the bytes actually emitted, 768 when
                // every array has its width.
                Delka = (ushort)(memStream.Position - StartPosition);
                return memStream;
            }
        }

        /// <summary>
        /// Holds a 160-byte constants record of four 13-byte text blocks, sensor type bytes, range
        /// floats and the Nepotrebne padding blocks. Deserialize and Serialize pass them in one
        /// fixed order. The padding is read and written back as stored, so a round trip keeps those
        /// bytes.
        /// </summary>
        public class DATCOMPARAMKONST : EntityFabric
        {
            /// <summary>
            /// The default 160 equals what Deserialize consumes: 4×13 + 2 + 11 + 12 + 14 + 12 + 56
            /// + 1 = 160.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            #region XmlIgnore
            private ushort Delka_Backingfield = 160;
            /// <summary>
            /// XmlSerializer skips Delka, so XML output carries only the data fields.
            /// </summary>
            [System.Xml.Serialization.XmlIgnore]
            public override ushort Delka
            {
                get => Delka_Backingfield;
                // Only code in this assembly can change the length, as Deserialize and Serialize
                // do after each pass.
                internal set => Delka_Backingfield = value;
            }
            #endregion

            /// <summary>
            /// Joins labels and values with no separator between entries.
            /// </summary>
            public override string ToString()
            {
                return "Výrobní číslo eldatu:" + VyrobniCisloEldatu +
                    "Výrobní číslo tlaku1:" + VyrobniCisloTlaku1 +
                    "Výrobní číslo tlaku2:" + VyrobniCisloTlaku2 +
                    "VyrobniCisloBaterieRaw:" + VyrobniCisloBaterieRaw;
            }

            /// <summary>
            /// XmlIgnore drops the raw array from XML, and XmlSerializer writes the string property
            /// below in its place.
            /// </summary>
            [System.Xml.Serialization.XmlIgnore]
            public byte[] VyrobniCisloEldatuRaw = new byte[13];    // 0x000-0x00C
            /// <summary>
            /// Decodes all 13 bytes as UTF-8. Trim('\0') strips NUL characters from both ends, so
            /// "ABC" padded with ten zero bytes reads back as "ABC", while a NUL inside the text
            /// stays. The setter goes through EntityFabric.StringToArray with the existing array.
            /// </summary>
            public string VyrobniCisloEldatu
            { get { return Encoding.UTF8.GetString(VyrobniCisloEldatuRaw).Trim('\0'); } set { EntityFabric.StringToArray(value, VyrobniCisloEldatuRaw); } }
            [System.Xml.Serialization.XmlIgnore]
            public byte[] VyrobniCisloTlaku1Raw = new byte[13];
            public string VyrobniCisloTlaku1
            { get { return Encoding.UTF8.GetString(VyrobniCisloTlaku1Raw).Trim('\0'); } set { EntityFabric.StringToArray(value, VyrobniCisloTlaku1Raw); } }
            [System.Xml.Serialization.XmlIgnore]
            public byte[] VyrobniCisloTlaku2Raw = new byte[13];
            public string VyrobniCisloTlaku2
            { get { return Encoding.UTF8.GetString(VyrobniCisloTlaku2Raw).Trim('\0'); } set { EntityFabric.StringToArray(value, VyrobniCisloTlaku2Raw); } }
            [System.Xml.Serialization.XmlIgnore]
            public byte[] VyrobniCisloBaterieRaw = new byte[13];
            public string VyrobniCisloBaterie
            { get { return Encoding.UTF8.GetString(VyrobniCisloBaterieRaw).Trim('\0'); } set { EntityFabric.StringToArray(value, VyrobniCisloBaterieRaw); } }

            /// <summary>
            /// The widths total 133 bytes. The two type bytes, six floats and TeplTypCidla bring
            /// the record to 160.
            /// </summary>
            public void Align()
            {
                EntityFabric.Align(ref VyrobniCisloEldatuRaw, 13);
                EntityFabric.Align(ref VyrobniCisloTlaku1Raw, 13);
                EntityFabric.Align(ref VyrobniCisloTlaku2Raw, 13);
                EntityFabric.Align(ref VyrobniCisloBaterieRaw, 13);
                EntityFabric.Align(ref Nepotrebne1, 11);
                EntityFabric.Align(ref Nepotrebne2, 14);
                EntityFabric.Align(ref Nepotrebne, 56);
            }

            /// <summary>
            /// Offset 52; Tlak2TypCidla follows at 53.
            /// </summary>
            public byte Tlak1TypCidla;

            public byte Tlak2TypCidla;

            /// <summary>
            /// Eleven bytes at offsets 54 to 64, kept as a block so the floats after them keep
            /// their positions.
            /// </summary>
            [System.Xml.Serialization.XmlIgnore]
            public byte[] Nepotrebne1 = new byte[11];

            /// <summary>
            /// Floats at offsets 65, 69 and 73, none of them 4-byte aligned because the record is
            /// packed.
            /// </summary>
            public float DolniKrajCidlaTlaku1;
            public float HorniKrajCidlaTlaku1;

            public float DolniKrajCidlaTeploty;
            /// <summary>
            /// Fourteen bytes at offsets 77 to 90.
            /// </summary>
            [System.Xml.Serialization.XmlIgnore]
            public byte[] Nepotrebne2 = new byte[14];

            /// <summary>
            /// Floats at offsets 91, 95 and 99. Note that HorniKrajCidlaTeploty comes after the
            /// second pressure pair, not next to DolniKrajCidlaTeploty.
            /// </summary>
            public float DolniKrajCidlaTlaku2;
            public float HorniKrajCidlaTlaku2;
            public float HorniKrajCidlaTeploty;

            /// <summary>
            /// Fifty-six bytes at offsets 103 to 158.
            /// </summary>
            [System.Xml.Serialization.XmlIgnore]
            public byte[] Nepotrebne = new byte[56];

            /// <summary>
            /// Last byte of the record, offset 159.
            /// </summary>
            public byte TeplTypCidla;

            public DATCOMPARAMKONST() : base() { }

            public DATCOMPARAMKONST(MemoryStream memStream) : base(memStream) { }
            public DATCOMPARAMKONST(byte[] Buffer, int Offset) : base(Buffer, Offset) { }

            /// <summary>
            /// Same pattern as DATCOMPARAM.Deserialize. It records the start, aligns, reads each
            /// field in layout order, and returns the absolute position after TeplTypCidla.
            /// </summary>
            public override long Deserialize(MemoryStream memStream)
            {
                var binR = new BinaryReader(memStream);
                StartPosition = memStream.Position;
                TimeStamp = DateTime.Now; // Vždy jako právě načtený

                Align();
                VyrobniCisloEldatuRaw = binR.ReadBytes(VyrobniCisloEldatuRaw.Length);
                VyrobniCisloTlaku1Raw = binR.ReadBytes(VyrobniCisloTlaku1Raw.Length);
                VyrobniCisloTlaku2Raw = binR.ReadBytes(VyrobniCisloTlaku2Raw.Length);
                VyrobniCisloBaterieRaw = binR.ReadBytes(VyrobniCisloBaterieRaw.Length);

                Tlak1TypCidla = binR.ReadByte();
                Tlak2TypCidla = binR.ReadByte();

                Nepotrebne1 = binR.ReadBytes(Nepotrebne1.Length);

                DolniKrajCidlaTlaku1 = binR.ReadSingle();
                HorniKrajCidlaTlaku1 = binR.ReadSingle();
                DolniKrajCidlaTeploty = binR.ReadSingle();
                Nepotrebne2 = binR.ReadBytes(Nepotrebne2.Length);

                DolniKrajCidlaTlaku2 = binR.ReadSingle();
                HorniKrajCidlaTlaku2 = binR.ReadSingle();
                HorniKrajCidlaTeploty = binR.ReadSingle();
                Nepotrebne = binR.ReadBytes(Nepotrebne.Length);

                TeplTypCidla = binR.ReadByte();

                // After a full read this is 160, matching the default.
                Delka = (ushort)(memStream.Position - StartPosition);
                return memStream.Position;
            }

            /// <summary>
            /// Mirrors Deserialize field for field. Delka again comes out at 160 when every array
            /// has its width.
            /// </summary>
            public override MemoryStream Serialize(MemoryStream memStream)
            {
                var binR = new BinaryWriter(memStream);
                StartPosition = memStream.Position;
                TimeStamp = DateTime.Now; // Vždy jako právě načtený

                Align();
                binR.Write(VyrobniCisloEldatuRaw);
                binR.Write(VyrobniCisloTlaku1Raw);
                binR.Write(VyrobniCisloTlaku2Raw);
                binR.Write(VyrobniCisloBaterieRaw);

                binR.Write(Tlak1TypCidla);
                binR.Write(Tlak2TypCidla);

                binR.Write(Nepotrebne1);

                binR.Write(DolniKrajCidlaTlaku1);
                binR.Write(HorniKrajCidlaTlaku1);
                binR.Write(DolniKrajCidlaTeploty);
                binR.Write(Nepotrebne2);

                binR.Write(DolniKrajCidlaTlaku2);
                binR.Write(HorniKrajCidlaTlaku2);
                binR.Write(HorniKrajCidlaTeploty);
                binR.Write(Nepotrebne);

                binR.Write(TeplTypCidla);
                Delka = (ushort)(memStream.Position - StartPosition);
                return memStream;
            }
        }

        /// <summary>
        /// Holds a diagnostics record of CasNulovani and Flags, then 20 PRVEKDIAGNOSTIKY elements
        /// that each read and write themselves on the shared stream.
        /// </summary>
        [Serializable]
        public class DIAGNOSTIKA : EntityFabric
        {
            /// <summary>
            /// Default length 168, which includes the 8 bytes of CasNulovani and Flags.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            #region XmlIgnore
            private ushort Delka_Backingfield = 168;
            [System.Xml.Serialization.XmlIgnore]
            public override ushort Delka
            {
                get => Delka_Backingfield;
                internal set => Delka_Backingfield = value;
            }
            #endregion

            public DIAGNOSTIKA() : base() { }
            public DIAGNOSTIKA(MemoryStream memStream, uint AdresaDatBase = 0) : base(memStream, AdresaDatBase) { }

            /// <summary>
            /// Shows only elements 0 to 3. A null element adds nothing to the text, since string
            /// concatenation treats null as empty.
            /// </summary>
            public override string ToString()
            {
                return "Cas nulovani:" + CasNulovani.ToString() +
                    "Flags:" + Flags.ToString() +
                    "PrvekDiagnostiky0:" + PrvekDiagnostiky[0] +
                    "PrvekDiagnostiky1:" + PrvekDiagnostiky[1] +
                    "PrvekDiagnostiky2:" + PrvekDiagnostiky[2] +
                    "PrvekDiagnostiky3:" + PrvekDiagnostiky[3];
            }

            public uint CasNulovani;

            public uint Flags;

            /// <summary>
            /// Starts with 20 null references; Deserialize fills them.
            /// </summary>
            public PRVEKDIAGNOSTIKY[] PrvekDiagnostiky = new PRVEKDIAGNOSTIKY[20];

            public void Align()
            {
                // When the array is null, ?. yields null, which is not equal to 20, and
                // Array.Resize then creates a new 20-element array. A longer array is cut to 20
                // and a shorter one is padded with nulls.
                if (PrvekDiagnostiky?.Length != 20)
                    Array.Resize(ref PrvekDiagnostiky, 20);
            }

            /// <summary>
            /// Unlike the two classes above, this method leaves Delka unchanged, so it keeps 168 or
            /// whatever was set before.
            /// </summary>
            public override long Deserialize(MemoryStream memStream)
            {
                var f = new BinaryReader(memStream);
                StartPosition = memStream.Position;
                TimeStamp = DateTime.Now; // Vždy jako právě načtený

                Align();
                CasNulovani = f.ReadUInt32();
                Flags = f.ReadUInt32();

                // Each element is built from the stream and consumes its own bytes in index order.
                // Element 1's data therefore starts where element 0's reading stopped.
                for (int i = 0; i < PrvekDiagnostiky.Length; i++)
                    PrvekDiagnostiky[i] = new PRVEKDIAGNOSTIKY(memStream);

                // Returns the position after element 19.
                return memStream.Position;
            }
            /// <summary>
            /// Sets neither StartPosition, TimeStamp nor Delka. Every element must be non-null. A
            /// DIAGNOSTIKA made with the parameterless constructor holds 20 nulls and throws
            /// NullReferenceException here until Deserialize has filled them.
            /// </summary>
            public override MemoryStream Serialize(MemoryStream memStream)
            {
                var f = new BinaryWriter(memStream);
                Align();
                // Written as 4-byte little-endian values, matching the two ReadUInt32 calls in
                // Deserialize.
                f.Write(CasNulovani);
                f.Write(Flags);

                for (int i = 0; i < PrvekDiagnostiky.Length; i++)
                    PrvekDiagnostiky[i].Serialize(memStream);

                return memStream;
            }
        }

        [Serializable]
        public partial class DIAGNOSTIKADATA : PARAM.VELICINADATA
        {
            /// <summary>
            /// These public fields belong to a [Serializable] class, so they take part in its
            /// serialization alongside the members inherited from VELICINADATA.
            /// </summary>
            public ushort Rezerva;
            public byte AkcePriZmene;
            public ADRESATYPCISLO AdresaDatVelicinyBin1;
            public ADRESATYPCISLO AdresaDatVelicinyBin2;
        }
    }
}
