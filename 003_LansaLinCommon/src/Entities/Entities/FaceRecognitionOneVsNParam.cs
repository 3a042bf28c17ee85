/*
 * Carries the fields of one static face 1:N search request, all of them strings, so numeric values
 * such as TopPic and TimeOut travel as text.
 */
namespace LansaLin.Entities.Entities
{
    /// <summary>
    /// The parameters of a static face 1:N search.
    /// </summary>
    public class FaceRecognitionOneVsNParam
    {
        public string guid { get; set; }
        public string DataSource { get; set; }
        public string TopPic { get; set; }
        public string TimeOut { get; set; }
        public string UserID { get; set; }
        public string username { get; set; }
        public string password_key { get; set; }
        public string AgeGroup { get; set; }
        public string AreaCode { get; set; }
        public string SEX { get; set; }
    }
}
