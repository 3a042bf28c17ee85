/*
 * Holds a reply's code, message and count, all as strings, so a caller must parse Count before
 * doing any arithmetic with it.
 */
namespace LansaLin.Service.ServerJsonModel
{
    public class FaceImageCountModel
    {
        #region 属性申明

        public string Code
        {
            get;
            set;
        }
        public string Message
        {
            get;
            set;
        }
        public string Count
        {
            get;
            set;
        }

        #endregion 属性申明
    }
}
