/*
 * Holds a two-channel module parameter block and moves it to and from a binary stream. Deserialize
 * and Serialize walk the same sequence of fields in the same order. Each calls Align first, so
 * every padding array has its expected length, and each records StartPosition and TimeStamp. The
 * calibration methods pick the channel 1 or channel 2 fields from analog.Vstup. KalibData finds
 * the calibration bytes by serializing the whole object and reading from a fixed position.
 * ToEEPROM writes only one channel's block, with a neutral offset and digit in place of the stored
 * ones.
 */
using System;
using System.Xml.Serialization;
using System.IO;

namespace Obvivo.Comms.Core.DataFabric
{
    public partial class PARAM
    {
        #region PARAMTEPLOTA_4W
        public partial class PARAMTEPLOTA_4W : EntityModul
        {
            #region ctor

            /// <summary>
            /// Stores a new digit/offset pair for the channel chosen by analog.Vstup. Nothing is
            /// sent anywhere here: the values only change this object until it is serialized again,
            /// which is what KalibData reads.
            /// </summary>
            public override void SetDigitOffset(VELICINADATA analog, float _digit, float _offset)
            {
                // Only Vstup 0 selects the channel 1 pair. Every other value, not just 1, writes
                // into the channel 2 pair.
                if (analog.Vstup == 0)
                {   //Naceni teploty 1
                    this.Digit1 = _digit;
                    this.Offset1 = _offset;
                }
                else
                {    //Naceni teploty 2
                    this.Digit2 = _digit;
                    this.Offset2 = _offset;
                }
            }

            /// <summary>
            /// Kalibracni hodnota digit offset (pro ostatni teploty)
            /// </summary>
            /// <returns></returns>
            public override byte[] KalibData(VELICINADATA analog, ref ushort AdresaRAM)
            {
                // The object is serialized afresh, so the returned bytes reflect the current
                // fields, including a pair just set by SetDigitOffset.
                System.IO.BinaryReader stream = new System.IO.BinaryReader(this.Serialize());
                //prectu data
                if (analog.Vstup == 0)
                {   //Nacteni teploty 1
                    // AdresaRAM is a ref output, so the caller gets back the position of the bytes
                    // as well as their content. Vstup 0 gives 52, and any other value gives 92.
                    AdresaRAM = 52;
                }
                else
                {   //Nacteni teploty 2
                    AdresaRAM = 92;
                }
                // Position is set explicitly, so the read does not depend on where the serialized
                // stream was left.
                stream.BaseStream.Position = AdresaRAM;
                // If the serialized block is shorter than AdresaRAM + 8, ReadBytes returns only
                // the bytes that remain, possibly none.
                byte[] retVal = stream.ReadBytes(8); //digit+offset = 2 * 4B

                return retVal;
            }

            /// <summary>
            /// Adresa cidla ke ktere patri analogHodnota
            /// </summary>
            /// <returns></returns>
            public override byte AdresaCidla(VELICINADATA analog)
            {
                // Both channels share one module address, so analog is not consulted.
                byte retVal = this.AdresaModulu;
                return retVal;
            }

            /// <summary>
            /// Adresa pro nacteni aktualni namerene hodnoty
            /// </summary>
            /// <param name="analog"></param>
            /// <returns></returns>
            public override uint AdresaActual(VELICINADATA analog)
            {
                // Each input's reading sits 2 bytes after the previous one, starting from 162.
                // Vstup 0 gives 162 and Vstup 1 gives 164. There is no range check, so Vstup 2
                // would give 166.
                uint retVal = 130 + 32 + 2 * (uint)analog.Vstup;
                return retVal;
            }

