/*
 * Carries a camera's details as seventeen strings, so every value, numeric or not, is held as
 * text.
 */
namespace LansaLin.Models.Entities
{
    /// <summary>
    /// The details of a camera.
    /// </summary>
    public class XHCameraDetail
    {
        public string cameraName { get; set; }
        /// <summary>
        /// dev_type and constcategory are strings here, while XHCameraInfo carries dev_type_id and
        /// constcategoryid as ints, so convert them before comparing the two.
        /// </summary>
        public string dev_type { get; set; }
        public string cameraCode { get; set; }
        public string deviceChanId { get; set; }
        public string gzsb { get; set; }
        public string manufacturername { get; set; }
        public string gb_CODE { get; set; }
        public string currentip { get; set; }
        public string orgName { get; set; }
        public string jwd { get; set; }
        public string cameraAddress { get; set; }
        public string jkfw { get; set; }
        public string constcategory { get; set; }
        public string use_project_desc { get; set; }
        public string maintunit { get; set; }
        public string whr { get; set; }
        public string zbbz { get; set; }
    }
}
