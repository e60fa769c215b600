/*
 * Represents one line of a contract additive: stored integer codes with enum views over them,
 * checks of the line against its contract, and recalculation of totals, tax bases, balances and
 * installments. Validate runs eight private checks and merges their messages into one Exceptions
 * result instead of throwing. ContractLinePropertyChanged runs the recalculations in a fixed
 * order, from LineTotal through balances to the initial balance pair, and ends by rebuilding
 * installmentList through RefreshInstallments. That rebuild either steps due dates up to
 * BirthdayDate or counts sequences up to InstallmentsTotal, depending on the billing type.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ContractOne.Domain.Enums;
using ContractOne.Domain.Extensions;
using ContractOne.Common.Verifications;
using ContractOne.Domain.Sbo.UserDataDefinitions;
using ContractOne.Domain.Contracts.ContractLines.Apportionments;
using ContractOne.Domain.Contracts.ContractLines.ContractLineTrees;
using ContractOne.Domain.Services.Measurements;
using ContractOne.Domain.Contracts.ContractLines;
using ContractOne.Domain.Contracts.ContractLines.Installments;
using ContractOne.Domain.Exeptions;
using ContractOne.Domain.Helper;
using ContractOne.Domain.Services;

namespace ContractOne.Domain.Contracts.ContractAdditives
{
    using Exceptions = ContractOne.Domain.Exeptions.Exceptions;
    /// <summary>
    /// Mutable data holder with behavior. Most rules read the integer code fields, such as
    /// BillingType, RecurrenceType and MeasurementById, directly or through the enum-typed
    /// properties that cast them.
    /// </summary>
    public class ContractAdditiveLine
	{
        public List<UserFieldD> UserFields;
        /// <summary>
        /// Working list that RefreshInstallments, UpdateInstallmentsValue and ContainsInstallments
        /// operate on. The methods shown never read or fill the Installments property.
        /// </summary>
        public List<Installment> installmentList = new List<Installment>();

        /// <summary>
        /// Creates every collection that the validation and installment code reads, so
        /// Apportionments.Any() and the user-field lists work on a fresh line. ApportionmentList,
        /// LineList, LineItemList, WeightDefList, SaleRepRangeList and NegotiationList are left
        /// null until assigned.
        /// </summary>
        public ContractAdditiveLine()
		{
            Apportionments = new List<ContractAdditiveApportionment>();
            LineItems = new List<ContractAdditiveLineItem>();
            SaleRepRanges = new List<AdditiveLineSaleRepRange>();
            Negotiations = new List<AdditiveLineNegotiation>();
            Installments = new List<InstallmentContractAdditive>();
            UserFields = new List<UserFieldD>();
            UserFieldColumns = new Dictionary<string, object>();
        }

        public ContractLine ContractLineTemp { get; set; }
		public int Id { get; set; }
        public int ContractAdditiveId { get; set; }
        public int ContractAdditiveFatherId { get; set; }
        public int ContractLineId { get; set; }
		public int ContractId { get; set; }
		public string ItemCode { get; set; }
		public string ItemName { get; set; }
		public string MeasureUnitId { get; set; }
		public decimal Quantity { get; set; }
		public decimal PriceUnit { get; set; }
		public decimal LineTotal { get; set; }
		public decimal QuantityBalance { get; set; }
		public decimal LineTotalBalance { get; set; }
		public int SlpCode { get; set; }
		public decimal TaxRate { get; set; }
		public string OcrCode { get; set; }
		public string OcrCode2 { get; set; }
		public string OcrCode3 { get; set; }
		public string OcrCode4 { get; set; }
		public string OcrCode5 { get; set; }
		public int MeasurementById { get; set; }
		public int BillingType { get; set; }
		public int RecurrenceType { get; set; }
		public int InstallmentsTotal { get; set; }
		public int UsageId { get; set; }
		public string ApportionmentEffectiveId { get; set; }
		public DateTime? DueDate { get; set; }
        public DateTime? BirthdayDate { get; set; }
		public decimal AdditivePercent { get; set; }
		public decimal AdditiveQuantity { get; set; }
		public decimal AdditivePriceUnit { get; set; }
		public decimal AdditiveLineTotal { get; set; }
		public decimal AdditiveNewQuantityBalance { get; set; }
		public decimal AdditiveNewTotalBalance { get; set; }
        public int TypeId { get; set; }
		public int SourceId { get; set; }
		public string WhsCode { get; set; }
		public decimal QuantityHired { get; set; }
        public string Segment { get; set; }
		public int FinancialIndexId { get; set; }
		public int Readjustment { get; set; }
		public decimal SuggestedPercentage { get; set; }
		public decimal SuggestedReadJustment { get; set; }
		public decimal PercentageApplied { get; set; }
		public decimal ReadJustmentApplied { get; set; }
		public decimal ReadJustmentValue { get; set; }
		public int QuotationLineNum { get; set; }
		public string PrjCode { get; set; }
		public decimal MinimumValue { get; set; }
		public int MinimumValueTypeId { get; set; }
		public int AdditiveByParticipation { get; set; }
		public int AdditiveLineRefId { get; set; }
		public DateTime? DateBillingBase { get; set; }
		public decimal ParticipationPercent { get; set; }
		public int ByParticipation { get; set; }
		public int LineProcessType { get; set; }
		public int ReadjustmentValueType { get; set; }
		public int UseListItems { get; set; }
		public int CalculationTypeId { get; set; }
		public int Guaranteed { get; set; }
		public int GuaranteedSeq { get; set; }
		public int Prorated { get; set; }
		public decimal ProratedBaseValue { get; set; }
		public int SaleRepRangeType { get; set; }
		public int SaleReportValueSource { get; set; }
		public decimal SaleReportValueBase { get; set; }
		public int ChargeNegativeBalance { get; set; }
		public int ProductPriceSource { get; set; }
		public int GuaranteedMinimumType { get; set; }
		public string Notes { get; set; }
        public DateTime? ReferenceDate { get; set; }
        public List<ContractAdditiveApportionment> Apportionments { get; set; }
        public List<InstallmentContractAdditive> Installments { get; set; }
        public List<ContractAdditiveLineItem> LineItems { get; set; }
        public List<AdditiveLineSaleRepRange> SaleRepRanges { get; set; }
        public List<AdditiveLineNegotiation> Negotiations { get; set; }
        public DateTime? DueDateBase { get; set; }
		public decimal InicialBalanceQuantity { get; set; }
		public decimal TaxBase { get; set; }
		public decimal TaxCalcBase { get; set; }
		public decimal Guarantee { get; set; }
		public List<Apportionment> ApportionmentList { get; set; }
        public List<ContractLineTree> LineList { get; set; }
        public List<ContractLineItem> LineItemList { get; set; }
		public List<ContractLineWeightDef> WeightDefList { get; set; }
        public List<ContractLineSaleRepRange> SaleRepRangeList { get; set; }
        public List<ContractLineNegotiation> NegotiationList { get; set; }
		public bool QuantityOfInstallmentsHasChanged { get; set; }
		public int DisagreedStatusId { get; set; }
		public decimal GrossUpPercent { get; set; }
		public decimal InicialBalance { get; set; }
		public bool CalcDaysProratedFromLastInst { get; set; }

        /// <summary>
        /// Casts the stored integer without a range check, so an undefined code round-trips
        /// unchanged. The setter is internal, which keeps changes to the disagreement status inside
        /// this assembly.
        /// </summary>
        public DisagreementContractTypeEnum DisagreedStatusEnum
        {
            get { return (DisagreementContractTypeEnum)DisagreedStatusId; }
            internal set { DisagreedStatusId = value.To<int>(); }
        }

        public Dictionary<string, object> UserFieldColumns { get; set; }

        /// <summary>
        /// This and the enum properties that follow are views over the integer fields above.
        /// Setting one writes the integer, and reading casts it back with no validation.
        /// </summary>
        public LineProcessTypeEnum LineProcessTypeEnum
        {
            get { return (LineProcessTypeEnum)LineProcessType; }
            set { LineProcessType = (int)value; }
        }

        public BillingTypeEnum BillingTypeEnum
        {
            get { return (BillingTypeEnum)BillingType; }
            set { BillingType = (int)value; }
        }

        public ContractAdditiveTypeEnum TypeEnum
        {
            get { return (ContractAdditiveTypeEnum)TypeId; }
            set { TypeId = value.To<int>(); }
        }

        public RecurrenceTypeEnum RecurrenceTypeEnum
        {
            get { return (RecurrenceTypeEnum)RecurrenceType; }
            set { RecurrenceType = (int)value; }
        }

        public MeasurementByEnum MeasurementByEnum
        {
            get { return (MeasurementByEnum)MeasurementById; }
            set { MeasurementById = value.To<int>(); }
        }

        public LineSourceNum SourceEnum
        {
            get { return (LineSourceNum)SourceId; }
            set { SourceId = (int)value; }
        }

        public ReadjustmentValueTypeEnum ReadjustmentValueTypeEnum
        {
            get { return (ReadjustmentValueTypeEnum)ReadjustmentValueType; }
            set { ReadjustmentValueType = (int)value; }
        }

        public eYesNo UseListItemsEnum
        {
            get { return (eYesNo)UseListItems; }
            set { UseListItems = (int)value; }
        }

        public CalculationTypeEnum CalculationTypeEnum
        {
            get { return (CalculationTypeEnum)CalculationTypeId; }
            set { CalculationTypeId = (int)value; }
        }

        public SaleRepRangeTypeEnum SaleRepRangeTypeEnum
        {
            get { return (SaleRepRangeTypeEnum)SaleRepRangeType; }
            set { SaleRepRangeType = (int)value; }
        }

        public SaleReportValueSourceEnum SaleReportValueSourceEnum
        {
            get { return (SaleReportValueSourceEnum)SaleReportValueSource; }
            set { SaleReportValueSource = (int)value; }
        }

        public ProductPriceSourceEnum ProductPriceSourceEnum
        {
            get { return (ProductPriceSourceEnum)ProductPriceSource; }
            set { ProductPriceSource = (int)value; }
        }

		public GuaranteedMinimumTypeEnum GuaranteedMinimumTypeEnum
        {
            get { return (GuaranteedMinimumTypeEnum)GuaranteedMinimumType; }
            set { GuaranteedMinimumType = (int)value; }
        }

		/// <summary>
		/// Runs every check even after one fails, so the caller receives every message at once. The
		/// result may be empty, and callers must inspect it because nothing is thrown.
		/// ValidAdditiveProvider is not part of this sequence.
		/// </summary>
		public Exceptions Validate(Contract contract)
		{
			var exception = new Exceptions();

            exception.JoinExceptions(ValidateInstallmentsQuantity());
			exception.JoinExceptions(ValidateApportionment(contract));
			exception.JoinExceptions(ValidateBillingType());
			exception.JoinExceptions(ValidateDeposit(contract));
			exception.JoinExceptions(ValidateUnitMeasure());
			exception.JoinExceptions(ValidateItem());
			exception.JoinExceptions(ValidateSegment());
			exception.JoinExceptions(ValidateProvider());

			return exception;
		}

		private Exceptions ValidateProvider()
		{
			var exception = new Exceptions();

			// Compares the measure unit code as text against "1". An Intra-billed line whose unit
			// is anything else, including null, is rejected.
			if (MeasureUnitId != 1.ToString() && IsBillingByContract())
			{
				exception.Add(new ContractOneException(MessageService.Message(MessageSystem.RecurringBillingLineCanOnlyBeMeasuredByValue)));
			}

			return exception;
		}

		private Exceptions ValidateSegment()
		{
			var exception = new Exceptions();

			// A missing segment is accepted, and only a value longer than 12 characters fails. For
			// example, a 13-character segment produces a message carrying 13.
			if (Segment is null)
				return exception;

			if (Segment.Length > 12)
			{
				exception.Add(new ContractOneException(MessageService.Message(MessageSystem.InvalidSegmentLength, new string[] { Segment.Length.ToString() })));
			}

			return exception;
		}

		private Exceptions ValidateItem()
		{
			var exception = new Exceptions();

			if (string.IsNullOrEmpty(ItemCode))
			{
				// A null or empty ItemCode fails. The message argument is the segment length, or 0
				// when Segment is null.
				exception.Add(new ContractOneException(MessageService.Message(MessageSystem.InvalidItemCode, new string[] { (Segment?.Length ?? 0).ToString() })));
			}

			return exception;
		}

		private Exceptions ValidateUnitMeasure()
		{
			var exception = new Exceptions();

			// Zero means no measurement mode was chosen, so any nonzero code passes this check.
			if (MeasurementById.Equals(0))
			{
				exception.Add(new ContractOneException(MessageService.Message(MessageSystem.InvalidMeasureUnitId)));
			}

			return exception;
		}

		private Exceptions ValidateDeposit(Contract contract)
		{
			var exceptions = new Exceptions();

			if (string.IsNullOrEmpty(WhsCode))
			{
				// A warehouse code is required only when the contract's ContractTypeId equals 2.
				// For any other contract type, an empty WhsCode passes.
				if (contract.ContractTypeId.Equals(2))
				{
					exceptions.Add(new ContractOneException(MessageService.Message(MessageSystem.InvalidWhsCode)));
				}
			}

			return exceptions;
		}

		private Exceptions ValidateInstallmentsQuantity()
		{
			var exception = new Exceptions();

			// A usage is required regardless of billing type.
			if (UsageId.Equals(0))
			{
				exception.Add(new ContractOneException(MessageService.Message(MessageSystem.UsageIsNotNull)));
			}

			// Intra and line-value billing, which covers recurrence or measured installment, need
			// at least one installment.
			if (InstallmentsTotal <= decimal.Zero)
			{
				if (IsBillingByContract())
				{
					exception.Add(new ContractOneException(MessageService.Message(MessageSystem.BillingShallContainAtLeastOneInstallment)));
				}

				if (IsBillingByLineValue())
				{
					exception.Add(new ContractOneException(MessageService.Message(MessageSystem.RecurringBillingMustContainAtLeastOneInstallment)));
				}
			}

			// Conversely, any positive installment count is rejected for billing types other than
			// Intra and line-value.
			if (InstallmentsTotal > decimal.Zero)
			{
				if (!(IsBillingByContract() || IsBillingByLineValue()))
				{
					exception.Add(new ContractOneException(MessageService.Message(MessageSystem.OnlyInstallmentBillingMayHaveInstallments)));
				}
			}

			// More than one installment contradicts NoRecurrence. Zero or one is allowed.
			if (InstallmentsTotal > 1)
			{
				if(IsNoRecurrence())
				{
					exception.Add(new ContractOneException(MessageService.Message(MessageSystem.NonRecurringBillingShallContainAtMostOne)));
				}
			}

			return exception;
		}

		/// <summary>
		/// Public check kept separate from Validate: Intra and line-value lines must be measured by
		/// value, and each case reports its own message.
		/// </summary>
		public Exceptions ValidAdditiveProvider()
		{
			var exceptions = new Exceptions();

			if (!MeasurementById.Equals((int)MeasurementByEnum.ByValue) && IsBillingByContract())
			{
				exceptions.Add(new ContractOneException(MessageService.Message(MessageSystem.SplitBillingLineCanOnlyBeMeasuredByValue)));
			}
			if (!MeasurementById.Equals((int)MeasurementByEnum.ByValue) && IsBillingByLineValue())
			{
				exceptions.Add(new ContractOneException(MessageService.Message(MessageSystem.RecurringBillingLineCanOnlyBeMeasuredByValue)));
			}

			return exceptions;
		}

		/// <summary>
		/// Several rules can fire together. An Intra line must have an informed recurrence that is
		/// not NoRecurrence. A measurement-billed line may not carry a real recurrence. A
		/// line-value line must be measured by value and have a real recurrence. An Empty billing
		/// type is always reported.
		/// </summary>
		private Exceptions ValidateBillingType()
		{
			var exception = new Exceptions();
			
			if (IsBillingByContract())
			{
				if(WasInformedRecurrence() is false)
				{
					exception.Add(new ContractOneException(MessageService.Message(MessageSystem.IntraBillingMustContainARecurrence)));
				}

				if(RecurrenceType == (int)RecurrenceTypeEnum.NoRecurrence)
				{
					exception.Add(new ContractOneException(MessageService.Message(MessageSystem.NonRecurringBillingShallContainAtMostOne)));
				}
			}

			if (IsBillingByMeasuement() && WasInformedRecurrence() && (!IsNoRecurrence()))
			{
				exception.Add(new ContractOneException(MessageService.Message(MessageSystem.NonRecurringBillingShallContainAtMostOne)));
			}
			
			if (IsBillingByLineValue())
			{
				if (!MeasurementById.Equals((int)MeasurementByEnum.ByValue))
				{
					exception.Add(new ContractOneException(MessageService.Message(MessageSystem.RecurringRevenueShouldBeMeasuredByValue)));
				}

				if(!WasInformedRecurrence() || IsNoRecurrence())
				{
					exception.Add(new ContractOneException(MessageService.Message(MessageSystem.RecurringBillingMustContainARecurrence)));
				}
			}

			if (BillingTypeUndefined())
			{
				exception.Add(new ContractOneException(MessageService.Message(MessageSystem.EnterABillingType)));
			}

			return exception;
		}

		private Exceptions ValidateApportionment(Contract contract)
		{
			var exception = new Exceptions();

			// Only consumer contracts require apportionments. The check reads the Apportionments
			// collection, not ApportionmentList.
			if (contract.IsConstumerContract() && !Apportionments.Any())
			{
				exception.Add(new ContractOneException(MessageService.Message(MessageSystem.ThereMustBeAtLeastOneApportionmentLineForTheContractLine)));
			}

			return exception;
		}

		/// <summary>
		/// Expression calculation is only usable when the line bills by calculation and does not
		/// charge negative balances, as CanUseExpressionParam combines.
		/// </summary>
		public bool IsCalculationTypeExpression() => CalculationTypeEnum.Equals(CalculationTypeEnum.Expression);

		public bool IsBillingByContract() => BillingType.Equals((int)BillingTypeEnum.Intra);

		/// <summary>
		/// Line-value billing groups the ByRecurrence and ByMeasuredInstallment types. Balances and
		/// installment generation treat both the same way.
		/// </summary>
		public bool IsBillingByLineValue() => IsBillingByRecurrence() || IsBillingByMeasuredInstallment();

		public bool IsNoRecurrence() => RecurrenceType.Equals((int)RecurrenceTypeEnum.NoRecurrence);

		/// <summary>
		/// Only the Empty code counts as not informed. NoRecurrence counts as informed, which is
		/// why several rules test both methods.
		/// </summary>
		public bool WasInformedRecurrence() => RecurrenceType.Equals((int)RecurrenceTypeEnum.Empty) is false;

		public bool IsBillingByMeasuement() => BillingType.Equals((int)BillingTypeEnum.Measurement);

		public bool BillingTypeUndefined() => BillingType.Equals((int)BillingTypeEnum.Empty);

		public bool CanUseExpressionParam()
        {
			return IsBillingByCalculation() && IsCalculationTypeExpression() && !(IsChargeNegativeBalance());
        }

		/// <summary>
		/// Copies this line's Id into every apportionment, so it must run after Id is assigned. An
		/// Id of zero would be copied as is.
		/// </summary>
		public void SetContractAdditiveKeyInApportinments()
		{
			Apportionments.ForEach(c => c.ContractAdditiveLineId = Id);
		}

		/// <summary>
		/// A line with no father additive is treated as newly created in this additive.
		/// </summary>
		public bool IsNewAdditive() => ContractAdditiveFatherId.IsNullOrZero();
		/// <summary>
		/// These flags store integers, and any nonzero value counts as true.
		/// </summary>
		public bool IsChargeNegativeBalance() => ChargeNegativeBalance.IsNullOrZero() is false;
		public bool IsGuaranteed() => Guaranteed.IsNullOrZero() is false;
		public bool IsReadjustment() => Readjustment.IsNullOrZero() is false;
		public bool IsProrated() => Prorated.IsNullOrZero() is false;
		public bool IsAdditiveByParticipation() => AdditiveByParticipation.IsNullOrZero() is false;
		public bool IsSourceAdditive() => SourceEnum == LineSourceNum.Additive;
		public bool IsSourceContract() => SourceEnum == LineSourceNum.Contract;
        public bool IsSourceNewAdditive() => IsSourceAdditive() && IsNewAdditive();
		public bool IsSaleRepRangeTypeNone() => SaleRepRangeTypeEnum.Equals(SaleRepRangeTypeEnum.None);
		public bool IsBillingByCalculation() => BillingTypeEnum.Equals(BillingTypeEnum.Calculation);
		public bool IsBillingByRecurrence() => BillingType.Equals((int)BillingTypeEnum.ByRecurrence);
        public bool IsBillingByMeasuredInstallment() => BillingType.Equals((int)BillingTypeEnum.ByMeasuredInstallment);

		/// <summary>
		/// True for any nonzero new total balance, negative values included.
		/// </summary>
		public bool IsValidUpdateContractLine()
		{
			return AdditiveNewTotalBalance != decimal.Zero;
		}

		/// <summary>
		/// Returns false without touching installmentList when required fields are missing or when
		/// proration from the last installment applies to an Intra line. Otherwise it clears and
		/// rebuilds the list, and returns whether the new list has any entry.
		/// </summary>
		public bool RefreshInstallments()
		{
			if (WasInformedFieldsToRefresInstallment() is false || ShouldCalcCalcDaysProratedFromLastInst()) return false;

			installmentList.Clear();
			if (IsBillingByLineValue())
			{
				CreateInstalmentListByDateInterval();
			}
			else
			{
				CreateInstalmentListByQuantity();
			}

			return installmentList.IsEmpty() is false;
		}

		/// <summary>
		/// Refuses a rebuild when the billing type or recurrence is Empty, when InstallmentsTotal
		/// is zero, when a line-value line has no usable BirthdayDate, or when the line bills by
		/// measurement.
		/// </summary>
		private bool WasInformedFieldsToRefresInstallment()
		{
            if (WasInformedBillingType() is false)
            {
				return false;
            }

            if (InstallmentsTotal.Equals(decimal.Zero) || WasInformedRecurrence() is false)
			{
				return false;
			}

			if (IsBillingByLineValue())
			{
				if (WasInformedBirthdayDate() is false || WasInformedRecurrence() is false)
				{
					return false;
				}
			}

			if (IsBillingByMeasurement())
            {
				return false;
            }

			return true;
		}

		/// <summary>
		/// Starting from an installment filled from this line, adds installments while the due
		/// date, taken at FirstHour, is on or before BirthdayDate. The loop relies on
		/// GetNextInstallment moving the due date forward. A non-empty result replaces
		/// InstallmentsTotal with the generated count.
		/// </summary>
		private void CreateInstalmentListByDateInterval()
		{
			if (WasInformedDueDate() is false || WasInformedBirthdayDate() is false)
			{
				return;
			}

			installmentList.Clear();
			var installment = new Installment();

			installment.FillByContractLine(this);

			while (installment.DueDate.FirstHour() <= BirthdayDate)
			{
				installmentList.Add(installment);
				installment = installment.GetNextInstallment(this);
			}

			if (installmentList.IsEmpty() is false)
            {
				InstallmentsTotal = installmentList.Count;
            }
		}

		/// <summary>
		/// A null value counts as informed. Only DateTime.MinValue counts as missing. The date test
		/// here reads DueDateBase, not DueDate.
		/// </summary>
		private bool WasInformedDueDate() => DueDateBase is null || DueDateBase != DateTime.MinValue;

		private bool WasInformedBirthdayDate() => BirthdayDate is null || BirthdayDate != DateTime.MinValue;

		/// <summary>
		/// Adds installments until Sequence exceeds InstallmentsTotal, so GetNextInstallment must
		/// raise Sequence for the loop to end. For example, with InstallmentsTotal 3, the
		/// installment whose Sequence is 3 gets its total from SetDocTotalOfLastInstallment before
		/// it is added.
		/// </summary>
		private void CreateInstalmentListByQuantity()
		{
			installmentList.Clear();
			var installment = new Installment();
			installment.FillByContractLine(this);

			while (installment.Sequence <= InstallmentsTotal)
            {
                if (installment.Sequence == InstallmentsTotal)
                {
					installment.SetDocTotalOfLastInstallment(this);
                }

				installmentList.Add(installment);
				installment = installment.GetNextInstallment(this);
			}
		}

        private bool WasInformedBillingType() => BillingTypeEnum != BillingTypeEnum.Empty;

		public bool IsDisagreementNone() => DisagreedStatusEnum.Equals(DisagreementContractTypeEnum.None);
		public bool IsDisagreementParcial() => DisagreedStatusEnum.Equals(DisagreementContractTypeEnum.Parcial);
		public bool IsDisagreementTotal() => DisagreedStatusEnum.Equals(DisagreementContractTypeEnum.Total);
		public bool IsDisagreementConclusion() => DisagreedStatusEnum.Equals(DisagreementContractTypeEnum.Conclusion);
		public bool IsBillingByMeasurement() => BillingTypeEnum.Equals(BillingTypeEnum.Measurement);
		public bool IsMeasurementByValue() => MeasurementByEnum.Equals(MeasurementByEnum.ByValue);
		public bool IsMeasurementByQuantity() => MeasurementByEnum.Equals(MeasurementByEnum.ByQuantity);
		public bool IsPriceGuarantee() => LineProcessTypeEnum == LineProcessTypeEnum.PriceGuarantee;

        /// <summary>
        /// Chained assignment sets both InicialBalance and InicialBalanceQuantity to zero. The
        /// local variable is not used.
        /// </summary>
        public void SetInitialBalanceZero()
		{
			var initialBalance = InicialBalanceQuantity = InicialBalance = default;
		}

		public bool IsReadjustmentValueTypeNone() => ReadjustmentValueTypeEnum.Equals(ReadjustmentValueTypeEnum.None);
		public bool ShouldCalcCalcDaysProratedFromLastInst() => CalcDaysProratedFromLastInst && IsBillingByContract();

		public bool IsCalculationTypeNone() => CalculationTypeEnum.Equals(CalculationTypeEnum.None);
		public bool IsCalculationTypeSpreadSheet() => CalculationTypeEnum.Equals(CalculationTypeEnum.SpreadSheet);
		public bool IsCalculationTypeReport() => CalculationTypeEnum.Equals(CalculationTypeEnum.Report);
		public bool IsCalculationTypeExpApportionment() => CalculationTypeEnum.Equals(CalculationTypeEnum.ExpenseApportionment);
		public bool IsCalculationTypeMinimumValue() => CalculationTypeEnum.Equals(CalculationTypeEnum.MinimumValue);

		public bool CanUseSaleRepRange() => (IsBillingByCalculation() && IsCalculationTypeReport()) || IsCalculationTypeManual();

		/// <summary>
		/// Any CalculationTypeId not defined in CalculationTypeEnum counts as manual, and such a
		/// line can use sales-rep ranges through CanUseSaleRepRange.
		/// </summary>
		public bool IsCalculationTypeManual() => Enum.IsDefined(typeof(CalculationTypeEnum), CalculationTypeId) is false;

		/// <summary>
		/// The order matters: balances need the new LineTotal, and installment values are written
		/// to the current list before RefreshInstallments may replace it. Example: Quantity 10,
		/// PriceUnit 2.5 and InicialBalance 5 give LineTotal 25 and InicialBalanceQuantity 2. For a
		/// non-line-value, non-calculation line, LineTotalBalance is 20 and QuantityBalance 8. Each
		/// check throws and stops the chain partway.
		/// </summary>
		public void ContractLinePropertyChanged()
		{
			CheckQuantityLessInitialBalanceQuantity();
			LineTotal = Quantity * PriceUnit;
			RefreshTaxBase();
			UpdateBalanceLine();
			UpdateInstallmentsValue();
			CheckIfValueLessZero(InicialBalance);
			UpdateInicialBalanceQuantity();
			CheckIfValueLessZero(InicialBalanceQuantity);
			UpdateInicialBalance();
			RefreshInstallments();
        }

		/// <summary>
		/// Recomputes the value from the rounded quantity, so both initial fields stay consistent
		/// with PriceUnit.
		/// </summary>
		private void UpdateInicialBalance()
		{
			if (InicialBalanceQuantity > decimal.Zero && PriceUnit == decimal.Zero)
			{
				throw new Exception("Preço unitário não pode ser zero.");
			}

			InicialBalance = InicialBalanceQuantity * PriceUnit;
		}

		/// <summary>
		/// A positive initial balance with zero price throws. A zero balance with zero price yields
		/// quantity 0. Division is rounded to 6 decimals, so 10 / 3 gives 3.333333.
		/// </summary>
		private void UpdateInicialBalanceQuantity()
		{
			if (InicialBalance > decimal.Zero && PriceUnit == decimal.Zero)
			{
				throw new Exception("Preço unitário não pode ser zero.");
			}

			InicialBalanceQuantity = PriceUnit > decimal.Zero ? Math.Round(InicialBalance / PriceUnit, 6) : 0;
		}

		private void CheckIfValueLessZero(decimal decimalValue)
		{
			if (decimalValue < decimal.Zero)
			{
				throw new Exception("Valor Negativo não é permitido");
			}
		}

		private void CheckQuantityLessInitialBalanceQuantity()
		{
			// The full quantity may not drop below what is already measured as the initial
			// quantity.
			if (Quantity < InicialBalanceQuantity)
			{
				throw new Exception("A quantidade não pode ser menor que quantidade inicial medida");
			}
		}

		private void RefreshTaxBase()
		{
			// TaxRate is a percentage. For example, LineTotal 1000, TaxRate 5 and Guarantee 100
			// give TaxBase 50.00 and TaxCalcBase 900.00.
			TaxBase = Math.Round(LineTotal * (TaxRate / 100), 2);
			TaxCalcBase = Math.Round(LineTotal - Guarantee, 2);
		}

		private void UpdateBalanceLine()
		{
			// Line-value lines multiply per-installment values by the installment count. For
			// example, Quantity 2, LineTotal 100 and 12 installments give balances 24 and 1200.
			if (IsBillingByLineValue())
			{
				QuantityBalance = Quantity * InstallmentsTotal;
				LineTotalBalance = LineTotal * InstallmentsTotal;
				return;
			}

			if (IsBillingByCalculation())
			{
				SetBalanceZeroByCalculationBilling();
				return;
			}

			// Other lines subtract the initial balance. With zero price, the divisor falls back to
			// 1, so the value balance is used as the quantity. When the rounded quantity is zero,
			// it falls back to Quantity minus InicialBalanceQuantity.
			LineTotalBalance = Math.Round(LineTotal - InicialBalance, 6);
			var unitPrice = PriceUnit > decimal.Zero ? PriceUnit : decimal.One;
			var proposedBalanceQty = Math.Round(LineTotalBalance / unitPrice, 6);
			QuantityBalance = decimal.Zero.Equals(proposedBalanceQty) ? Quantity - InicialBalanceQuantity : proposedBalanceQty;
		}

		/// <summary>
		/// Calculation-billed lines keep both balances at zero. The chained assignment clears
		/// LineTotalBalance and QuantityBalance.
		/// </summary>
		private void SetBalanceZeroByCalculationBilling()
		{
			if (IsBillingByCalculation())
			{
				var balanceDefaultValue = LineTotalBalance = QuantityBalance = default;
			}
		}

		private void UpdateInstallmentsValue()
		{
			if (ContainsInstallments() is false)
			{
				return;
			}

			// Sets DocTotal and MinimumValue of every installment to the same value, computed per
			// installment by GetInstallmentValue.
			installmentList.ForEach(c => c.DocTotal = c.MinimumValue = c.GetInstallmentValue(this));
		}

		public bool ContainsInstallments() => installmentList.Count != decimal.Zero;
	}
}
