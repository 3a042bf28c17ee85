/*
 * One image record with uris, a face count and a raw face-rectangle string.
 */
using Newtonsoft.Json;
using System;

namespace LansaLin.Service.ServerJsonModel.Intellif
{
	public class IntellIfImageModel
	{
		public string Id
		{
			get;
			set;
		}

		public long Time
		{
			get;
			set;
		}

		public string Uri
		{
			get;
			set;
		}

		public string FaceUri
		{
			get;
			set;
		}

		public string RedUri
		{
			get;
			set;
		}

		public int Faces
		{
			get;
			set;
		}

		/// <summary>
		/// Read from and written to the JSON key "json".
		/// </summary>
		[JsonProperty(PropertyName = "json")]
		public string FaceRectString
		{
			get;
			set;
		}

		/// <summary>
		/// Not serialized; null after deserializing until code sets it.
		/// </summary>
		[JsonIgnore]
		public IntellIfFaceRectModel FaceRectModel
		{
			get;
			set;
		}
	}
}
