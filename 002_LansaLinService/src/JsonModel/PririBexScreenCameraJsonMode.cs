/*
 * Reply model listing XHPlanToCamera links in PlanCamList beside the status fields.
 */
using LansaLin.Models;
using LansaLin.Models.Entities;
using System.Collections.Generic;

namespace LansaLin.Service.JsonModel
{
    public class PririBexScreenCameraJsonMode : PririBexJsonBaseModel
    {
        public List<XHPlanToCamera> PlanCamList { get; set; }
    }
}
