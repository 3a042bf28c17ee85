namespace LansaLin.Service.ServerJsonModel.FaceReconition
{
    /// <summary>
    /// 人脸配置数据配置项
    /// </summary>
    public class FaceConfigDataItem
    {
        /// <summary>
        /// 库ID，具体类型，查看文档
        /// </summary>
        public string code;
        /// <summary>
        /// 库名称，具体类型，查看文档
        /// </summary>
        public string name;
        /// <summary>
        /// 是否已选中
        /// </summary>
        public bool select;
    }
}
