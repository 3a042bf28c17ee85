/*
 * Totals for a face search: an overall long Total plus dictionaries mapping string keys to int
 * counts by station, camera and district; each dictionary stays null unless supplied.
 */
using System.Collections.Generic;

namespace LansaLin.Service.ServerJsonModel.Intellif
{
	public class IntellIfFaceSearchStatisticModel
	{
		public long Total
		{
			get;
			set;
		}

		public Dictionary<string, int> StationStatistic
		{
			get;
			set;
		}

		public Dictionary<string, int> CameraStatistic
		{
			get;
			set;
		}

		public Dictionary<string, int> DistrictStatistic
		{
			get;
			set;
		}

		public long StartTime
		{
			get;
			set;
		}

		public long EndTime
		{
			get;
			set;
		}
	}
}
