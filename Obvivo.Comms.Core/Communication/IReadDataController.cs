/*
 * Takes response bytes one at a time through Add, judged against CommandData, and exposes the
 * whole and useful data plus completion.
 */
using System;

namespace Obvivo.Comms.Core.Communication
{
    public interface IReadDataController : IDisposable
    {
        ICommunicationCommandData CommandData { get; }
        byte[] UsefulReadData { get; }
        byte[] WholeReadData { get; }
        bool IsDataCompleted { get; }

        void Add(byte readByte);
        void Reset();
    }
}
