/*
 * Wraps a modem-info response so that building it also parses its payload into a
 * REGISTRACEGPRSDATA record. Build hands the raw bytes to the wrapped response first, then reads
 * the record from that response's Data.
 */
using System.Diagnostics;
using System.IO;
using Obvivo.Comms.Core.DataFabric;
using Obvivo.Comms.Core.Drivers.ElgasII.ReadData;

namespace Obvivo.Comms.Core.Drivers.ElgasII
{
    public class ElgasIIReadModemInfo87ResponseDecorator : IBuildableObject
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private REGISTRACEGPRSDATA _registraceGprsData;
        private IBuildableObject _buildableObject;

        public ElgasIIReadModemInfo87ResponseDecorator(IBuildableObject buildableObject) {
            _buildableObject = buildableObject;
        }

        public REGISTRACEGPRSDATA RegistraceGPRSData { get { return _registraceGprsData; } }
        private void SetRegistraceGPRSData(REGISTRACEGPRSDATA registraceGprsData) { _registraceGprsData = registraceGprsData; }

        #region IBuildableObject Members

        public void Build(byte[] buildData) {

            // Any wrapped object other than an ElgasIIReadModemInfo87Response makes this cast
            // throw InvalidCastException.
            var response = (ElgasIIReadModemInfo87Response)_buildableObject;
            response.Build(buildData);
            // With no Data, the earlier record, or null, stays in place.
            if (response.Data != null) {
                SetRegistraceGPRSData(new REGISTRACEGPRSDATA(new MemoryStream(response.Data), 0u));
            }
        }

        #endregion
    }
}
