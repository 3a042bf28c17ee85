using System.Collections.Generic;

namespace LansaLin.Service.ServerJsonModel.GoSun
{
    /// <summary>
    /// 通过高点id查询该高点下面设备的标签信息返回
    /// </summary>
    public class GoSun_GetDeviceTagsByHighCamIdResponse : GoSunResponse<List<GoSunDeviceTag>> { }
}
