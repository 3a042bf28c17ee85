namespace LansaLin.Service.ServerJsonModel.GoSun
{
    /// <summary>
    /// 通过高点id查询该高点下面设备的标签信息请求
    /// </summary>
    public class GoSun_GetDeviceTagsByHighCamIdRequest: GoSunRequestBase
    {
        /// <summary>
        /// 高点ID
        /// </summary>
        public long HighCamId;
    }
}
