using System.Collections.Generic;
using LansaLin.Entities.Entities;
using LansaLin.Service.JsonModel;
using GPS = LansaLin.Models.Entities.GPS;
using Pt = LansaLin.Models.Entities.Pt;

namespace LansaLin.Service.ServerJsonModel.GoSun
{
    /// <summary>
    /// 修改标签请求类
    /// </summary>
    public class UpdateTagRequest
    {
        /// <summary>
        /// 用户编号
        /// </summary>
        public string userid;

        /// <summary>
        /// 修改的标签编号
        /// </summary>
        public string TagID;

        /// <summary>
        /// 标签名称
        /// </summary>
        public string TagName;
        /// <summary>
        /// GPSSETS
        /// </summary>
        public List<GPS> GPS_SETS;

        /// <summary>
        /// PTSETS
        /// </summary>
        public List<Pt> PT_SETS;
        /// <summary>
        /// sessionid
        /// </summary>
        public string sessionid;
    }
}
