/*
 * Models a negotiated value for an additive line over an effective date range, and checks it both
 * alone and against sibling ranges the caller passes in. Validate checks the record's own fields.
 * The Check methods throw when this range's dates repeat, or when they do not meet the next range
 * with no gap or overlap. Every failure is a plain System.Exception thrown at the first broken
 * rule, so only one message reaches the caller.
 */
using ContractOne.Domain.Enums;
using System;
using System.Collections.Generic;
using System.Linq;

namespace ContractOne.Domain.Contracts.ContractAdditives
{
    /// <summary>
    /// Adição de desconto com um valor específico entre datas distintas
    /// </summary>
    public class AdditiveLineNegotiation
    {
        public int Id { get; set; }
        public int AdditiveLineId { get; set; }
        public DateTime CreateDate { get; set; }
        public DateTime EffectiveDateInitial { get; set; }
        public DateTime EffectiveDateFinal { get; set; }
        public decimal NegotiatedValue { get; set; }
        public int NegotiationType { get; set; }
        /// <summary>
        /// Casts the stored int both ways with no range check. An unknown int comes back as an
        /// undefined enum value, and then all three IsNegotiationType predicates return false.
        /// </summary>
        public ExpParamNegotiationTypeEnum NegotiationTypeEnum 
        {
            get => (ExpParamNegotiationTypeEnum)NegotiationType;
            set => NegotiationType = (int)value;
        }
        public bool IsNegotiationTypeNone() => ExpParamNegotiationTypeEnum.None.Equals(NegotiationTypeEnum);
        public bool IsNegotiationTypeNegotiatedLimit() => ExpParamNegotiationTypeEnum.NegotiatedLimit.Equals(NegotiationTypeEnum);
        public bool IsNegotiationTypeFixedValue() => ExpParamNegotiationTypeEnum.FixedValue.Equals(NegotiationTypeEnum);
        /// <summary>
        /// Referencia somente para regra de Ajuste de participação de medição para ver a margem, para a tela o calculo de hoje
        /// </summary>
        public AdditiveLineNegotiation LimitValueRef { get; set; }

        public void Validate()
        {
            // DateTime.MinValue is the default of an unset date, so a new instance fails here
            // before any other rule is checked.
            if (DateTime.MinValue.Equals(EffectiveDateInitial))
                throw new System.Exception("Vigência inicial não informada");
            if (DateTime.MinValue.Equals(EffectiveDateFinal))
                throw new System.Exception("Vigência final não informada");
            // Equal start and end dates pass, which allows a one-day range.
            if (EffectiveDateInitial > EffectiveDateFinal)
                throw new System.Exception("Vigência inicial não pode ser superior à vigência final.");
            // Only exactly zero fails, so a negative negotiated value passes.
            if (decimal.Zero.Equals(NegotiatedValue))
                throw new System.Exception("Valor negociado não informado");
            if (IsNegotiationTypeNone())
                throw new System.Exception("Tipo de negociação não informado.");
        }
        public void CheckIfExistOverlappedDate(List<AdditiveLineNegotiation> lineNegotiatedLimits)
        {
            // Takes the earliest range whose start day is strictly later than this one's,
            // comparing dates only. Ranges starting on the same day, including this instance if it
            // is in the list, are skipped.
            var lineExpParamFind = lineNegotiatedLimits.OrderBy(c => c.EffectiveDateInitial.Date)
                                                                    .FirstOrDefault(c => c.EffectiveDateInitial.Date > this.EffectiveDateInitial.Date);
            // No later range means this is the last interval, so there is nothing to chain to.
            if (lineExpParamFind is null)
                return;

            var dateValidate = this.EffectiveDateFinal.AddDays(1);
            // The next range must start exactly one day after this one ends. For example, if this
            // range ends 10/03/2024, the next must start 11/03/2024; a start of 12/03 leaves a gap
            // and 09/03 overlaps. This comparison uses full DateTime values including time of day,
            // unlike the date-only search above.
            if (lineExpParamFind.EffectiveDateInitial != dateValidate)
                throw new System.Exception($"A vigência inicial do intervalo subsequente à data [{this.EffectiveDateFinal:dd/MM/yyyy}] deve ser [{dateValidate:dd/MM/yyyy}]");
        }
        public void CheckIfExistDuplicateEndEffDate(IEnumerable<AdditiveLineNegotiation> lineExpParams)
        {
            // Throws only when two or more entries share this end date. A single match, such as
            // this instance itself when it is in the list, passes.
            if (lineExpParams.Count(c => c.EffectiveDateFinal == this.EffectiveDateFinal) > 1)
                throw new System.Exception($"A vigência final [{this.EffectiveDateFinal:dd/MM/yyyy}] está duplicada e deve existir somente uma vez");
        }

        public void CheckIfExistDuplicateInitalEffDate(IEnumerable<AdditiveLineNegotiation> lineExpParams)
        {
            // Same rule for start dates, using exact DateTime equality, so the same day with
            // different times counts as distinct.
            if (lineExpParams.Count(c => c.EffectiveDateInitial == this.EffectiveDateInitial) > 1)
                throw new System.Exception($"A vigência inicial [{this.EffectiveDateInitial:dd/MM/yyyy}] está duplicada e deve existir somente uma vez");
        }
    }
}
