/*
 * Holds one value band of an additive line for a revenue type and an effective period, with its
 * columns kept in TableAdapterFields behind typed properties. It also carries the checks that
 * AdditiveLineSaleRepRangeService runs over a line's ranges. Validate checks a single record: a
 * revenue type is given, the initial value is at least 0.01, the end value is above the initial
 * value, and both dates are present and ordered. The CheckIfExist methods take the sibling ranges
 * and throw when an initial or end value repeats, when the next band does not start 0.01 after
 * this band ends, or when the next period does not start the day after this one ends. The
 * constructor attaches no event handlers, so these checks run only when called.
 */
using System.Collections.Generic;
using System.Linq;
using Obberel.DI;

namespace ContractOne.DI.Contracts.Additivies.AdditiveLineSaleRepRanges
{
    public class AdditiveLineSaleRepRange : TableAdapter
    {
        /// <summary>
        /// Id is the only field built with the extra 11, 0, true, true arguments.
        /// </summary>
        private readonly TableAdapterField m_Id = new TableAdapterField(FieldsName.Id, FieldsDescription.Id,
            System.Data.DbType.Int32, 11, 0, true, true);

        private readonly TableAdapterField m_AdditiveLineId = new TableAdapterField(FieldsName.AdditiveLineId,
            FieldsDescription.AdditiveLineId, System.Data.DbType.Int32);

        private readonly TableAdapterField m_InitialValue = new TableAdapterField(FieldsName.InitialValue,
            FieldsDescription.InitialValue, System.Data.DbType.Decimal, 18, 6);

        private readonly TableAdapterField m_EndValue = new TableAdapterField(FieldsName.EndValue,
            FieldsDescription.EndValue, System.Data.DbType.Decimal, 18, 6);

        /// <summary>
        /// Percent is declared with 18, 2, while the two value bounds use 18, 6.
        /// </summary>
        private readonly TableAdapterField m_Percent = new TableAdapterField(FieldsName.Percent, 
            FieldsDescription.Percent, System.Data.DbType.Decimal, 18, 2);

        private readonly TableAdapterField m_RevenueTypeId = new TableAdapterField(FieldsName.RevenueTypeId,
            FieldsDescription.RevenueTypeId, System.Data.DbType.Int32);

        private readonly TableAdapterField m_EffectiveDateInitial = new TableAdapterField(FieldsName.EffectiveDateInitial, 
            FieldsDescription.EffectiveDateInitial, System.Data.DbType.DateTime);

        private readonly TableAdapterField m_EffectiveDateFinal = new TableAdapterField(FieldsName.EffectiveDateFinal,
            FieldsDescription.EffectiveDateFinal, System.Data.DbType.DateTime);

        /// <summary>
        /// Passes false where AdditiveLineNegotiation passes true, and attaches no handlers, so
        /// Validate runs only when a caller invokes it.
        /// </summary>
        public AdditiveLineSaleRepRange()
            : base(Definition.TableName, false)
        {
        }

        public AdditiveLineSaleRepRange(AdditiveLineSaleRepRange additiveLineSaleRepRange) : this()
        {
            // The service copies live ranges through this constructor and then sets RangeRef to
            // the source itself.
            CopyBy(additiveLineSaleRepRange);
        }


        /// <summary>
        /// Points from a working copy back to the persisted range it edits. A null value marks a
        /// copy for which SaveInAdditiveLine must create a new persisted range.
        /// </summary>
        public AdditiveLineSaleRepRange RangeRef { get; set; }
        public int Id
        {
            get => m_Id.GetInt32();
            set => m_Id.Value = value;
        }

        public int AdditiveLineId
        {
            get => m_AdditiveLineId.GetInt32();
            set => m_AdditiveLineId.Value = value;
        }

        public decimal InitialValue
        {
            get => m_InitialValue.GetDecimal();
            set => m_InitialValue.Value = value;
        }

        public decimal EndValue
        {
            get => m_EndValue.GetDecimal();
            set => m_EndValue.Value = value;
        }

        public decimal Percent
        {
            get => m_Percent.GetDecimal();
            set => m_Percent.Value = value;
        }

