namespace LansaLin.Service.ServerJsonModel.FaceReconition
{
    /// <summary>
    /// 搜图返回平台子库人脸搜索结果
    /// </summary>
    public class FaceRecognitionMemberResult
    {
        /// <summary>
        /// 序号
        /// </summary>
        public string topPicNo="0";
        /// <summary>
        /// 图片
        /// </summary>
        public string Picture=string.Empty;
        /// <summary>
        /// 身份证
        /// </summary>
        public string IDCARD=string.Empty;
        /// <summary>
        /// 相似度
        /// </summary>
        public string Score=string.Empty;
        /// <summary>
        /// 性别
        /// </summary>
        public string sex=string.Empty;
        /// <summary>
        /// 地址
        /// </summary>
        public string Address=string.Empty;
        /// <summary>
        /// 数据源
        /// </summary>
        public string DataSource=string.Empty;
        /// <summary>
        /// 年龄
        /// </summary>
        public string age= "0";
        /// <summary>
        /// 姓名
        /// </summary>
        public string name=string.Empty;
    }
}
