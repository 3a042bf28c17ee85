/*
 * Reply model carrying a single Presethaspoint in Preset beside the status fields.
 */
using LansaLin.Entities;

namespace LansaLin.Service.JsonModel
{
    public class PririBexPtzPresetJsonModel : PririBexJsonBaseModel
    {
        /// <summary>
        /// 预置点
        /// </summary>
        public Presethaspoint Preset { get; set; }

    }
}
