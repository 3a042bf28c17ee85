/*
 * Holds the user that a 3A login reply describes. When Json.NET reads it, keys match these names
 * whatever their case, so sparentorgid or Play_Hd_Num fill as written.
 */
namespace LansaLin.Models.Entities
{
    /// <summary>
    /// A user as the 3A server sends it (the data block of a login reply).
    /// </summary>
    public class XHUserInfo
    {
        public string Id { get; set; }
        public string LoginName { get; set; }
        public string NickName { get; set; }
        public string Password { get; set; }
        public string PostName { get; set; }
        public string sparentorgid { get; set; }
        public string InstitutionId { get; set; }
        public string SessionId { get; set; }
        public string Scode { get; set; }
        public string Telephone { get; set; }
        public string LoginAuthenId { get; set; }
        public string UserIdentity { get; set; }
        /// <summary>
        /// A key missing from the reply leaves these int fields at 0 and raises no error, so a 0
        /// here can't be told apart from an absent value.
        /// </summary>
        public int DefaultDividedNum { get; set; }
        public int Play_Hd_Num { get; set; }
        public string PoliceNo { get; set; }
        public int Dismsgstatus { get; set; }
        public string Mark { get; set; }
        public int Userid_Int { get; set; }
        public int NetworkType { get; set; }
    }
}
