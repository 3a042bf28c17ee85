using Newtonsoft.Json;

namespace LansaLin.Service.JsonModel
{
    /// <summary>
    /// Paged case list query sent with public fields. condition defaults to an empty string, so it
    /// is always present, never null.
    /// </summary>
    public class GetCaseInfoListRequest
    {
        //案源开始时间
        public string startTime;
        //案源结束时间
        public string endTime;
        //案源类型
        public string ajlx;
        //案事件分类
        public string asjfl;
        //受理经手单位
        public string sljsdw;
        // result_type=8 表示搜索待处理,
        // 为其他值表示搜索已办结(我过手)
        public string condition="";

        //每个页容量
        public int pageSize;
        //当前第几页
        public int currentPage;
        //用户ID
        public string userid;
    }
}
