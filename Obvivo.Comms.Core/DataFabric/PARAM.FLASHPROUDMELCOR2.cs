/*
 * Keeps a single Offset and Digit calibration pair, with a validity flag and a checksum, read from
 * a length-prefixed binary record. Deserialize fills the fields and clears TabulkaPlatna when the
 * checksum does not match. KalibData serializes the record again to cut out the calibration bytes.
 * GetDigitOffset and SetDigitOffset ignore which analog input is asked for, so every input shares
 * the one pair.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml.Serialization;

namespace Obvivo.Comms.Core.DataFabric
{
	public partial class PARAM
	{
        /// <summary>
        /// Fields, constructors and Deserialize of FLASHPROUDMELCOR2 (PARAM.FLASHTEPLOTALITEELCOR3.cs holds its Serialize), in the
        /// manner of FLASHTEPLOTYMELCOR2. Layout as that Serialize writes it: ushort length prefix, then free (4 bytes, body
        /// offset 0), TabulkaPlatna (4), Offset (5), Digit (9), SUM (13): 15 body bytes, Delka 17 with the prefix.
        /// </summary>
        public partial class FLASHPROUDMELCOR2
        {
            [XmlIgnore]
            public byte[] free = new byte[4];
            public byte TabulkaPlatna = 0;
            public float Offset = 0;
            public float Digit = 1;
            public ushort SUM = 0;
            [XmlIgnore]
            public override ushort Delka { get; internal set; } = 17;
            [XmlIgnore]
            public ADRESATYPCISLO AdresaOkamzitychHodnot;

            /// <summary>
            /// Align runs here so that a new record has a free array and a non-null Data before
            /// anything serializes it.
            /// </summary>
            public FLASHPROUDMELCOR2() { Align(); }
            public FLASHPROUDMELCOR2(MemoryStream memStream) { Deserialize(memStream); }
            public FLASHPROUDMELCOR2(byte[] Buff, int offset = 0) { Deserialize(Buff, ref offset); }

            public void Align()
            {
                free = EntityFabric.Align(free, 4);
                if (Data == null) Data = new byte[0];
            }
            public override void AdresaDatReplace(OBJEKTCISLODATA TypCisloObjekt, OBJEKTCISLODATA TypCisloObjektNew)
            {
                AdresaOkamzitychHodnot.Replace(TypCisloObjekt, TypCisloObjektNew);
            }
            public override List<ADRESATYPCISLO> AdresaDatList()
            {
                AdresaOkamzitychHodnot.Meno = "AdresaOkamzitychHodnot";
                return new List<ADRESATYPCISLO> { AdresaOkamzitychHodnot };
            }
            public override void ClearKanaly() { }
            public override void GetDigitOffset(VELICINADATA analog, ref float _digit, ref float _offset)
            {
                _digit = Digit;
                _offset = Offset;
            }
            public override void SetDigitOffset(VELICINADATA analog, float _digit, float _offset)
            {
                Digit = _digit;
                Offset = _offset;
            }
            /// <summary>
            /// Offset, Digit and SUM (10 bytes) from body offset 5.
            /// </summary>
            public override byte[] KalibData(VELICINADATA analog, ref ushort AdresaRAM)
            {
                BinaryReader b = new BinaryReader(this.Serialize());
                AdresaRAM = 0x05;
                // AdresaRAM + 2 skips the ushort length prefix, so position 7 is body offset 5.
                // The 10 bytes read are Offset (4), Digit (4) and SUM (2), ending at the 17th
                // byte. The caller gets 5 back in AdresaRAM.
                b.BaseStream.Position = AdresaRAM + 2;
                return b.ReadBytes(10);
            }
            /// <summary>
            /// Sensor EEPROM address as the drivers read it: input 0 -> 9, 1 -> 10, 2 -> 4, 3 -> 5.
            /// </summary>
            public override byte AdresaCidla(VELICINADATA analog)
            {
                return (byte)(analog.Vstup < 2 ? analog.Vstup + 9 : analog.Vstup + 2);
            }
            public override uint AdresaActual(VELICINADATA analog)
            {
                // Every call throws, so callers must not ask this record for that address.
                throw new Exception("Function AdresaActual is not implemented in class " + this.GetType().Name);
            }
            public override long Deserialize(MemoryStream memStream)
            {
                BinaryReader b = new BinaryReader(memStream);
                StartPosition = memStream.Position;
                TimeStamp = DateTime.Now;
                // Data takes the whole body, as many bytes as the prefix counts. The position then
                // goes back to just after the prefix, so the fields below are parsed from those
                // same bytes.
                Data = b.ReadBytes(b.ReadUInt16());
                memStream.Position = StartPosition + 2;
                this.free = b.ReadBytes(4);
                this.TabulkaPlatna = b.ReadByte();
                this.Offset = b.ReadSingle();
                this.Digit = b.ReadSingle();
                this.SUM = b.ReadUInt16();
                // The checksum is taken over the body, from after the prefix up to just before
                // SUM. On a mismatch only TabulkaPlatna drops to 0; Offset and Digit keep the
                // values read.
                if (SUM != ComputeSUM(memStream, StartPosition + 2, memStream.Position - 2))
                {
                    TabulkaPlatna = 0;
                }
                // The fields read above span 2 + 4 + 1 + 4 + 4 + 2 = 17 bytes with the prefix.
                // Delka is measured from the stream position rather than taken from the prefix
                // value.
                Delka = (ushort)(memStream.Position - StartPosition);
                return memStream.Position;
            }
        }
	}
}
