namespace LansaLin.Dal.Commons
{
    /// <summary>
    /// What an operation recorded by LoggerDal did.
    /// </summary>
    public enum OperationType
    {
        Query
    }
}
