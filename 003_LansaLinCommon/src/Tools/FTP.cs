using System;
using System.Net;

namespace LansaLin.Tools
{
    /// <summary>
    /// An FTP server the client uploads to, with its login.
    /// </summary>
    public class FTP
    {
        /// <summary>
        /// The port of an FTP server when none is given.
        /// </summary>
        public const int DefaultPort = 21;

        /// <summary>
        /// How long a connection may take, in milliseconds.
        /// </summary>
        private const int TimeoutMs = 10000;

        private readonly string _ip;
        private readonly int _port;
        private readonly string _user;
        private readonly string _pwd;

        /// <summary>
        /// A server on the default port.
        /// </summary>
        public FTP(string ip, string user, string pwd) : this(ip, DefaultPort, user, pwd)
        {
        }

        /// <summary>
        /// A server on a given port.
        /// </summary>
        public FTP(string ip, int port, string user, string pwd)
        {
            _ip = ip;
            _port = port;
            _user = user;
            _pwd = pwd;
        }

        /// <summary>
        /// Connects and logs in, and asks the server for its working directory; throws (WebException)
        /// when the server can't be reached or refuses the login.
        /// </summary>
        public void Connect()
        {
            var request = (FtpWebRequest)WebRequest.Create(new UriBuilder("ftp", _ip, _port).Uri);
            request.Method = WebRequestMethods.Ftp.PrintWorkingDirectory;
            request.Credentials = new NetworkCredential(_user, _pwd ?? string.Empty);
            request.Timeout = TimeoutMs;
            request.KeepAlive = false;
            using (request.GetResponse())
            {
            }
        }
    }
}
