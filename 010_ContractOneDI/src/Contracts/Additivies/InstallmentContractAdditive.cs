/*
 * Models one installment row of a contract additive as a set of typed fields, where each public
 * property reads or writes its backing TableAdapterField. FillByContractAdditiveLine builds the
 * first installment from an additive line. It copies the item and billing settings, fixes Sequence
 * at 1, derives the installment value, and then sets the due, billing and reference dates.
 * GetNextInstallment copies an installment, increments Sequence and recomputes every date from the
 * line's base dates. Each date is therefore (Sequence - 1) recurrence periods after the base, not
 * after the previous installment. The private _dateBillingBase, which both builders set, anchors
 * the billing dates but is not one of the declared columns.
 */
using ContractOne.Common;
using ContractOne.Common.Localizations;
using ContractOne.Common.Verifications;
using ContractOne.DI.Contracts.Billings;
using ContractOne.DI.Contracts.Billings.Domain;
using ContractOne.DI.Contracts.Billings.Interfaces;
using ContractOne.DI.Contracts.Billings.Services;
using Obberel.DI;
using System;
using System.Data;

namespace ContractOne.DI.Contracts.Additivies
{
    public class InstallmentContractAdditive : TableAdapter
    {
        public struct Definition
        {
            public static readonly string TableName = Prefix.DefaultTableName(nameof(InstallmentContractAdditive));
        }

        /// <summary>
        /// Column names equal the member names through nameof, so renaming a member here renames
        /// the column it maps to.
        /// </summary>
        public struct FieldsName
        {
            public static readonly string Id = nameof(Id);
            public static readonly string ItemCode = nameof(ItemCode);
            public static readonly string ItemName = nameof(ItemName);
            public static readonly string Sequence = nameof(Sequence);
            public static readonly string MeasurementId = nameof(MeasurementId);
            public static readonly string ContractId = nameof(ContractId);
            public static readonly string ContractLineId = nameof(ContractLineId);
            public static readonly string ContractAdditiveId = nameof(ContractAdditiveId);
            public static readonly string ContractAdditiveLineId = nameof(ContractAdditiveLineId);
            public static readonly string DateAdd = nameof(DateAdd);
            public static readonly string DocTotal = nameof(DocTotal);
            public static readonly string DueDate = nameof(DueDate);
            public static readonly string BillingDate = nameof(BillingDate);
            public static readonly string BillingTypeId = nameof(BillingTypeId);
            public static readonly string RecurrenceType = nameof(RecurrenceType);
            public static readonly string Comments = nameof(Comments);
            public static readonly string BaseValue = nameof(BaseValue);
            public static readonly string MinimumValueOfInstallment = nameof(MinimumValueOfInstallment);
            public static readonly string ReferenceDateInitial = nameof(ReferenceDateInitial);
            public static readonly string ReferenceDateFinal = nameof(ReferenceDateFinal);
            public static readonly string DaysForProrated = nameof(DaysForProrated);
            public static readonly string DiscPercent = nameof(DiscPercent);
        }

        /// <summary>
        /// These are localized display labels, paired with the columns by member name when the
        /// fields below are built.
        /// </summary>
        public struct FieldsDescription
        {
            public static readonly string Id = "Nº".i18n();
            public static readonly string Sequence = "Parcela".i18n();
            public static readonly string MeasurementId = "Medição".i18n();
            public static readonly string ContractId = "Contrato".i18n();
            public static readonly string ContractLineId = "Linha do Contrato".i18n();
            public static readonly string ContractAdditiveId = "Nº Aditivo".i18n();
            public static readonly string ContractAdditiveLineId = "Nº linha aditivo".i18n();
            public static readonly string ItemCode = "Nº do Item".i18n();
            public static readonly string ItemName = "Descrição".i18n();
            public static readonly string DateAdd = "Data de Adição".i18n();
            public static readonly string DocTotal = "Total da parcela".i18n();
            public static readonly string DueDate = "Vencimento".i18n();
            public static readonly string BillingDate = "Data do Faturamento".i18n();
            public static readonly string BillingTypeId = "Tipo do faturamento".i18n();
            public static readonly string RecurrenceType = "Recorrência".i18n();
            public static readonly string Comments = "Observações".i18n();
            public static readonly string BaseValue = "Valor Base".i18n();
            public static readonly string MinimumValueOfInstallment = "Valor Mínimo".i18n();
            public static readonly string ReferenceDateInitial = "Referência Inicial".i18n();
            public static readonly string ReferenceDateFinal = "Referência Final".i18n();
            public static readonly string DaysForProrated = "Dias para pro rata".i18n();
            public static readonly string DiscPercent = "% Desconto".i18n();
        }

