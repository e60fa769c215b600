/*
 * Keeps a per-contract-line ledger of balance movements in a database table. Each row records a
 * credit (QuantityIn/AmountIn) or a debit (QuantityOut/AmountOut) and the running Quantity and
 * Amount after it. Static entry points take a source document (contract line, measurement line,
 * additive line, price readjust or disagreement line) and build an unsaved row. They stamp its
 * origin with a SetBalanceReference overload and pass the figures to AppendBalance or
 * DeductedBalance. Both go through UpdateBalance, which derives running totals from the newest
 * existing row, inserts the new row and copies the totals onto the contract line's QuantityBalance
 * and LineTotalBalance.
 */
using ContractOne.Common.Localizations;
using ContractOne.DI.Contracts.Additivies;
using ContractOne.DI.Contracts.Queries;
using ContractOne.DI.Helpers.QueryHelpers;
using ContractOne.DI.Measurements;
using Obberel.DI;
using Obberel.DI.SqlDialects;
using Obberel.Framework;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;


using static ContractOne.DI.Settings.Setting;

namespace ContractOne.DI.Contracts
{
    /// <summary>
    /// One row of the ledger. Most setters are private, so the static methods below are the writers
    /// of those columns.
    /// </summary>
    public class ContractLineBalance : TableAdapter
    {
        #region Fields

        /// <summary>
        /// Identity column. It also defines the newest row for GetLastByContractLine, which orders
        /// by it descending.
        /// </summary>
        private TableAdapterField m_Id = new TableAdapterField(FieldsName.Id, FieldsDescription.Id, System.Data.DbType.Int32, identityField: true);
        private TableAdapterField m_ContractLineId = new TableAdapterField(FieldsName.ContractLineId, FieldsDescription.ContractLineId, System.Data.DbType.Int32);
        private TableAdapterField m_BaseTypeId = new TableAdapterField(FieldsName.BaseTypeId, FieldsDescription.BaseTypeId, DbType.Int32);
        /// <summary>
        /// Callers never set this. The OnBeforeAdd handler fills it on insert, and the property has
        /// no setter.
        /// </summary>
        private TableAdapterField m_DateAdd = new TableAdapterField(FieldsName.DateAdd, FieldsDescription.DateAdd, DbType.DateTime);
        private TableAdapterField m_BaseId = new TableAdapterField(FieldsName.BaseId, FieldsDescription.BaseId, DbType.Int32);
        private TableAdapterField m_QuantityIn = new TableAdapterField(FieldsName.QuantityIn, FieldsDescription.QuantityIn, DbType.Decimal);
        private TableAdapterField m_AmountIn = new TableAdapterField(FieldsName.AmountIn, FieldsDescription.AmountIn, DbType.Decimal);
        private TableAdapterField m_QuantityOut = new TableAdapterField(FieldsName.QuantityOut, FieldsDescription.QuantityOut, DbType.Decimal);
        private TableAdapterField m_AmountOut = new TableAdapterField(FieldsName.AmountOut, FieldsDescription.AmountOut, DbType.Decimal);
        /// <summary>
        /// Running quantity after this row's movement. For most rows it is the previous row's value
        /// plus QuantityIn minus QuantityOut.
        /// </summary>
        private TableAdapterField m_Quantity = new TableAdapterField(FieldsName.Quantity, FieldsDescription.Quantity, DbType.Decimal);
        private TableAdapterField m_Amount = new TableAdapterField(FieldsName.Amount, FieldsDescription.Amount, DbType.Decimal);
        /// <summary>
        /// Unlike the other decimal fields, this one gets explicit size arguments (18, 6). It keeps
        /// the running quantity a row held before CorrectQuantity overwrote it.
        /// </summary>
        private TableAdapterField m_QtdBeforeCorrection = new TableAdapterField(FieldsName.QtdBeforeCorrection, FieldsDescription.QtdBeforeCorrection, DbType.Decimal, 18, 06);
        /// <summary>
        /// Id of the line inside the source document. The readjust overload of SetBalanceReference
        /// leaves it unset.
        /// </summary>
        private TableAdapterField m_BaseLineId = new TableAdapterField(FieldsName.BaseLineId, FieldsDescription.BaseLineId, DbType.Int32);

        #endregion Fields

        #region Construtores

        /// <summary>
        /// Registers the insert hook, so every instance built through this constructor, including
        /// through the copy constructor, stamps DateAdd on Add.
        /// </summary>
        public ContractLineBalance() : base(Definition.TableName, false)
        {
            OnBeforeAdd += ContractLineBalance_OnBeforeAdd;
        }

