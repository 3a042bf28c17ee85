/*
 * Lower-case string properties plus an imageInfo of type IntellIfImageModel; imageDetail is a
 * separate plain string, and no attribute renames any property, so JSON keys follow these names.
 */
namespace LansaLin.Service.ServerJsonModel.Intellif
{
	public class IntellIfIdCardModelExtend
	{
		public IntellIfImageModel imageInfo
		{
			get;
			set;
		}

		public string imageDetail
		{
			get;
			set;
		}

		public string xp
		{
			get;
			set;
		}

		public string fwcs
		{
			get;
			set;
		}

		public string xb
		{
			get;
			set;
		}

		public string xm
		{
			get;
			set;
		}

		public string sfzh
		{
			get;
			set;
		}

		public string zzxz
		{
			get;
			set;
		}

		public string csrq
		{
			get;
			set;
		}
	}
}
