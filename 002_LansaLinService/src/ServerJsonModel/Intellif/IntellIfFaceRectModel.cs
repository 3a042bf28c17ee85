/*
 * Groups two IntellIfFaceRect boxes and an Attr holding the Detector value.
 */
namespace LansaLin.Service.ServerJsonModel.Intellif
{
	public class IntellIfFaceRectModel
	{
		public IntellIfFaceRect Rect
		{
			get;
			set;
		}

		public IntellIfFaceRect FaceImageRect
		{
			get;
			set;
		}

		public Attr Attr
		{
			get;
			set;
		}
	}
}
