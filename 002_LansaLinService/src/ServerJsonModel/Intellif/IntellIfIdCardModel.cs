/*
 * Five string properties; no attribute renames them, so JSON keys use the same names.
 */
namespace LansaLin.Service.ServerJsonModel.Intellif
{
	public class IntellIfIdCardModel
	{
		public string XP
		{
			get;
			set;
		}

		public string CSRQ
		{
			get;
			set;
		}

		public string XM
		{
			get;
			set;
		}

		public string XB
		{
			get;
			set;
		}

		public string ZZXZ
		{
			get;
			set;
		}
	}
}
