/*
 * Describes one district node with settable properties and an empty constructor for JSON binding.
 * It carries DistrictNo, DistrictName and an int Local beside the same node fields as the area and
 * camera models. Omitted values stay null, zero or false.
 */
namespace LansaLin.Service.ServerJsonModel.Intellif
{
	public class IntellIfDistrictModel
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

		public string DistrictNo
		{
			get;
			set;
		}

		public string DistrictName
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

		public int Local
		{
			get;
			set;
		}

		public int Sort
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

		public IntellIfDistrictModel()
		{
		}
	}
}