        /// <summary>
        /// Chains to the default constructor first, so the copy also gets the DateAdd hook.
        /// </summary>
        public ContractLineBalance(ContractLineBalance pContractLineBalance) : this()
        {
            CopyBy(pContractLineBalance);
        }

        private void ContractLineBalance_OnBeforeAdd(object sender, TableAdapterEventArgs e)
        {
            // Takes the date from ServerDate at insert time, overwriting any value copied in by
            // the copy constructor.
            m_DateAdd.Value = ServerDate.GetServerDate();
        }

        #endregion Construtores

        #region Properties

        public int Id
        {
            get { return m_Id.GetInt32(); }
            set { m_Id.Value = value; }
        }

        public int ContractLineId
        {
            get { return m_ContractLineId.GetInt32(); }
            private set { m_ContractLineId.Value = value; }
        }

        public int BaseTypeId
        {
            get { return m_BaseTypeId.GetInt32(); }
            private set { m_BaseTypeId.Value = value; }
        }

        /// <summary>
        /// Typed view of BaseTypeId. Writing it stores the enum's integer value.
        /// </summary>
        public BalanceLineTypeEnum BaseTypeEnum
        {
            get { return (BalanceLineTypeEnum)BaseTypeId; }
            private set { BaseTypeId = value.To<int>(); }
        }

        public DateTime DateAdd
        {
            get { return m_DateAdd.GetDateTime(); }
        }

        public int BaseId
        {
            get { return m_BaseId.GetInt32(); }
            private set { m_BaseId.Value = value; }
        }

        public decimal QuantityIn
        {
            get { return m_QuantityIn.GetDecimal(); }
            private set { m_QuantityIn.Value = value; }
        }

        public decimal AmountIn
        {
            get { return m_AmountIn.GetDecimal(); }
            private set { m_AmountIn.Value = value; }
        }

        public decimal QuantityOut
        {
            get { return m_QuantityOut.GetDecimal(); }
            private set { m_QuantityOut.Value = value; }
        }

        public decimal AmountOut
        {
            get { return m_AmountOut.GetDecimal(); }
            private set { m_AmountOut.Value = value; }
        }

        public decimal Quantity
        {
            get { return m_Quantity.GetDecimal(); }
            private set { m_Quantity.Value = value; }
        }

        public decimal Amount
        {
            get { return m_Amount.GetDecimal(); }
            private set { m_Amount.Value = value; }
        }

        public decimal QtdBeforeCorrection
        {
            get { return m_QtdBeforeCorrection.GetDecimal(); }
            set { m_QtdBeforeCorrection.Value = value; }
        }

        public Int32 BaseLineId
        {
            get { return m_BaseLineId.GetInt32(); }
            set { m_BaseLineId.Value = value; }
        }

        #endregion Properties

        #region Methods

        /// <summary>
        /// Credits a measurement line's measured quantity and total to its contract line. Lines
        /// that are not measured, or are billed by calculation, are skipped and no row is written.
        /// The contract line comes from GetContractLineToUpdateHead and decides whether the row is
        /// typed Billing or Measurement.
        /// </summary>
        public static void Append(MeasurementLine pMeasurementLine)
        {
            if (!pMeasurementLine.IsMeasured() || pMeasurementLine.IsBillingByCalculation())
                return;

            ContractLineBalance balance = Factory.DBContractOne.CreateObject<ContractLineBalance>();
            ContractLine contractLine = new ContractQuery().GetContractLineToUpdateHead(pMeasurementLine.ContractLineId);

            SetBalanceReference(pMeasurementLine, balance, contractLine);
            AppendBalance(contractLine, balance, pMeasurementLine.GeMeasuredQuantity(), pMeasurementLine.MeasurementTotal);
        }

        /// <summary>
        /// Credits a disagreement line's quantity and amount as a Dissolution row. When the
        /// contract line key is not found, nothing is written.
        /// </summary>
        public static void AppendDisagreementContract(DisagreementContractLine disagreementContractLine)
        {
            ContractLineBalance balance = Factory.DBContractOne.CreateObject<ContractLineBalance>();
            ContractLine contractLine = Factory.DBContractOne.GetByKey<ContractLine>(disagreementContractLine.ContractLineId);

            if (contractLine != null)
            {
                SetBalanceReference(disagreementContractLine, balance);
                AppendBalance(contractLine, balance, disagreementContractLine.BalanceDisContQuantity, disagreementContractLine.BalanceDisCont);
            }
        }

