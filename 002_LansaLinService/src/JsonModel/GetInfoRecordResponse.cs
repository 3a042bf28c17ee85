using Newtonsoft.Json;
using LansaLin.Models.Entities;
using LansaLin.Utilities;

namespace LansaLin.Service.JsonModel
{
    /// <summary>
    /// Status fields come from PririBexJsonBaseModel; only Result is added here.
    /// </summary>
    public class GetInfoRecordResponse : PririBexJsonBaseModel
    {
        //成功时返回InfoRecord参数

        public InfoRecord Result { get; set; }

    }
}
