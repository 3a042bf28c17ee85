/*
 * Four integer edges; width is Right minus Left, height Bottom minus Top.
 */
namespace LansaLin.Service.ServerJsonModel.Intellif
{
	public class IntellIfFaceRect
	{
		public int Left
		{
			get;
			set;
		}

		public int Top
		{
			get;
			set;
		}

		public int Right
		{
			get;
			set;
		}

		public int Bottom
		{
			get;
			set;
		}
	}
}
