/*
 * One face search hit with camera, file, time and score.
 */
using Newtonsoft.Json;
using System;

namespace LansaLin.Service.ServerJsonModel.Intellif
{
	public class IntellIfFaceSearchModel
	{
		public string Id
		{
			get;
			set;
		}

		public int Type
		{
			get;
			set;
		}

		public long Camera
		{
			get;
			set;
		}

		public string File
		{
			get;
			set;
		}

		public long Time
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
		/// Maps to the JSON key file_bg.
		/// </summary>
		[JsonProperty(PropertyName = "file_bg")]
		public string FileBg
		{
			get;
			set;
		}

		/// <summary>
		/// Ignored by Newtonsoft; stays null until set in code.
		/// </summary>
		[JsonIgnore]
		public IntellIfFaceRectModel FaceRectModel
		{
			get;
			set;
		}
	}
}