            /// <summary>
            /// Sizes the raw byte-array fields with the width passed for each, from 2 up to 10
            /// bytes. Deserialize relies on this because each ReadBytes call takes its count from
            /// the array's Length, and Serialize writes the arrays whole.
            /// </summary>
            public void Align()
            {
                EntityFabric.Align(ref VerzeHWRaw, 2);
                EntityFabric.Align(ref VerzeSWRaw, 2);
                EntityFabric.Align(ref Nevyuzito, 2);
                EntityFabric.Align(ref Nevyuzito2, 8);
                EntityFabric.Align(ref Nevyuzito3, 4);
                EntityFabric.Align(ref Nevyuzito4, 4);
                EntityFabric.Align(ref Nevyuzito5, 6);
                EntityFabric.Align(ref Nevyuzito6, 10);
                EntityFabric.Align(ref Nevyuzito7, 2);
            }
            #endregion

            public override long Deserialize(System.IO.MemoryStream memStream)
            {
                // The BinaryReader is never disposed here, so memStream is left open for the
                // caller.
                System.IO.BinaryReader stream = new System.IO.BinaryReader(memStream);
                // Records where this block begins, so the stream need not start with it.
                this.StartPosition = memStream.Position;
                this.TimeStamp = DateTime.Now;
                this.Align();

                VerzeHWRaw = stream.ReadBytes(this.VerzeHWRaw.Length);
                VerzeSWRaw = stream.ReadBytes(this.VerzeHWRaw.Length);
                // Multi-byte integers pass through PelmelioConvert on read, and Serialize applies
                // the same converter on write, keeping both directions in one byte order.
                VyrobniCislo = PelmelioConvert.ProhodLong(stream.ReadUInt32());
                TypSnimace = PelmelioConvert.ProhodShort(stream.ReadUInt16());

                // Unused gaps are read into the Nevyuzito arrays rather than skipped, so Serialize
                // writes back whatever bytes were there.
                Nevyuzito = stream.ReadBytes(this.Nevyuzito.Length);
                VyrobniKorekce1 = PelmelioConvert.MidaraFloatToFloat(stream.ReadBytes(4),0);
                VyrobniKorekce2 = PelmelioConvert.MidaraFloatToFloat(stream.ReadBytes(4),0);
                Nevyuzito2 = stream.ReadBytes(this.Nevyuzito2.Length);

                Jednotky = (Enums.UNIT)PelmelioConvert.ProhodShort(stream.ReadUInt16());
                DolniMezPrac = PelmelioConvert.MidaraFloatToFloat(stream.ReadBytes(4),0);
                HorniMezPrac = PelmelioConvert.MidaraFloatToFloat(stream.ReadBytes(4),0);

                VyrobniCisloCidla1 = PelmelioConvert.ProhodLong(stream.ReadUInt32());
                DolniMezMer1 = PelmelioConvert.MidaraFloatToFloat(stream.ReadBytes(4),0);
                HorniMezMer1 = PelmelioConvert.MidaraFloatToFloat(stream.ReadBytes(4),0);
                // The number of 4-byte coefficients read comes from the KalibKoef1 array's own
                // length, so resizing that array changes how many bytes are consumed.
                for (int i = 0; i < this.KalibKoef1.Length; i++)
                {
                    this.KalibKoef1[i] = PelmelioConvert.MidaraFloatToFloat(stream.ReadBytes(4), 0);
                }
                Offset1 = PelmelioConvert.MidaraFloatToFloat(stream.ReadBytes(4),0);
                Digit1 = PelmelioConvert.MidaraFloatToFloat(stream.ReadBytes(4),0);

                VyrobniCisloCidla2 = PelmelioConvert.ProhodLong(stream.ReadUInt32());
                DolniMezMer2 = PelmelioConvert.MidaraFloatToFloat(stream.ReadBytes(4),0);
                HorniMezMer2 = PelmelioConvert.MidaraFloatToFloat(stream.ReadBytes(4),0);
                for (int i = 0; i < this.KalibKoef2.Length; i++)
                {
                    this.KalibKoef2[i] = PelmelioConvert.MidaraFloatToFloat(stream.ReadBytes(4), 0);
                }
                Offset2 = PelmelioConvert.MidaraFloatToFloat(stream.ReadBytes(4),0);
                Digit2 = PelmelioConvert.MidaraFloatToFloat(stream.ReadBytes(4),0);
                Nevyuzito3 = stream.ReadBytes(this.Nevyuzito3.Length);

                // AdresaModulu, Skupina and RezimMereni each occupy two bytes, with the value in
                // the second. The first byte is read and discarded, and Serialize writes 0 in its
                // place.
                stream.ReadByte();
                AdresaModulu = stream.ReadByte();

                stream.ReadByte();
                Skupina = stream.ReadByte();

                stream.ReadByte();
                RezimMereni = stream.ReadByte();

                this.Nevyuzito4 = stream.ReadBytes(this.Nevyuzito4.Length);
                Heslo = PelmelioConvert.ProhodLong(stream.ReadUInt32());

                this.Nevyuzito5 = stream.ReadBytes(this.Nevyuzito5.Length);
                PrimarniKorekce = PelmelioConvert.MidaraFloatToFloat(stream.ReadBytes(4),0);
                PomocnyKorekce = PelmelioConvert.MidaraFloatToFloat(stream.ReadBytes(4),0);

                this.Nevyuzito6 = stream.ReadBytes(this.Nevyuzito6.Length);

                Teplota1 = PelmelioConvert.ProhodShort(stream.ReadUInt16());
                Teplota2 = PelmelioConvert.ProhodShort(stream.ReadUInt16());
                Status = PelmelioConvert.ProhodShort(stream.ReadUInt16());
                this.Nevyuzito7 = stream.ReadBytes(this.Nevyuzito7.Length);

                // The return value is the stream position after this block, not its length.
                // Subtracting StartPosition gives the byte count.
                long cast = memStream.Position;
                return cast;
            }

