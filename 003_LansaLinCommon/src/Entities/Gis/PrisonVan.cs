using System.Collections.Generic;

namespace LansaLin.Entities.Gis
{
    /// <summary>
    /// A prison van shown on the map, with its cameras.
    /// </summary>
    public class PrisonVan
    {
        public string Id { get; set; }
        public string Name { get; set; }
        public List<PrisonVanCamera> Cameras { get; set; }

        /// <summary>
        /// The codes of the cameras, each in double quotes, comma-separated.
        /// </summary>
        public string CamerasId { get; set; }
    }
}
