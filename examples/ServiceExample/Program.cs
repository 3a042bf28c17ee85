using System;
using System.Xml.Linq;
using LansaLin.Commons;
using LansaLin.Entities.Entities;
using LansaLin.Models;
using LansaLin.Service;
using LansaLin.Service.ServerContext;
using LansaLin.Tools;

namespace ServiceExample
{
    /// <summary>
    /// The short example of the service part: logs in to the 3A server, loads the client
    /// configuration, and prints the user and his org tree.
    /// </summary>
    public static class Program
    {
        /// <summary>
        /// ServiceExample.exe &lt;3A ip&gt; &lt;3A port&gt; &lt;login name&gt; &lt;password&gt;
        /// </summary>
        public static int Main(string[] args)
        {
            if (args.Length < 4)
            {
                Console.Error.WriteLine("usage: ServiceExample <3A ip> <3A port> <login name> <password>");
                return 2;
            }
            UseServer(args[0], args[1]);
            try
            {
                var user = UserInfoServerContext.UserLogin(JsonHelper.SerializeObject(new { LoginName = args[2], Password = args[3] }));
                WebClientHelp.SessionId = user.SessionId;
                var error = ConfigServerContext.GetConfig(user.Id);
                if (error != null)
                {
                    Console.Error.WriteLine(error);
                    return 1;
                }
                Console.WriteLine("User {0} ({1}), id {2}, org {3}", user.Loginname, user.Nickname, user.Id, user.Institutionid);
                Console.WriteLine("Map server {0}:{1}", ClientConfig.Instance.MapServerIp, ClientConfig.Instance.MapServerPort);
                Print(new AAAService().GetAllOrgsByUserId(user.Id), 0);
                UserInfoServerContext.UserLoginOut(user.Id, user.SessionId);
                return 0;
            }
            catch (Exception ex)
            {
                Console.Error.WriteLine(ex.GetType().Name + ": " + ex.Message);
                return 1;
            }
        }

        /// <summary>
        /// Writes the 3A address into this program's configuration file, as a host's App.config holds it.
        /// </summary>
        private static void UseServer(string ip, string port)
        {
            var file = AppDomain.CurrentDomain.SetupInformation.ConfigurationFile;
            var config = XDocument.Load(file);
            foreach (var setting in config.Descendants("add"))
            {
                var key = (string)setting.Attribute("key");
                if (key == "ServerIp" || key == "ServerPort")
                {
                    setting.SetAttributeValue("value", key == "ServerIp" ? ip : port);
                }
            }
            config.Save(file);
        }

        /// <summary>
        /// Prints an org and its children, indented by depth.
        /// </summary>
        private static void Print(OrgsModel org, int depth)
        {
            if (org == null)
            {
                return;
            }
            Console.WriteLine(new string(' ', depth * 2) + org.Name);
            foreach (var child in org.ChildrenOrgs)
            {
                Print(child, depth + 1);
            }
        }
    }
}
