using Newtonsoft.Json;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using LansaLin.Entities;

namespace LansaLin.Service.ServerJsonModel.IntelligentTransportation
{
    /// <summary>
    /// Holds one checkpoint deployment diagram. The same channel type is used on the map and on the
    /// diagram, and the diagram list is observable so a bound view refreshes when points are added
    /// or removed.
    /// </summary>
    public class DiagramJsonModel
    {
        /// <summary>
        /// 卡口布控图文件名
        /// </summary>
        public string DiagramName { get; set; }

        /// <summary>
        /// 卡口布控图标识
        /// </summary>
        public string DiagramId { get; set; }

        /// <summary>
        /// 显示名称
        /// </summary>
        public string DisplayName { get; set; }

        /// <summary>
        /// 卡口布控图布局图片二进制格式
        /// </summary>
        public byte[] ImageBytes { get; set; }
        /// <summary>
        /// 地图上的点位的集合
        /// </summary>
        public List<Channelinfo> DiagramItems { get; set; }
        /// <summary>
        /// 布控图上的点位的集合
        /// </summary>
        public ObservableCollection<Channelinfo> HirecalItems { get; set; }
    }
}
