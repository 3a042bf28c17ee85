/*
 * Loads the client configuration for a user into the shared ClientConfig.Instance and reports the
 * outcome as a string: null on success, an error text otherwise. GetConfig tries the newer
 * endpoint, whose response also carries the police-network flag and the address for a websocket
 * URL. When that response is empty, it falls back to GetConfig_Old. That method fetches the
 * signaling configuration through GetXinlingConfig, decides the flag locally by pinging the
 * addresses in it, and sends the flag with its request. It then stores the returned configuration
 * together with that locally decided flag.
 */
using System;
using System.Net.NetworkInformation;
using System.Threading.Tasks;
using LansaLin.Commons;
using LansaLin.Entities.Entities;
using LansaLin.Service.Commons;
using LansaLin.Service.JsonModel;
using LansaLin.Tools;

namespace LansaLin.Service.ServerContext
{
    /// <summary>
    ///     系统配置的服务
    /// </summary>
    public static class ConfigServerContext
    {
        /// <summary>
        ///     获取配置参数
        /// </summary>
        /// <param name="userid"></param>
        /// <returns></returns>
        public static string GetConfig(string userid)
        {
            // Every exception is caught and turned into a returned message, so callers must test
            // the result for null rather than catch.
            try
            {
                var json = JsonHelper.SerializeObject(new
                {
                    userid
                });
                var responseJsonString = HttpWebServerContext.HttpPostDownLoadString(PririBexRequestUrl.GetClientConfigListByUidRequestUri_New, json);
                if (string.IsNullOrEmpty(responseJsonString))
                    //避免灾备线路无法以http方式访问接口
                    return GetConfig_Old(userid);
                var resultModel = JsonHelper.DeserializeJsonToObject<NetworkConfig>(responseJsonString, true);
                if (resultModel == null) return "获取参数失败:3A服务请求失败.";
                if (resultModel.RetCode != "000") return "获取参数失败:3A服务请求登录失败(" + (string.IsNullOrEmpty(resultModel.Msg) ? "未知错误" : resultModel.Msg) + ")";
                if (resultModel.Result != null)
                {
                    ClientConfig.Instance = resultModel.Result;
                    ClientConfig.Instance.IsPoliceNetwork = resultModel.IsPoliceNetwork;
                    ClientConfig.Instance.Server_34_Url = string.Format("ws://{0}:{1}/websocket", ClientConfig.Instance.Server_34_Ip, ClientConfig.Instance.Server_34_Port);
                    return null;
                }

                return "获取参数发生错误，内容为空";
            }
            catch (Exception ex)
            {
                return "发生了一个未知的异常，错误信息：" + ex.Message;
            }
        }

        /// <summary>
        /// Adds the top-level IsPoliceNetwork flag the newer endpoint returns beside Result, so
        /// that flag is read from the same response as the configuration.
        /// </summary>
        private class NetworkConfig : PririBexJsonBaseModel<ClientConfig>
        {
            public bool IsPoliceNetwork { get; set; }
        }

        /// <summary>
        /// 获取配置参数，该方法用于兼容旧版本的灾备服务器
        /// </summary>
        /// <param name="userid"></param>
        /// <returns></returns>
        [Obsolete]
        public static string GetConfig_Old(string userid)
        {
            try
            {
                // Any exception from GetXinlingConfig, such as for a non-"000" code, lands in the
                // catch below and comes back as a message. The detected flag is sent as 1 or 0.
                var result = GetIsPolicNetWorkByXingLingConfig(GetXinlingConfig(userid));
                var json = JsonHelper.SerializeObject(new { userid, oldClientIsPoliceNetwork = result ? 1 : 0 });
                var responseJsonString = HttpWebServerContext.HttpPostDownLoadString(PririBexRequestUrl.GetClientConfigListByUidRequestUri, json);
                if (string.IsNullOrEmpty(responseJsonString)) return "获取参数失败:服务请求返回为空";
                var resultModel = JsonHelper.DeserializeJsonToObject<PririBexJsonBaseModel<ClientConfig>>(responseJsonString, true);
                if (resultModel == null) return "获取参数失败:3A服务请求失败.";
                if (resultModel.RetCode != "000") return "获取参数失败:3A服务请求登录失败(" + (string.IsNullOrEmpty(resultModel.Msg) ? "未知错误" : resultModel.Msg) + ")";
                if (resultModel.Result != null)
                {
                    // Unlike GetConfig, the flag comes from the local ping result rather than the
                    // response, and Server_34_Url is not built here.
                    ClientConfig.Instance = resultModel.Result;
                    ClientConfig.Instance.IsPoliceNetwork = result;
                    return null;
                }

                return "获取参数发生错误，内容为空";
            }
            catch (Exception ex)
            {
                return "发生了一个未知的异常，错误信息：" + ex.Message;
            }
        }


