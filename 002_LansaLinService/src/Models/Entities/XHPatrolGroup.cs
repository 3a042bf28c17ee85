using LansaLin.Service.Enum;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using Newtonsoft.Json.Serialization;

namespace LansaLin.Models.Entities
{
    /// <summary>
    /// A patrol group as the 3A server stores it. TableId and Action are set when the group goes
    /// through the common table endpoint, which reads the action by its lower-cased name.
    /// It stands in this assembly because Action is of the service layer's own enum.
    /// </summary>
    public class XHPatrolGroup
    {
        public string Id { get; set; }
        public string PatrolName { get; set; }
        public string UserId { get; set; }
        public short SValidState { get; set; }
        public int PatrolTimes { get; set; }
        public int PatrolTimeInterval { get; set; }
        public int PatrolNo { get; set; }
        public string TableId { get; set; }

        [JsonConverter(typeof(StringEnumConverter), typeof(CamelCaseNamingStrategy))]
        public ServiceEnum.OperationTableType Action { get; set; }
    }
}