            public override MemoryStream Serialize(System.IO.MemoryStream memStream)
            {
                System.IO.BinaryWriter stream = new System.IO.BinaryWriter(memStream);
                this.StartPosition = memStream.Position;
                this.TimeStamp = DateTime.Now;
                // Align runs first so the padding arrays written whole below have their expected
                // sizes.
                this.Align();

                stream.Write(VerzeHWRaw);
                stream.Write(VerzeSWRaw);
                stream.Write(PelmelioConvert.ProhodLong(VyrobniCislo));
                stream.Write(PelmelioConvert.ProhodShort(TypSnimace));
                stream.Write(this.Nevyuzito);
                stream.Write(PelmelioConvert.FloatToMidaraFloat(VyrobniKorekce1));
                stream.Write(PelmelioConvert.FloatToMidaraFloat(VyrobniKorekce2));
                stream.Write(this.Nevyuzito2);

                // Jednotky is written as its 16-bit numeric value, matching the cast back to
                // Enums.UNIT in Deserialize.
                stream.Write(PelmelioConvert.ProhodShort((UInt16)Jednotky));
                stream.Write(PelmelioConvert.FloatToMidaraFloat(DolniMezPrac));
                stream.Write(PelmelioConvert.FloatToMidaraFloat(HorniMezPrac));

                stream.Write(PelmelioConvert.ProhodLong(VyrobniCisloCidla1));
                stream.Write(PelmelioConvert.FloatToMidaraFloat(DolniMezMer1));
                stream.Write(PelmelioConvert.FloatToMidaraFloat(HorniMezMer1));
                for (int i = 0; i < this.KalibKoef1.Length; i++)
                {
                    stream.Write(PelmelioConvert.FloatToMidaraFloat(this.KalibKoef1[i]));
                }
                stream.Write(PelmelioConvert.FloatToMidaraFloat(Offset1));
                stream.Write(PelmelioConvert.FloatToMidaraFloat(Digit1));

                stream.Write(PelmelioConvert.ProhodLong(VyrobniCisloCidla2));
                stream.Write(PelmelioConvert.FloatToMidaraFloat(DolniMezMer2));
                stream.Write(PelmelioConvert.FloatToMidaraFloat(HorniMezMer2));
                for (int i = 0; i < this.KalibKoef2.Length; i++)
                {
                    stream.Write(PelmelioConvert.FloatToMidaraFloat(this.KalibKoef2[i]));
                }
                stream.Write(PelmelioConvert.FloatToMidaraFloat(Offset2));
                stream.Write(PelmelioConvert.FloatToMidaraFloat(Digit2));

                stream.Write(this.Nevyuzito3);
                // The zero fills the first byte of each two-byte slot, which is the byte
                // Deserialize discards.
                stream.Write((byte)0);
                stream.Write(AdresaModulu);
                stream.Write((byte)0);
                stream.Write(Skupina);
                stream.Write((byte)0);
                stream.Write(RezimMereni);

                stream.Write(this.Nevyuzito4);
                stream.Write(PelmelioConvert.ProhodLong(Heslo));

                stream.Write(this.Nevyuzito5);
                stream.Write(PelmelioConvert.FloatToMidaraFloat(PrimarniKorekce));
                stream.Write(PelmelioConvert.FloatToMidaraFloat(PomocnyKorekce));

                stream.Write(this.Nevyuzito6);
                stream.Write(PelmelioConvert.ProhodShort(Teplota1));
                stream.Write(PelmelioConvert.ProhodShort(Teplota2));
                stream.Write(PelmelioConvert.ProhodShort(Status));
                stream.Write(this.Nevyuzito7);

                // The stream is returned positioned after the last byte written, so a caller
                // reading it must rewind first.
                return memStream;
            }

