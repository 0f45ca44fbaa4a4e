/*
 * Builds a ReadDataController around the given command data and returns it through the
 * IReadDataController interface, one new controller per call.
 */
using Obvivo.Comms.Core.Communication;

namespace Obvivo.Comms.Core.Drivers
{
    public class ReadDataControllerFactory : IReadDataControllerFactory
    {
        public IReadDataController Create(ICommunicationCommandData commandData, ICommunicationCommandExecutor communicationCommandExecutor)
        {
            var readDataController = new ReadDataController(commandData);

            return readDataController;
        }
    }
}
