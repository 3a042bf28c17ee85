/*
 * Fetches permission lists for a user. GetClientModuleDirect retrieves modules, and
 * GetOperateByUid retrieves the operations within one module. Each posts JSON to its own endpoint
 * and passes the parsed response through DataCheck.
 */
using System;
using System.Collections.Generic;
using LansaLin.Entities.Entities;
using LansaLin.Service.Commons;
using LansaLin.Service.JsonModel;
using LansaLin.Tools;

namespace LansaLin.Service.ServerContext
{
    /// <summary>
    /// 权限服务
    /// </summary>
    public static class CompetenceServerContext
    {
        /// <summary>
        /// 通过用户id获取操作权限
        /// </summary>
        /// <param name="userid">用户标识</param>
        /// <returns></returns>
        public static List<Module> GetClientModuleDirect(string userid)
        {
            // Every failure inside, including DataCheck's own exceptions, is rethrown as one
            // ApplicationException that prefixes the inner message and keeps the original as
            // InnerException. GetOperateByUid has no such wrapper, so its exceptions reach the
            // caller unchanged.
            try
            {
                var json = JsonHelper.SerializeObject(new
                {
                    userid
                });
                var responseJsonString = HttpWebServerContext.HttpPostDownLoadString(PririBexRequestUrl.GetClientModuleDirectRequestUri, json);
                if (string.IsNullOrEmpty(responseJsonString)) throw new ApplicationException("获取模块权限失败！");
                var resultModel = JsonHelper.DeserializeJsonToObject<PririBexJsonBaseModel<List<Module>>>(responseJsonString, true);
                return DataCheck(resultModel);
            }
            catch (Exception ex)
            {
                throw new ApplicationException("获取模块权限发生了一个未知的异常，错误信息：" + ex.Message, ex);
            }
        }

        /// <summary>
        /// Checks run in a fixed order: missing model, then RetCode other than "000", then null
        /// Result. It throws ApplicationException at the first failure, so a caller only ever
        /// receives a non-null Result. An empty list is non-null and passes.
        /// </summary>
        private static T DataCheck<T>(PririBexJsonBaseModel<T> resultModel)
        {
            if (resultModel == null) throw new ApplicationException("获取参数失败:3A服务请求失败.");
            if (resultModel.RetCode != "000") throw new ApplicationException("获取参数失败:3A服务请求登录失败(" + (string.IsNullOrEmpty(resultModel.Msg) ? "未知错误" : resultModel.Msg) + ")");
            if (resultModel.Result != null) return resultModel.Result;
            throw new ApplicationException("获取参数发生错误，内容为空");
        }

        /// <summary>
        /// 通过module获取操作
        /// </summary>
        /// <param name="userid"></param>
        /// <param name="moduleid"></param>
        /// <returns></returns>
        public static List<Operate> GetOperateByUid(string userid, string moduleid)
        {
            var json = JsonHelper.SerializeObject(new
            {
                userid,
                moduleid
            });
            var responseJsonString = HttpWebServerContext.HttpPostDownLoadString(PririBexRequestUrl.GetOperateByUidRequestUri, json);
            if (string.IsNullOrEmpty(responseJsonString)) throw new ApplicationException("获取参数失败:服务请求返回为空");
            var resultModel = JsonHelper.DeserializeJsonToObject<PririBexJsonBaseModel<List<Operate>>>(responseJsonString, true);
            return DataCheck(resultModel);
        }

    }
}