        public int RevenueTypeId
        {
            get => m_RevenueTypeId.GetInt32();
            set => m_RevenueTypeId.Value = value;
        }

        public System.DateTime EffectiveDateInitial {
            get => m_EffectiveDateInitial.GetDateTime();
            set => m_EffectiveDateInitial.Value = value;
        }

        public System.DateTime EffectiveDateFinal {
            get => m_EffectiveDateFinal.GetDateTime();
            set => m_EffectiveDateFinal.Value = value;
        }

        public void Validate()
        {
            var zeroValue = decimal.Zero;
            // RevenueTypeId is cast to decimal only for this comparison; exactly 0 fails, while
            // negative ids pass.
            if (zeroValue.Equals((decimal)this.RevenueTypeId))
                throw new System.Exception(
                    Common.Localizations.LanguageExtension.i18n("Tipo de receita não informado")
                    );

            // The value checks run before the date checks, and each one throws on its first
            // failure.
            this.CheckInicialValue(this.InitialValue);
            this.CheckFinalValue(this.InitialValue, this.EndValue);
            this.ValidEffectiveDates();
        }

        public void CheckInicialValue(decimal initialValue)
        {
            // The smallest allowed start is 0.01, so 0 and negative values fail, while 0.01 itself
            // passes.
            if (initialValue < (decimal)0.01)
                throw new System.Exception(
                    Common.Localizations.LanguageExtension.i18n("Valor inicial não pode ser menor que 0.01")
                    );
        }

        public void CheckFinalValue(decimal initialValue, decimal endValue)
        {
            // Equality is also rejected: a band from 10.00 to 10.00 throws, while 10.00 to 10.01
            // passes.
            if (endValue <= initialValue)
                throw new System.Exception(
                     Common.Localizations.LanguageExtension.i18n("Valor final não pode ser menor ou igual ao valor inicial")
                     );
        }

        public void ValidEffectiveDates()
        {
            if (System.DateTime.MinValue.Equals(this.EffectiveDateInitial))
                throw new System.Exception(
                    Common.Localizations.LanguageExtension.i18n("Vigência inicial não informada")
                );
            if (System.DateTime.MinValue.Equals(this.EffectiveDateFinal))
                throw new System.Exception(
                    Common.Localizations.LanguageExtension.i18n("Vigência final não informada")
                );
            // Equal date and time passes; the comparison includes time of day.
            if (this.EffectiveDateInitial > this.EffectiveDateFinal)
                throw new System.Exception(
                    Common.Localizations.LanguageExtension.i18n("Vigência inicial não pode ser superior à vigência final.")
                );
        }

        public void CheckIfExistDuplicateEndValue(IEnumerable<AdditiveLineSaleRepRange> rangesNotDeleteds)
        {
            // The count includes this instance when it is in the collection, so a count above one
            // means another band repeats the value. The message shows the value with two decimals,
            // although the column holds six.
            if (rangesNotDeleteds.Count(c => c.EndValue == EndValue) > 1)
                throw new System.Exception(
                    Common.Localizations.LanguageExtension.i18n("O valor final [{0}] está duplicado, deve existir somente uma vez",
                    $"{EndValue:n2}"));
        }

        public void CheckIfExistDuplicateInitalValue(IEnumerable<AdditiveLineSaleRepRange> rangesNotDeleteds)
        {
            // Same rule as the end-value check, applied to InitialValue.
            if (rangesNotDeleteds.Count(c => c.InitialValue == InitialValue) > 1)
                throw new System.Exception(
                    Common.Localizations.LanguageExtension.i18n("O valor inicial [{0}] está duplicado, deve existir somente uma vez",
                    $"{InitialValue:n2}"));
        }


