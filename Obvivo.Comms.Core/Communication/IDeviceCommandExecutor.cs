/*
 * Declares what a command executor offers: raw byte writes and logging, command execution and
 * reads that fill an IBuildableObject while reporting a ProgressInfo, a termination check, a
 * reset, and an event that raises user requests.
 */
using Obvivo.Comms.Core.Communication;
using Obvivo.Comms.Core.DataFabric;
using static Obvivo.Comms.Core.DataFabric.PARAM;
using Obvivo.Comms.Core.Devices;
using Obvivo.Comms.Core.Drivers;
using Obvivo.Comms.Core.Logs;

namespace Obvivo.Comms.Core.Communication
{
    /// <summary>
    /// Core object for executing commands
    /// </summary>
    public interface IDeviceCommandExecutor
    {
        /// <summary>
        /// The log file name is set from an unsigned 32-bit ID rather than from a string.
        /// </summary>
        void LogUniqueFileName(uint uniqueID);
        void WriteLog(byte[] data, string prefix);

        bool IsTerminated();
        void Write(byte[] buffer);
        /// <summary>
        /// Execute takes the same arguments as Read, which only receives.
        /// </summary>
        void Execute(Obvivo.Comms.Core.Drivers.IBuildableObject readData, ICommunicationCommandData commandData, ProgressInfo newProgressInfo);
        void Read(Obvivo.Comms.Core.Drivers.IBuildableObject readData, ICommunicationCommandData commandData, ProgressInfo newProgressInfo);
        void Reset();
        event Obvivo.Comms.Core.DataFabric.PARAM.UserRequest OnUserRequest;
    }
}
