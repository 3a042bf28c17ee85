/*
 * Extends the shared base response model with a Result list of CaseMemberCamera entities.
 */
using System.Collections.Generic;
using LansaLin.Models.Entities;
using LansaLin.Service.JsonModel;

namespace LansaLin.Service.ServerJsonModel
{
    public class PririBexCaseMemberCameraJsonModel : PririBexJsonBaseModel
    {
        /// <summary>
        /// 关联返回结果
        /// </summary>
        public List<CaseMemberCamera> Result { get; set; }
    }
}
