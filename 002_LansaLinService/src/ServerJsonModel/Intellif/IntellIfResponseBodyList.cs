/*
 * Generic wrapper whose Data is a list of T, with ErrCode, MaxPage and Total.
 */
using System.Collections.Generic;

namespace LansaLin.Service.ServerJsonModel.Intellif
{
	public class IntellIfResponseBodyList<T>
	{
		public List<T> Data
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
