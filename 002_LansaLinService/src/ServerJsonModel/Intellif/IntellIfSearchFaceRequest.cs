/*
 * Holds the parameters for a face search, sent under the lower-camel names as written. The
 * constructor supplies non-null defaults so a freshly built request serializes complete; dataType
 * is the one string it does not assign, so that one starts null.
 */
using System.Collections.Generic;

namespace LansaLin.Service.ServerJsonModel.Intellif
{
	public class IntellIfSearchFaceRequest
	{
		public long id
		{
			get;
			set;
		}

		public long faceId
		{
			get;
			set;
		}

		public double scoreThreshold
		{
			get;
			set;
		}

		public int type
		{
			get;
			set;
		}

		public string ids
		{
			get;
			set;
		}

		public int mergeType
		{
			get;
			set;
		}

		public string dataType
		{
			get;
			set;
		}

		public string starttime
		{
			get;
			set;
		}

		public string endtime
		{
			get;
			set;
		}

		public string sort
		{
			get;
			set;
		}

		public List<string> cameraIds
		{
			get;
			set;
		}

		public List<string> bankIds
		{
			get;
			set;
		}

		public string dayStartTime
		{
			get;
			set;
		}

		public string dayEndTime
		{
			get;
			set;
		}

		public string weekDay
		{
			get;
			set;
		}

		public int age
		{
			get;
			set;
		}

		public int accessories
		{
			get;
			set;
		}

		public string race
		{
			get;
			set;
		}

		public int gender
		{
			get;
			set;
		}

		public int quality
		{
			get;
			set;
		}

		public List<string> caseNumArray
		{
			get;
			set;
		}

		public int forceSearch
		{
			get;
			set;
		}

		/// <summary>
		/// Strings start empty and the three lists start as empty instances, so serialization
		/// writes "" and [] rather than null, and callers can Add ids straight away.
		/// </summary>
		public IntellIfSearchFaceRequest()
		{
			this.id = 0L;
			this.faceId = 0L;
			// The only defaults that differ from the type default are scoreThreshold 0.9, type 1
			// and sort "score"; every other number stays zero.
			this.scoreThreshold = 0.9;
			this.type = 1;
			this.ids = string.Empty;
			this.mergeType = 0;
			this.starttime = string.Empty;
			this.endtime = string.Empty;
			this.dayStartTime = string.Empty;
			this.dayEndTime = string.Empty;
			this.weekDay = string.Empty;
			this.sort = "score";
			this.age = 0;
			this.accessories = 0;
			this.race = string.Empty;
			this.gender = 0;
			this.quality = 0;
			this.cameraIds = new List<string>();
			this.bankIds = new List<string>();
			this.caseNumArray = new List<string>();
			this.forceSearch = 0;
		}
	}
}