        public void CheckIfExistOverlappedRange(IEnumerable<AdditiveLineSaleRepRange> rangesNotDeleteds)
        {
            // Picks the band with the smallest initial value above this one. When this band is the
            // highest, there is nothing to chain to and the method returns.
            var nextRange = rangesNotDeleteds.OrderBy(c => c.InitialValue).FirstOrDefault(c=> c.InitialValue > InitialValue);

            if (nextRange == null)
                return;

            // Example: a band ending at 100.00 requires the next band to start at 100.01. A next
            // band starting at 100.00 (an overlap) or at 100.50 (a gap) throws.
            var newInicialValue = EndValue + (decimal)0.01;
            if (nextRange.InitialValue != newInicialValue)
                throw new System.Exception(
                    Common.Localizations.LanguageExtension.i18n("O valor inicial do intervalo subsequente ao [{0}] deve ser [{1}]", 
                    $"{EndValue:n2}",
                    $"{newInicialValue:n2}"));

        }

        public void CheckIfExistOverlappedDate(IEnumerable<AdditiveLineSaleRepRange> rangesNotDeleteds)
        {
            // Compares by calendar day, so two ranges that start on the same day at different
            // times count as duplicates here.
            if (rangesNotDeleteds.Count(c => c.EffectiveDateInitial.Date == EffectiveDateInitial.Date) > 1)
                throw new System.Exception(
                    Common.Localizations.LanguageExtension.i18n("A vigência inicial [{0}] está duplicada e deve existir somente uma vez",
                    $"{EffectiveDateInitial:dd/MM/yyyy}"));

            // Orders by the full start DateTime but filters by start day, so ranges that share
            // this one's start day are skipped.
            var nextRange = rangesNotDeleteds.OrderBy(c => c.EffectiveDateInitial).
                FirstOrDefault(c => c.EffectiveDateInitial.Date > EffectiveDateInitial.Date);

            if (nextRange == null)
                return;

            // The next period must start exactly the calendar day after this one ends; a period
            // ending at 23:00 on some day accepts a next start at any time on the following day.
            var newInicialDate = EffectiveDateFinal.Date.AddDays(1);
            if (nextRange.EffectiveDateInitial.Date != newInicialDate)
                throw new System.Exception(
                    Common.Localizations.LanguageExtension.i18n("A vigência inicial do intervalo subsequente à data [{0}] deve ser [{1}]", 
                    $"{EffectiveDateFinal:dd/MM/yyyy}",
                    $"{newInicialDate:dd/MM/yyyy}"));

        }

        public struct Definition
        {
            /// <summary>
            /// Built once, when the static fields are initialized, and passed to the base
            /// constructor.
            /// </summary>
            public static readonly string TableName = Prefix.DefaultTableName("AdditiveLineSaleRepRange");
        }

        public struct FieldsName
        {
            /// <summary>
            /// nameof yields each member's own name, so each column name matches the property name.
            /// </summary>
            public static readonly string Id = nameof(Id);
            public static readonly string AdditiveLineId = nameof(AdditiveLineId);
            public static readonly string InitialValue = nameof(InitialValue);
            public static readonly string EndValue = nameof(EndValue);
            public static readonly string Percent = nameof(Percent);
            public static readonly string RevenueTypeId = nameof(RevenueTypeId);
            public static readonly string EffectiveDateInitial = nameof(EffectiveDateInitial);
            public static readonly string EffectiveDateFinal = nameof(EffectiveDateFinal);
        }

        public struct FieldsDescription
        {
            /// <summary>
            /// These are static readonly, so each label is translated once, when the struct's
            /// static fields are initialized.
            /// </summary>
            public static readonly string Id = Common.Localizations.LanguageExtension.i18n("Id");
            public static readonly string AdditiveLineId = Common.Localizations.LanguageExtension.i18n("Cód. Linha");
            public static readonly string InitialValue = Common.Localizations.LanguageExtension.i18n("A Partir do Valor");
            public static readonly string EndValue = Common.Localizations.LanguageExtension.i18n("Até o Valor");
            public static readonly string Percent = Common.Localizations.LanguageExtension.i18n("% Sobre Faturamento");
            public static readonly string RevenueTypeId = Common.Localizations.LanguageExtension.i18n("Tipo de Receita");
            public static readonly string EffectiveDateInitial = Common.Localizations.LanguageExtension.i18n("Vigência Inicial");
            public static readonly string EffectiveDateFinal = Common.Localizations.LanguageExtension.i18n("Vigência Final");

        }


    }

}
