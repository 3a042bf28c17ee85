namespace LansaLin.Entities.Entities
{
    /// <summary>
    /// An SDK error code with its text.
    /// </summary>
    public class SdkErrorModel
    {
        public string ErrorCode { get; set; }
        public string ErrorMsg { get; set; }
    }
}