        /// <summary>
        /// Used both as the scale of the decimal columns and for the rounding in
        /// GetInstallmentValue and CalcDocTotalOfLastInstallment, so computed values carry exactly
        /// the precision the columns declare.
        /// </summary>
        private const int SIX_DECIMAL_PLACES = 6;
        private readonly TableAdapterField m_Id = new TableAdapterField(FieldsName.Id, FieldsDescription.Id, DbType.Int32, 11, 0, true, true);
        private readonly TableAdapterField m_ContractId = new TableAdapterField(FieldsName.ContractId, FieldsDescription.ContractId, DbType.Int32);
        private readonly TableAdapterField m_ContractLineId = new TableAdapterField(FieldsName.ContractLineId, FieldsDescription.ContractLineId, DbType.Int32);
        private TableAdapterField m_ContractAdditiveId = new TableAdapterField(FieldsName.ContractAdditiveId, FieldsDescription.ContractAdditiveId, DbType.Int32);
        private TableAdapterField m_ContractAdditiveLineId = new TableAdapterField(FieldsName.ContractAdditiveLineId, FieldsDescription.ContractAdditiveLineId, DbType.Int32);
        private readonly TableAdapterField m_ItemCode = new TableAdapterField(FieldsName.ItemCode, FieldsDescription.ItemCode,40);
        private readonly TableAdapterField m_ItemName = new TableAdapterField(FieldsName.ItemName, FieldsDescription.ItemName, 200);
        private readonly TableAdapterField m_DateAdd = new TableAdapterField(FieldsName.DateAdd, FieldsDescription.DateAdd, DbType.DateTime);
        private readonly TableAdapterField m_DocTotal = new TableAdapterField(FieldsName.DocTotal, FieldsDescription.DocTotal, DbType.Decimal, 18, SIX_DECIMAL_PLACES);
        private readonly TableAdapterField m_DueDate = new TableAdapterField(FieldsName.DueDate, FieldsDescription.DueDate, DbType.Date);
        private readonly TableAdapterField m_BillingDate = new TableAdapterField(FieldsName.BillingDate, FieldsDescription.BillingDate, DbType.Date);
        private readonly TableAdapterField m_Sequence = new TableAdapterField(FieldsName.Sequence, FieldsDescription.Sequence, DbType.Int32);
        private readonly TableAdapterField m_MeasurementId = new TableAdapterField(FieldsName.MeasurementId, FieldsDescription.MeasurementId, DbType.Int32);
        private readonly TableAdapterField m_BillingTypeId = new TableAdapterField(FieldsName.BillingTypeId, FieldsDescription.BillingTypeId, DbType.Int32);
        private readonly TableAdapterField m_RecurrenceType = new TableAdapterField(FieldsName.RecurrenceType, FieldsDescription.RecurrenceType, DbType.Int32);
        private readonly TableAdapterField m_Comments = new TableAdapterField(FieldsName.Comments, FieldsDescription.Comments, 200);
        private readonly TableAdapterField m_BaseValue = new TableAdapterField(FieldsName.BaseValue, FieldsDescription.BaseValue, DbType.Decimal, 18, SIX_DECIMAL_PLACES);
        private readonly TableAdapterField m_MinimumValueOfInstallment = new TableAdapterField(FieldsName.MinimumValueOfInstallment, FieldsDescription.MinimumValueOfInstallment, DbType.Decimal, 18, SIX_DECIMAL_PLACES);
        private readonly TableAdapterField m_ReferenceDateInitial = new TableAdapterField(FieldsName.ReferenceDateInitial, FieldsDescription.ReferenceDateInitial, DbType.DateTime);
        private readonly TableAdapterField m_ReferenceDateFinal = new TableAdapterField(FieldsName.ReferenceDateFinal, FieldsDescription.ReferenceDateFinal, DbType.DateTime);
        private readonly TableAdapterField m_DaysForProrated = new TableAdapterField(FieldsName.DaysForProrated, FieldsDescription.DaysForProrated, DbType.Int32);
        private readonly TableAdapterField m_DiscPercent = new TableAdapterField(FieldsName.DiscPercent, FieldsDescription.DiscPercent, DbType.Decimal, 18, SIX_DECIMAL_PLACES);
        /// <summary>
        /// Anchor for billing-date offsets; it holds DateTime.MinValue until
        /// FillByContractAdditiveLine or GetNextInstallment sets it from the line's DateBillingBase
        /// when valid, otherwise from the line's DueDate.
        /// </summary>
        private DateTime _dateBillingBase = DateTime.MinValue;

