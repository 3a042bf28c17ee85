/*
 * Holds one vehicle as thirteen string fields. InfoMedia keeps these both in cList, which the
 * client edits, and in carList, which the server reads.
 */
namespace LansaLin.Models.Entities
{
    /// <summary>
    /// A vehicle seen in a case's media.
    /// </summary>
    public class InfoCar
    {
        public string cphm { get; set; }
        public string cllx { get; set; }
        public string clcz { get; set; }
        public string clfl { get; set; }
        public string cplx { get; set; }
        public string clzdcpwp { get; set; }
        public string csys { get; set; }
        public string clxwcz { get; set; }
        public string clsd { get; set; }
        public string clcs { get; set; }
        public string clsm { get; set; }
        public string cltmys { get; set; }
        public string clbh { get; set; }
    }
}
