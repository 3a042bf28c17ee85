/*
 * Reply model holding a presetHasPointList of Preset3A entries beside the status fields.
 */
using System.Collections.Generic;

namespace LansaLin.Service.JsonModel
{
    public class PririBexPtzPresetGroupJsonModel : PririBexJsonBaseModel
    {
        /// <summary>
        /// 预置点列表
        /// </summary>
        public List<Preset3A> presetHasPointList { get; set; }

    }
}