        public InstallmentContractAdditive() : base(Definition.TableName, isUserTable: true)
        {
        }

        /// <summary>
        /// Copy constructor used by GetNextInstallment: it starts from the table setup of the
        /// parameterless constructor and then takes the source's values through CopyBy.
        /// </summary>
        public InstallmentContractAdditive(InstallmentContractAdditive installment) : this()
        {
            CopyBy(installment);
        }

        public int Id
        {
            get => m_Id.GetInt32();
            set => m_Id.Value = value;
        }

        public int ContractId
        {
            get => m_ContractId.GetInt32();
            set => m_ContractId.Value = value;
        }

        public int ContractLineId
        {
            get => m_ContractLineId.GetInt32();
            set => m_ContractLineId.Value = value;
        }

        public int ContractAdditiveId
        {
            get => m_ContractAdditiveId.GetInt32();
            set => m_ContractAdditiveId.Value = value;
        }

        public int ContractAdditiveLineId
        {
            get => m_ContractAdditiveLineId.GetInt32();
            set => m_ContractAdditiveLineId.Value = value;
        }

        public string ItemCode
        {
            get => m_ItemCode.GetString();
            set => m_ItemCode.Value = value;
        }

        public string ItemName
        {
            get => m_ItemName.GetString();
            set => m_ItemName.Value = value;
        }

        public DateTime DateAdd
        {
            get => m_DateAdd.GetDateTime();
            set => m_DateAdd.Value = value;
        }

        public decimal DocTotal
        {
            get => m_DocTotal.GetDecimal();
            set => m_DocTotal.Value = value;
        }

        public DateTime DueDate
        {
            get => m_DueDate.GetDateTime();
            set => m_DueDate.Value = value;
        }

        public DateTime BillingDate
        {
            get => m_BillingDate.GetDateTime();
            set => m_BillingDate.Value = value;
        }

        public int Sequence
        {
            get => m_Sequence.GetInt32();
            set => m_Sequence.Value = value;
        }

        public int MeasurementId
        {
            get => m_MeasurementId.GetInt32();
            set => m_MeasurementId.Value = value;
        }

        public int BillingTypeId
        {
            get => m_BillingTypeId.GetInt32();
            set => m_BillingTypeId.Value = value;
        }

        /// <summary>
        /// Typed view over the same m_BillingTypeId field as BillingTypeId, so writing through
        /// either property changes both.
        /// </summary>
        public BillingTypeEnum BillingTypeEnum
        {
            // The cast does not check that the stored number is a defined member; an unlisted
            // value falls into the default branches of the date switches below.
            get => (BillingTypeEnum)m_BillingTypeId.GetInt32();
            set => m_BillingTypeId.Value = (int)value;
        }

        public int RecurrenceType
        {
            get => m_RecurrenceType.GetInt32();
            set => m_RecurrenceType.Value = value;
        }

        /// <summary>
        /// Typed view over the same m_RecurrenceType field as RecurrenceType, so writing through
        /// either property changes both.
        /// </summary>
        public RecurrenceTypeEnum RecurrenceTypeEnum
        {
            get => (RecurrenceTypeEnum)m_RecurrenceType.GetInt32();
            set => m_RecurrenceType.Value = (int)value;
        }

        public string Comments
        {
            get => m_Comments.GetString();
            set => m_Comments.Value = value;
        }

        public decimal BaseValue
        {
            get => m_BaseValue.GetDecimal();
            set => m_BaseValue.Value = value;
        }

        public decimal MinimumValueOfInstallment
        {
            get => m_MinimumValueOfInstallment.GetDecimal();
            set => m_MinimumValueOfInstallment.Value = value;
        }

        public DateTime ReferenceDateInitial
        {
            get => m_ReferenceDateInitial.GetDateTime();
            set => m_ReferenceDateInitial.Value = value;
        }

        public DateTime ReferenceDateFinal
        {
            get => m_ReferenceDateFinal.GetDateTime();
            set => m_ReferenceDateFinal.Value = value;
        }

        public int DaysForProrated
        {
            get => m_DaysForProrated.GetInt32();
            set => m_DaysForProrated.Value = value;
        }

        public decimal DiscPercent
        {
            get => m_DiscPercent.GetDecimal();
            set => m_DiscPercent.Value = value;
        }

