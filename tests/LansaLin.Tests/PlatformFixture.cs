using System;
using System.Configuration;
using System.Reflection;
using LansaLin.Commons;
using LansaLin.Service;
using Newtonsoft.Json;
using PlatformServer;

namespace LansaLin.Tests
{
    /// <summary>
    /// Starts the platform stand-in once per test collection on a free loopback port and points
    /// the 3A app settings (ServerIp, ServerPort) at it.
    /// </summary>
    public class PlatformFixture : IDisposable
    {
        /// <summary>
        /// Starts the stand-in and sets the app settings.
        /// </summary>
        public PlatformFixture()
        {
            KeepClientConfigurationSystem();
            Server = new Server();
            Server.Start(Server.FreePort());
            SetAppSetting("ServerIp", "127.0.0.1");
            SetAppSetting("ServerPort", Port.ToString());
        }

        /// <summary>
        /// The running stand-in (its Store holds the data and sessions).
        /// </summary>
        public Server Server { get; }

        /// <summary>
        /// The stand-in's port.
        /// </summary>
        public int Port => Server.Port;

        /// <summary>
        /// Sets one appSettings key of this process, as 002 reads it through ConfigurationManager.AppSettings.
        /// .NET Framework: saved to the config file and re-read after RefreshSection. Mono: RefreshSection
        /// does nothing, but AppSettings is rebuilt on each read from the configuration the runtime holds,
        /// so the key is set there too.
        /// </summary>
        public static void SetAppSetting(string key, string value)
        {
            var map = new ExeConfigurationFileMap { ExeConfigFilename = AppDomain.CurrentDomain.SetupInformation.ConfigurationFile };
            var file = ConfigurationManager.OpenMappedExeConfiguration(map, ConfigurationUserLevel.None);
            var system = typeof(ConfigurationManager).GetField("configSystem", BindingFlags.NonPublic | BindingFlags.Static)?.GetValue(null);
            var held = system?.GetType().GetField("cfg", BindingFlags.NonPublic | BindingFlags.Instance)?.GetValue(system) as Configuration;
            foreach (var config in new[] { file, held })
            {
                config?.AppSettings.Settings.Remove(key);
                config?.AppSettings.Settings.Add(key, value);
            }
            file.Save(ConfigurationSaveMode.Modified);
            ConfigurationManager.RefreshSection("appSettings");
        }

        /// <summary>
        /// Under Mono the first use of System.Web.HttpUtility (002 and some stand-in endpoints use it)
        /// swaps the process's configuration system for the web one, whose AppSettings are empty.
        /// Let that happen now and put the client one back (.NET Framework does no such swap).
        /// </summary>
        private static void KeepClientConfigurationSystem()
        {
            var field = typeof(ConfigurationManager).GetField("configSystem", BindingFlags.NonPublic | BindingFlags.Static);
            var client = field?.GetValue(null);
            System.Web.HttpUtility.UrlEncode(" ");
            if (client != null)
            {
                field.SetValue(null, client);
            }
        }

        /// <summary>
        /// Logs in through UserInfoServerContext.UserLogin and sends the new session on later requests.
        /// </summary>
        public Entities.Userinfo Login(string loginName = "admin", string password = "Admin@123")
        {
            var user = UserInfoServerContext.UserLogin(JsonConvert.SerializeObject(new { LoginName = loginName, Password = password }));
            WebClientHelp.SessionId = user.SessionId;
            return user;
        }

        /// <summary>
        /// Stops the stand-in.
        /// </summary>
        public void Dispose()
        {
            Server.Stop();
        }
    }
}
