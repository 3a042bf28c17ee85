namespace LansaLin.Models.Entities
{
    /// <summary>
    /// The envelope of a custom-group reply; data holds the payload as JSON.
    /// </summary>
    public class XpushRequest
    {
        public object data { get; set; }
    }
}