        /// <summary>
        /// Writes the opening credit for a contract line. For lines whose source is an additive,
        /// the reference is then switched to the additive, while the contract line Id stays as
        /// BaseLineId.
        /// </summary>
        public static void Append(ContractLine pContractLine)
        {
            ContractLineBalance balance = Factory.DBContractOne.CreateObject<ContractLineBalance>();

            SetBalanceReference(pContractLine, balance);

            if(pContractLine.SourceEnum == LineSourceNum.Additive)
            {
                balance.BaseTypeEnum = BalanceLineTypeEnum.Additive;
                balance.BaseId = pContractLine.ContractAdditiveId;
            }

            // Billing by line value credits the figures for every installment: Quantity 2,
            // LineTotal 100 and InstallmentsTotal 12 give a credit of 24 and 1200. Billing by
            // calculation still writes a row with zero credit, so the running balance is carried
            // forward. Any other line credits its Quantity and LineTotal once.
            if (pContractLine.IsBillingByLineValue())
                AppendBalance(pContractLine, balance, pContractLine.Quantity * pContractLine.InstallmentsTotal, pContractLine.LineTotal * pContractLine.InstallmentsTotal);
            else if (pContractLine.IsBillingByCalculation())
                AppendBalance(pContractLine, balance, Decimal.Zero, Decimal.Zero);
            else
                AppendBalance(pContractLine, balance, pContractLine.Quantity, pContractLine.LineTotal);
        }

        /// <summary>
        /// Records a unit-price readjust as an amount-only movement. OldValue on the readjust
        /// object is set to the line's current PriceUnit before the difference is taken, but it is
        /// not saved here.
        /// </summary>
        public static void Append(ContractAdditiveReadjust contractAdditiveReadjust)
        {
            ContractLineBalance balance = Factory.DBContractOne.CreateObject<ContractLineBalance>();
            ContractLine contractLine = Factory.DBContractOne.GetByKey<ContractLine>(contractAdditiveReadjust.ContractLineId);

            SetBalanceReference(contractAdditiveReadjust, balance);
            contractAdditiveReadjust.OldValue = contractLine.PriceUnit;
            decimal variation = contractAdditiveReadjust.GetValue() - contractLine.PriceUnit;

            // Example: a price of 10 readjusted to 12 on a line with Quantity 5 credits 10 to
            // Amount. A lower new price makes the credit negative and reduces the running Amount.
            AppendBalance(contractLine, balance, Decimal.Zero, variation * contractLine.Quantity);
        }

        /// <summary>
        /// Writes a movement for an additive line only when HasInContract is true. Otherwise the
        /// row is never saved and nothing changes. The contract line is looked up from the additive
        /// line's ContractLineId.
        /// </summary>
        public static void Append(ContractAdditiveLine contractAdditiveService, ContractLine contractLine = null)
        {
            ContractLineBalance balance = Factory.DBContractOne.CreateObject<ContractLineBalance>();
            
            // Set before the HasInContract check. SetBalanceReference sets it again together with
            // the document references.
            balance.BaseTypeEnum = BalanceLineTypeEnum.Additive;

            if (contractAdditiveService.HasInContract())
            {
                SetBalanceReference(contractAdditiveService, balance);
                contractLine = Factory.DBContractOne.GetByKey<ContractLine>(contractAdditiveService.ContractLineId);
                decimal balanceQuantity = default;
                decimal balanceLineTotal = default;

                if (contractAdditiveService.TypeEnum == ContractAdditiveTypeEnum.Service)
                {
                    // Service additives credit their own quantity and total.
                    balanceQuantity = contractAdditiveService.AdditiveQuantity;
                    balanceLineTotal = contractAdditiveService.AdditiveLineTotal;
                }
                else if (contractAdditiveService.AdditiveByParticipation || contractAdditiveService.IsPriceGuarantee())
                {
                    // Participation and price-guarantee additives credit the full new balances,
                    // not a difference.
                    balanceQuantity = contractAdditiveService.AdditiveNewQuantityBalance;
                    balanceLineTotal = contractAdditiveService.AdditiveNewTotalBalance;
                }
                else
                {
                    // Other additives change only the amount, by the gap between the new and
                    // current balance. For example, a new total of 1500 against a current 1200
                    // credits 300, with zero quantity.
                    balanceLineTotal = contractAdditiveService.AdditiveNewTotalBalance - contractAdditiveService.LineTotalBalance;
                }

                AppendBalance(contractLine, balance, balanceQuantity, balanceLineTotal);
            }
        }

