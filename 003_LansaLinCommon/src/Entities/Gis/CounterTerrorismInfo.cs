namespace LansaLin.Entities.Gis
{
    /// <summary>
    /// A node of a counter-terrorism group as the map gets it: a folder (Type "0") or a camera with
    /// its map position and icon codes.
    /// </summary>
    public class CounterTerrorismInfo
    {
        public string ID { get; set; }
        public string Pid { get; set; }
        public string Name { get; set; }
        public string Type { get; set; }
        public double Px { get; set; }
        public double Py { get; set; }
        public string Dev_Type_Id { get; set; }
        public string CameraPoliceType { get; set; }
        public string Camera_Type { get; set; }
        public string ConstcategoryId { get; set; }
        public string CameraStatus { get; set; }
        public string Location_Type { get; set; }
        public string Channo { get; set; }
        public string Lable { get; set; }
        public int CameraQuality { get; set; }
    }
}