            /// <summary>
            /// Puvodni serializace.
            /// </summary>
            /// <param name="kanal"></param>
            /// <returns></returns>
            public MemoryStream ToEEPROM(byte kanal)
            {
                // A fresh stream is used, so the result holds only the selected channel's block,
                // starting at position 0.
                System.IO.MemoryStream memStream = new MemoryStream();
                System.IO.BinaryWriter writer = new System.IO.BinaryWriter(memStream);
                this.Align();

                // A kanal value other than 0 or 1 matches no case and leaves the returned stream
                // empty.
                switch (kanal)
                {
                    case 0:
                        writer.Write(PelmelioConvert.ProhodLong(VyrobniCisloCidla1));
                        writer.Write(PelmelioConvert.FloatToMidaraFloat(DolniMezMer1));
                        writer.Write(PelmelioConvert.FloatToMidaraFloat(HorniMezMer1));
                        for (int i = 0; i < this.KalibKoef1.Length; i++)
                        {
                            writer.Write(PelmelioConvert.FloatToMidaraFloat(this.KalibKoef1[i]));
                        }
                        // Instead of the stored Offset1 and Digit1, this writes offset 0.0 then
                        // digit 1.0, in the same order Serialize uses for the pair.
                        writer.Write(PelmelioConvert.FloatToMidaraFloat(0.0f));
                        writer.Write(PelmelioConvert.FloatToMidaraFloat(1.0f));
                        break;
                    case 1:
                        writer.Write(PelmelioConvert.ProhodLong(VyrobniCisloCidla2));
                        writer.Write(PelmelioConvert.FloatToMidaraFloat(DolniMezMer2));
                        writer.Write(PelmelioConvert.FloatToMidaraFloat(HorniMezMer2));
                        for (int i = 0; i < this.KalibKoef2.Length; i++)
                        {
                            writer.Write(PelmelioConvert.FloatToMidaraFloat(this.KalibKoef2[i]));
                        }
                        writer.Write(PelmelioConvert.FloatToMidaraFloat(0.0f));
                        writer.Write(PelmelioConvert.FloatToMidaraFloat(1.0f));
                        break;
                }

                // Writing has left Position at the end of the data, so a reader must reset it to 0
                // first.
                return memStream;
            }
        }
        #endregion

    }
}
