/*
 * Shared ErrCode, MaxPage and Total fields for face responses; all start at zero.
 */
namespace LansaLin.Service.ServerJsonModel.Intellif
{
	public class IntellifFaceJsonModelBase
	{
		public int ErrCode
		{
			get;
			set;
		}

		public int MaxPage
		{
			get;
			set;
		}

		public int Total
		{
			get;
			set;
		}

		public IntellifFaceJsonModelBase()
		{
		}
	}
}
