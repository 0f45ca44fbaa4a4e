/*
 * Creates the read-data controller for a command from its command data.
 */
using Obvivo.Comms.Core.Communication;

namespace Obvivo.Comms.Core.Drivers
{
    public class ReadDataControllerFactory : IReadDataControllerFactory
    {
        public IReadDataController Create(ICommunicationCommandData commandData, ICommunicationCommandExecutor communicationCommandExecutor)
        {
            // Only commandData is passed on.
            return new ReadDataController(commandData);

        }

   
    }
}
