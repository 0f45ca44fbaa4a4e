/*
 * Lets an object be built from a raw byte array through its single Build method.
 */
using System.Diagnostics.CodeAnalysis;
using Obvivo.Comms.Core.Communication;
using Obvivo.Comms.Core.Devices;
using Obvivo.Comms.Core.Logs;

namespace Obvivo.Comms.Core.Drivers
{
    public interface IBuildableObject
    {
        void Build(byte[] buildData);
    }
}
