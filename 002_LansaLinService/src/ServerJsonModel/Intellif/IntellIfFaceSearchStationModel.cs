/*
 * Pairs one camera model with a list of face search hits.
 */
using System.Collections.Generic;

namespace LansaLin.Service.ServerJsonModel.Intellif
{
	public class IntellIfFaceSearchStationModel
	{
		public IntellIfCameraModel Camera
		{
			get;
			set;
		}

		public List<IntellIfFaceSearchModel> FaceResult
		{
			get;
			set;
		}
	}
}
