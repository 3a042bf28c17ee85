/*
 * Zone query parameters; the constructor sets id and userId to zero and the three node-type
 * strings to empty, so none is null when serialized.
 */
namespace LansaLin.Service.ServerJsonModel.Intellif
{
	public class IntellIfZoneQueryRequest
	{
		public long id
		{
			get;
			set;
		}

		public int userId
		{
			get;
			set;
		}

		public string nodeType
		{
			get;
			set;
		}

		public string countNodeType
		{
			get;
			set;
		}

		public string spreadNodeType
		{
			get;
			set;
		}

		public IntellIfZoneQueryRequest()
		{
			this.id = 0L;
			this.userId = 0;
			this.nodeType = string.Empty;
			this.countNodeType = string.Empty;
			this.spreadNodeType = string.Empty;
		}
	}
}
