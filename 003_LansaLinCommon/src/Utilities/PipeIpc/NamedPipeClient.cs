using System;
using System.Collections.Generic;
using System.IO.Pipes;
using System.Threading;

namespace LansaLin.Utilities.PipeIpc
{
    /// <summary>
    /// The client end of a named pipe. Start connects on a background thread, waiting for the server
    /// as long as it takes, and connects again when the server goes away; messages pushed while no
    /// connection stands are kept and sent once one does.
    /// </summary>
    public class NamedPipeClient<TReadWrite> where TReadWrite : class
    {
        private readonly string _pipeName;
        private readonly string _serverName;
        private readonly Queue<TReadWrite> _pending = new Queue<TReadWrite>();
        private NamedPipeConnection<TReadWrite, TReadWrite> _connection;

        public NamedPipeClient(string pipeName, string serverName = ".")
        {
            _pipeName = pipeName;
            _serverName = serverName;
        }

        public event ConnectionMessageEventHandler<TReadWrite, TReadWrite> ServerMessage;

        public event ConnectionEventHandler<TReadWrite, TReadWrite> Disconnected;

        public event PipeExceptionEventHandler Error;

        /// <summary>
        /// Connects to the server on a background thread.
        /// </summary>
        public void Start()
        {
            new Thread(Connect) { IsBackground = true, Name = "PipeIpc client " + _pipeName }.Start();
        }

        /// <summary>
        /// Sends a message to the server, or keeps it until the connection stands.
        /// </summary>
        public void PushMessage(TReadWrite message)
        {
            NamedPipeConnection<TReadWrite, TReadWrite> connection;
            lock (_pending)
            {
                connection = _connection;
                if (connection == null)
                {
                    _pending.Enqueue(message);
                    return;
                }
            }
            try
            {
                connection.PushMessage(message);
            }
            catch (Exception ex)
            {
                Error?.Invoke(ex);
            }
        }

        private void Connect()
        {
            try
            {
                var stream = new NamedPipeClientStream(_serverName, _pipeName, PipeDirection.InOut, PipeOptions.Asynchronous);
                stream.Connect();
                var connection = new NamedPipeConnection<TReadWrite, TReadWrite>(stream);
                connection.ReceiveMessage += (c, message) => ServerMessage?.Invoke(c, message);
                connection.Disconnected += c =>
                {
                    lock (_pending)
                    {
                        _connection = null;
                    }
                    Disconnected?.Invoke(c);
                    Start();
                };
                connection.Error += e => Error?.Invoke(e);
                lock (_pending)
                {
                    while (_pending.Count > 0)
                    {
                        connection.PushMessage(_pending.Dequeue());
                    }
                    _connection = connection;
                }
                connection.Open();
            }
            catch (Exception ex)
            {
                Error?.Invoke(ex);
            }
        }
    }
}
