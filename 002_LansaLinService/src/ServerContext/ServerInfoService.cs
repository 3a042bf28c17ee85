/*
 * Reads the server's current time as a string over HTTP and parses it into a DateTime. The private
 * overload performs the request and the public overload parses the reply.
 */
using Newtonsoft.Json;
using System;
using System.Globalization;
using LansaLin.Commons;
using LansaLin.Service.Commons;

namespace LansaLin.Service.ServerContext
{
    public static class ServerInfoService
    {
        /// <summary>
        /// 获取当前服务器系统时间
        /// </summary>
        /// <returns></returns>
        private static string GetCurrentDateTimeFromServer(string reqJson)
        {
            //使用http请求获取当前服务器系统时间参数
            string responeData =
                HttpWebServerContext.HttpPostDownLoadString(PririBexRequestUrl.GetCurrentDateTimeFromServerUrl, reqJson);

            return responeData;
        }

        /// <summary>
        /// 获取服务器时间
        /// </summary>
        /// <returns></returns>
        public static DateTime GetCurrentDateTimeFromServer()
        {
            //获取系统当前时间
            var timeFormat = GetCurrentDateTimeFromServer("");
            LogHelper.Logger.Debug(
                $"当前使用{CultureInfo.CurrentCulture?.DisplayName}({CultureInfo.CurrentCulture?.LCID})对时间'{timeFormat}'进行转换");
            
            // The reply must match yyyyMMddHHmmss exactly: fourteen digits, four for the year and
            // two each for month, day, hour, minute and second. Any other reply makes ParseExact
            // throw FormatException, and a null reply throws ArgumentNullException.
            var dateTime = DateTime.ParseExact(timeFormat, "yyyyMMddHHmmss", CultureInfo.CurrentCulture);
            return dateTime;
        }
    }
}
