using System.Collections.Generic;

namespace LansaLin.Service.ServerJsonModel.FaceReconition
{
    /// <summary>
    /// 设备树结构查询返回
    /// </summary>
    public class GetEquipmentTreeResponse:UrbanFaceServerResponseBase
    {
        /// <summary>
        /// 设备树结构列表
        /// </summary>
        public List<EquipmentTreeModel> data { get; set; }
    }

    /// <summary>
    /// The tree is recursive. A leaf has null or empty children, so walk it with a null check.
    /// </summary>
    public class EquipmentTreeModel
    {
        /// <summary>
        /// 部门
        /// </summary>
        public string id { get; set; }
        /// <summary>
        /// 部门名称
        /// </summary>
        public string deptname { get; set; }
        /// <summary>
        /// 公安单位编码
        /// </summary>
        public string scode { get; set; }
        /// <summary>
        /// 摄像机设备
        /// </summary>
        public List<EquipmentTreeModel> children { get; set; }
    }
}
