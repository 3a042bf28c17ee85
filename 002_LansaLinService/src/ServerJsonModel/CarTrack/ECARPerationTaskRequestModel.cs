/*
 * Request aimed at an existing ECAR task, adding a numeric taskid to the base header.
 */
using Newtonsoft.Json;

namespace LansaLin.Service.ServerJsonModel.CarTrack
{
    public class ECARPerationTaskRequestModel : ECARBaseRequestModel
    {
        /// <summary>
        /// 任务ID
        /// </summary>
        public int taskid { get; set; }

    }
}
