// Stand-in for AdvancedCCI.RecordList (the picture-annotation library is not available here).
using System.Windows.Controls;
using GisPictureEditTools.Commons;

namespace AdvancedCCI
{
    /// <summary>
    /// The side list of a photo group; it shows the number of photos.
    /// </summary>
    public class RecordList : ContentControl
    {
        private CaseCameraInfoGroupStruct _caseReviewInfo;

        /// <summary>
        /// The photo group shown.
        /// </summary>
        public CaseCameraInfoGroupStruct CaseReviewInfo
        {
            get { return _caseReviewInfo; }
            set
            {
                _caseReviewInfo = value;
                Content = value.nCounts;
            }
        }
    }
}