        /// <summary>
        /// Common credit path: fills In with the given figures and clears Out. UpdateBalance then
        /// computes the totals, saves the row and propagates them.
        /// </summary>
        public static void AppendBalance(ContractLine pContractLine, ContractLineBalance pBalance, decimal pQuantity, decimal pAmount)
        {
            SetQuantityInAndAmountIn(pBalance, pQuantity, pAmount);
            UpdateBalance(pContractLine, pBalance);
        }

        private static void SetQuantityInAndAmountIn(ContractLineBalance pBalance, decimal pQuantity, decimal pAmount)
        {
            pBalance.QuantityIn = pQuantity;
            pBalance.QuantityOut = Decimal.Zero;

            pBalance.AmountIn = pAmount;
            pBalance.AmountOut = Decimal.Zero;
        }

        /// <summary>
        /// While the contract is PendingApproval, the row's running totals are its own In figures,
        /// ignoring Out and any earlier rows; otherwise they are chained onto the newest row. The
        /// totals must be computed before Add, because once this row is inserted,
        /// GetLastByContractLine would return it. The contract line is updated last, so its stored
        /// balance matches the row just saved.
        /// </summary>
        public static void UpdateBalance(ContractLine pContractLine, ContractLineBalance pBalance)
        {
            bool statusEqualsPendingApproval = new ContractQuery().IsStatusEqual(pContractLine.ContractId, ContractStatusEnum.PendingApproval);

            if (statusEqualsPendingApproval)
            {
                // Example: a credit of 10/1000 under PendingApproval records running totals of
                // 10/1000, whatever earlier rows hold.
                pBalance.Quantity = pBalance.QuantityIn;
                pBalance.Amount = pBalance.AmountIn;
            }
            else
                SetQuantityAndAmount(pBalance);

            pBalance.Add();
            UpdateContractLine(pContractLine, pBalance);
        }

        /// <summary>
        /// Readjust rows point at the additive as their document; BaseLineId is left unset.
        /// </summary>
        public static void SetBalanceReference(ContractAdditiveReadjust pMeasurement, ContractLineBalance pBalance)
        {
            pBalance.ContractLineId = pMeasurement.ContractLineId;
            pBalance.BaseTypeEnum = BalanceLineTypeEnum.Additive;
            pBalance.BaseId = pMeasurement.ContractAdditiveId;
        }

        public static void SetBalanceReference(ContractAdditiveLine contractAdditiveLine, ContractLineBalance pBalance)
        {
            pBalance.ContractLineId = contractAdditiveLine.ContractLineId;
            pBalance.BaseTypeEnum = BalanceLineTypeEnum.Additive;
            pBalance.BaseId = contractAdditiveLine.ContractAdditiveId;
            pBalance.BaseLineId = contractAdditiveLine.Id;
        }

        /// <summary>
        /// The row is typed Billing when the contract line is flagged for billing, and Measurement
        /// otherwise. BaseId is the measurement and BaseLineId the measurement line.
        /// </summary>
        public static void SetBalanceReference(MeasurementLine pMeasurement, ContractLineBalance pBalance, ContractLine contractLine)
        {
            pBalance.ContractLineId = pMeasurement.ContractLineId;

            if (contractLine.IsToBilling())
                pBalance.BaseTypeEnum = BalanceLineTypeEnum.Billing;
            else
                pBalance.BaseTypeEnum = BalanceLineTypeEnum.Measurement;

            pBalance.BaseId = pMeasurement.MeasurementId;
            pBalance.BaseLineId = pMeasurement.Id;
        }

        /// <summary>
        /// Contract rows use the contract as the document and the contract line itself as the
        /// document line.
        /// </summary>
        public static void SetBalanceReference(ContractLine pContractLine, ContractLineBalance pBalance)
        {
            pBalance.ContractLineId = pContractLine.Id;
            pBalance.BaseTypeEnum = BalanceLineTypeEnum.Contract;
            pBalance.BaseId = pContractLine.ContractId;
            pBalance.BaseLineId = pContractLine.Id;
        }

