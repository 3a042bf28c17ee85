/*
 * Same wrapper as IntellIfResponseBodyList, but Data holds a single T.
 */
namespace LansaLin.Service.ServerJsonModel.Intellif
{
	public class IntellIfResponseBodyModel<T>
	{
		public T Data
		{
			get;
			set;
		}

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
	}
}
