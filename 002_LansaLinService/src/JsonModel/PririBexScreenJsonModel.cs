using LansaLin.Models;
using System.Collections.Generic;
using LansaLin.Models.Entities;

namespace LansaLin.Service.JsonModel
{
    /// <summary>
    /// 上屏列表JSON模型
    /// </summary>
    public class PririBexScreenJsonModel : PririBexJsonBaseModel
    {
        /// <summary>
        /// 上屏列表
        /// </summary>
        public List<XHScreenInfo> ScreenList { get; set; }
    }
}
