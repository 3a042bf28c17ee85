/*
 * Gives the decoder-wall, split-screen, preplan and camera code one-line access to the remote
 * service. Every method posts the caller's JSON string unchanged to its own fixed URI from
 * PririBexRequestUrl through HttpWebServerContext.HttpPostDownLoadString and returns the reply
 * string as is. Nothing here checks the input, parses the reply or looks at a return code. Callers
 * therefore build the request JSON themselves and must read success or failure from the returned
 * text. The class holds no state, and no method calls another.
 */
using LansaLin.Service.Commons;
using LansaLin.Service.JsonModel;
using LansaLin.Tools;
using LansaLin.Models.Entities;
using LansaLin.Entities;
using LansaLin.Service.Enum;

namespace LansaLin.Service
{
    /// <summary>
    /// 处理上墙预案请求业务
    /// </summary>
    public static class ScreenPlanServerContext
    {
        /// <summary>
        /// 获取解码终端列表
        /// </summary>
        /// <param name="requestJson"></param>
        /// <returns></returns>
        public static string GetScreenList(string requestJson)
        {
            // Decoder terminal list: the request body and the reply both pass through untouched.
            return HttpWebServerContext.HttpPostDownLoadString(PririBexRequestUrl.GetScreenListRequestUri, requestJson);
        }

        /// <summary>
        /// 获取所有分屏信息 以数据形式结果
        /// </summary>
        /// <param name="requestJson"></param>
        /// <returns></returns>
        public static string GetSplitScreenList(string requestJson)
        {
            // Split-screen records come back as the raw text the service sends, for the caller to
            // deserialize.
            return HttpWebServerContext.HttpPostDownLoadString(PririBexRequestUrl.GetSplitScreenListRequestUri, requestJson);
        }

        /// <summary>
        /// 新增分屏
        /// </summary>
        /// <param name="requestJson"></param>
        /// <returns></returns>
        public static string AddSplitScreen(string requestJson)
        {
            // Whether the new split screen was stored can only be seen in the returned text,
            // because no return code is checked here.
            return HttpWebServerContext.HttpPostDownLoadString(PririBexRequestUrl.AddSplitScreenRequestUri, requestJson);
        }

        /// <summary>
        /// 新增解码终端整屏
        /// </summary>
        /// <param name="requestJson">请求信息</param>
        /// <returns>服务端返回的数据</returns>
        public static string SaveAsSplitScreen(string requestJson)
        {
            // Whole-screen save posts to SaveAsSplitScreenRequestUri. AddSplitScreen and
            // InsertWholeSplitScreen each post to a URI of their own.
            return HttpWebServerContext.HttpPostDownLoadString(PririBexRequestUrl.SaveAsSplitScreenRequestUri, requestJson);
        }

        /// <summary>
        /// 更新分屏
        /// </summary>
        /// <param name="requestJson"></param>
        /// <returns></returns>
        public static string UpdateSplitScreen(string requestJson)
        {
            // Update requests go to UpdateSplitScreenRequestUri with the caller's JSON exactly as
            // given.
            return HttpWebServerContext.HttpPostDownLoadString(PririBexRequestUrl.UpdateSplitScreenRequestUri, requestJson);
        }

        /// <summary>
        /// Forwards requestJson to InsertWholeSplitScreenURI and returns the reply unchanged, in
        /// the same way as its neighbours.
        /// </summary>
        public static string InsertWholeSplitScreen(string requestJson)
        {
            return HttpWebServerContext.HttpPostDownLoadString(PririBexRequestUrl.InsertWholeSplitScreenURI, requestJson);
        }

        /// <summary>
        /// 删除分屏
        /// </summary>
        /// <param name="requestJson"></param>
        /// <returns></returns>
        public static string DeleteSplitScreen(string requestJson)
        {
            // Deletion is a plain post as well, so a failed delete shows up only in the returned
            // string.
            return HttpWebServerContext.HttpPostDownLoadString(PririBexRequestUrl.DeleteSplitScreenRequestUri, requestJson);
        }

        /// <summary>
        /// 获取码器列表
        /// </summary>
        /// <param name="requestJson"></param>
        /// <returns></returns>
        public static string GetDecoderList(string requestJson)
        {
            // Decoder list request, passed straight through to GetDecoderListRequestUri.
            return HttpWebServerContext.HttpPostDownLoadString(PririBexRequestUrl.GetDecoderListRequestUri, requestJson);
        }

        /// <summary>
        /// 获取码器的通道列表
        /// </summary>
        /// <param name="requestJson"></param>
        /// <returns></returns>
        public static string GetDecoderChannelList(string requestJson)
        {
            // Channel list of a decoder; the JSON given by the caller is the whole request.
            return HttpWebServerContext.HttpPostDownLoadString(PririBexRequestUrl.GetDecoderChannelListRequestUri, requestJson);
        }

        /// <summary>
        /// 获取预案
        /// </summary>
        /// <param name="requestJson"></param>
        /// <returns></returns>
        public static string GetPreplanList(string requestJson)
        {
            // GetPreplanList and GetAllPreplanList share a summary and differ only in the URI they
            // post to, so any difference in what they return comes from the service side.
            return HttpWebServerContext.HttpPostDownLoadString(PririBexRequestUrl.GetPreplanListRequestUri, requestJson);
        }

        /// <summary>
        /// 获取预案
        /// </summary>
        /// <param name="requestJson"></param>
        /// <returns></returns>
        public static string GetAllPreplanList(string requestJson)
        {
            // Same pass-through as GetPreplanList, aimed at GetAllPreplanListRequestUri.
            return HttpWebServerContext.HttpPostDownLoadString(PririBexRequestUrl.GetAllPreplanListRequestUri, requestJson);
        }

