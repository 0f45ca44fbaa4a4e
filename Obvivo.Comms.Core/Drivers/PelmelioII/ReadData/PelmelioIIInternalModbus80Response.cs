/*
 * Checks an internal Modbus reply: it needs at least three bytes and bit 0x80 of byte 1 clear, or
 * Build throws. The bytes are kept unchanged.
 */
using System;

namespace Obvivo.Comms.Core.Drivers.PelmelioII.ReadData
{
    class PelmelioIIInternalModbus80Response : IBuildableObject
    {
        public byte[] Data { get; private set; }

        public void Build(byte[] buildData)
        {
            if (buildData.Length < 3 || (buildData[1] & 0x80) > 0) //kontrola chyby
                throw new Exception();
            Data = buildData;
        }
    }
}
