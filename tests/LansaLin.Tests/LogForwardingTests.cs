/*
 * Starts a LogServer on the pipe name that WindowsServiceTools uses, sends one log through SenLog,
 * and waits for the LogReceived event before it checks the stored entry. Stop runs in finally, so
 * the pipe is released even when an assertion fails.
 */
using System.Threading;
using LansaLin.Service;
using XHLogService;
using Xunit;

namespace LansaLin.Tests
{
    /// <summary>
    /// Logs handed to the local log service over the "XHLogService" pipe.
    /// </summary>
    [Collection(PlatformCollection.Name)]
    public class LogForwardingTests
    {
        [Fact]
        public void SenLogReachesLogService()
        {
            var service = new LogServer(WindowsServiceTools.PIPE_NAME);
            var received = new ManualResetEventSlim();
            // The handler only signals the wait; the entry itself is checked afterwards through
            // Received.
            service.LogReceived += log => received.Set();
            service.Start();
            try
            {
                WindowsServiceTools.SenLog("http://127.0.0.1/AAA/log", "{\"id\":1}");
                // The wait lasts up to 10 seconds, and a false result fails the test instead of
                // hanging it.
                Assert.True(received.Wait(10000));
                Assert.Contains(service.Received, log => log.Url == "http://127.0.0.1/AAA/log" && log.SendData == "{\"id\":1}" && !log.IsSendSuccess);
            }
            finally
            {
                service.Stop();
            }
        }
    }
}
