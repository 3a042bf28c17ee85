namespace LansaLin.Service.ServerJsonModel.FaceReconition
{
    /// <summary>
    /// 1:N接口请求json
    /// </summary>
    public class UrbanFaceRecognizeOneVsNRequest:UrbanFaceServerRequestBase
    {
        /// <summary>
        /// 图片GUID
        /// </summary>
        public string guid;
        /// <summary>
        /// 平台ID（选填项）
        /// </summary>
        public string platformId;
        /// <summary>
        /// 查询方式：1平台端使用单平台传参（platnum=1）2平台端使用多平台传参（platnum=1,2,3…）
        /// </summary>
        public int platNum;
        /// <summary>
        ///                      子库标识（选填项）
        ///                      （0100 "在逃人员",
        ///                         0200 "在押人员",
        ///                         0300 "吸毒人员",
        ///                         0500 "上网人员",
        ///                         0501 "网民人员"）
        /// </summary>
        public string libids;
        /// <summary>
        /// 不小于 0
        ///相似度要求（选填项）
        ///缺省时为系统设置值
        ///系统设置值：是系统管理员的手动配置的一个比率。缺省时：系统会按la比例从设置的相似度开始向下全部返回结果
        /// </summary>
        public string limit;
         /// <summary>
        /// 平台标识 1 专网，专网不需要设置平台标认，无须传递  2 互联网 3 视频上网 (3受理码，2的校验码)
        /// </summary>
        public string accessplat;
        /// <summary>
        /// 接入工具平台校验码
        /// </summary>
        public string accessToken;
        /// <summary>
        /// 年龄分组查询
        /// （0-12岁
        /// 0 代表 12岁以下
        /// 1代表 20岁以下
        /// 2 代表 50岁以下
        /// 3 代表 50岁以上)
        /// </summary>
        public string agegroup;
        /// <summary>
        /// 性别（1 男 2.女）
        /// </summary>
        public string sex;
    }
}
