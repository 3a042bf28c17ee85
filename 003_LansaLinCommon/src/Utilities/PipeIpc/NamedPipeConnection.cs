using System;
using System.IO;
using System.IO.Pipes;
using System.Text;
using System.Threading;
using Newtonsoft.Json;

namespace LansaLin.Utilities.PipeIpc
{
    /// <summary>
    /// One end of a connected pipe. Each message is a 4-byte little-endian length followed by the
    /// message as UTF-8 JSON; a reader thread raises ReceiveMessage for each one and Disconnected
    /// when the pipe closes.
    /// </summary>
    public class NamedPipeConnection<TRead, TWrite>
        where TRead : class
        where TWrite : class
    {
        private readonly PipeStream _stream;
        private readonly object _writeLock = new object();

        public NamedPipeConnection(PipeStream stream)
        {
            _stream = stream;
        }

        public event ConnectionMessageEventHandler<TRead, TWrite> ReceiveMessage;

        public event ConnectionEventHandler<TRead, TWrite> Disconnected;

        public event PipeExceptionEventHandler Error;

        /// <summary>
        /// Starts reading messages on a background thread.
        /// </summary>
        public void Open()
        {
            new Thread(ReadLoop) { IsBackground = true, Name = "PipeIpc reader" }.Start();
        }

        /// <summary>
        /// Writes one message to the other end.
        /// </summary>
        public void PushMessage(TWrite message)
        {
            byte[] body = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(message));
            lock (_writeLock)
            {
                _stream.Write(BitConverter.GetBytes(body.Length), 0, 4);
                _stream.Write(body, 0, body.Length);
                _stream.Flush();
            }
        }

        /// <summary>
        /// Closes the pipe; the reader thread then ends and raises Disconnected.
        /// </summary>
        public void Close()
        {
            _stream.Dispose();
        }

        private void ReadLoop()
        {
            try
            {
                byte[] length;
                while ((length = ReadExactly(4)) != null)
                {
                    byte[] body = ReadExactly(BitConverter.ToInt32(length, 0));
                    if (body == null)
                    {
                        break;
                    }
                    ReceiveMessage?.Invoke(this, JsonConvert.DeserializeObject<TRead>(Encoding.UTF8.GetString(body)));
                }
            }
            catch (Exception ex) when (ex is IOException || ex is ObjectDisposedException || ex is JsonException)
            {
                Error?.Invoke(ex);
            }
            Disconnected?.Invoke(this);
        }

        private byte[] ReadExactly(int count)
        {
            byte[] buffer = new byte[count];
            int read = 0;
            while (read < count)
            {
                int n = _stream.Read(buffer, read, count - read);
                if (n <= 0)
                {
                    return null;
                }
                read += n;
            }
            return buffer;
        }
    }
}
