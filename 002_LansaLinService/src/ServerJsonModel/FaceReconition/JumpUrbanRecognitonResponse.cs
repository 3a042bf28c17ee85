namespace LansaLin.Service.ServerJsonModel.FaceReconition
{
    /// <summary>
    /// 获取城区人像识别地址接口返回数据
    /// </summary>
    public class JumpUrbanRecognitonResponse:UrbanFaceServerResponseBase
    {
        /// <summary>
        /// 搜索唯一标识
        /// </summary>
        public string guid;
    }
}
