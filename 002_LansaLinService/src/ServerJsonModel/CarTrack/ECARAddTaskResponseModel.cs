/*
 * Reply to an add-task call: the ECAR status fields plus the numeric TaskId.
 */
using Newtonsoft.Json;

namespace LansaLin.Service.ServerJsonModel.CarTrack
{
    public class ECARAddTaskResponseModel : ECARBaseResponseModel
    {
        /// <summary>
        /// 任务ID
        /// </summary>
        public int TaskId { get; set; }

    }
}