        public static void SetBalanceReference(DisagreementContractLine pDisagreementContractLine, ContractLineBalance pBalance)
        {
            pBalance.ContractLineId = pDisagreementContractLine.ContractLineId;
            pBalance.BaseTypeEnum = BalanceLineTypeEnum.Dissolution;
            pBalance.BaseId = pDisagreementContractLine.DisagreementContractId;
            pBalance.BaseLineId = pDisagreementContractLine.Id;
        }

        /// <summary>
        /// Reconciles the ledger with a contract line whose figures have changed. The newest row is
        /// read before anything is written, and only the difference, if any, is recorded.
        /// </summary>
        public static void AppendOrDeductedByLine(ContractLine pContractLine)
        {
            ContractLineBalance balance = Factory.DBContractOne.CreateObject<ContractLineBalance>();
            ContractLineBalance currentBalance = GetLastByContractLine(pContractLine.Id);

            SetBalanceReference(pContractLine, balance);
            AddVariationToBalanceIfExist(pContractLine, balance, currentBalance);
        }

        /// <summary>
        /// Writes the InitialMeasurement debit and propagates it to the contract line. Unlike
        /// UpdateBalance, it ignores contract status and earlier rows. The running totals come from
        /// the contract line's stored balance, so that balance must already be current.
        /// </summary>
        public static void DeductedInicialBalance(ContractLine pContractLine)
        {
            ContractLineBalance balance = Factory.DBContractOne.CreateObject<ContractLineBalance>();

            SetBalanceOfInitialMeasurement(pContractLine, balance);

            balance.Add();
            UpdateContractLine(pContractLine, balance);
        }

        /// <summary>
        /// Debits InicialBalanceQuantity and InicialBalance. Example: a stored balance of 10/1000
        /// with initial values 3/300 gives a row with Out 3/300 and running totals 7/700.
        /// </summary>
        public static void SetBalanceOfInitialMeasurement(ContractLine pContractLine, ContractLineBalance pBalance)
        {
            pBalance.ContractLineId = pContractLine.Id;
            pBalance.BaseTypeEnum = BalanceLineTypeEnum.InitialMeasurement;
            pBalance.BaseId = pContractLine.ContractId;

            pBalance.QuantityIn = Decimal.Zero;
            pBalance.QuantityOut = pContractLine.InicialBalanceQuantity;

            pBalance.AmountIn = Decimal.Zero;
            pBalance.AmountOut = pContractLine.InicialBalance;

            pBalance.Quantity = pContractLine.QuantityBalance - pBalance.QuantityOut;
            pBalance.Amount = pContractLine.LineTotalBalance - pBalance.AmountOut;
        }

        /// <summary>
        /// Measures how far the newest row's running totals exceed the contract line's figures and
        /// writes one correcting row. For lines billed by line value, the target is the stored
        /// QuantityBalance and LineTotalBalance. Otherwise the target is Quantity less
        /// InicialBalanceQuantity, and LineTotal less InicialBalance. A positive difference is
        /// debited, a negative one credited.
        /// </summary>
        public static void AddVariationToBalanceIfExist(ContractLine pContractLine, ContractLineBalance pBalance, ContractLineBalance pCurrentBalance)
        {
            decimal quantity = default;
            decimal amount = default;

            if (pContractLine.IsBillingByLineValue())
            {
                quantity = pCurrentBalance.Quantity - pContractLine.QuantityBalance;
                amount = pCurrentBalance.Amount - pContractLine.LineTotalBalance;
            }
            else
            {
                // Example: newest row 10/1000, line Quantity 8 and LineTotal 800, no initial
                // values: the differences are 2 and 200.
                quantity = pCurrentBalance.Quantity - (pContractLine.Quantity - pContractLine.InicialBalanceQuantity);
                amount = pCurrentBalance.Amount + pContractLine.InicialBalance - pContractLine.LineTotal;
            }

            // With no difference, nothing is written and the base type is not touched.
            if (quantity == Decimal.Zero && amount == Decimal.Zero)
                return;

            // The quantity sign is checked first, then the amount. A positive quantity debits even
            // when the amount difference is negative, using the amount's magnitude. With 2 and
            // 200, this debits 2/200 and the running balance becomes 8/800.
            if (quantity > Decimal.Zero)
                DeductedBalance(pContractLine, pBalance, quantity, Math.Abs(amount));
            else if (amount > Decimal.Zero)
                DeductedBalance(pContractLine, pBalance, Math.Abs(quantity), Math.Abs(amount));
            else if (amount < Decimal.Zero)
                AppendBalance(pContractLine, pBalance, Math.Abs(quantity), Math.Abs(amount));
            else if (quantity < Decimal.Zero)
                AppendBalance(pContractLine, pBalance, Math.Abs(quantity), Math.Abs(amount));

            // When the line carries initial values, the row just saved is retyped
            // InitialMeasurement and saved again.
            if (IsInitialMeasurement(pContractLine))
                SetBalanceBaseType(pBalance);
        }

