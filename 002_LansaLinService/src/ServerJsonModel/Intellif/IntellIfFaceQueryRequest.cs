/*
 * Holds the parameters for a face lookup, serialized under the lower-camel property names as
 * written. The constructor gives each string an empty value and each list an empty instance, so no
 * member starts null.
 */
using System.Collections.Generic;

namespace LansaLin.Service.ServerJsonModel.Intellif
{
	public class IntellIfFaceQueryRequest
	{
		public int id
		{
			get;
			set;
		}

		public int nodeId
		{
			get;
			set;
		}

		public string nodeType
		{
			get;
			set;
		}

		public int sourceId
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

		public List<string> sourceIds
		{
			get;
			set;
		}

		public List<string> stationIds
		{
			get;
			set;
		}

		public int stationId
		{
			get;
			set;
		}

		public string lastId
		{
			get;
			set;
		}

		/// <summary>
		/// Without these assignments Newtonsoft would write null for the strings and lists under
		/// default settings; the int zeros only restate the defaults. Callers can Add to sourceIds
		/// or stationIds at once, with no null check.
		/// </summary>
		public IntellIfFaceQueryRequest()
		{
			this.id = 0;
			this.nodeId = 0;
			this.nodeType = string.Empty;
			this.sourceId = 0;
			this.starttime = string.Empty;
			this.endtime = string.Empty;
			this.dayStartTime = string.Empty;
			this.dayEndTime = string.Empty;
			this.weekDay = string.Empty;
			this.age = 0;
			this.accessories = 0;
			this.race = string.Empty;
			this.gender = 0;
			this.quality = 0;
			this.sourceIds = new List<string>();
			this.stationIds = new List<string>();
			this.stationId = 0;
			this.lastId = string.Empty;
		}
	}
}
