/*
 * Parses the whole reply into a PasswordsFabric through a memory stream. No length check is made
 * here.
 */
using System.IO;

using Obvivo.Comms.Core.DataFabric;

namespace Obvivo.Comms.Core.Drivers.PelmelioII.ReadData
{
    class PelmelioIIReadGroupPassword73Response : IBuildableObject
    {
        public PasswordsFabric Passw { get; private set; }

        public void Build(byte[] buildData)
        {
            Passw = new PasswordsFabric(new MemoryStream(buildData));
        }
    }
}
