/*
 * Contract for a message feed with an asynchronous Start and a synchronous Stop, which raises each
 * received message as an event.
 */
using System;
using System.Threading.Tasks;

namespace SportsDataInterface.Plugins.RenlavanNba.Services.Ngss
{
    public interface IWebSocketService
    {
        event EventHandler<MessageEventArgs> MessageReceived;

        Task Start();
        void Stop();
    }
}