        private static void SetBalanceBaseType(ContractLineBalance balance)
        {
            balance.BaseTypeEnum = BalanceLineTypeEnum.InitialMeasurement;
            // This is a second write, because UpdateBalance has already inserted the row.
            balance.Update();
        }

        public static bool IsInitialMeasurement(ContractLine contractLine)
        {
            // True when either initial figure is non-zero.
            return (contractLine.InicialBalance != Decimal.Zero || contractLine.InicialBalanceQuantity != Decimal.Zero);
        }

        /// <summary>
        /// Same reconciliation and branch order as AddVariationToBalanceIfExist. Here the target is
        /// always the stored QuantityBalance and LineTotalBalance, and the row is not retyped.
        /// </summary>
        public static void AddVariationToBalanceWhenNotInitialMeasurement(ContractLine pContractLine, ContractLineBalance pBalance, ContractLineBalance pCurrentBalance)
        {
            decimal quantity = pCurrentBalance.Quantity - pContractLine.QuantityBalance;
            decimal amount = pCurrentBalance.Amount - pContractLine.LineTotalBalance;

            if (quantity == Decimal.Zero && amount == Decimal.Zero)
                return;

            if (quantity > Decimal.Zero)
                DeductedBalance(pContractLine, pBalance, quantity, Math.Abs(amount));
            else if (amount > Decimal.Zero)
                DeductedBalance(pContractLine, pBalance, Math.Abs(quantity), Math.Abs(amount));
            else if (amount < Decimal.Zero)
                AppendBalance(pContractLine, pBalance, Math.Abs(quantity), Math.Abs(amount));
            else if (quantity < Decimal.Zero)
                AppendBalance(pContractLine, pBalance, Math.Abs(quantity), Math.Abs(amount));
        }

        /// <summary>
        /// Running totals are the newest row plus In minus Out. Example: newest 10/1000 and a debit
        /// of 2/200 give 8/800. With no earlier row, the newest is a zero placeholder, so the first
        /// row's totals equal its own movement.
        /// </summary>
        public static void SetQuantityAndAmount(ContractLineBalance pBalance)
        {
            ContractLineBalance contractLineBalance = GetLastByContractLine(pBalance.ContractLineId);

            pBalance.Quantity = contractLineBalance.Quantity + pBalance.QuantityIn - pBalance.QuantityOut;
            pBalance.Amount = contractLineBalance.Amount + pBalance.AmountIn - pBalance.AmountOut;
        }

        /// <summary>
        /// Writes the running totals onto the contract line and saves it, so its balance fields
        /// mirror the row just written.
        /// </summary>
        public static void UpdateContractLine(ContractLine pContractLine, ContractLineBalance pBalance)
        {
            pContractLine.QuantityBalance = pBalance.Quantity;
            pContractLine.LineTotalBalance = pBalance.Amount;
            pContractLine.Update();
        }

        /// <summary>
        /// Returns the newest row for a contract line, chosen by highest Id rather than by DateAdd.
        /// When the line has no rows, it returns an unsaved placeholder with zero Quantity and
        /// Amount and ContractLineId 0. CorrectQuantity uses that ContractLineId to tell the two
        /// cases apart.
        /// </summary>
        public static ContractLineBalance GetLastByContractLine(int pContractLineId)
        {
            ContractLineBalance balance = Factory.DBContractOne.CreateObject<ContractLineBalance>();
            TableQuery lastTableQuery = new TableQuery(balance, false) { Top = 1 };
            lastTableQuery.Where.Add(new QueryParam(balance.Collumns[FieldsName.ContractLineId], pContractLineId));
            lastTableQuery.OrderBy.Add(new OrderBy(new QueryParam(balance.Collumns[FieldsName.Id]), eOrder.Descending));

            ContractLineBalance last = balance.FillCollection<ContractLineBalance>(lastTableQuery).FirstOrDefault();
            ContractLineBalance returnBalance;

            if (last != null)
                returnBalance = last;
            else
            {
                returnBalance = new ContractLineBalance();
                returnBalance.Amount = Decimal.Zero;
                returnBalance.Quantity = Decimal.Zero;
            }

            return returnBalance;
        }

