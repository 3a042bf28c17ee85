using System;

namespace LansaLin.Service.ServerJsonModel.FaceReconition
{
    /// <summary>
    /// 查人脸的请求
    /// </summary>
    internal class SearchFacesRequest
    {
        /// <summary>
        /// 测试文档为空
        /// </summary>
        public string uuid = string.Empty;
        /// <summary>
        /// 关联合成情指综平台人员集合中的用户或通过登录接口获得的登录用户(可为空)
        /// </summary>
        public string UserID = string.Empty;
        /// <summary>
        /// 原图base64编码图片数据，未验证
        /// </summary>
        public string OrgPic = string.Empty;
        /// <summary>
        /// 人脸图片base64（截取后的），未验证
        /// </summary>
        public string FacePic = string.Empty;
        /// <summary>
        /// 人员性别，1男，2 女，3中性，9未知（可为空）
        /// </summary>
        public string SEX = string.Empty;
        /// <summary>
        /// 年龄段 年龄段(0-12岁，0,1：代表 12岁以下;2代表20岁以下；3代表50岁以下；4代表50岁以上（可为空）)
        /// </summary>
        public string AgeGroup = string.Empty;
        /// <summary>
        /// 行政区划（可为空）
        /// </summary>
        public string AreaCode = string.Empty;
        /// <summary>
        /// 搜索数量，如果接收方式是传图片方式下，则顶多取5条返回，如果传入的guid并且以guid的方式取结果集，则此条件无效
        /// </summary>
        public string TopPic = string.Empty;
        /// <summary>
        /// 搜索平台子库，不填写，默认检索全部子库
        /// 1	在逃人员
        /// 2	在押人员
        /// 3	吸毒人员
        /// 5	办证人员
        /// 6	上网人员
        /// 101	网文档
        /// 103	标准照
        /// 104 	体表照
        /// </summary>
        public string DataSource = string.Empty;
        /// <summary>
        /// 搜索超时时间，不填写，则接口以默认超时45秒，区分到某个上级平台知道返回结果集给调用方。
        /// </summary>
        public string TimeOut = string.Empty;
        /// <summary>
        /// 用户名（可为空）
        /// </summary>
        public string username = string.Empty;
        /// <summary>
        /// 人脸图片base64
        /// </summary>
        public string Password_key = string.Empty;
        /// <summary>
        /// 人脸搜索的方式，多个库之间以“、”分隔，不传入此参数,则说明是全平台搜索（可为空）
        /// </summary>
        public string PlatformID = string.Empty;
        /// <summary>
        /// 搜图平台数量
        /// </summary>
        public string platformnum = string.Empty;
        /// <summary>
        /// 判断是C#（主服务）还是java（代理服务）
        /// </summary>
        public string source = "c#";
    }
}
