/*
 * Represents one sales-rep commission band on a contract line: a value interval from InitialValue
 * to EndValue, the percent applied, a revenue type and an effective period, each column held in a
 * TableAdapterField behind a typed property. Validate checks a single band. The CheckIfExist
 * methods check it against sibling bands passed in by the caller; the range service groups those
 * siblings by period and revenue type before calling. FillByBy loads a band from an additive range
 * and validates it at once. No validation is attached to add or update events here, so callers
 * must invoke it themselves.
 */
#region usings
using System;
using System.Linq;
using System.Data;
using System.Collections;
using System.Collections.Generic;
using Obberel.DI;
using ContractOne.Common;
using ContractOne.DI.Factory;
using ContractOne.Common.Localizations;
using ContractOne.Common.Verifications;
using ContractOne.DI.Extentions;
using ContractOne.DI.Contracts.Additivies.AdditiveLineSaleRepRanges;
#endregion

namespace ContractOne.DI.Contracts.ContractLineSaleRepRanges
{
    public class ContractLineSaleRepRange : TableAdapter
    {
        public ContractLineSaleRepRange()
            : base(ContractLineSaleRepRange.Definition.TableName, true)
        {
        }

        /// <summary>
        /// Runs the base setup through the parameterless constructor, then applies CopyBy with the
        /// source band. The range service uses this to make working copies.
        /// </summary>
        public ContractLineSaleRepRange(ContractLineSaleRepRange contractLineQtdRange)
            : this()
        {
            this.CopyBy(contractLineQtdRange);
        }

        public struct Definition
        {
            public static readonly string TableName = Prefix.DefaultTableName("ContractLineSaleRepRange");
        }

        public struct FieldsName
        {
            public static readonly string Id = "Id";
            public static readonly string ContractLineId = "ContractLineId";
            public static readonly string InitialValue = "InitialValue";
            public static readonly string EndValue = "EndValue";
            public static readonly string Percent = "Percent";
            public static readonly string RevenueTypeId = "RevenueTypeId";
            public static readonly string EffectiveDateInitial = "EffectiveDateInitial";
            public static readonly string EffectiveDateFinal = "EffectiveDateFinal";
        }

        public struct FieldsDescription
        {
            public static readonly string Id = "Id".i18n();
            public static readonly string ContractLineId = "Cód. Linha".i18n();
            public static readonly string InitialValue = "A Partir do Valor".i18n();
            public static readonly string EndValue = "Até o Valor".i18n();
            public static readonly string Percent = "% Sobre Faturamento".i18n();
            public static readonly string RevenueTypeId = "Tipo de Receita".i18n();
            public static readonly string EffectiveDateInitial = "Vigência Inicial".i18n();
            public static readonly string EffectiveDateFinal = "Vigência Final".i18n();
        }

        /// <summary>
        /// Links a working copy to the stored band it was made from. Null marks a band with no
        /// stored counterpart yet, which the service treats as an insert.
        /// </summary>
        public ContractLineSaleRepRange RangeRef { get; set; }

        private readonly TableAdapterField m_Id = new TableAdapterField(FieldsName.Id, FieldsDescription.Id, DbType.Int32, 11, 0, true, true);
        public int Id
        {
            get { return this.m_Id.GetInt32(); }
            set { this.m_Id.Value = value; }
        }

        private readonly TableAdapterField m_ContractLineId = new TableAdapterField(FieldsName.ContractLineId, FieldsDescription.ContractLineId, DbType.Int32);
        public int ContractLineId
        {
            get { return this.m_ContractLineId.GetInt32(); }
            set { this.m_ContractLineId.Value = value; }
        }

        private readonly TableAdapterField m_InitialValue = new TableAdapterField(FieldsName.InitialValue, FieldsDescription.InitialValue, DbType.Decimal, 18, 6);
        public decimal InitialValue
        {
            get { return this.m_InitialValue.GetDecimal(); }
            set { this.m_InitialValue.Value = value; }
        }
        