        /// <summary>
        /// Common debit path, the mirror of AppendBalance: clears In, fills Out, then calls
        /// UpdateBalance.
        /// </summary>
        public static void DeductedBalance(ContractLine pContractLine, ContractLineBalance pBalance, decimal pQuantity, decimal pAmount)
        {
            pBalance.QuantityIn = Decimal.Zero;
            pBalance.QuantityOut = pQuantity;

            pBalance.AmountIn = Decimal.Zero;
            pBalance.AmountOut = pAmount;

            UpdateBalance(pContractLine, pBalance);
        }

        /// <summary>
        /// Debits a measurement line's measured quantity and total. Unmeasured lines are skipped.
        /// Unlike the matching Append, lines billed by calculation are not skipped.
        /// </summary>
        public static void Deducted(MeasurementLine pMeasurementLine)
        {
            if (!pMeasurementLine.IsMeasured())
                return;

            ContractLineBalance balance = Factory.DBContractOne.CreateObject<ContractLineBalance>();
            ContractLine contractLine = new ContractQuery().GetContractLineToUpdateHead(pMeasurementLine.ContractLineId);

            // Automatic logging is turned off for the save that UpdateContractLine performs at the
            // end of this path.
            contractLine.SetAutoLog(false);

            SetBalanceReference(pMeasurementLine, balance, contractLine);
            DeductedBalance(contractLine, balance, pMeasurementLine.GeMeasuredQuantity(), pMeasurementLine.MeasurementTotal);
        }

        /// <summary>
        /// Debits a disagreement line as a Dissolution row. Lines for which IsDisagreement is false
        /// are skipped.
        /// </summary>
        public static void Deducted(DisagreementContractLine pDisagreementContractLine)
        {
            if (!pDisagreementContractLine.IsDisagreement())
                return;

            ContractLineBalance balance = Factory.DBContractOne.CreateObject<ContractLineBalance>();
            ContractLine contractLine = Factory.DBContractOne.GetByKey<ContractLine>(pDisagreementContractLine.ContractLineId);

            SetBalanceReference(pDisagreementContractLine, balance);
            DeductedBalance(contractLine, balance, pDisagreementContractLine.BalanceDisContQuantity, pDisagreementContractLine.BalanceDisCont);
        }

        /// <summary>
        /// Compares the newest running quantity with the measured quantity rounded to 6 decimals. A
        /// shortfall is not an error by itself: CorrectQuantity either accepts it within a
        /// configured tolerance or throws.
        /// </summary>
        public static void CheckifExistsEnoughBalance(MeasurementLine pMeasurementLine)
        {
            ContractLineBalance lastBalance = GetLastByContractLine(pMeasurementLine.ContractLineId);
            decimal quantityMsr = pMeasurementLine.GeMeasuredQuantity();

            if (lastBalance.Quantity < Math.Round(quantityMsr, 6))
                lastBalance.CorrectQuantity(pMeasurementLine, quantityMsr);
        }

        public static void CheckifExistsEnoughBalance(DisagreementContractLine pDisagreementContractLine)
        {
            ContractLineBalance lastBalance = GetLastByContractLine(pDisagreementContractLine.ContractLineId);

            // Stricter check than for measurements: the balance, not the requested quantity, is
            // rounded to 6 decimals, and any shortfall throws with no tolerance.
            if (Math.Round(lastBalance.Quantity, 6) < pDisagreementContractLine.BalanceDisContQuantity)
                throw new Exception(LanguageExtension.i18n("Não há saldo suficiente para o item [{0}-{1}]",
                                                            pDisagreementContractLine.ItemCode,
                                                            pDisagreementContractLine.ItemName));
        }

        public static List<ContractLineBalance> GetBalanceByContractLineId(int contractLineId)
        {
            // Returns every row of the contract line, in whatever order GetAll gives.
            return Factory.DBContractOne.GetAll<ContractLineBalance>(new KeyValuePair<string, object>(FieldsName.ContractLineId, contractLineId));
        }

        /// <summary>
        /// Removes the rows one at a time. The contract line's stored balance fields are not
        /// changed here.
        /// </summary>
        public static void DeleteBalancesByContractLineId(int contractLineId)
        {
            List<ContractLineBalance> contractLineBalances =  GetBalanceByContractLineId(contractLineId);
            foreach(var item in contractLineBalances)
                item.Remove();
        }

