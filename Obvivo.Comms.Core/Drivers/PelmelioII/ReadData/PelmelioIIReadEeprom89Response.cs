/*
 * Decodes an EEPROM reply. Byte 0 is the sensor index and bytes 1 to 4 a UInt32 address; a UInt16
 * length is read at offset 5, and Data is taken from offset 5 to the end.
 */
using System;

namespace Obvivo.Comms.Core.Drivers.PelmelioII.ReadData
{
    class PelmelioIIReadEeprom89Response : IBuildableObject
    {
        public byte[] Data { get; private set; }
        public byte PoradiCidla;
        public UInt32 AdresaCidla;
        public UInt16 Delka;


        public void Build(byte[] buildData)
        {
            if (buildData.Length < 5)
                throw new Exception();
            PoradiCidla = buildData[0];
            AdresaCidla = BitConverter.ToUInt32(buildData, 1);
            Delka = BitConverter.ToUInt16(buildData, 5);
            Data = Enums.SubArray(buildData, 5, buildData.Length - 5);
        }

        /// <summary>
        /// BitConverter.ToString prints the data as dash-separated hex, such as [01-A2].
        /// </summary>
        public override string ToString()
        {
            return "PoradiCidla=" + PoradiCidla.ToString() +
                   ", AdresaCidla=" + AdresaCidla.ToString() +
                   ", Delka=" + Delka.ToString() +
                   ", [" + BitConverter.ToString(Data) + "]";
        }
    }
}