        private readonly TableAdapterField m_EndValue = new TableAdapterField(FieldsName.EndValue, FieldsDescription.EndValue, DbType.Decimal, 18, 6);
        public decimal EndValue
        {
            get { return this.m_EndValue.GetDecimal(); }
            set { this.m_EndValue.Value = value; }
        }

        private readonly TableAdapterField m_Percent = new TableAdapterField(FieldsName.Percent, FieldsDescription.Percent, DbType.Decimal, 18, 2);
        public decimal Percent
        {
            get { return this.m_Percent.GetDecimal(); }
            set { this.m_Percent.Value = value; }
        }

        private readonly TableAdapterField m_RevenueTypeId = new TableAdapterField(FieldsName.RevenueTypeId, FieldsDescription.RevenueTypeId, DbType.Int32);
        public int RevenueTypeId
        {
            get { return m_RevenueTypeId.GetInt32(); }
            set { m_RevenueTypeId.Value = value; }
        }

        private readonly TableAdapterField m_EffectiveDateInitial = new TableAdapterField(FieldsName.EffectiveDateInitial, FieldsDescription.EffectiveDateInitial, DbType.DateTime);
        public DateTime EffectiveDateInitial
        {
            get { return m_EffectiveDateInitial.GetDateTime(); }
            set { m_EffectiveDateInitial.Value = value; }
        }

        private readonly TableAdapterField m_EffectiveDateFinal = new TableAdapterField(FieldsName.EffectiveDateFinal, FieldsDescription.EffectiveDateFinal, DbType.DateTime);
        public DateTime EffectiveDateFinal
        {
            get { return m_EffectiveDateFinal.GetDateTime(); }
            set { m_EffectiveDateFinal.Value = value; }
        }
       

        /// <summary>
        /// Checks run in order and the first failure throws: revenue type present, InitialValue at
        /// least 0.01, EndValue above InitialValue, then the effective dates.
        /// </summary>
        public void Validate()
        {
            var zeroRevenueTypeId = decimal.Zero;
            // A RevenueTypeId of 0 is treated as not chosen; the int converts to decimal for the
            // comparison.
            if (zeroRevenueTypeId.Equals(RevenueTypeId))
                throw new Exception("Tipo de receita não informado".i18n());

            CheckInicialValue(InitialValue);

            CheckFinalValue(InitialValue, EndValue);

            ValidEffectiveDates();
        }

        public void CheckInicialValue(decimal initialValue) 
        {
            // decimal(1, 0, 0, false, 2) is 1 scaled by two decimal places, which is 0.01. A value
            // of 0.005 or 0 is rejected, while 0.01 passes.
            var minInitialValue = new decimal(1, 0, 0, false, 2); 
            if (initialValue < minInitialValue)
                throw new Exception("Valor inicial não pode ser menor que 0.01".i18n());
        }

        public void CheckFinalValue(decimal initialValue, decimal endValue)
        {
            // EndValue must be strictly greater: InitialValue 10.00 with EndValue 10.00 fails, as
            // does any lower EndValue.
            if (endValue <= initialValue)
                throw new Exception("Valor final não pode ser menor ou igual ao valor inicial".i18n());
        }

        /// <summary>
        /// MinValue means a date was not filled in, and equal start and end dates are allowed, so a
        /// one-day period passes.
        /// </summary>
        public void ValidEffectiveDates()
        {
            if (DateTime.MinValue.Equals(this.EffectiveDateInitial))
                throw new Exception("Vigência inicial não informada".i18n());

            if (DateTime.MinValue.Equals(this.EffectiveDateFinal))
                throw new Exception("Vigência final não informada".i18n());

            if (this.EffectiveDateInitial > this.EffectiveDateFinal)
                throw new Exception("Vigência inicial não pode ser superior à vigência final.".i18n());
        }

        /// <summary>
        /// Uses exact decimal equality. The list normally holds this band too, so more than one
        /// match means another band has the same EndValue.
        /// </summary>
        public void CheckIfExistDuplicateEndValue(IEnumerable<ContractLineSaleRepRange> rangesNotDeleteds)
        {
            if (rangesNotDeleteds.Count(c => (c.EndValue == this.EndValue)) > 1)
                throw new Exception("O valor final [{0}] está duplicado, deve existir somente uma vez".i18n($"{EndValue:n2}"));
        }