        /// <summary>
        /// Order matters here. The recurrence type and Sequence = 1 must be set before
        /// GetInstallmentValue and the date refresh, because both read them. DueDate and
        /// _dateBillingBase must be set before RefresInstallmentDate, because it offsets from them.
        /// </summary>
        internal void FillByContractAdditiveLine(ContractAdditiveLine contractAdditiveLine)
        {
            ItemCode = contractAdditiveLine.ItemCode;
            ItemName = contractAdditiveLine.ItemName;
            BillingTypeEnum = contractAdditiveLine.BillingTypeEnum;
            RecurrenceTypeEnum = contractAdditiveLine.RecurrenceTypeEnum;
            DueDate = contractAdditiveLine.DueDate;
            _dateBillingBase = contractAdditiveLine.DateBillingBase.IsValidDate() ? contractAdditiveLine.DateBillingBase : contractAdditiveLine.DueDate;
            // This is only a default: RefresInstallmentDate replaces it with _dateBillingBase for
            // every listed recurrence except None, so only None and unlisted values keep
            // BillingDate equal to DueDate.
            BillingDate = DueDate;
            Sequence = 1;
            DocTotal = GetInstallmentValue(contractAdditiveLine);
            MinimumValueOfInstallment = DocTotal;
            // With Sequence 1 every offset is zero, so DueDate only loses its time of day and
            // BillingDate becomes _dateBillingBase.
            RefresInstallmentDate();
            RefreshInstallmentDateTerms(contractAdditiveLine.ReferenceDate);
        }

        /// <summary>
        /// The checks run in order. Billing by recurrence or by measured installment takes the full
        /// LineTotal. Otherwise an additive by participation takes AdditiveNewTotalBalance.
        /// Otherwise a multi-period recurrence with InstallmentsTotal &gt; 0 splits
        /// LineTotalBalance. Everything else, including zero installments or a single-recurrence
        /// type, returns the whole LineTotalBalance.
        /// </summary>
        public decimal GetInstallmentValue(ContractAdditiveLine line)
        {
            if (IsBillingByLineValue()) 
                return line.LineTotal;
            else if (line.AdditiveByParticipation)
                return line.AdditiveNewTotalBalance;
            else if (!IsUniqueRecurrence() && line.InstallmentsTotal > 0)
            {
                // For example, a balance of 100 over 3 installments gives 33.333333 each; the
                // InstallmentsTotal > 0 guard keeps this division from dividing by zero.
                decimal truncateValue = decimal.Round(line.LineTotalBalance / line.InstallmentsTotal, SIX_DECIMAL_PLACES);
                // Only the installment whose Sequence equals InstallmentsTotal absorbs the
                // rounding remainder: for Sequence 3, 100 - 33.333333 * 2 = 33.333334, so the
                // three installments sum to exactly 100.
                if (Sequence.Equals(line.InstallmentsTotal))
                    return CalcDocTotalOfLastInstallment(line, truncateValue);
                else
                    return truncateValue;
            }
            return line.LineTotalBalance;
        }

        /// <summary>
        /// Recomputes this installment as the last one, treating its current DocTotal as the share
        /// paid by each earlier installment; the minimum value follows the new total.
        /// </summary>
        public void SetDocTotalOfLastInstallment(ContractAdditiveLine line)
        {
            DocTotal = CalcDocTotalOfLastInstallment(line, DocTotal);
            MinimumValueOfInstallment = DocTotal;
        }

        /// <summary>
        /// Returns what is left after Sequence - 1 equal earlier shares. With Sequence 1 it is the
        /// whole rounded balance, and if the earlier shares exceed the balance the result is
        /// negative.
        /// </summary>
        private decimal CalcDocTotalOfLastInstallment(ContractAdditiveLine line, decimal docTotal)
            => decimal.Round(line.LineTotalBalance, SIX_DECIMAL_PLACES) - (docTotal * (Sequence - 1));

