/*
 * Three string fields; retCode is text, so compare it as a string.
 */
namespace LansaLin.Service.ServerJsonModel.Intellif
{
	public class IntellIfAgentResponse
	{
		public string retCode;

		public string msg;

		public string resultStr;
	}
}
