/*
 * Parses a status block from the reply and turns some status flags into NackException errors,
 * while replies under 2 bytes throw. The flags are tested only when neither PROBIHAAKCE nor
 * CHYBAKONTROLYPARAMETRU is set. The tests run in a fixed order, so when several flags are set the
 * first one decides the error.
 */
using System;
using Obvivo.Comms.Core.Communication;
using static Obvivo.Comms.Core.Enums;
using Obvivo.Comms.Core.DataFabric;

namespace Obvivo.Comms.Core.Drivers.ElgasII.ReadData
{
    internal class ElgasIIReadStatus62Response : IBuildableObject
    {
        public StatusParam DeviceStatus = new StatusParam();

        public void Build(Byte[] buildData)
        {
            if (buildData.Length < 2)
            {
                throw new Exception();
            }

            // DeviceStatus is replaced before the flag tests, so it holds the new status even when
            // one of them throws.
            this.DeviceStatus = new StatusParam(buildData, 0);

            if (!DeviceStatus.PROBIHAAKCE && !DeviceStatus.CHYBAKONTROLYPARAMETRU)
            {
                if (DeviceStatus.INITTABULEKKOMPRES == true)
                {
                    throw new NackException(TYPEERRORCOMMUNICATION.ERROR_COUNT_TABLE_COMPRESIBILTY);
                }
                if (DeviceStatus.PRISTUPODEPREN == true)
                {
                    throw new NackException(TYPEERRORCOMMUNICATION.PASSWORD_CPU_SWITCH);
                }
                if (DeviceStatus.ZAPISDOFLASH == true)
                {
                    throw new NackException(TYPEERRORCOMMUNICATION.RECEIVED_REFUSED_FLASH);
                }
            }
        }
    }
}
