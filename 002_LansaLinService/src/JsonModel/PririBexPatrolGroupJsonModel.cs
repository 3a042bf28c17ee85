using LansaLin.Models;
using System.Collections.Generic;
using LansaLin.Models.Entities;

namespace LansaLin.Service.JsonModel
{
    /// <summary>
    /// 巡逻组列表JSON模型
    /// </summary>
    public class PririBexPatrolGroupJsonModel : PririBexJsonBaseModel
    {
        /// <summary>
        /// 巡逻组列表
        /// </summary>
        public List<XHPatrolGroup> PatrolGroupList { get; set; }
        /// <summary>
        /// 巡逻组通道列表
        /// </summary>
        public List<XHChannelToPatrolGroup> ChannelToPatrolGroupList { get; set; }

    }
}
