using System;

namespace ContractOne.Domain.Contracts.ContractAdditives
{
    /// <summary>
    /// A percentage band between InitialValue and EndValue, valid within its effective dates.
    /// </summary>
    public class AdditiveLineSaleRepRange
    {
        public int Id { get; set; }
        public int AdditiveLineId { get; set; }
        public decimal InitialValue { get; set; }
        public decimal EndValue { get; set; }
        public decimal Percent { get; set; }
        public int RevenueTypeId { get; set; }
        public DateTime EffectiveDateInitial { get; set; }
        public DateTime EffectiveDateFinal { get; set; }
        /// <summary>
        /// Referencia somente para regra de Ajuste de participação de medição para ver a margem, para a tela o calculo de hoje
        /// </summary>
        public AdditiveLineSaleRepRange RangeRef { get; set; }
    }
}
