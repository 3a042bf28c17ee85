/*
 * Describes one camera as settable properties with an empty constructor, so a JSON deserializer
 * can create and fill it. It carries the same node fields as IntellIfAreaModel and
 * IntellIfDistrictModel: ParentId, PreviousId, NodeType, HasChild, HasNext, CountLeaf, Sort and
 * Choice. Omitted values stay null, zero or false.
 */
using System;

namespace LansaLin.Service.ServerJsonModel.Intellif
{
	public class IntellIfCameraModel
	{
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

		public string GeoString
		{
			get;
			set;
		}

		public string Id
		{
			get;
			set;
		}

		public string City
		{
			get;
			set;
		}

		public string County
		{
			get;
			set;
		}

		public string Addr
		{
			get;
			set;
		}

		public string Rtspuri
		{
			get;
			set;
		}

		public string Uri
		{
			get;
			set;
		}

		public int Status
		{
			get;
			set;
		}

		public int Port
		{
			get;
			set;
		}

		public string ShortName
		{
			get;
			set;
		}

		public string Name
		{
			get;
			set;
		}

		public int Capability
		{
			get;
			set;
		}

		public int Type
		{
			get;
			set;
		}

		public string Cover
		{
			get;
			set;
		}

		/// <summary>
		/// StationId is a long while Id and ParentId are strings, so comparing it with a string id
		/// needs a conversion.
		/// </summary>
		public long StationId
		{
			get;
			set;
		}

		public int InStation
		{
			get;
			set;
		}

		public string Code
		{
			get;
			set;
		}

		public int CType
		{
			get;
			set;
		}

		public string ParentId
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

		public string Choice
		{
			get;
			set;
		}

		public int CountLeaf
		{
			get;
			set;
		}

		public string PreviousId
		{
			get;
			set;
		}

		public string NodeType
		{
			get;
			set;
		}

		public int Sort
		{
			get;
			set;
		}

		public IntellIfCameraModel()
		{
		}
	}
}
