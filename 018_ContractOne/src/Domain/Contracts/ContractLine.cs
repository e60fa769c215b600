/*
 * Models one contract line and keeps its derived money fields consistent.
 * ContractLinePropertyChanged recomputes the line total, tax bases, balances and the
 * initial-balance pair from quantity and unit price, then rebuilds the installment schedule.
 * Integer columns such as BillingType, RecurrenceType and MeasurementById drive the branching and
 * are read through enum-typed wrapper properties. BillingType also decides whether installments
 * run from DueDateBase up to BirthdayDate or are counted up to InstallmentsTotal. Validate gathers
 * rule failures into one Exceptions collection, while the recalculation path throws a plain
 * Exception. SetInstallmentIdentifields stamps the line's keys onto its child installments and
 * apportionments.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using ContractOne.Domain.Contracts.ContractLines;
using ContractOne.Domain.Contracts.ContractLines.Apportionments;
using ContractOne.Domain.Contracts.ContractLines.ContractLineBalances;
using ContractOne.Domain.Contracts.ContractLines.Installments;
using ContractOne.Domain.Enums;
using ContractOne.Domain.Extensions;
using ContractOne.Domain.Helper;
using ContractOne.Common.Verifications;
using ContractOne.Domain.BusinessOne.Items;
using ContractOne.Domain.Exeptions;
using ContractOne.Domain.Sbo.UserDataDefinitions;
using ContractOne.Domain.Services.Measurements;
using System.Dynamic;

namespace ContractOne.Domain.Contracts
{
    public class ContractLine
    {
        /// <summary>
        /// Every child list starts empty rather than null, so ForEach, Count and Clear calls
        /// elsewhere in the class need no null checks. UserFieldItems is the one collection left
        /// unassigned here.
        /// </summary>
        public ContractLine()
        {
            LineItems = new List<ContractLineItem>();
            Installments = new List<Installment>();
            Apportionments = new List<Apportionment>();
            SaleRepRanges = new List<ContractLineSaleRepRange>();
            Negotiations = new List<ContractLineNegotiation>();
            UserFields = new List<UserFieldD>();
            UserFieldsTemp = new List<UserFieldD>();
            UserFieldColumns = new Dictionary<string, object>();
            // Both dates default to the current time, so the DateTime.MinValue checks in
            // CheckIfBirtDayLineNotInformed, WasInformedDueDate and WasInformedBirthdayDate only
            // fail once a caller sets MinValue explicitly.
            DueDateBase = DateTime.Now;
            BirthdayDate = DateTime.Now;
        }

        public int Id { get; set; }
        public int ContractId { get; set; }
        public int ContractAdditiveLineId { get; set; }
        public int LineNum { get; set; }
        public string ItemCode { get; set; }
        public string ItemName { get; set; }
        public Item Item { get; set; }  
        public string MeasureUnitId { get; set; }
        public int MeasurementById { get; set; }
        public string MeasurementByIdDesc { get; set; }
        public decimal Quantity { get; set; }
        public decimal PriceUnit { get; set; }
        public decimal LineTotal { get; set; }
        /// <summary>
        /// InicialBalanceQuantity and InicialBalance are kept in step by
        /// ContractLinePropertyChanged: the value is divided by PriceUnit to get the quantity, and
        /// the quantity is then multiplied back to get the value.
        /// </summary>
        public decimal InicialBalanceQuantity { get; set; }
        public decimal InicialBalance { get; set; }
        public int IsInitialMeasurement { get; set; }
        public decimal Guarantee { get; set; }
        public int UsageId { get; set; }
        public string UsageName { get; set; }
        public int BillingType { get; set; }
        public string ApportionmentEffectiveId { get; set; }
        public int SlpCode { get; set; }
        public string SlpNameDesc { get; set; }
        /// <summary>
        /// For date-interval billing, CreateInstalmentListByDateInterval overwrites this with the
        /// number of installments it generates. For the other billing types it is the target count.
        /// </summary>
        public int InstallmentsTotal { get; set; }
        public int RecurrenceType { get; set; }
        public string RecurrenceTypeDesc { get; set; }
        public DateTime? DueDateBase { get; set; }
        public DateTime? BirthdayDate { get; set; }
        public int Liberated { get; set; }
        public string Notes { get; set; }
        public decimal TaxRate { get; set; }
        public decimal TaxBase { get; set; }
        public decimal TaxCalcBase { get; set; }
        public decimal QuantityHired { get; set; }
        public string OcrCode { get; set; }
        public string OcrCodeDesc { get; set; }
        public string OcrCode2 { get; set; }
        public string OcrCode3 { get; set; }
        public string OcrCode4 { get; set; }
        public string OcrCode5 { get; set; }
        public int TreeType { get; set; }
        public int QuotationLineNum { get; set; }
        public int GroupNum { get; set; }
        public string WhsCode { get; set; }
        public string WhsCodeDesc { get; set; }
        public int Delivered { get; set; }
        public string PrjCode { get; set; }
        public string PrjCodeDesc { get; set; }
        public int FinancialIndexId { get; set; }
        public string FinancialIndexDesc { get; set; }
        public int Readjusted { get; set; }
        public string Segment { get; set; }
        public decimal ParticipationPercent { get; set; }
        public int ByParticipation { get; set; }
        public int ContractLineRefId { get; set; }
        public int DocumentLineSheetId { get; set; }
        public int LineProcessType { get; set; }
        public int ReadjustmentValueType { get; set; }
        /// <summary>
        /// Installments and LineItems have private setters, so callers change their contents in
        /// place. RefreshInstallments clears and refills the same Installments list instead of
        /// replacing it.
        /// </summary>
        public List<ContractLineItem> LineItems { get; private set; }
        public List<Installment> Installments { get; private set; }
        public List<Apportionment> Apportionments { get; set; }
        public List<ContractLineSaleRepRange> SaleRepRanges { get; set; }
        public List<ContractLineNegotiation> Negotiations { get; set; }
        public decimal QuantityBalance { get; set; }
        public decimal LineTotalBalance { get; set; }
        public int ContractAdditiveId { get; set; }
        public int SourceId { get; set; }
        public string SourceDesc { get; set; }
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
        public DateTime? ReferenceDate { get; set; }
        public int DisagreedStatusId { get; set; }
        public bool CalcDaysProratedFromLastInst { get; set; }
        public DateTime? DateBillingBase { get; set; }
        public decimal AdditiveNewTotalBalance { get; set; }
        public int AdditiveByParticipation { get; set; }

        #region Prop Descriptions
        public string BillingTypeDesc { get; set; }
        /// <summary>
        /// Like the wrappers below, this casts the stored integer without a range check, so an
        /// integer with no matching member reads back as an unnamed enum value.
        /// </summary>
        public DisagreementContractTypeEnum DisagreedStatusEnum { get => (DisagreementContractTypeEnum)DisagreedStatusId; set => DisagreedStatusId = value.To<int>(); }

        #endregion
        #region Enum Prop
        public MeasurementByEnum MeasurementByEnum { get => (MeasurementByEnum)MeasurementById; set => MeasurementById = (int)value; }
        public string MeasurementBy { get; set; }
        public BillingTypeEnum BillingTypeEnum { get => (BillingTypeEnum)BillingType; set => BillingType = (int)value; }
        public LineSourceNum SourceEnum { get => (LineSourceNum)SourceId; set => SourceId = (int)value; }
        public string Source { get; set; }

        public RecurrenceTypeEnum RecurrenceTypeEnum
        {
            get => (RecurrenceTypeEnum)RecurrenceType;
            set => RecurrenceType = (int)value;
        }
        public ReadjustmentValueTypeEnum ReadjustmentValueTypeEnum
        {
            get => (ReadjustmentValueTypeEnum)ReadjustmentValueType;
            set => ReadjustmentValueType = (int)value;
        }

        public eYesNo UseListItemsEnum
        {
            get => (eYesNo)UseListItems;
            set => UseListItems = (int)value;
        }

        public CalculationTypeEnum CalculationTypeEnum
        {
            get => (CalculationTypeEnum)CalculationTypeId;
            set => CalculationTypeId = (int)value;
        }

        public SaleRepRangeTypeEnum SaleRepRangeTypeEnum
        {
            get => (SaleRepRangeTypeEnum)SaleRepRangeType;
            set => SaleRepRangeType = (int)value;
        }

        public SaleReportValueSourceEnum SaleReportValueSourceEnum
        {
            get => (SaleReportValueSourceEnum)SaleReportValueSource;
            set => SaleReportValueSource = (int)value;
        }


        public ProductPriceSourceEnum ProductPriceSourceEnum
        {
            get => (ProductPriceSourceEnum)ProductPriceSource;
            set => ProductPriceSource = (int)value;
        }

        public GuaranteedMinimumTypeEnum GuaranteedMinimumTypeEnum
        {
            get => (GuaranteedMinimumTypeEnum)GuaranteedMinimumType;
            set => GuaranteedMinimumType = (int)value;
        }
        #endregion

        #region PropUserFields
        public List<UserFieldD> UserFields { get; set; }
        public Dictionary<string, object> UserFieldColumns { get; set; }
        public ExpandoObject UserFieldItems { get; set; }
        public ItemToBillDTO ItemToBillDTO { get; set; }
        public List<UserFieldD> UserFieldsTemp { get; set; }
        #endregion

        /// <summary>
        /// UserFieldItems must already be assigned before this runs. Each field is added under its
        /// Prefix.UserFieldName key, and a key that is already present is skipped, so of two fields
        /// with the same name only the first is kept.
        /// </summary>
        private void AddUserFieldsToColumns()
        {
            foreach (UserFieldD field in UserFields)
            {
                if (!UserFieldItems.Any(c => c.Key == Prefix.UserFieldName(field.FieldName)))
                {
                    ((IDictionary<string, object>)UserFieldItems).Add(Prefix.UserFieldName(field.FieldName), field);
                }
            }
        }

        /// <summary>
        /// Each check returns its own collection and all of them are joined, so the caller gets
        /// every failed rule in one pass instead of stopping at the first.
        /// </summary>
        public Exeptions.Exceptions Validate()
        {
            Exeptions.Exceptions exceptions = new Exeptions.Exceptions();
            exceptions.JoinExceptions(CheckIfInitialMeasurementCantNotBeGreaterTheQuantity());
            exceptions.JoinExceptions(CheckIfInitialBalanceEqualZero());
            exceptions.JoinExceptions(CheckIfInitialBalanceIsNotNegativeNumber());
            exceptions.JoinExceptions(CheckIfInitialBalanceIsBiggerLineTotal());
            exceptions.JoinExceptions(CheckIfInstallmentNotDefinedOfWithTypeOfRevenue());
            exceptions.JoinExceptions(CheckIfBirtDayLineNotInformed());
            exceptions.JoinExceptions(CheckIfRecurringBillingOnlyValueMeasurementTypeAllowed());
            return exceptions;
        }

        private Exeptions.Exceptions CheckIfRecurringBillingOnlyValueMeasurementTypeAllowed()
        {
            Exeptions.Exceptions exceptions = new Exeptions.Exceptions();

            if (!BillingType.Equals((int)BillingTypeEnum.RecurringBilling))
                return exceptions;

            // Only recurring-billing lines reach this point, and for them the only measurement
            // type accepted is ByValue.
            if (!this.MeasurementById.Equals((int)MeasurementByEnum.ByValue))
                exceptions.Add(new ContractOneException(MessageService.Message(MessageSystem.ForRecurringBillingOnlyValueMeasurementTypeAllowed)));

            return exceptions;
        }

        public bool IsToBilling() => BillingTypeEnum != BillingTypeEnum.None;

        /// <summary>
        /// Only the value 1 counts as liberated; any other integer, including 2, reads as not
        /// liberated.
        /// </summary>
        public bool IsLiberated() => Liberated == 1;

        private Exeptions.Exceptions CheckIfBirtDayLineNotInformed()
        {
            Exeptions.Exceptions exceptions = new Exeptions.Exceptions();

            if (!BillingType.Equals((int)BillingTypeEnum.RecurringBilling))
                return exceptions;

            // With the constructor default of the current time, this fails only when BirthdayDate
            // has been set to DateTime.MinValue.
            if(BirthdayDate.Equals(DateTime.MinValue))
                exceptions.Add(new ContractOneException(MessageService.Message(MessageSystem.BirthdayLineNotInformed)));

            return exceptions;
        }

        public bool IsPriceGuarantee() => LineProcessType.Equals((int)CLLinePrecessTypeEnum.Warranty);

        private Exeptions.Exceptions CheckIfInstallmentNotDefinedOfWithTypeOfRevenue()
        {
            Exeptions.Exceptions exceptions = new Exeptions.Exceptions();

            if (BillingTypeIsCurrencyOrInstallment(BillingType) && Installments.Count() < 0)
                exceptions.Add(new ContractOneException(MessageService.Message(MessageSystem.InstallmentNotDefinedToWithTypeOfRevenueOfItem, ItemName)));

            return exceptions;
        }

        private Exeptions.Exceptions CheckIfInitialBalanceIsBiggerLineTotal()
        {
            Exeptions.Exceptions exceptions = new Exeptions.Exceptions();

            if(InicialBalance > LineTotal)
                exceptions.Add(new ContractOneException(MessageService.Message(MessageSystem.InitialBalanceIsNotBiggerThenLineTotal)));

            return exceptions;
        }

        private Exeptions.Exceptions CheckIfInitialBalanceIsNotNegativeNumber()
        {
            Exeptions.Exceptions exceptions = new Exeptions.Exceptions();

            if (InicialBalance < 0)
                exceptions.Add(new ContractOneException(MessageService.Message(MessageSystem.InicialBalanceIsNotNevativeNumber)));

            return exceptions;
        }        

        private Exeptions.Exceptions CheckIfInitialBalanceEqualZero()
        {
            Exeptions.Exceptions exceptions = new Exeptions.Exceptions();

            if (InicialBalanceQuantity < 0)
                exceptions.Add(new ContractOneException(MessageService.Message(MessageSystem.InitialBalancyQuantityIsNotEqualsZero)));

            return exceptions;
        }

        private Exeptions.Exceptions CheckIfInitialMeasurementCantNotBeGreaterTheQuantity()
        {
            return new Exeptions.Exceptions();            
        }

        private bool BillingTypeIsCurrencyOrInstallment(int billingType)
        {
            return BillingType == (int)BillingTypeEnum.Installments || BillingType == (int)BillingTypeEnum.RecurringBilling;
        }

        /// <summary>
        /// Copies the line's ContractId and Id, plus the contract's card code and name, onto every
        /// installment. Apportionments receive the same keys plus the line defaults in the lambda
        /// below.
        /// </summary>
        public void SetInstallmentIdentifields(Contract contract)
        {
            this.Installments.ForEach(c =>
            {
                c.ContractId = this.ContractId;
                c.ContractLineId = this.Id;
                c.CardName = contract.CardName;
                c.CardCode = contract.CardCode;
            });

            this.Apportionments.ForEach(c =>
            {
                c.ContractLineId = this.Id;
                c.ContractId = this.ContractId;
                c.LineNum = this.LineNum;
                c.PriceUnit = this.PriceUnit;
                // Zero or empty apportionment fields fall back to the line's values. Quantity and
                // Value come from the balances, not from Quantity and LineTotal: an apportionment
                // with Quantity 0 on a line whose QuantityBalance is 8 gets 8. The balances should
                // therefore be recalculated before this is called.
                c.Usages = c.Usages == 0 ? this.UsageId : c.Usages;
                c.Quantity = c.Quantity == 0 ? this.QuantityBalance : c.Quantity;
                c.Value = c.Value == 0 ? this.LineTotalBalance : c.Value;
                c.WhsCode = string.IsNullOrEmpty(c.WhsCode) ? this.WhsCode : c.WhsCode;
                c.ItemCode = string.IsNullOrEmpty(c.ItemCode) ? this.ItemCode : c.ItemCode;
                c.ItemName = string.IsNullOrEmpty(c.ItemName) ? this.ItemName : c.ItemName;
            });
        }

        /// <summary>
        /// Overwrites both balances with the figures left after a deduction, replacing whatever
        /// UpdateBalanceLine last computed.
        /// </summary>
        public void ChangeLineAfterDeduce(ContractLineBalance contractLineBalance)
        {
            QuantityBalance = contractLineBalance.Quantity;
            LineTotalBalance = contractLineBalance.Amount;
        }

        /// <summary>
        /// Installments, RecurringBilling and Currency are billed by the contract. Only
        /// RecurringBilling and Currency are also billed by line value, which is the split that
        /// picks the installment builder in RefreshInstallments.
        /// </summary>
        public bool IsBillingByContract() => BillingType == (int)BillingTypeEnum.Installments ||
                                         BillingType == (int)BillingTypeEnum.RecurringBilling ||
                                         BillingType == (int)BillingTypeEnum.Currency;

        public bool IsBillingByLineValue() => BillingType == (int)BillingTypeEnum.RecurringBilling ||
                                            BillingType == (int)BillingTypeEnum.Currency;

        public bool WasInformedRecurrence() => RecurrenceType.Equals((int)RecurrenceTypeEnum.None).Equals(false);
        public bool IsCalculationTypeExpression() => CalculationTypeEnum.Equals(CalculationTypeEnum.Expression);
        public bool IsAdditiveByParticipation() => !Verify.IsNullOrZero(AdditiveByParticipation);
        public bool HasBalance() => LineTotalBalance > decimal.Zero;
        /// <summary>
        /// A line counts as additive either through its source or through a non-zero
        /// ContractAdditiveId, even when SourceId says otherwise.
        /// </summary>
        public bool IsSourceAdditive() => SourceEnum.Equals(LineSourceNum.Additive) || ContractAdditiveId != 0;
        public bool IsBillingByMeasurement() => BillingTypeEnum.Equals(BillingTypeEnum.Measurement);

        public bool CanUseAvailableProduct() => IsBillingByCalculation() && IsCalculationTypeExpression();
        
        public bool IsBillingByCalculation() => BillingTypeEnum.Equals(BillingTypeEnum.Calculation);

        /// <summary>
        /// The order matters. The quantity check throws before anything is changed. LineTotal is
        /// then recalculated, and the tax bases, balances and installment values all read it.
        /// Example: Quantity 10 and PriceUnit 2.5 give LineTotal 25.
        /// </summary>
        public void ContractLinePropertyChanged()
        {
            this.CheckQuantityLessInitialBalanceQuantity();
            this.LineTotal = this.Quantity * this.PriceUnit;

            this.RefreshTaxBase();
            // The balance is computed here from InicialBalance and InicialBalanceQuantity as they
            // stood on entry, before the two lines below re-derive that pair.
            this.UpdateBalanceLine();
            this.UpdateInstallmentsValue();

            this.CheckIfValueLessZero(this.InicialBalance);
            // The value is turned into a quantity and then back into a value. With InicialBalance
            // 5 and PriceUnit 2.5 this gives quantity 2 and value 5 again. With InicialBalance 10
            // and PriceUnit 3, the quantity rounds to 3.333333 and the value becomes 9.999999.
            this.UpdateInicialBalanceQuantity();
            this.CheckIfValueLessZero(this.InicialBalanceQuantity);
            this.UpdateInicialBalance();

            // The schedule is rebuilt last, so installments refreshed here replace the ones whose
            // values UpdateInstallmentsValue just set, whenever the refresh conditions hold.
            this.RefreshInstallments();
        }

        private void UpdateInicialBalance()
        {
            // A positive quantity with a zero price throws. A zero quantity with a zero price
            // simply yields an InicialBalance of 0.
            if (InicialBalanceQuantity > 0 && PriceUnit == 0)
                throw new Exception("Preço unitário não pode ser zero.");

            this.InicialBalance = this.InicialBalanceQuantity * PriceUnit;
        }

        private void UpdateInicialBalanceQuantity()
        {
            if (this.InicialBalance > 0 && this.PriceUnit == 0)
                throw new Exception("Preço unitário não pode ser zero.");

            // Rounded to six decimals; with a zero price the quantity becomes 0, but that case has
            // already thrown if InicialBalance is positive.
            this.InicialBalanceQuantity = this.PriceUnit > 0 ? Math.Round(this.InicialBalance / this.PriceUnit, 6) : 0;
        }

        private void CheckIfValueLessZero(decimal decimalValue)
        {
            if (decimalValue < 0)
                throw new Exception("Valor Negativo não é permitido");
        }

        /// <summary>
        /// Throws before any field is changed, so a rejected edit leaves the line's derived values
        /// as they were.
        /// </summary>
        private void CheckQuantityLessInitialBalanceQuantity()
        {
            if (this.Quantity < this.InicialBalanceQuantity)
                throw new Exception("A quantidade não pode ser menor que quantidade inicial medida");
        }

        private void RefreshTaxBase()
        {
            // TaxRate is treated as a percentage: LineTotal 25 at TaxRate 12 gives 25 × 0.12 =
            // 3.00.
            this.TaxBase = Math.Round((this.LineTotal * (this.TaxRate / 100)), 2);
            // The calculation base is the line total less the guarantee, rounded to cents: 25 − 5
            // gives 20.00.
            this.TaxCalcBase = Math.Round((this.LineTotal - this.Guarantee), 2);
        }        
        
        private void UpdateBalanceLine()
        {
            if (IsBillingByLineValue())
            {
                // For recurring and currency billing, Quantity and LineTotal count per
                // installment, so the balance is that amount times the number of installments:
                // LineTotal 100 over 12 installments gives 1200.
                this.QuantityBalance = this.Quantity * this.InstallmentsTotal;
                this.LineTotalBalance = this.LineTotal * this.InstallmentsTotal;
                return;
            }
            else if (IsBillingByCalculation())
            {
                SetBalanceZeroByCalculationBilling();
                return;
            }
            // For other billing types the balance is what remains after the initial balance:
            // LineTotal 25 minus InicialBalance 5 gives 20, and 20 / 2.5 gives QuantityBalance 8.
            this.LineTotalBalance = Math.Round((this.LineTotal - this.InicialBalance), 6);
            // A zero price is replaced by 1 only to avoid dividing by zero.
            decimal priceUnit = this.PriceUnit > 0 ? this.PriceUnit : 1;
            decimal quantityBalance = Math.Round((this.LineTotalBalance / priceUnit), 6);
            // When the derived quantity rounds to zero, for example when both LineTotal and
            // PriceUnit are 0, the quantity balance falls back to Quantity minus
            // InicialBalanceQuantity.
            this.QuantityBalance = decimal.Zero.Equals(quantityBalance) ? (Quantity - InicialBalanceQuantity) : quantityBalance;
        }

        /// <summary>
        /// Calculation-billed lines carry no quantity or value balance, so both are set to zero.
        /// </summary>
        private void SetBalanceZeroByCalculationBilling()
        {
            if(IsBillingByCalculation())
            {
                decimal valor = 0;
                LineTotalBalance = valor;
                QuantityBalance = valor;
            }
        }

        private void UpdateInstallmentsValue()
        {
            if (!ContainsInstallments())
                return;

            this.Installments.ForEach(c =>
            {
                // DocTotal and MinimumValue receive the same figure, which each installment
                // derives from this line.
                c.DocTotal = c.MinimumValue = c.GetInstallmentValue(this);
            });
        }

        public bool ContainsInstallments() => Installments.Count != 0;
        /// <summary>
        /// Returns false and leaves the list untouched when the required fields are missing or when
        /// proration from the last installment is active. Otherwise it clears and rebuilds the
        /// list, and returns true only if at least one installment was produced.
        /// </summary>
        public bool RefreshInstallments()
        {
            if (!WasInformedFieldsToRefresInstallment() || ShouldCalcCalcDaysProratedFromLastInst())
                return false;

            Installments.Clear();

            if (IsBillingByLineValue())
            {
                CreateInstalmentListByDateInterval();
            }
            else
            {
                CreateInstalmentListByQuantity();
            }

            return !Installments.IsEmpty();
        }

        /// <summary>
        /// True only when CalcDaysProratedFromLastInst is set and the billing type is Installments,
        /// RecurringBilling or Currency. In that case RefreshInstallments does not regenerate the
        /// schedule.
        /// </summary>
        public bool ShouldCalcCalcDaysProratedFromLastInst()
        {
            return CalcDaysProratedFromLastInst && IsBillingByContract();
        }

        private bool WasInformedFieldsToRefresInstallment()
        {
            if (!WasInformedBillingType())
                return false;

            // A zero InstallmentsTotal or a recurrence of None blocks the refresh for every
            // billing type. Line-value billing additionally needs a BirthdayDate.
            if (this.InstallmentsTotal == decimal.Zero || !WasInformedRecurrence())
                return false;

            if (IsBillingByLineValue())
                if (!WasInformedBirthdayDate() || !WasInformedRecurrence())
                    return false;

            // Measurement billing never generates installments here, even when the fields above
            // are all filled.
            if (IsBillingByMeasurement())
                return false;

            return true;
        }

        /// <summary>
        /// Each installment is built from the one before it, starting from the values the line
        /// supplies. The loop stops at the first installment whose DateTimeHelper.FirstHour due
        /// date is later than BirthdayDate, and that installment is not added.
        /// </summary>
        private void CreateInstalmentListByDateInterval()
        {
            if (!WasInformedDueDate() || !WasInformedBirthdayDate())
                return;

            Installments.Clear();

            Installment installment = new Installment();
            installment.FillByContractLine(this);

            while (DateTimeHelper.FirstHour(installment.DueDate.Value) <= BirthdayDate)
            {
                Installments.Add(installment);
                installment = installment.GetNextInstallment(this);
            }

            // The generated count replaces the requested total. If the third due date is the first
            // one past BirthdayDate, InstallmentsTotal becomes 2. An empty result leaves the
            // previous total in place.
            if(!this.Installments.IsEmpty())
                this.InstallmentsTotal = this.Installments.Count;
        }

        private bool WasInformedDueDate() => DueDateBase != DateTime.MinValue;
        private bool WasInformedBirthdayDate() => BirthdayDate != DateTime.MinValue;

        private void CreateInstalmentListByQuantity()
        {
            Installments.Clear();

            Installment installment = new Installment();
            installment.FillByContractLine(this);

            // Installments are added while their Sequence does not exceed InstallmentsTotal.
            while (installment.Sequence <= InstallmentsTotal)
            {
                // The installment whose Sequence equals InstallmentsTotal gets its DocTotal set
                // through SetDocTotalOfLastInstallment before it is added.
                if (installment.Sequence == InstallmentsTotal)
                    installment.SetDocTotalOfLastInstallment(this);

                Installments.Add(installment);
                installment = installment.GetNextInstallment(this);
            }
        }

        private bool WasInformedBillingType() => BillingTypeEnum.Equals(BillingTypeEnum.None).Equals(false);
        /// <summary>
        /// DisagreedStatusId is read as raw integers: 0 none, 1 conclusion, 2 partial and 3 total.
        /// Any other value matches none of these checks.
        /// </summary>
        public bool IsDisagreementNone() => DisagreedStatusId.Equals(0);
        public bool IsDisagreementParcial() => DisagreedStatusId.Equals(2);
        public bool IsDisagreementTotal() => DisagreedStatusId.Equals(3);
        public bool IsDisagreementConclusion() => DisagreedStatusId.Equals(1);
        public bool IsDisagreementTotalOrConclusion() => IsDisagreementTotal() || IsDisagreementConclusion();
        public bool IsDisagreementParcialOrNone() => IsDisagreementParcial() || IsDisagreementNone();
    }
}
