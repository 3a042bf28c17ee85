/*
 * Token response fields; the underscore names line up with keys such as access_token under
 * Newtonsoft's case-insensitive matching.
 */
namespace LansaLin.Service.ServerJsonModel.Intellif
{
	public class IntellifTokenJsonModel
	{
		public string Access_Token
		{
			get;
			set;
		}

		public string Token_Type
		{
			get;
			set;
		}

		public string Refresh_Token
		{
			get;
			set;
		}

		public int Expires_In
		{
			get;
			set;
		}

		public string Scope
		{
			get;
			set;
		}
	}
}
