/*
 * Reads an acceptance byte followed by a status word. It raises a NackException if the command was
 * refused or if a status flag reports an error.
 */
using System;
using Obvivo.Comms.Core.Communication;
using Obvivo.Comms.Core.DataFabric;

namespace Obvivo.Comms.Core.Drivers.PelmelioII.ReadData
{
    class PelmelioIIWriteCommand63Response : IBuildableObject
    {
        public bool Accepted { get; private set; }

        public void Build(byte[] buildData)
        {
            if (buildData.Length < 3)
                throw new Exception();

            // Only the value 1 counts as accepted. The status is decoded from offset 1.
            Accepted = buildData[0] == 1 ? true : false;
            DeviceStatus = new StatusParam(buildData, 1);

            // A refusal is reported before any status flag is looked at. The flag checks are
            // skipped while PROBIHAAKCE is set.
            if (!Accepted)
                throw new NackException(Enums.TYPEERRORCOMMUNICATION.REFUSED_EXECUTE);
            if (!DeviceStatus.PROBIHAAKCE)
            {
                if (DeviceStatus.INITTABULEKKOMPRES)
                    throw new NackException(Enums.TYPEERRORCOMMUNICATION.ERROR_COUNT_TABLE_COMPRESIBILTY);
                if (DeviceStatus.PRISTUPODEPREN)
                    throw new NackException(Enums.TYPEERRORCOMMUNICATION.PASSWORD_CPU_SWITCH);
                if (DeviceStatus.ZAPISDOFLASH)
                    throw new NackException(Enums.TYPEERRORCOMMUNICATION.RECEIVED_REFUSED_FLASH);
            }
        }

        public StatusParam DeviceStatus = new StatusParam();
    }
}
