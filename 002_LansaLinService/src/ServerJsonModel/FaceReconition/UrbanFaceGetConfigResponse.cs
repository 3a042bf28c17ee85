/*
 * Models the urban face configuration reply. The generic base supplies code and msg, plus a result
 * of type UrbanFaceConfig that lists the selectable data sources and platforms.
 */
using System.Collections.Generic;

namespace LansaLin.Service.ServerJsonModel.FaceReconition
{
    public class UrbanFaceGetConfigResponse : UrbanFaceServerResultResponseBase<UrbanFaceConfig> { }

    public class UrbanFaceConfig {
        public List<UrbanFaceDataSourcConfigItem> dataSource;
        public List<UrbanFacePlatformConfigItem> platforms;
    }

    /// <summary>
    /// 获取人脸配置平台项
    /// </summary>
    public class UrbanFacePlatformConfigItem {
        /// <summary>
        /// 平台编号
        /// </summary>
        public string platformId;
        /// <summary>
        /// 平台名称
        /// </summary>
        public string platformName;
        /// <summary>
        /// 是否已选中
        /// </summary>
        public bool select;
    }
    /// <summary>
    /// 人像库配置项
    /// </summary>
    public class UrbanFaceDataSourcConfigItem {
        /// <summary>
        /// Library entries use libid and libname where platform entries use platformId and
        /// platformName; both kinds carry a select flag.
        /// </summary>
        public string libid;
        public string libname;
        public bool select;
    }
}
