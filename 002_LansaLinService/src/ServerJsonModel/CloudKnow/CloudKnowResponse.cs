using Newtonsoft.Json;

namespace LansaLin.Service.ServerJsonModel.CloudKnow
{
    /// <summary>
    /// Class CloudKnowResponse.
    /// </summary>
    public class CloudKnowResponse
    {
        /// <summary>
        /// Gets or sets the URL.
        /// </summary>
        /// <value>The URL.</value>
        public string URL { get; set; }
    }
}
