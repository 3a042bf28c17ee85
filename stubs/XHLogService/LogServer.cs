// Stand-in for the local log service: the server end of the "XHLogService" named pipe that
// WindowsServiceTools.SenLog hands the logs it could not send to.
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Pipes;
using System.Threading;
using LansaLin.Utilities;
using LansaLin.Utilities.PipeIpc;

namespace XHLogService
{
    /// <summary>
    /// Accepts clients on a named pipe, one after another, and keeps every Log they push.
    /// </summary>
    public class LogServer
    {
        private readonly string _pipeName;
        private readonly List<Log> _received = new List<Log>();
        private readonly List<NamedPipeConnection<Log, Log>> _connections = new List<NamedPipeConnection<Log, Log>>();
        private volatile bool _running;

        /// <summary>
        /// A server for the given pipe name (not yet listening).
        /// </summary>
        public LogServer(string pipeName)
        {
            _pipeName = pipeName;
        }

        /// <summary>
        /// Raised on a pipe thread for each log received.
        /// </summary>
        public event Action<Log> LogReceived;

        /// <summary>
        /// The logs received so far, oldest first.
        /// </summary>
        public List<Log> Received
        {
            get
            {
                lock (_received)
                {
                    return new List<Log>(_received);
                }
            }
        }

        /// <summary>
        /// Starts accepting clients on a background thread.
        /// </summary>
        public void Start()
        {
            _running = true;
            new Thread(Accept) { IsBackground = true, Name = "XHLogService " + _pipeName }.Start();
        }

        /// <summary>
        /// Stops accepting and closes the connected clients.
        /// </summary>
        public void Stop()
        {
            _running = false;
            // Wakes the accept that waits for the next client.
            using (var wake = new NamedPipeClientStream(".", _pipeName, PipeDirection.InOut))
            {
                wake.Connect(1000);
            }
            lock (_connections)
            {
                _connections.ForEach(c => c.Close());
            }
        }

        private void Accept()
        {
            while (_running)
            {
                var stream = new NamedPipeServerStream(_pipeName, PipeDirection.InOut, NamedPipeServerStream.MaxAllowedServerInstances, PipeTransmissionMode.Byte, PipeOptions.Asynchronous);
                try
                {
                    stream.WaitForConnection();
                }
                catch (IOException)
                {
                    stream.Dispose();
                    return;
                }
                if (!_running)
                {
                    stream.Dispose();
                    return;
                }
                var connection = new NamedPipeConnection<Log, Log>(stream);
                connection.ReceiveMessage += (c, log) =>
                {
                    lock (_received)
                    {
                        _received.Add(log);
                    }
                    LogReceived?.Invoke(log);
                };
                lock (_connections)
                {
                    _connections.Add(connection);
                }
                connection.Open();
            }
        }
    }
}
