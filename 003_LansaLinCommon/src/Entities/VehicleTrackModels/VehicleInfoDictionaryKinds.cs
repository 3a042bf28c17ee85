/*
 * Names the vehicle dictionary kinds as string constants for INFODICTIONARY lookups.
 * FindDictionariesByKind compares kind with ==, so a match must be exact and case-sensitive. Being
 * constants, the values are compiled into callers, so a changed value takes effect only once those
 * callers are rebuilt.
 */
namespace LansaLin.Entities.VehicleTrackModels
{
    /// <summary>
    /// The kinds of the vehicle dictionaries (INFODICTIONARY.kind). The unprefixed kinds are the
    /// platform's own; BK, Tp, Hz and Xnkk are those of the other vehicle back ends, and All those of
    /// the search over every back end.
    /// </summary>
    public static class VehicleInfoDictionaryKinds
    {
        /// <summary>
        /// Cellphone, SeatBelt and SunVisor exist only in the unprefixed form, unlike the plate and
        /// vehicle kinds below.
        /// </summary>
        public const string Cellphone = "Cellphone";
        public const string SeatBelt = "SeatBelt";
        public const string SunVisor = "SunVisor";
        public const string DrivedDirection = "DrivedDirection";
        public const string LicensePlateColor = "LicensePlateColor";
        public const string LicensePlateType = "LicensePlateType";
        public const string VehicleColor = "VehicleColor";
        public const string VehicleType = "VehicleType";
        /// <summary>
        /// BK, Tp and Xnkk each repeat the five unprefixed kinds from DrivedDirection to
        /// VehicleType under their own prefix, and each value equals its constant's name:
        /// BKVehicleColor is "BKVehicleColor".
        /// </summary>
        public const string BKDrivedDirection = "BKDrivedDirection";
        public const string BKLicensePlateColor = "BKLicensePlateColor";
        public const string BKLicensePlateType = "BKLicensePlateType";
        public const string BKVehicleColor = "BKVehicleColor";
        public const string BKVehicleType = "BKVehicleType";
        public const string TpDrivedDirection = "TpDrivedDirection";
        public const string TpLicensePlateColor = "TpLicensePlateColor";
        public const string TpLicensePlateType = "TpLicensePlateType";
        public const string TpVehicleColor = "TpVehicleColor";
        public const string TpVehicleType = "TpVehicleType";
        public const string XnkkDrivedDirection = "XnkkDrivedDirection";
        public const string XnkkLicensePlateColor = "XnkkLicensePlateColor";
        public const string XnkkLicensePlateType = "XnkkLicensePlateType";
        public const string XnkkVehicleColor = "XnkkVehicleColor";
        public const string XnkkVehicleType = "XnkkVehicleType";
        /// <summary>
        /// All and Hz have no DrivedDirection kind, only the four plate and vehicle kinds. For
        /// example, FindDictionaryOrDefault(list, AllVehicleColor, "1") returns the first entry
        /// whose kind is "AllVehicleColor" and whose code is "1", or null if there is none.
        /// </summary>
        public const string AllLicensePlateColor = "AllLicensePlateColor";
        public const string AllLicensePlateType = "AllLicensePlateType";
        public const string AllVehicleColor = "AllVehicleColor";
        public const string AllVehicleType = "AllVehicleType";
        public const string HzLicensePlateColor = "HzLicensePlateColor";
        public const string HzLicensePlateType = "HzLicensePlateType";
        public const string HzVehicleColor = "HzVehicleColor";
        public const string HzVehicleType = "HzVehicleType";
    }
}
