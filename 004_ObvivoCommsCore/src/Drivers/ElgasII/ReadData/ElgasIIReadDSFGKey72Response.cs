/*
 * Turns a key reply into two hex strings: Build needs at least 48 bytes and renders the 24 bytes
 * at offset 0 and the 24 at offset 24 as separator-free hex.
 */
using System;
using static Obvivo.Comms.Core.Enums;

namespace Obvivo.Comms.Core.Drivers.ElgasII.ReadData
{
    public class ElgasIIReadDSFGKey72Response : IBuildableObject
    {
        public void Build(byte[] buildData)
        {
            if (buildData.Length < 48)
                throw new Exception();
            Data = new string[2];
            Data[0] = BitConverter.ToString(SubArray<byte>(buildData,0, 24)).Replace("-", string.Empty);
            Data[1] = BitConverter.ToString(SubArray<byte>(buildData,24, 24)).Replace("-", string.Empty);
        }

        public string[] Data { get; private set; }
    }
}
