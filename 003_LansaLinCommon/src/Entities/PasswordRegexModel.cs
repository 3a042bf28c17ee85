namespace LansaLin.Entities
{
    /// <summary>
    /// The password rule of the 3A server: propertiesvalue is the regular expression a new password
    /// must match.
    /// </summary>
    public class PasswordRegexModel
    {
        public string propertiesvalue { get; set; }
    }
}
