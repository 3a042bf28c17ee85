/*
 * Describes one area node as settable properties with an empty constructor, so a JSON deserializer
 * can build it and fill each property by name. Id, ParentId and PreviousId are strings while
 * DistrictId is an int. Values the payload omits stay null, zero or false, since nothing here
 * checks or fills them.
 */
namespace LansaLin.Service.ServerJsonModel.Intellif
{
	public class IntellIfAreaModel
	{
		public string Id
		{
			get;
			set;
		}

		public string NodeType
		{
			get;
			set;
		}

		public string Name
		{
			get;
			set;
		}

		public string AreaNo
		{
			get;
			set;
		}

		public string AreaName
		{
			get;
			set;
		}

		public string ParentId
		{
			get;
			set;
		}

		public string PreviousId
		{
			get;
			set;
		}

		public string GeoString
		{
			get;
			set;
		}

		public int DistrictId
		{
			get;
			set;
		}

		public int Sort
		{
			get;
			set;
		}

		public int PersonThreshold
		{
			get;
			set;
		}

		public int CountLeaf
		{
			get;
			set;
		}

		public bool HasChild
		{
			get;
			set;
		}

		public bool HasNext
		{
			get;
			set;
		}

		public long Created
		{
			get;
			set;
		}

		public long Updated
		{
			get;
			set;
		}

		public string Choice
		{
			get;
			set;
		}

		public IntellIfAreaModel()
		{
		}
	}
}
