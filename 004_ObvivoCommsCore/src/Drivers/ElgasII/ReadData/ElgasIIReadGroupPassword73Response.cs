/*
 * Wraps the whole reply in a memory stream and passes it to PasswordsFabric, whose result is
 * exposed as Passw.
 */
using System.IO;
using Obvivo.Comms.Core.DataFabric;
using static Obvivo.Comms.Core.Enums;

namespace Obvivo.Comms.Core.Drivers.ElgasII.ReadData
{
    internal class ElgasIIReadGroupPassword73Response : IBuildableObject
    {

        public void Build(byte[] buildData)
        {
            Passw = new PasswordsFabric(new MemoryStream(buildData));
        }

        public PasswordsFabric Passw { get; private set; }
    }
}
