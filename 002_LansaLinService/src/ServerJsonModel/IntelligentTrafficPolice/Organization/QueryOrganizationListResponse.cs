/*
 * Turns the service's list of OrganizationItem into OrganizationInfo entities, numbered by their
 * position in that list.
 */
using System;
using System.Collections.Generic;
using LansaLin.Entities.TrafficPolice;

namespace LansaLin.Service.ServerJsonModel.IntelligentTrafficPolice.Organization
{
    /// <summary>
    /// 查询方案机构列表响应
    /// </summary>
    public class QueryOrganizationListResponse : TrafficPoliceDataResponsBase<List<OrganizationItem>>
    {
        /// <summary>
        /// 获取机构项列表
        /// </summary>
        /// <returns>机构项列表</returns>
        public List<OrganizationInfo> GetOrganizationList()
        {
            List<OrganizationInfo> l_organizationList = new List<OrganizationInfo>();
            // A null Data yields an empty list, never null.
            if (this.Data!=null)
            {
                foreach (var item in this.Data)
                {
                    OrganizationInfo l_organizationInfo = item.ToOrganizationInfo();
                    // IndexOf finds the item by reference, since OrganizationItem does not
                    // override Equals, so three items get 0, 1 and 2; a reference listed twice
                    // gets its first index both times.
                    l_organizationInfo.Sqenceno = this.Data.IndexOf(item);
                    l_organizationList.Add(l_organizationInfo);
                }
            }
            return l_organizationList;
        }
    }
}
