using System;

namespace ContractOne.Domain.DocumentsPurchase
{
    public class ApprovalFlowDetailHistory
    {
        public ApprovalFlowDetailHistory() { }

        public string Requester { get; set; } // UserID
        public int ProcessId { get; set; } // ProcessID
        public int? CreateTime { get; set; } // CreaTime - Hora da Criação 
        public DateTime? CreateDate { get; set; } //CreaDate - Data da Criação
        public int? UpdateTime { get; set; } // UpdTime - Hora da Atualização
        /// <summary>
        /// Nome do estágio da etapa
        /// </summary>
        public string StageName { get; set; } //stage_descr - Descrição do Estágio
        public string Status { get; set; } // Status - Status da etapa - Y --> Aguardando || != Y --> Concluido
        public DateTime? UpdateDate { get; set; } // UpdDate - Data da Atualização
        /// <summary>
        /// Campo comentários da etapa 
        /// </summary>
        public string Remarks { get; set; } // Remarks
        public string CurrStep { get; set; } // CurrStep - Etapa atual
        public string StepName { get; set; } // step_descr - Descrição do Step da Etapa Atual
        public int Step { get; set; } // step_code - Código do Step da Etapa Atual
        public int UserId { get; set; }
        public string UserName { get; set; }
        public string UserLastName { get; set; }
        public string UserMiddleName { get; set; }

    }
}
