namespace LansaLin.Service.ServerJsonModel.GoSun
{
    /// <summary>
    /// 查询高点联动摄像机列表（分页）请求
    /// </summary>
    public class GoSun_GetCamerasByIsHighPointRequest : GoSunRequestBase
    {
        /// <summary>
        /// 是否筛选高点联动摄像机
        /// </summary>
        public bool isHighPoint; 
        /// <summary>
        /// 当前请求的页码数
        /// </summary>
        public int page;
        /// <summary>
        /// 每页显示的条数
        /// </summary>
        public int pageSize;
    }
}
