/*
 * Pairs a SourceCode with a list of FaceRecognitionInfo entities; both stay null unless set.
 */
using System.Collections.Generic;
using LansaLin.Models.Entities;

namespace LansaLin.Service.ServerJsonModel.Intellif
{
	public class IntellifFaceData
	{
		public string SourceCode
		{
			get;
			set;
		}

		public List<FaceRecognitionInfo> FaceInfo
		{
			get;
			set;
		}

		public IntellifFaceData()
		{
		}
	}
}