        /// <summary>
        /// 新增预案
        /// </summary>
        /// <param name="requestJson"></param>
        /// <returns></returns>
        public static string AddPreplan(string requestJson)
        {
            // New preplans are posted to AddPreplanRequestUri, and the reply is not examined here.
            return HttpWebServerContext.HttpPostDownLoadString(PririBexRequestUrl.AddPreplanRequestUri, requestJson);
        }

        /// <summary>
        /// 更新预案
        /// </summary>
        /// <param name="requestJson"></param>
        /// <returns></returns>
        public static string UpdatePreplan(string requestJson)
        {
            // Preplan update is forwarded untouched to UpdatePreplanRequestUri.
            return HttpWebServerContext.HttpPostDownLoadString(PririBexRequestUrl.UpdatePreplanRequestUri, requestJson);
        }

        /// <summary>
        /// 删除预案
        /// </summary>
        /// <param name="requestJson"></param>
        /// <returns></returns>
        public static string DeletePreplan(string requestJson)
        {
            // Preplan deletion is forwarded untouched, with its outcome left in the returned text.
            return HttpWebServerContext.HttpPostDownLoadString(PririBexRequestUrl.DeletePreplanRequestUri, requestJson);
        }

        /// <summary>
        /// 获取码器的镜头信息
        /// </summary>
        /// <param name="requestJson"></param>
        /// <returns></returns>
        public static string GetScreenCameraList(string requestJson)
        {
            // Camera information for decoders is fetched from GetScreenCameraListRequestUri as raw
            // text.
            return HttpWebServerContext.HttpPostDownLoadString(PririBexRequestUrl.GetScreenCameraListRequestUri, requestJson);
        }

        /// <summary>
        /// 添加码器镜头
        /// </summary>
        /// <param name="requestJson"></param>
        /// <returns></returns>
        public static string AddScreenCamera(string requestJson)
        {
            // Adding a decoder camera is one post, with no local checking of the request.
            return HttpWebServerContext.HttpPostDownLoadString(PririBexRequestUrl.AddScreenCameraRequestUri, requestJson);
        }

        /// <summary>
        /// 更新镜头
        /// </summary>
        /// <param name="requestJson"></param>
        /// <returns></returns>
        public static string UpdateScreenCamera(string requestJson)
        {
            // Camera update is forwarded untouched to UpdateScreenCameraRequestUri.
            return HttpWebServerContext.HttpPostDownLoadString(PririBexRequestUrl.UpdateScreenCameraRequestUri, requestJson);
        }

        /// <summary>
        /// 删除预案镜头
        /// </summary>
        /// <param name="requestJson"></param>
        /// <returns></returns>
        public static string DeleteScreenCamera(string requestJson)
        {
            // Camera deletion is forwarded untouched to DeleteScreenCameraRequestUri.
            return HttpWebServerContext.HttpPostDownLoadString(PririBexRequestUrl.DeleteScreenCameraRequestUri, requestJson);
        }

        /// <summary>
        /// 获取预案镜头配置
        /// </summary>
        /// <param name="requestJson"></param>
        /// <returns></returns>
        public static string GetPlanCameras(string requestJson)
        {
            // Plan-camera configuration is read from GetPlanCamerasRequestUri as raw text.
            return HttpWebServerContext.HttpPostDownLoadString(PririBexRequestUrl.GetPlanCamerasRequestUri, requestJson);
        }


        /// <summary>
        /// 添加预案镜头配置
        /// </summary>
        /// <param name="requestJson"></param>
        /// <returns></returns>
        public static string AddPlanCameras(string requestJson)
        {
            // Adding plan-camera configuration is one post to AddPlanCamerasRequestUri.
            return HttpWebServerContext.HttpPostDownLoadString(PririBexRequestUrl.AddPlanCamerasRequestUri, requestJson);
        }


        /// <summary>
        /// 删除预案镜头配置
        /// </summary>
        /// <param name="requestJson"></param>
        /// <returns></returns>
        public static string DeletePlanCameras(string requestJson)
        {
            // Removing plan-camera configuration is one post to DeletePlanCamerasRequestUri.
            return HttpWebServerContext.HttpPostDownLoadString(PririBexRequestUrl.DeletePlanCamerasRequestUri, requestJson);
        }

        /// <summary>
        /// 开始预案上墙
        /// </summary>
        /// <param name="requestJson"></param>
        /// <returns></returns>
        public static string StartPlanToScreen(string requestJson)
        {
            // Starting and ending a plan on the wall are separate posts, and this client keeps no
            // record of which plan is running.
            return HttpWebServerContext.HttpPostDownLoadString(PririBexRequestUrl.StartPlanToScreenUri, requestJson);
        }

        /// <summary>
        /// 结束预案上墙
        /// </summary>
        /// <param name="requestJson"></param>
        /// <returns></returns>
        public static string EndPlanToScreen(string requestJson)
        {
            // Ending is posted to EndPlanToScreenRequestUri with the caller's JSON as given.
            return HttpWebServerContext.HttpPostDownLoadString(PririBexRequestUrl.EndPlanToScreenRequestUri, requestJson);
        }

        /// <summary>
        /// 获取解码信息
        /// </summary>
        /// <param name="requestJson"></param>
        /// <returns></returns>
        public static string GetUserDecodeInfo(string requestJson)
        {
            // Decode information for the user is fetched from GetUserDecodeInfoUri and returned
            // unparsed.
            return HttpWebServerContext.HttpPostDownLoadString(PririBexRequestUrl.GetUserDecodeInfoUri, requestJson);
        }
    }
}