        /// <summary>
        /// DueDate and _dateBillingBase are reset to the line's base dates before the refresh, so
        /// offsets count from the base rather than stacking on the previous installment. For a
        /// Monthly line due January 31, Sequence 2 gives February 28 (or 29) and Sequence 3 gives
        /// March 31, not March 28. DocTotal and the other values carry over unchanged from this
        /// installment.
        /// </summary>
        internal InstallmentContractAdditive GetNextInstallment(ContractAdditiveLine contractAdditiveLine)
        {
            InstallmentContractAdditive adjacentInstallment = new InstallmentContractAdditive(this);
            adjacentInstallment.DueDate = contractAdditiveLine.DueDate;
            adjacentInstallment._dateBillingBase = contractAdditiveLine.DateBillingBase.IsValidDate() ? contractAdditiveLine.DateBillingBase : contractAdditiveLine.DueDate;
            // Must come before the refresh calls, which read Sequence for the offset.
            adjacentInstallment.SetNextInstallmentSequence();
            adjacentInstallment.RefresInstallmentDate();
            adjacentInstallment.RefreshInstallmentDateTerms(contractAdditiveLine.ReferenceDate);
            return adjacentInstallment;
        }

        private void SetNextInstallmentSequence()
        {
            Sequence += 1;
        }

        /// <summary>
        /// Sets a one-month reference window shifted by the installment's recurrence offset:
        /// Monthly, Sequence 2, term January 10 gives initial February 10 and final March 10. An
        /// invalid term leaves both reference dates as they were.
        /// </summary>
        public void RefreshInstallmentDateTerms(DateTime dateTerm)
        {            
            if (!dateTerm.IsValidDate()) return;
            ReferenceDateInitial = GetNextInstallmentDate(dateTerm, Sequence);
            ReferenceDateFinal = GetNextInstallmentDate(dateTerm.AddMonths(1), Sequence);
        }

        private void RefresInstallmentDate()
        {
            // .Date drops any time of day from both computed dates.
            DueDate = GetNextInstallmentDueDate().Date;
            BillingDate = GetNextInstallmentDateBilling().Date;
        }

        /// <summary>
        /// Shifts the current DueDate by (Sequence - 1) periods: 1 month for NoRecurrence and
        /// Monthly, 2 for Bimonthly, 3 for Trimester, 6 for Semester, 1 year for Yearly. None and
        /// unlisted values return DueDate unchanged. Both callers reset DueDate to the base first;
        /// without that, a second call on the same installment would add the offset again.
        /// </summary>
        private DateTime GetNextInstallmentDueDate()
        {
            DateTime nextDueDate = DueDate;
            var dueDate = DueDate;

            switch (RecurrenceTypeEnum)
            {
                case RecurrenceTypeEnum.None:
                    return nextDueDate;
                case RecurrenceTypeEnum.NoRecurrence:
                    nextDueDate = dueDate.AddMonths(Sequence - 1);
                    break;
                case RecurrenceTypeEnum.Monthly:
                    nextDueDate = dueDate.AddMonths((Sequence - 1));
                    break;
                case RecurrenceTypeEnum.Yearly:
                    nextDueDate = dueDate.AddYears((Sequence - 1));
                    break;
                case RecurrenceTypeEnum.Bimonthly:
                    nextDueDate = dueDate.AddMonths((Sequence - 1) * 2);
                    break;
                case RecurrenceTypeEnum.Trimester:
                    nextDueDate = dueDate.AddMonths((Sequence - 1) * 3);
                    break;
                case RecurrenceTypeEnum.Semester:
                    nextDueDate = dueDate.AddMonths((Sequence - 1) * 6);
                    break;
                default:
                    break;
            }
            return nextDueDate;
        }

        /// <summary>
        /// Uses the same periods as GetNextInstallmentDueDate but offsets from _dateBillingBase
        /// instead of the current BillingDate, so repeated calls give the same date; None and
        /// unlisted values keep BillingDate.
        /// </summary>
        private DateTime GetNextInstallmentDateBilling()
        {
            DateTime nextDateBilling = BillingDate;

            switch (RecurrenceTypeEnum)
            {
                case RecurrenceTypeEnum.None:
                    return nextDateBilling;
                case RecurrenceTypeEnum.NoRecurrence:
                    nextDateBilling = _dateBillingBase.AddMonths(Sequence - 1);
                    break;
                case RecurrenceTypeEnum.Monthly:
                    nextDateBilling = _dateBillingBase.AddMonths((Sequence - 1));
                    break;
                case RecurrenceTypeEnum.Yearly:
                    nextDateBilling = _dateBillingBase.AddYears((Sequence - 1));
                    break;
                case RecurrenceTypeEnum.Bimonthly:
                    nextDateBilling = _dateBillingBase.AddMonths((Sequence - 1) * 2);
                    break;
                case RecurrenceTypeEnum.Trimester:
                    nextDateBilling = _dateBillingBase.AddMonths((Sequence - 1) * 3);
                    break;
                case RecurrenceTypeEnum.Semester:
                    nextDateBilling = _dateBillingBase.AddMonths((Sequence - 1) * 6);
                    break;
                default:
                    break;
            }
            return nextDateBilling;
        }

