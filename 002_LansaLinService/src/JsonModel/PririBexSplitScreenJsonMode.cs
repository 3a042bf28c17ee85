/*
 * Reply model listing XHSplitScreen entries in ScreenList beside the status fields.
 */
using LansaLin.Models;
using System.Collections.Generic;
using LansaLin.Models.Entities;

namespace LansaLin.Service.JsonModel
{
    public class PririBexSplitScreenJsonMode : PririBexJsonBaseModel
    {
        public List<XHSplitScreen> ScreenList { get; set; }
    }
}
