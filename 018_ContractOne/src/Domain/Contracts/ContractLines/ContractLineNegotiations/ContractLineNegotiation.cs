/*
 * Models a negotiated value for a contract line over an effective date range, with the negotiation
 * type stored as an int code. Validate checks one record on its own. The CheckIfExist methods
 * check it against sibling negotiations, so that no start or end date is duplicated and the next
 * range begins exactly one day after this one ends. Every failure throws a plain Exception with a
 * localized message.
 */
using ContractOne.Common.Localizations;
using LinqToDB.Mapping;
using System;
using System.Collections.Generic;
using System.Linq;

using static ContractOne.Common.Localizations.LanguageExtension;

namespace ContractOne.Domain.Contracts.ContractLines.ContractLineNegotiations
{
    [Table(Name = "IV_C1_ContractLineNegotiation")]
    public class ContractLineNegotiation
    {
        [Column(IsPrimaryKey = true, IsIdentity = true)]
        public int Id { get; set; }
        [Column]
        public int ContractLineId { get; set; }
        [Column]
        public DateTime CreateDate { get; set; }
        [Column]
        public DateTime EffectiveDateInitial { get; set; }
        [Column]
        public DateTime EffectiveDateFinal { get; set; }
        [Column]
        public decimal NegotiatedValue { get; set; }
        [Column]
        public int NegotiationType { get; set; }
        /// <summary>
        /// Typed view over the stored NegotiationType int. Setting it writes the int back, and any
        /// int value is cast to the enum as is.
        /// </summary>
        [NotColumn]
        public ExpParamNegotiationTypeEnum NegotiationTypeEnum
        {
            get => (ExpParamNegotiationTypeEnum)NegotiationType;
            set => NegotiationType = (int)value;
        }
        public bool IsNegotiationTypeNone() =>
            NegotiationTypeEnum == ExpParamNegotiationTypeEnum.None;

        public bool IsNegotiationTypeNegotiatedLimit() =>
            NegotiationTypeEnum == ExpParamNegotiationTypeEnum.NegotiatedLimit;

        public bool IsNegotiationTypeFixedValue() =>
            NegotiationTypeEnum == ExpParamNegotiationTypeEnum.FixedValue;


        /// <summary>
        /// The checks run in order, and the first failure throws. Both dates must be set (not
        /// DateTime.MinValue). The start must not be after the end, though equal dates pass. The
        /// value must be nonzero, though negatives pass. The type must be something other than
        /// None.
        /// </summary>
        public void Validate()
        {
            if (DateTime.MinValue.Equals(EffectiveDateInitial))
                throw new Exception(i18n("Vigência inicial não informada"));

            if (DateTime.MinValue.Equals(EffectiveDateFinal))
                throw new Exception(i18n("Vigência final não informada"));

            if (EffectiveDateInitial > EffectiveDateFinal)
                throw new Exception(i18n("Vigência inicial não pode ser superior à vigência final."));

            if (decimal.Zero.Equals(NegotiatedValue))
                throw new Exception(i18n("Valor negociado não informado"));

            if (IsNegotiationTypeNone())
                throw new Exception(i18n("Tipo de negociação não informado."));
        }

        /// <summary>
        /// Only the nearest range that starts later, compared by day, is checked. This record never
        /// matches itself because its own start is not strictly later. Example: if this range ends
        /// on the 10th, the next one must start on the 11th. With no later range, the method
        /// returns without checking.
        /// </summary>
        public void CheckIfExistOverlappedDate(List<ContractLineNegotiation> lineNegotiatedLimits)
        {
            var sortedEffectives = lineNegotiatedLimits.OrderBy(c => c.EffectiveDateInitial.Date);


            var nextEffective = sortedEffectives.FirstOrDefault(c => c.EffectiveDateInitial.Date > EffectiveDateInitial.Date);

            if (nextEffective is null) return;

            DateTime dateExpected = EffectiveDateFinal.AddDays(1);

            if (nextEffective.EffectiveDateInitial != dateExpected)
            {
                throw new Exception(i18n("A vigência inicial do intervalo subsequente à data [{0}] deve ser [{1}]", $"{EffectiveDateFinal:dd/MM/yyyy}", $"{dateExpected:dd/MM/yyyy}"));
            }
        }

        /// <summary>
        /// The check throws when the count is above one, so if the list holds this record, a single
        /// other record with the same end date is enough to throw.
        /// </summary>
        public void CheckIfExistDuplicateEndEffDate(IEnumerable<ContractLineNegotiation> lineExpParams)
        {
            if (lineExpParams.Count(c => c.EffectiveDateFinal == EffectiveDateFinal) > 1)
            {
                throw new Exception(i18n("A vigência final [{0}] está duplicada e deve existir somente uma vez",
                    $"{EffectiveDateFinal:dd/MM/yyyy}"));
            }
        }

        public void CheckIfExistDuplicateInitalEffDate(IEnumerable<ContractLineNegotiation> lineExpParams)
        {
            if (lineExpParams.Count(c => c.EffectiveDateInitial == EffectiveDateInitial) > 1)
            {
                throw new Exception(i18n("A vigência inicial [{0}] está duplicada e deve existir somente uma vez",
                    $"{EffectiveDateInitial:dd/MM/yyyy}"));
            }
        }
    }
}
