/*
 * Carries the face configuration reply: data source and platform item lists, each item with a
 * selected flag, plus a return code and configuration mode.
 */
using System.Collections.Generic;

namespace LansaLin.Service.ServerJsonModel.FaceReconition
{
    /// <summary>
    /// 人脸识别库配置查询返回
    /// </summary>
    public class GetFaceConfigDataResponse
    {
        public List<FaceConfigDataItem> DataSource;
        public List<FaceConfigDataItem> PlatformId;
        public string rtn;
        /// <summary>
        /// 0表示系统未配置。1表示单平台，2表示多平台
        /// </summary>
        public int config;
    }
}