        /// <summary>
        /// Creates a contract line's ledger: the opening credit first, then, if initial values
        /// exist, the flag and the InitialMeasurement debit. The order matters because
        /// DeductedInicialBalance reads the balance that Append has just written onto the line.
        /// Example: Quantity 10, LineTotal 1000 and initial values 3/300 give rows 10/1000 then
        /// 7/700.
        /// </summary>
        public static void AddContractLineBalance(ContractLine contractLine)
        {
            Append(contractLine);

            if (IsInitialMeasurement(contractLine))
            {
                contractLine.IsInitialMeasurement = true;
                DeductedInicialBalance(contractLine);
            }
        }

        /// <summary>
        /// Runs on the newest row, or on the placeholder, when its quantity falls short. If the
        /// balance plus the tolerance setting reaches the rounded measured quantity, Quantity is
        /// raised to the unrounded measured value and the old value is kept in QtdBeforeCorrection.
        /// Example: tolerance 0.01, balance 4.995, measured 5: 5.005 is at least 5, so Quantity
        /// becomes 5. Otherwise it throws with the item code and name.
        /// </summary>
        private void CorrectQuantity(MeasurementLine pMeasurementLine, decimal quantityMsr)
        {
            decimal rangeQuantityMsr = GetSetting().ValueToConsiderLowOfDecimalQuantity;

            if (Quantity + rangeQuantityMsr >= Math.Round(quantityMsr, 6))
            {
                this.QtdBeforeCorrection = Quantity;
                Quantity = quantityMsr;
                // ContractLineId 0 marks the placeholder from GetLastByContractLine. It is given
                // the line and inserted as a new row instead of being updated.
                if (ContractLineId == 0)
                {
                    ContractLineId = pMeasurementLine.ContractLineId;
                    Add();
                }
                else
                    Update();
            }
            else
                throw new Exception(LanguageExtension.i18n("Não há saldo (quantidade) suficiente para o item [{0}-{1}]",
                                                            pMeasurementLine.ItemCode,
                                                            pMeasurementLine.ItemName));
        }

        #endregion Methods

        #region Constantes

        public struct Definition
        {
            /// <summary>
            /// Table name built by Prefix.DefaultTableName from the base name.
            /// </summary>
            public static readonly string TableName = Prefix.DefaultTableName("ContractLineBalance");
        }

        /// <summary>
        /// Column names, used both to declare the fields and to address columns in queries.
        /// </summary>
        public struct FieldsName
        {
            public static readonly string Id = "Id";
            public static readonly string ContractLineId = "ContractLineId";
            public static readonly string BaseTypeId = "BaseTypeId";
            public static readonly string DateAdd = "DateAdd";
            public static readonly string BaseId = "BaseId";
            public static readonly string QuantityIn = "QuantityIn";
            public static readonly string AmountIn = "AmountIn";
            public static readonly string QuantityOut = "QuantityOut";
            public static readonly string AmountOut = "AmountOut";
            public static readonly string Quantity = "Quantity";
            public static readonly string Amount = "Amount";
            public static readonly string QtdBeforeCorrection = "QtdBeforeCorrection";
            public static readonly string BaseLineId = "BaseLineId";
        }

        /// <summary>
        /// Display labels for the columns, passed through i18n.
        /// </summary>
        public struct FieldsDescription
        {
            public static readonly string Id = LanguageExtension.i18n("Código");
            public static readonly string ContractLineId = LanguageExtension.i18n("Linha do Contrato");
            public static readonly string BaseTypeId = LanguageExtension.i18n("Origem");
            public static readonly string DateAdd = LanguageExtension.i18n("Data");
            public static readonly string BaseId = LanguageExtension.i18n("Nº do Documento");
            public static readonly string QuantityIn = LanguageExtension.i18n("Crédito");
            public static readonly string AmountIn = LanguageExtension.i18n("Crédito ($)");
            public static readonly string QuantityOut = LanguageExtension.i18n("Débito");
            public static readonly string AmountOut = LanguageExtension.i18n("Débito ($)");
            public static readonly string Quantity = LanguageExtension.i18n("Saldo");
            public static readonly string Amount = LanguageExtension.i18n("Saldo ($)");
            public static readonly string QtdBeforeCorrection = LanguageExtension.i18n("Qtd. antes correção");
            public static readonly string BaseLineId = LanguageExtension.i18n("Nº da Linha do Documento");
        }

        #endregion Constantes
    }
}
