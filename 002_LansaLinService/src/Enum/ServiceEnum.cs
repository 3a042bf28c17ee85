namespace LansaLin.Service.Enum
{
    /// <summary>
    /// Enums of the service layer.
    /// </summary>
    public static class ServiceEnum
    {
        /// <summary>
        /// The operation that the common 3A table endpoint performs.
        /// </summary>
        public enum OperationTableType
        {
            Getbyid,
            Getlist,
            Add,
            Update,
            Deletebyids
        }
    }
}
