using ContractOne.Domain.Approvals;
using System.Collections.Generic;

namespace ContractOne.Web.Models.Approvals
{
    public class ApproveModel
    {
        public List<ApprovalFlow> Lines { get; set; }

        public string UserName { get; set; }

        public string Comment { get; set; }

        /// <summary>
        /// Campo utilzado, afim de validar usuario e senha antes de realizar aprovação
        /// </summary>
        public string pass { get; set; }
    }
}
