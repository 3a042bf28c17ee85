using System.Collections.Generic;

namespace LansaLin.Models.Entities
{
    /// <summary>
    /// One page of 3A cameras.
    /// </summary>
    public class XHCameraPageResult
    {
        public List<XHCameraInfo> List { get; set; }
    }
}
