/*
 * Asks the server, by POSTing a user id and camera id, whether the user may use the camera's
 * pan-tilt control, and returns the numeric status field. An empty reply or a retCode other than
 * "000" throws. The async variant runs the same call on a delegate but waits for it to finish.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using LansaLin.Service.Commons;

namespace LansaLin.Service.ServerContext
{
    public class UserPtzStatusServiceContext
    {
        public static int GetUserPtzStatus(string userId,string cameraId)
        {
            //请求数据包装
            var request = new
            {
                cameraId = cameraId,
                userId = userId
            };
            string jsonData = JsonConvert.SerializeObject(request);

            //POST请求
            var responseString = HttpWebServerContext.HttpPostDownLoadString(PririBexRequestUrl.GetUserPtzStatusUri, jsonData);
            if (string.IsNullOrEmpty(responseString))
            {
                throw new Exception("日志记录:服务请求返回为空");
            }

            //解析响应包
            JObject response = JObject.Parse(responseString);
            string ret = (string)response.SelectToken("retCode");
            string msg = (string)response.SelectToken("msg");
            // The error message uses the server's msg when present and falls back to a generic
            // text otherwise.
            if (ret != @"000")
            {
                throw new Exception("获取镜头云台权限失败(" + ((string.IsNullOrEmpty(msg) ? "未知错误" : msg)) + ")");
            }
            return (int)response.SelectToken("status");
        }

        public static int AsyncGetUserPtzStatus(string userId,string cameraId,AsyncCallback callback=null)
        {
            Func<string,string, int> f = GetUserPtzStatus;
            IAsyncResult ar = f.BeginInvoke(userId,cameraId, callback, null);
            // WaitOne(-1) waits without a time limit, so this returns only after the call has
            // finished; EndInvoke rethrows any exception from GetUserPtzStatus.
            ar.AsyncWaitHandle.WaitOne(-1, true);
            int result = 0;
            if (ar.IsCompleted)
            {
                result = f.EndInvoke(ar);
            }
            return result;
        }
    }
}
