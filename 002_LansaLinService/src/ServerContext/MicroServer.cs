/*
 * Thin pass-through calls to the 4G push-to-talk and video endpoints. Each method posts its input
 * to a URL from PririBexRequestUrl through HttpWebServerContext and returns the raw reply string
 * without parsing or checking it, so callers build the JSON and interpret the response themselves.
 */
using log4net;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System.Collections.Generic;
using LansaLin.Commons;
using LansaLin.Service.Commons;
using LansaLin.Service.JsonModel;
using LansaLin.Tools;

namespace LansaLin.Service.ServerContext
{
    public class MicroServer
    {
        /// <summary>
        /// The explicit values fix each member's integer, from 0 for startIndividualCall to 7 for
        /// openSYWindow, so reordering members keeps their numbers.
        /// </summary>
        public enum LoaclGpttParameter
        {
            startIndividualCall = 0, //启动单呼
            killTerminal = 1,
            startConversation = 2,
            createTempGroup = 3,
            createCompelTempGroup = 4,
            logInClient = 5,
            logOutClient = 6,
            openSYWindow = 7
        }
        #region 4G接口
        /// <summary>
        /// 4G登录
        /// </summary>
        /// <param name="requestJson"></param>
        /// <returns></returns>
        public static string Micro4Gpttlogin(string requestJson)
        {
            string responeData;

            responeData = HttpWebServerContext.HttpPostDownLoadJson(PririBexRequestUrl.Get4GpttloginUrl, requestJson);
            
            return responeData;
        }

        /// <summary>
        /// 发起本地呼叫
        /// </summary>
        /// <param name="id"></param>
        /// <param name="paramater"></param>
        /// <returns></returns>
        public static string SendLoaclPC4Gptt(string id, string paramater)
        {
            string responseJson;
            responseJson = HttpWebServerContext.PostFormJson(PririBexRequestUrl.GetLocal4GPttVideoUrl, paramater, null, null, null, 20000);
            return responseJson;
        }

        /// <summary>
        /// 发起4G视频请求
        /// </summary>
        /// <param name="requestJson"></param>
        /// <param name="keyValuePairs"></param>
        /// <returns></returns>
        public static string SentMicro4Gpttvideo(string requestJson, Dictionary<string, string> keyValuePairs)
        {
            string responeData;

            // keyValuePairs is passed to PostJson with the body; GetTargetVideo passes null in the
            // same position.
            responeData = HttpWebServerContext.PostJson(PririBexRequestUrl.Get4GpttvideoUrl, requestJson, keyValuePairs);

            return responeData;
        }

        #endregion

        public static string GetTargetVideo(string sourceId, string targetId)
        {
           
            string responeData;
         
            // The two IDs are appended to the base URL as path segments with an empty body; for
            // example, source "a1" and target "b2" give the base URL followed by "a1/b2". The
            // values are inserted as given, with no escaping.
            responeData = HttpWebServerContext.PostJson(PririBexRequestUrl.GetTargetVideoUrl + sourceId + "/" + targetId, "", null);
            
            return responeData;
        }
    }
}
