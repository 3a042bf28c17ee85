namespace LansaLin.Service.Enum
{
    /// <summary>
    /// Enums of the vehicle searches.
    /// </summary>
    public static class VehicleEnum
    {
        /// <summary>
        /// The back end a vehicle search runs on, which decides the dictionary kinds its values
        /// come from.
        /// </summary>
        public enum SearchTypeEnum
        {
            All,
            Huazun,
            Internal,
            Traffic,
            BeiKe,
            Xiane
        }
    }
}
