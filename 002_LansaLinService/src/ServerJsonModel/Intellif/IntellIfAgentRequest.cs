/*
 * Pairs a Url string with a Param string; both start null.
 */
namespace LansaLin.Service.ServerJsonModel.Intellif
{
	public class IntellIfAgentRequest
	{
		public string Url;

		public string Param;
	}
}
