/*
 * Parses an EEPROM read reply. Byte 0 goes to PoradiCidla, bytes 1 to 4 to AdresaCidla and bytes 5
 * and 6 to Delka, and everything from offset 5 on is kept as Data. ToString prints these fields
 * with the payload as dash-separated hex.
 */
using System;
using static Obvivo.Comms.Core.Enums;

namespace Obvivo.Comms.Core.Drivers.ElgasII.ReadData
{
    internal class ElgasIIReadEeprom89Response : IBuildableObject
    {
        public byte PoradiCidla;
        public uint AdresaCidla;
        public ushort Delka;

        public void Build(byte[] buildData)
        {
            if (buildData.Length < 5)
                throw new Exception();

            PoradiCidla = buildData[0];
            AdresaCidla = BitConverter.ToUInt32(buildData, 1);
            Delka = BitConverter.ToUInt16(buildData, 5);
            Data = SubArray<byte>(buildData, 5, buildData.Length-5);
        }

        public override string ToString()
        {
            return "ElgasIIReadEeprom89Response: Poradicidla=" + PoradiCidla + ", Adresacidla=" + AdresaCidla + ", Delka=" + Delka + ", Payload: " + BitConverter.ToString(Data) + ".";
        }

        public byte[] Data { get; private set; }
    }
}