        [Obsolete]
        private static bool GetIsPolicNetWorkByXingLingConfig(ClientConfigXingLing config)
        {
            // An empty internal IP counts as police network, and an empty external IP counts as
            // not. Otherwise both addresses are pinged at once with a 3000 ms timeout.
            var isPoliceNetwork = false;
            if (string.IsNullOrEmpty(config.IP)) return true;
            if (string.IsNullOrEmpty(config.ExternalIp)) return false;
            // Task.WaitAny returns as soon as either task completes, and the method returns
            // whatever the shared flag holds at that moment. The internal task writes true when
            // its ping fails or throws, and false when it succeeds. The external task writes true
            // when its ping succeeds, and false when it fails or throws.
            Task.WaitAny(Task.Factory.StartNew(() =>
                {
                    try
                    {
                        var p = new Ping();
                        var intranetStaus = p.Send(config.IP, 3000);
                        isPoliceNetwork = intranetStaus.Status != IPStatus.Success;
                    }
                    catch (Exception ex)
                    {
                        LogHelper.ErrorLog("GetIsPolicNetWorkByXingLingConfig1方法错误：", ex);
                        isPoliceNetwork = true;
                    }
                }),
                Task.Factory.StartNew(() =>
                {
                    try
                    {

                        var p = new Ping();
                        var outernetStatus = p.Send(config.ExternalIp, 3000);
                        isPoliceNetwork = outernetStatus.Status == IPStatus.Success;
                    }
                    catch (Exception ex)
                    {
                        LogHelper.ErrorLog("GetIsPolicNetWorkByXingLingConfig2方法错误：", ex);
                        isPoliceNetwork = false;
                    }
                }));
            return isPoliceNetwork;
        }

        /// <summary>
        /// 获取信令(3A->中心)的配置，该方法用于兼容旧版本的灾备服务器
        /// </summary>
        [Obsolete]
        public static ClientConfigXingLing GetXinlingConfig(string userid)
        {
            var json = JsonHelper.SerializeObject(new
            {
                userid
            });
            var responseJsonString = HttpWebServerContext.HttpPostDownLoadString(PririBexRequestUrl.GetXinlingConfigUri, json);
            // Failures here throw rather than return text. An empty response raises
            // ArgumentNullException, and the other cases raise InvalidOperationException, whose
            // message includes the RetCode when the request was rejected.
            if (string.IsNullOrEmpty(responseJsonString)) throw new ArgumentNullException("获取信令配置失败:服务请求返回为空");
            var resultModel = JsonHelper.DeserializeJsonToObject<PririBexJsonBaseModel<ClientConfigXingLing>>(responseJsonString, true);
            if (resultModel == null) throw new InvalidOperationException("获取信令配置失败:服务请求返回为空");
            if (resultModel.RetCode != "000") throw new InvalidOperationException("获取信令配置失败(" + (string.IsNullOrEmpty(resultModel.Msg) ? "未知错误" : resultModel.Msg) + ",错误码：" + resultModel.RetCode + ")");
            if (resultModel.Result != null)
            {
                return resultModel.Result;
            }
            throw new InvalidOperationException("获取信令配置失败，内容为空");
        }
    }
}
