using System;
using ContractOne.Domain.Enums;
using ContractOne.Domain.Extensions;

namespace ContractOne.Domain.Contracts.ContractAdditives
{
    public class ContractAdditiveHist
    {
        /// <summary>
        /// Empty constructor leaves DateAdd at default DateTime, so callers must set it.
        /// </summary>
        public ContractAdditiveHist()
        {
        }

        public int Id { get; set; }
        public int LineId { get; set; }
        public string Hist { get; set; }
        public DateTime DateAdd { get; set; }
        public string UserName { get; set; }
        public string MachineName { get; set; }

        /// <summary>
        /// Origem (ContractOnePlugin, DicontNotification (que é o pop up), IntegrationServices (serviço de integração, corrigir o histórico depois que estourar o container), SchedulingServices ou LightmationServices)
        /// </summary>
        public int SourceId { get; set; }

        public int ContractAdditiveId { get; set; }

        /// <summary>
        /// The enum is a view over SourceId, which is the stored value; setting either keeps them
        /// in sync.
        /// </summary>
        public HistSourceEnum SourceEnum
        {
            get => (HistSourceEnum)SourceId;
            set => SourceId = value.To<int>();
        }
    }
}
