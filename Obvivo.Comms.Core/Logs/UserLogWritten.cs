/*
 * Declares an event-handler-style delegate that takes a sender object and LogWrittenEventArgs.
 */
namespace Obvivo.Comms.Core.Logs
{
    public delegate void UserLogWritten(
            object sender, 
            LogWrittenEventArgs eventArgs);
}
