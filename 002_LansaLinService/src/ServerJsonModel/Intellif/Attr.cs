/*
 * Carries one integer, Detector; IntellIfFaceRectModel holds it as its Attr property.
 */
namespace LansaLin.Service.ServerJsonModel.Intellif
{
    public class Attr
    {
        public int Detector
        {
            get;
            set;
        }
    }

}
