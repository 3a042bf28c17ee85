// Stand-in for GisPictureEditTools.Commons.CaseCameraInfoGroupStruct (the picture-annotation library
// is not available here).
namespace GisPictureEditTools.Commons
{
    /// <summary>
    /// A group of case photos.
    /// </summary>
    public struct CaseCameraInfoGroupStruct
    {
        /// <summary>
        /// Number of photos in the group.
        /// </summary>
        public int nCounts;
    }
}
