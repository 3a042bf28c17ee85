/*
 * One face record; Newtonsoft attributes control how two of its properties map to JSON.
 */
using Newtonsoft.Json;

namespace LansaLin.Service.ServerJsonModel.Intellif
{
	public class IntellIfFaceQueryModel
	{
		public string Id
		{
			get;
			set;
		}

		public long SourceId
		{
			get;
			set;
		}

		public int SourceType
		{
			get;
			set;
		}

		public long Time
		{
			get;
			set;
		}

		public string ImageData
		{
			get;
			set;
		}

		public int Race
		{
			get;
			set;
		}

		public string FromImageId
		{
			get;
			set;
		}

		/// <summary>
		/// Bound to the JSON key "json", so the face rectangle arrives as one raw string.
		/// </summary>
		[JsonProperty(PropertyName = "json")]
		public string FaceRectString
		{
			get;
			set;
		}

		public int Quality
		{
			get;
			set;
		}

		public int Sequence
		{
			get;
			set;
		}

		public double Score
		{
			get;
			set;
		}

		/// <summary>
		/// Skipped by Newtonsoft, so it stays null after deserializing until code fills it.
		/// </summary>
		[JsonIgnore]
		public IntellIfFaceRectModel FaceRectModel
		{
			get;
			set;
		}
	}
}
