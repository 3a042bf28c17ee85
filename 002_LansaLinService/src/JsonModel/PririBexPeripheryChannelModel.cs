using System.Collections.Generic;

namespace LansaLin.Service.JsonModel
{
    /// <summary>
    /// Stands alone instead of deriving from PririBexJsonBaseModel, so retCode, msg and body keep
    /// their own casing here.
    /// </summary>
    public class PririBexPeripheryChannelModel
    {
        public string msg { get; set; }
        public string retCode { get; set; }
        public List<PririBexChannelModel> body { get; set; }
    }
}
