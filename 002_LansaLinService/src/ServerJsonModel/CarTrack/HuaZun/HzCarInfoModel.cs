/*
 * Maps one vehicle-pass record from the HuaZun service. Each property is bound to a snake_case
 * JSON key through JsonProperty, so renaming a C# property leaves the JSON unchanged while editing
 * an attribute string changes which key is read. Several C# names differ from their keys, such as
 * Pedant for "pendant" and PilotSunvior for "pilot_sunvisor". WholeHeight and WholeWidth are
 * strings here, while CarStructureModel declares the same keys as int.
 */
using Newtonsoft.Json;

namespace LansaLin.Service.ServerJsonModel.CarTrack.HuaZun
{
    /// <summary>
    /// 华尊过车信息
    /// </summary>
    public class HzCarInfoModel
    {
        /// <summary>
        /// 绝对过车结束时间
        /// </summary>
        [JsonProperty("abs_etime")]
        public string AbsEndTime { get; set; }

        /// <summary>
        /// 绝对过车开始时间
        /// </summary>
        [JsonProperty("abs_stime")]
        public string AbsStartTime { get; set; }

        /// <summary>
        /// 年检标签
        /// </summary>
        [JsonProperty("annual_tags")]
        public string AnnualTags { get; set; }

        /// <summary>
        /// Feature data kept as an opaque string and not parsed here.
        /// </summary>
        [JsonProperty("car_feature")]
        public string CarFeature { get; set; }

        /// <summary>
        /// Kept as a string even when the JSON value is numeric-looking.
        /// </summary>
        [JsonProperty("checkpoint_id")]
        public string CheckPointId { get; set; }

        /// <summary>
        /// String code under "data_src_type"; no values are mapped in this type.
        /// </summary>
        [JsonProperty("data_src_type")]
        public string DataSrcType { get; set; }

        /// <summary>
        /// Image path for the record, paired with the file_path_small variant below.
        /// </summary>
        [JsonProperty("file_path")]
        public string FilePath { get; set; }

        /// <summary>
        /// Second path string, read from "file_path_small".
        /// </summary>
        [JsonProperty("file_path_small")]
        public string FilePathSmall { get; set; }

        /// <summary>
        /// Record identifier under "id", kept as a string.
        /// </summary>
        [JsonProperty("id")]
        public string Id { get; set; }

        /// <summary>
        /// Left edge of the object box; these four obj_ keys are the same ones RectModel binds, so
        /// one JSON box can be read into either type.
        /// </summary>
        [JsonProperty("obj_left")]
        public int ObjLeft { get; set; }

        /// <summary>
        /// Right edge of the object box, an int.
        /// </summary>
        [JsonProperty("obj_right")]
        public int ObjRight { get; set; }

        /// <summary>
        /// Top edge of the object box, an int.
        /// </summary>
        [JsonProperty("obj_top")]
        public int ObjTop { get; set; }

        /// <summary>
        /// Bottom edge of the object box, an int.
        /// </summary>
        [JsonProperty("obj_bottom")]
        public int ObjBottom { get; set; }
        /// <summary>
        /// 挂件
        /// </summary>
        [JsonProperty("pendant")]
        public int Pedant { get; set; }

        /// <summary>
        /// 遮阳板
        /// </summary>
        [JsonProperty("pilot_sunvisor")]
        public int PilotSunvior { get; set; }

        /// <summary>
        /// 号牌
        /// </summary>
        [JsonProperty("plate_no")]
        public string PlateNo { get; set; }


        /// <summary>
        /// 相对过车结束时间
        /// </summary>
        [JsonProperty("relative_etime")]
        public string RelativeEndTime { get; set; }

        /// <summary>
        /// 相对过车开始时间
        /// </summary>
        [JsonProperty("relative_stime")]
        public string RelativeStartTime { get; set; }

        /// <summary>
        /// 安全带
        /// </summary>
        [JsonProperty("safe_belt")]
        public int SafeBelt { get; set; }

        /// <summary>
        /// 相似度
        /// </summary>
        [JsonProperty("similarity")]
        public float Similarity { get; set; }

        /// <summary>
        /// 纸巾盒
        /// </summary>
        [JsonProperty("tissue_box")]
        public int TissueBox { get; set; }

        /// <summary>
        /// 打电话
        /// </summary>
        [JsonProperty("use_phone")]
        public int UsePhone { get; set; }

        /// <summary>
        /// 车型
        /// </summary>
        [JsonProperty("vehicle_model_name")]
        public string VehicleModelName { get; set; }



        /// <summary>
        /// 整体高度
        /// </summary>
        [JsonProperty("whole_height")]
        public string WholeHeight { get; set; }

        /// <summary>
        /// 整体宽度
        /// </summary>
        [JsonProperty("whole_width")]
        public string WholeWidth { get; set; }

    }
}
