/*
 * Adds a Data payload of IntellifFaceData to the ErrCode, MaxPage and Total base.
 */
using LansaLin.Models.Entities;

namespace LansaLin.Service.ServerJsonModel.Intellif
{
	public class IntellifFaceJsonModel : IntellifFaceJsonModelBase
	{
		public IntellifFaceData Data
		{
			get;
			set;
		}

		public IntellifFaceJsonModel()
		{
		}
	}
}
