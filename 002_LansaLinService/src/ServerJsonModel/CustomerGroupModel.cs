/*
 * Adds a single list of XHCameraInfo entries to the shared base reply model.
 */
using System.Collections.Generic;

using LansaLin.Service.JsonModel;
using LansaLin.Models.Entities;
namespace LansaLin.Service.ServerJsonModel
{
    public class CustomerGroupModel : PririBexJsonBaseModel
    {
        /// <summary>
        /// 树形结构数据
        /// </summary>
        public List<XHCameraInfo> treeList { get; set; }
    }
}