        public void CheckIfExistDuplicateInitalValue(IEnumerable<ContractLineSaleRepRange> rangesNotDeleteds)
        {
            if (rangesNotDeleteds.Count(c => (c.InitialValue == this.InitialValue)) > 1)
                throw new Exception("O valor inicial [{0}] está duplicado, deve existir somente uma vez".i18n($"{InitialValue:n2}"));
        }

        /// <summary>
        /// Looks only at the band with the smallest InitialValue above this one and requires it to
        /// start exactly 0.01 after this band's EndValue. For example, EndValue 100.00 requires the
        /// next band to start at 100.01, so a next start of 100.00 or 100.50 throws. Bands with the
        /// same InitialValue are not considered, and when none is higher this is the top band and
        /// the check returns.
        /// </summary>
        public void CheckIfExistOverlappedRange(IEnumerable<ContractLineSaleRepRange> rangesNotDeleteds)
        {
            ContractLineSaleRepRange greaterRange = rangesNotDeleteds.OrderBy(c => c.InitialValue)
                                                                     .FirstOrDefault(c => c.InitialValue > this.InitialValue);
            if (greaterRange == null) return;

            decimal initialValueOfNextRange = this.EndValue + new decimal(1, 0, 0, false, 2);
            if (greaterRange.InitialValue != initialValueOfNextRange)
                throw new Exception("O valor inicial do intervalo subsequente ao [{0}] deve ser [{1}]".i18n($"{this.EndValue:n2}", $"{initialValueOfNextRange:n2}"));
        }

        /// <summary>
        /// Date periods must chain day by day: the next later period must start on
        /// EffectiveDateFinal + 1 day, compared by calendar day.
        /// </summary>
        public void CheckIfExistOverlappedDate(IEnumerable<ContractLineSaleRepRange> rangesNotDeleteds)
        {
            // Start days are compared by .Date, so two periods starting on the same day at
            // different times count as duplicates. One match is allowed because it is this band
            // itself.
            if (rangesNotDeleteds.Count(c => c.EffectiveDateInitial.Date == this.EffectiveDateInitial.Date) > 1)
                throw new Exception("A vigência inicial [{0}] está duplicada e deve existir somente uma vez".i18n($"{EffectiveDateInitial:dd/MM/yyyy}"));

            // Sorting uses the full DateTime, while the filter and the comparison use only the
            // day.
            var greaterRange = rangesNotDeleteds.OrderBy(c => c.EffectiveDateInitial)
                                                      .FirstOrDefault(c => c.EffectiveDateInitial.Date > this.EffectiveDateInitial.Date);
            if (greaterRange == null) return;

            var initialValueOfNextRange = this.EffectiveDateFinal.Date.AddDays(1);
            if (greaterRange.EffectiveDateInitial.Date != initialValueOfNextRange)
                throw new Exception("A vigência inicial do intervalo subsequente à data [{0}] deve ser [{1}]".i18n($"{EffectiveDateFinal:dd/MM/yyyy}", $"{initialValueOfNextRange:dd/MM/yyyy}"));
        }

        /// <summary>
        /// Copies the value bounds, percent and revenue type from the additive band and truncates
        /// its dates to the day, then calls Validate. The fields are already assigned if Validate
        /// throws. Id and ContractLineId are left as they were.
        /// </summary>
        public void FillByBy(AdditiveLineSaleRepRange additiveRange)
        {
            this.InitialValue = additiveRange.InitialValue;
            this.EndValue = additiveRange.EndValue;
            this.Percent = additiveRange.Percent;
            this.RevenueTypeId = additiveRange.RevenueTypeId;
            this.EffectiveDateInitial = additiveRange.EffectiveDateInitial.Date;
            this.EffectiveDateFinal = additiveRange.EffectiveDateFinal.Date;
            Validate();
        }
    }
}
