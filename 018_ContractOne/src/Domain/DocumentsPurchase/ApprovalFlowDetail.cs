using System;
using System.Collections.Generic;

namespace ContractOne.Domain.DocumentsPurchase
{
    public class ApprovalFlowDetail
    {
        public ApprovalFlowDetail()
        {
            Historical = new List<ApprovalFlowDetailHistory>();
        }
        public int Id { get; set; } // WTM_CODE
        
        /// <summary>
        /// solicitante do documento, em números o campo UserID na tabela requestor do banco de dados da aplicação
        /// </summary>
        public string Requester { get; set; } // USER_CODE
        public string middleName { get; set; } // MiddleName
        public string lastName { get; set; } // LastName 
        public int ProcessId { get; set; } // ProcessId

        /// <summary>
        /// Para retorno em texto do Status
        /// </summary>
        public string StepName { get; set; } // Descrição step

        public string ModelName { get; set; } // Template descr

        public string Status { get; set; } // WTM_Active - Y --> Aguardando || != Y --> Concluido
        public DateTime DocDate { get; set; } // DocDate
        public DateTime CreateDate { get; set; } // CreateDate
        public int MaxAcceptReq { get; set; }
        public int MaxRejectReq { get; set; }
        public List<ApprovalFlowDetailHistory> Historical { get; set; } // Linhas Historico
        public int WtmCode { get; set; }
        public bool? WtmActive { get; set; }
        public int WddCode { get; set; }
        public int DraftKey { get; set; }
        public int DraftEntry { get; set; }
        public int UserId { get; set; }
        public string UserName { get; set; }
        public string UserLastName { get; set; }
        public string UserMiddleName { get; set; }
    }
}