        /// <summary>
        /// Applies the same period table to any base date and sequence without touching state; None
        /// and unlisted values return baseDate.
        /// </summary>
        private DateTime GetNextInstallmentDate(DateTime baseDate, int sequence)
        {
            switch (RecurrenceTypeEnum)
            {
                case RecurrenceTypeEnum.None:
                    return baseDate;
                case RecurrenceTypeEnum.NoRecurrence:
                    return baseDate.AddMonths(sequence - 1);
                case RecurrenceTypeEnum.Monthly:
                    return baseDate.AddMonths((sequence - 1));
                case RecurrenceTypeEnum.Yearly:
                    return baseDate.AddYears((sequence - 1));
                case RecurrenceTypeEnum.Bimonthly:
                    return baseDate.AddMonths((sequence - 1) * 2);
                case RecurrenceTypeEnum.Trimester:
                    return baseDate.AddMonths((sequence - 1) * 3);
                case RecurrenceTypeEnum.Semester:
                    return baseDate.AddMonths((sequence - 1) * 6);
                default:
                    return baseDate;
            }
        }

        /// <summary>
        /// True for the recurrence types that make GetInstallmentValue return the whole balance as
        /// one installment's value.
        /// </summary>
        private bool IsUniqueRecurrence()
        {
            return this.RecurrenceTypeEnum is RecurrenceTypeEnum.NoRecurrence or RecurrenceTypeEnum.None;
        }

        /// <summary>
        /// Replaces DocTotal with the prorated total and records the day count;
        /// MinimumValueOfInstallment keeps its earlier value.
        /// </summary>
        public void SetProratedValues(InstallmentProrated prorated)
        {
            DocTotal = prorated.DocTotal;
            DaysForProrated = prorated.DaysForProrated;
        }

        /// <summary>
        /// Only a negative percent is rejected; zero and any positive value pass.
        /// </summary>
        public void AssertmDiscPercent()
        {            
            if (this.DiscPercent < 0) throw new Exception("Percentual de desconto inválido.".i18n());
        }

        /// <summary>
        /// The billing date is derived from DueDate, so DueDate should be set first; a new
        /// InstallmentService is created on each call.
        /// </summary>
        public void SetDateBillingByBillingMonth(BillingMonthEnum billMonthEnum, int dayOfMonth)
        {
            IInstallmentService installmentService = new InstallmentService();
            BillingDate = installmentService.GetDateByBillingMonth(this.DueDate, billMonthEnum, dayOfMonth);
        }

        public bool BillingInstallment()
        {
            return this.BillingTypeEnum == BillingTypeEnum.Installment;
        }

        /// <summary>
        /// Either billing type makes GetInstallmentValue charge the line's full LineTotal per
        /// installment, ahead of every other rule.
        /// </summary>
        public bool IsBillingByLineValue()
        {            
            return IsBillingByRecurrence() || IsBillingByMeasuredInstallment();
        }

        public bool IsBillingByRecurrence()
        {
            return BillingTypeEnum.Recurrence.Equals(this.BillingTypeEnum);
        }

        public bool IsBillingByMeasuredInstallment()
        {
            return BillingTypeEnum.MeasuredInstallment.Equals(this.BillingTypeEnum);
        }

        /// <summary>
        /// Moves DueDate to baseDay of its own month, clamped to the month length: baseDay 31 in
        /// April gives April 30. A baseDay of zero or less makes the DateTime constructor throw.
        /// The time of day is dropped, and SetModifyState is called after the change.
        /// </summary>
        public void SetDueDateDay(int baseDay)
        {
            int maxDays = DateTime.DaysInMonth(DueDate.Year, DueDate.Month);
            int day = baseDay > maxDays ? maxDays : baseDay;
            DueDate = new DateTime(DueDate.Year, DueDate.Month, day);
            SetModifyState();
        }

        /// <summary>
        /// Same clamping for BillingDate: baseDay 30 in February of a non-leap year gives February
        /// 28.
        /// </summary>
        public void SetBillingDateDay(int baseDay)
        {
            int maxDays = DateTime.DaysInMonth(BillingDate.Year, BillingDate.Month);
            int day = baseDay > maxDays ? maxDays : baseDay;
            BillingDate = new DateTime(BillingDate.Year, BillingDate.Month, day);
            SetModifyState();
        }

    }
}
