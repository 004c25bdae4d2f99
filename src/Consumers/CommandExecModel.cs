using MediatR;
using System;
using System.Collections.Generic;

namespace DRADANOR.LibDomain.Consumers
{
    /// <summary>
    /// Queue of MediatR commands that ExecCommands sends in batches: Buffer commands at least
    /// (0: the setting sinc:buffer), a pause of Wait ms after each (0: sinc:wait), failures to
    /// OnMessage.
    /// </summary>
    public class CommandExecModel
    {
        public List<IBaseRequest> Commands { get; set; } = new List<IBaseRequest>();

        public int Buffer { get; set; }

        public int Wait { get; set; }

        public IMediator Mediator { get; set; }

        public Action<Exception> OnMessage { get; set; }

        public CommandExecModel WithBuffer(int value)
        {
            Buffer = value;
            return this;
        }

        public CommandExecModel WithWait(int value)
        {
            Wait = value;
            return this;
        }

        public CommandExecModel WithOnMessage(Action<Exception> value)
        {
            OnMessage = value;
            return this;
        }
    }
}
