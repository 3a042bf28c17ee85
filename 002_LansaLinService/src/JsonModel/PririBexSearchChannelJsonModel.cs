/*
 * Channel search reply. PririBexSearchChannelJsonModel adds pageResult to the status envelope.
 * That pageResult is a SearchChannelPageModel holding the current page, page size, total count, a
 * Flag string and that page's XHCameraInfo list.
 */
using System.Collections.Generic;
using LansaLin.Models.Entities;

namespace LansaLin.Service.JsonModel
{
    public class PririBexSearchChannelJsonModel : PririBexJsonBaseModel
    {
        public SearchChannelPageModel pageResult { get; set; }
    }
    public class SearchChannelPageModel
    {
        public int CurrentPage { get; set; }//当前页码
        public string Flag { get; set; }
        public int PageSize { get; set; }//每页数量
        public int TotalSize { get; set; }//总数
        public List<XHCameraInfo> ResultList { get; set; }//摄像头结果集合
    }
}
