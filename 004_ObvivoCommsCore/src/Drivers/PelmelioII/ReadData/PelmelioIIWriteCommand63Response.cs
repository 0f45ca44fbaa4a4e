/*
 * Parses a command-write reply. It holds an accept byte followed by a StatusParam, and it turns
 * refusal or certain status flags into NackExceptions.
 */
using System;
using Obvivo.Comms.Core.Communication;
using Obvivo.Comms.Core.DataFabric;

namespace Obvivo.Comms.Core.Drivers.PelmelioII.ReadData
{
    class PelmelioIIWriteCommand63Response : IBuildableObject
    {
        private bool m_Accepted;
        public bool Accepted
        {
            get { return m_Accepted; }
            private set { m_Accepted = value; }
        }

        /// <summary>
        /// Initialised so DeviceStatus is never null, even before Build runs.
        /// </summary>
        public StatusParam DeviceStatus = new StatusParam();

        #region IBuildableObject Members

        public void Build(byte[] buildData)
        {
            if (buildData.Length < 3)
                throw new Exception();

            Accepted = (buildData[0] == 1);
            // Parsed before the accept check, so DeviceStatus already holds the reply when a
            // refusal is thrown.
            DeviceStatus = new StatusParam(buildData, 1);

            if (!Accepted)
                throw new NackException(Enums.TYPEERRORCOMMUNICATION.REFUSED_EXECUTE);

            // The flags matter only while PROBIHAAKCE is false. They are tested in this order, so
            // INITTABULEKKOMPRES wins over PRISTUPODEPREN, which wins over ZAPISDOFLASH.
            if (!DeviceStatus.PROBIHAAKCE)
            {
                if (DeviceStatus.INITTABULEKKOMPRES)
                    throw new NackException(Enums.TYPEERRORCOMMUNICATION.ERROR_COUNT_TABLE_COMPRESIBILTY);
                else if (DeviceStatus.PRISTUPODEPREN)
                    throw new NackException(Enums.TYPEERRORCOMMUNICATION.PASSWORD_CPU_SWITCH);
                else if (DeviceStatus.ZAPISDOFLASH)
                    throw new NackException(Enums.TYPEERRORCOMMUNICATION.RECEIVED_REFUSED_FLASH);
            }
        }

        #endregion
    }
}
