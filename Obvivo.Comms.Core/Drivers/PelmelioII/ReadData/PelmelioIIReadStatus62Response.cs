/*
 * Decodes a status word from the start of the reply. It turns certain status flags into
 * NackException errors, but only when neither PROBIHAAKCE nor CHYBAKONTROLYPARAMETRU is set.
 */
using System;
using Obvivo.Comms.Core.Communication;
using Obvivo.Comms.Core.DataFabric;

namespace Obvivo.Comms.Core.Drivers.PelmelioII.ReadData
{
    class PelmelioIIReadStatus62Response : IBuildableObject
    {
        public void Build(byte[] buildData)
        {
            if (buildData.Length < 2)
                throw new Exception();
            DeviceStatus = new StatusParam(buildData, 0);
            if (!DeviceStatus.PROBIHAAKCE &&
                !DeviceStatus.CHYBAKONTROLYPARAMETRU)
            {
                // The checks run in order, so when several flags are set the first one matched
                // decides which error is thrown.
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
