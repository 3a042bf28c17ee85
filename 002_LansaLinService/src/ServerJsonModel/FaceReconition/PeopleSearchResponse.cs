namespace LansaLin.Service.ServerJsonModel.FaceReconition
{
    /// <summary>
    /// 人像大图速搜返回结果
    /// </summary>
    public class PeopleSearchResponse:UrbanFaceServerResponseBase
    {
        /// <summary>
        /// 速搜查询返回结果
        /// </summary>
        public PeopleSearchModel result { get; set; }
    }

    /// <summary>
    /// total counts all results; list holds the CaptureVo records of the current page.
    /// </summary>
    public class PeopleSearchModel
    {
        /// <summary>
        /// 视频测点数据集
        /// </summary>
        public CaptureVo[] list { get; set; }
        /// <summary>
        /// 查询总数
        /// </summary>
        public string total { get; set; }
        /// <summary>
        /// 页数
        /// </summary>
        public string totalPage { get; set; }
        /// <summary>
        /// 每页数据量
        /// </summary>
        public int number { get; set; }
        /// <summary>
        /// 当前页
        /// </summary>
        public int page { get; set; }
    }

    /// <summary>
    /// 视频测点返回数据集
    /// </summary>
    public class CaptureVo
    {
        /// <summary>
        /// 视频测点设备编码
        /// </summary>
        public string videoSerial { get; set; }
        /// <summary>
        /// 抓拍图片地址
        /// </summary>
        public string imgUrl { get; set; }
        /// <summary>
        /// 图片唯一标识
        /// </summary>
        public string imgGuid { get; set; }
        /// <summary>
        /// 视频测点名称
        /// </summary>
        public string cameraName { get; set; }
        /// <summary>
        /// 相似度
        /// </summary>
        public string score { get; set; }
        /// <summary>
        /// 抓拍时间
        /// </summary>
        public string captureTime { get; set; }
        /// <summary>
        /// 人脸位置
        /// </summary>
        public FacePosition facePosition { get; set; }
        /// <summary>
        /// 测点经度
        /// </summary>
        public string px { get; set; }
        /// <summary>
        /// 测点纬度
        /// </summary>
        public string py { get; set; }
    }

    /// <summary>
    /// 人脸位置
    /// </summary>
    public class FacePosition
    {
        /// <summary>
        /// 图片宽度
        /// </summary>
        public int width { get; set; }
        /// <summary>
        /// 图片高度
        /// </summary>
        public int height { get; set; }
        /// <summary>
        /// 人脸区域在数组中开始位置
        /// </summary>
        public int start { get; set; }
        /// <summary>
        /// 人脸区域在数组中结束位置
        /// </summary>
        public int end { get; set; }
    }

    /// <summary>
    /// 坐标点集
    /// </summary>
    public class Vertex
    {
        /// <summary>
        /// 坐标点x
        /// </summary>
        public int x { get; set; }
        /// <summary>
        /// 坐标点y
        /// </summary>
        public int y { get; set; }
    }
}
