namespace LansaLin.Entities.VehicleTrackModels
{
    /// <summary>
    /// A recognised vehicle; the coded attributes are entries of the vehicle dictionaries.
    /// </summary>
    public class VehicleInfoModel
    {
        public string BrandName { get; set; }
        public string VehicleLicensePlate { get; set; }
        public INFODICTIONARY LicensePlateColor { get; set; }
        public INFODICTIONARY LicensePlateType { get; set; }
        public INFODICTIONARY VehicleColor { get; set; }
        public INFODICTIONARY VehicleType { get; set; }
        public INFODICTIONARY CELLPHONE { get; set; }
        public INFODICTIONARY SAFEBELT { get; set; }
        public INFODICTIONARY SUNVISOR { get; set; }
    }
}
