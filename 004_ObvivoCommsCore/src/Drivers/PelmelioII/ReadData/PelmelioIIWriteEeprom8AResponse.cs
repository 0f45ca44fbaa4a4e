/*
 * Keeps the EEPROM-write reply once it is at least three bytes long.
 */
using System;

namespace Obvivo.Comms.Core.Drivers.PelmelioII.ReadData
{
    class PelmelioIIWriteEeprom8AResponse : IBuildableObject
    {
        private byte[] m_Data;
        public byte[] Data
        {
            get { return m_Data; }
            private set { m_Data = value; }
        }

        #region IBuildableObject Members

        public void Build(byte[] buildData)
        {
            // Replies of zero to two bytes throw a plain Exception.
            if (buildData.Length < 3)
                throw new Exception();

            Data = buildData;
        }

        #endregion
    }
}
