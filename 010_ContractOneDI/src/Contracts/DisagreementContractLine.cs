/*
 * Models one disagreement line for a contract line: how much value and quantity come off that
 * line, the balance left, its installments and an approval status. The object is bound to its own
 * table through the TableAdapterField columns. Edits to BalanceDisCont and BalanceDisContQuantity
 * pass through the PropertyChanging handler, which validates the pending value against the line
 * balances, and then through the PropertyChanged handler, which derives the other field and the
 * remaining total. The save hooks check the contract before an add, mark the line PendingApproval,
 * then stamp keys on child lines and installments and save them. After the amounts are set,
 * CorrectDisagreementLineValue snaps values that overshoot the balance by less than a configured
 * tolerance.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using ContractOne.Common;
using ContractOne.Common.Localizations;
using ContractOne.DI.Contracts.Billings;
using ContractOne.DI.Contracts.Billings.Domain;
using ContractOne.DI.Settings;
using Obberel.DI;
using Obberel.DI.B1.Documents;
using Obberel.Framework;
using DbType = System.Data.DbType;
using Installment = ContractOne.DI.Contracts.Billings.Domain.Installment;

namespace ContractOne.DI.Contracts
{
    public class DisagreementContractLine : ContractLineAbstract
    {
        private TableAdapterField m_NInstallments = new TableAdapterField(FieldsName.NInstallments, FieldsDescription.NInstallments, DbType.Int32);
        private TableAdapterField m_DisagreementContractId = new TableAdapterField(FieldsName.DisagreementContractId, FieldsDescription.DisagreementContractId, DbType.Int32);
        /// <summary>
        /// Disagreement value taken from the line's balance; one of the two fields watched by the
        /// change handlers.
        /// </summary>
        private TableAdapterField m_BalanceDisCont = new TableAdapterField(FieldsName.BalanceDisCont, FieldsDescription.BalanceDisCont, DbType.Decimal);
        private TableAdapterField m_BalanceDisContQuantity = new TableAdapterField(FieldsName.BalanceDisContQuantity, FieldsDescription.BalanceDisContQuantity, DbType.Decimal);
        /// <summary>
        /// Line balance left after this disagreement, recomputed by the PropertyChanged handler as
        /// LineTotalBalance minus BalanceDisCont.
        /// </summary>
        private TableAdapterField m_BalanceDisContTotal = new TableAdapterField(FieldsName.BalanceDisContTotal, FieldsDescription.BalanceDisContTotal, DbType.Decimal);
        private TableAdapterField m_DisagreementById = new TableAdapterField(FieldsName.DisagreementById, FieldsDescription.DisagreementById, DbType.Int32);
        private TableAdapterField m_StatusId = new TableAdapterField(FieldsName.StatusId, FieldsDescription.StatusId, DbType.Int32);
        private TableAdapterField m_ContractLineId = new TableAdapterField(FieldsName.ContractLineId, FieldsDescription.ContractLineId, DbType.Int32);
        /// <summary>
        /// Precision 18 and scale 6 match the Math.Round(..., 6) used when the value and quantity
        /// are derived.
        /// </summary>
        private TableAdapterField m_ValueBeforeCorrection = new TableAdapterField(FieldsName.ValueBeforeCorrection, FieldsDescription.ValueBeforeCorrection, DbType.Decimal, 18, 6);
        private TableAdapterField m_QtdBeforeCorrection = new TableAdapterField(FieldsName.QtdBeforeCorrection, FieldsDescription.QtdBeforeCorrection, DbType.Decimal, 18, 6);
        private TableAdapterField m_Corrected = new TableAdapterField(FieldsName.Corrected, FieldsDescription.Corrected, DbType.Boolean);

        public DisagreementContractLine()
            : base(Definition.TableName)
        {
            Lines = new List<DisagreementContractLine>();
            Installments = new List<DisagreementContractLineInstallment>();

            // Only these two columns raise PropertyChanged and PropertyChanging, so only edits to
            // value or quantity are validated and recalculated.
            PropertyChangedNotify = new List<string>
            {
                FieldsName.BalanceDisCont,
                FieldsName.BalanceDisContQuantity
            };

            PropertyChanged +=
                DisagreementContractLine_PropertyChanged;

            PropertyChangingNotify = new List<string>
            {
                FieldsName.BalanceDisCont,
                FieldsName.BalanceDisContQuantity
            };

            PropertyChanging +=
                DisagreementContractLine_PropertyChanging;

            OnBeforeAdd +=
                DisagreementContractLine_OnBeforeAdd;

            OnAfterAdd +=
                DisagreementContractLine_OnAfterAdd;

            // Updates reuse the after-add handler, so child keys are stamped again and the
            // children saved on every update as well as on add.
            OnAfterUpdate +=
                DisagreementContractLine_OnAfterAdd;

            OnBeforeRemove
                += DisagreementContractLine_OnBeforeRemove;
        }

        private void DisagreementContractLine_OnBeforeRemove(object sender, TableAdapterEventArgs e)
        {
            // Installments are only flagged here; they are removed when SaveLines runs on them,
            // and RefreshBalance already leaves flagged ones out.
            Installments.ForEach(c => c.StateRecord = eState.RecordToRemove);
        }

        /// <summary>
        /// Runs after the row is written, when Id holds this line's key; child lines get this
        /// ContractId as both their disagreement and contract key before being saved.
        /// </summary>
        private void DisagreementContractLine_OnAfterAdd(object Sender, TableAdapterEventArgs e)
        {
            Lines.ForEach(c =>
            {
                c.DisagreementContractId = ContractId;
                c.ContractId = ContractId;
            });

            Installments.ForEach(c => c.DisagreementContractLineId = Id);
            SaveLines(Lines);
            SaveLines(Installments);
        }

        internal void FillLines()
        {
            // Replaces the in-memory Installments with those stored under this line's Id; any
            // unsaved installment in the old list is dropped.
            Installments = Factory.DBContractOne.GetAll<DisagreementContractLineInstallment>
                (
                    new KeyValuePair<string, object>(DisagreementContractLineInstallment.FieldsName.DisagreementContractLineId, Id)
                );
        }

        private void DisagreementContractLine_OnBeforeAdd(object Sender, TableAdapterEventArgs e)
        {
            // A missing contract stops the add with an error naming the ContractId.
            Contract contract = GetContract();
            if (contract == null)
                throw new Exception(i18n("Contrato Nº [{0}] não encontrado.", ContractId));

            // Only a new line on a customer contract that carries a nonzero value or quantity is
            // checked; HasDevolutionPending queries the company database, so the other conditions
            // are tested first.
            if (StateRecord == eState.RecordToAdd && contract.ContractTypeEnum == ContractTypeEnum.Customer
                                                  && (BalanceDisCont != decimal.Zero || BalanceDisContQuantity != decimal.Zero) && HasDevolutionPending())
            {
                throw new Exception(i18n("O item [{0}] - [{1}] possui entrega pendente de devolução", ItemCode, ItemName));
            }

            // Every added line starts as pending approval; StatusEnum's setter is private, so this
            // is the only place the class sets it.
            StatusEnum = ContractStatusEnum.PendingApproval;
        }

        private void DisagreementContractLine_PropertyChanging(object sender, PropertyChangingEventArgs e)
        {
            // Records that are unchanged or about to be removed skip all validation, so loading or
            // deleting never throws here.
            if (StateRecord == eState.RecordNotChanged || StateRecord == eState.RecordToRemove)
                return;

            var setting = Settings.ValuesToConsiderLow.ValueToConsiderLow.GetValueToConsiderLow();

            // Resetting the total and quantity to the full line balances makes the checks below
            // compare the pending ValueNew against everything still available on the line.
            BalanceDisContTotal = LineTotalBalance;
            BalanceDisContQuantity = QuantityBalance;

            // For total or conclusion disagreements on installment or recurring billing, a pending
            // value above LineTotalBalance is capped to LineTotalBalance instead of rejected.
            if (IsNecessaryUpdateTotal())
                m_BalanceDisCont.ValueNew = LineTotalBalance;

            // Pending values are read from ValueNew, since the properties still hold the old value
            // while this handler runs.
            if (m_BalanceDisCont.ValueNew.To<decimal>() < 0 || m_BalanceDisContQuantity.ValueNew.To<decimal>() < 0)
            {
                SetBalanceToZero();
                throw new Exception(i18n("Valor do distrato não pode ser negativo"));
            }

            // With a zero unit price the value cannot be derived from quantity, so a quantity edit
            // is checked only against the quantity balance, and the fields are not zeroed before
            // the throw.
            if (e.PropertyName == FieldsName.BalanceDisContQuantity && PriceUnit == decimal.Zero)
            {
                if ((BalanceDisContQuantity - m_BalanceDisContQuantity.ValueNew.To<decimal>()) < 0)
                    throw new Exception(i18n("Não há saldo suficiente para esse valor"));
            }
            else
            {
                // Installment and recurring billing accept a value up to the tolerance above the
                // total: with total 100, tolerance 0.05 and pending 100.03, 100 + 0.05 - 100.03 =
                // 0.02 passes, while other billing types fail since 100 - 100.03 < 0.
                if ((IsBillingInstallmentOrRecurrent()
                         ? BalanceDisContTotal + setting.ValueToConsiderLowOfDecimalBalance - m_BalanceDisCont.ValueNew.To<decimal>() < 0
                        : (BalanceDisContTotal - m_BalanceDisCont.ValueNew.To<decimal>()) < 0)
                    || (BalanceDisContQuantity - m_BalanceDisContQuantity.ValueNew.To<decimal>()) < 0)
                {
                    // The fields are zeroed before throwing, so a rejected edit leaves the line at
                    // zero rather than at the invalid value.
                    SetBalanceToZero();
                    throw new Exception(i18n("Não há saldo suficiente para esse valor"));
                }
            }

            if (m_BalanceDisContQuantity.ValueNew.To<decimal>() > QuantityBalance)
            {
                SetBalanceToZero();
                throw new Exception(i18n("Total da quantidade insufiente para esse valor"));
            }
        }

        private void DisagreementContractLine_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // The total is reset first so that a zero edit or a zero price leaves it at the full
            // line balance.
            BalanceDisContTotal = LineTotalBalance;
            if ((BalanceDisCont == decimal.Zero && BalanceDisContQuantity == decimal.Zero) || PriceUnit == decimal.Zero)
                return;

            // The recalculation sets the other notified field; set inside this handler, it raises no events.
            if (e.PropertyName == FieldsName.BalanceDisContQuantity)
                SetCalcBalanceDisCont();
            else
                SetBalanceDisContQuantity();

            // Example: LineTotalBalance 1000 and QuantityBalance 10; entering quantity 4 sets
            // BalanceDisCont to 4 * 1000 / 10 = 400 and the total to 600, while entering value 250
            // sets quantity to 2.5 and the total to 750.
            BalanceDisContTotal -= BalanceDisCont;
        }

        private void SetBalanceDisContQuantity()
        {
            BalanceDisContQuantity = Math.Round(CalcBalanceDisContQuantity(BalanceDisCont), 6);
        }

        private void SetCalcBalanceDisCont()
        {
            BalanceDisCont = Math.Round(CalcBalanceDisCont(BalanceDisContQuantity), 6);
        }

        private decimal CalcBalanceDisContQuantity(decimal disagreementValue)
        {
            // Scales the value by quantity per unit of balance; a zero or negative
            // LineTotalBalance gives zero instead of dividing by it.
            return LineTotalBalance > decimal.Zero ? disagreementValue * QuantityBalance / LineTotalBalance : decimal.Zero;
        }

        private decimal CalcBalanceDisCont(decimal disagreementQuantity)
        {
            // Inverse of the quantity calculation; a zero or negative QuantityBalance yields zero.
            return QuantityBalance > decimal.Zero ? disagreementQuantity * LineTotalBalance / QuantityBalance : decimal.Zero;
        }

        #region Propriedades TableCollumns

        /// <summary>
        /// Sel, Setting, SetCorrect and DisagreementContractType are not backed by a
        /// TableAdapterField, unlike the column properties below.
        /// </summary>
        public bool Sel { get; set; }

        public Setting Setting { get; set; }

        public bool SetCorrect { get; set; }

        public DisagreementContractTypeEnum DisagreementContractType { get; set; }

        public decimal BalanceDisCont
        {
            get { return m_BalanceDisCont.GetDecimal(); }
            set { m_BalanceDisCont.Value = value; }
        }

        public decimal BalanceDisContQuantity
        {
            get { return m_BalanceDisContQuantity.GetDecimal(); }
            set { m_BalanceDisContQuantity.Value = value; }
        }

        public decimal BalanceDisContTotal
        {
            get { return m_BalanceDisContTotal.GetDecimal(); }
            set { m_BalanceDisContTotal.Value = value; }
        }

        /// <summary>
        /// Setting the installment count also recomputes BalanceDisCont from the current
        /// Installments list.
        /// </summary>
        public int NInstallments
        {
            get { return m_NInstallments.GetInt32(); }
            set
            {
                m_NInstallments.Value = value;
                RefreshBalance();
            }
        }

        /// <summary>
        /// BalanceDisCont becomes the sum of InstallmentValue over installments not flagged for
        /// removal; an empty list gives zero.
        /// </summary>
        private void RefreshBalance()
        {
            BalanceDisCont = decimal.Zero;
            foreach (var installment in Installments.Where(c => c.StateRecord != eState.RecordToRemove))
            {
                BalanceDisCont += installment.InstallmentValue;
            }
        }

        public int DisagreementContractId
        {
            get { return m_DisagreementContractId.GetInt32(); }
            set { m_DisagreementContractId.Value = value; }
        }

        public int DisagreementById
        {
            get { return m_DisagreementById.GetInt32(); }
            set { m_DisagreementById.Value = value; }
        }

        public DisagreementContractByEnum DisagreementContractByEnum
        {
            // Casts the stored integer directly; a stored value without a matching enum member is
            // returned as is.
            get { return (DisagreementContractByEnum)DisagreementById; }
            set { DisagreementById = value.To<int>(); }
        }

        public int StatusId
        {
            get { return m_StatusId.GetInt32(); }
            set { m_StatusId.Value = value; }
        }

        public ContractStatusEnum StatusEnum
        {
            get
            {
                return (ContractStatusEnum)StatusId;
            }
            private set
            {
                StatusId = value.To<int>();
            }
        }

        public int ContractLineId
        {
            get { return m_ContractLineId.GetInt32(); }
            set { m_ContractLineId.Value = value; }
        }

        public decimal ValueBeforeCorrection
        {
            get { return m_ValueBeforeCorrection.GetDecimal(); }
            set { m_ValueBeforeCorrection.Value = value; }
        }

        public decimal QtdBeforeCorrection
        {
            get { return m_QtdBeforeCorrection.GetDecimal(); }
            set { m_QtdBeforeCorrection.Value = value; }
        }

        public bool Corrected
        {
            get { return m_Corrected.GetBoolean(); }
            set { m_Corrected.Value = value; }
        }

        #endregion Propriedades TableCollumns

        #region Validações de utilidades

        /// <summary>
        /// True when nothing remains: the total is zero or below and the disagreement quantity
        /// equals the whole quantity balance.
        /// </summary>
        public bool NoBalanceToLine()
        {
            return BalanceDisContTotal <= decimal.Zero && QuantityBalance == BalanceDisContQuantity;
        }

        /// <summary>
        /// Either a positive value or a positive quantity counts, since price-zero lines may carry
        /// only a quantity.
        /// </summary>
        public bool HasValueToDisagreement()
        {
            return BalanceDisCont > decimal.Zero || BalanceDisContQuantity > decimal.Zero;
        }

        #endregion Validações de utilidades

        #region DisagreementContractLine

        public List<DisagreementContractLine> Lines { get; set; }

        /// <summary>
        /// Builds a new disagreement line from a contract line; the contract decides whether item
        /// and billing data are copied explicitly.
        /// </summary>
        internal void FillByContractLine(ContractLine contractLine, Contract contract)
        {
            CopyBy(contractLine);
            // Reassigned after CopyBy so the record keeps this class's table name whatever the
            // copy brought over.
            TableName = Definition.TableName;

            // The remaining total starts at the full line balance, as if nothing were taken yet.
            BalanceDisContTotal = contractLine.LineTotalBalance ;
            ContractLineId = contractLine.Id;
            if (contract.ContractTypeEnum == ContractTypeEnum.Customer)
            {
                BillingTypeEnum = contractLine.BillingTypeEnum;
                ItemCode = contractLine.ItemCode;
                ItemName = contractLine.ItemName;
            }

        }

        /// <summary>
        /// Example: not billed by contract, BalanceDisContTotal 600 and PriceUnit 100 give 6.00;
        /// the result is rounded to two decimals, and a zero price falls back to the stored
        /// quantity.
        /// </summary>
        public decimal GetDisagreementQuantity()
        {

            if (IsBillingByContract())
                return BalanceDisContQuantity;

            var quantity = PriceUnit != decimal.Zero ? Math.Round(BalanceDisContTotal / PriceUnit, 2) : BalanceDisContQuantity;
            return quantity;
        }

        internal bool IsDisagreement()
        {
            return BalanceDisCont > decimal.Zero || BalanceDisContQuantity > decimal.Zero;
        }

        public IEnumerable<DisagreementContractApproval> GetDisagreementContractApprovalSequences()
        {
            // Approvals are looked up by this line's ContractId in the DisagreementContractId
            // column.
            return Factory.DBContractOne.GetAll<DisagreementContractApproval>(new KeyValuePair<string, object>(DisagreementContractApproval.FieldsName.DisagreementContractId, ContractId));
        }

        public bool IsPendingApproval()
        {
           return StatusEnum == ContractStatusEnum.PendingApproval;
        }

        #endregion DisagreementContractLine

        #region DisagreementContractLineInstallment

        public List<DisagreementContractLineInstallment> Installments { get; set; }

        public List<DisagreementContractLineInstallment> GetDisagreementInstallmentsBy()
        {
            return Factory.DBContractOne.GetAll<DisagreementContractLineInstallment>(new KeyValuePair<string, object>(DisagreementContractLineInstallment.FieldsName.DisagreementContractLineId, Id));
        }

        #endregion DisagreementContractLineInstallment

        #region Consultas

        /// <summary>
        /// Returns true when a draft order line still open, with open quantity above zero, is
        /// linked through U_ContractLineId to this line's ContractLineId.
        /// </summary>
        public bool HasDevolutionPending()
        {
            // The query runs against the company database the UI is connected to.
            string dbName = Sbo.SboCompany.SboCompanyFromUi.CompanyDB;
            Line devolutionDocument = new Line(dbName, eDocumentObjectType.DrafOrders);
            TableQuery devolutionLineQuery = new TableQuery(devolutionDocument, true, "T0");

            var contractLine = Factory.DBContractOne.CreateObject<ContractLine>();
            TableQuery deliveryLineQuery = new TableQuery(contractLine, false, "T1");

            // U_ContractLineId and OpenQty are added to the document's columns here so the join
            // and filters can refer to them by name.
            TableAdapterField contractLineField = new TableAdapterField("U_ContractLineId", i18n("Nº da Linha do Contrato"), DbType.Decimal);
            devolutionDocument.Collumns.Add(contractLineField);

            TableAdapterField openQty = new TableAdapterField("OpenQty", i18n("Qtd em Aberto"), DbType.Decimal);
            devolutionDocument.Collumns.Add(openQty);

            // Joins the draft line (T0) to the contract line (T1) on U_ContractLineId equal to the
            // contract line Id.
            QueryParam param = new QueryParam(devolutionDocument.Collumns["U_ContractLineId"]);
            param.Value1Column = new QueryParam(contractLine.Collumns[ContractLineAbstract.FieldsName.Id]);

            devolutionLineQuery.Joins.Add(new Join(deliveryLineQuery, new WhereCollection(param)));

            devolutionLineQuery.Where.Add(new QueryParam(contractLine.Collumns[ContractLineAbstract.FieldsName.Id], eCondition.Equal, ContractLineId));
            devolutionLineQuery.Where.Add(new QueryParam(devolutionDocument.Collumns["OpenQty"], eCondition.Greater, decimal.Zero));
            devolutionLineQuery.Where.Add(new QueryParam(devolutionDocument.Collumns[Line.FieldsName.LineStatus], eCondition.Equal, "O"));

            return devolutionDocument.FillCollection<Line>(devolutionLineQuery).Any();
        }

        /// <summary>
        /// Loads the Contract whose Id equals ContractId, or null when there is none.
        /// </summary>
        public Contract GetContract()
        {
            Contract contract = Factory.DBContractOne.CreateObject<Contract>();
            TableQuery query = new TableQuery(contract);

            query.Where.Add(new QueryParam(contract.Collumns[Contract.FieldsName.Id], ContractId));

            return contract.FillCollection<Contract>(query).FirstOrDefault();
        }

        #endregion Consultas

        /// <summary>
        /// For price-zero lines the quantity is derived from installments, since it cannot come
        /// from the value.
        /// </summary>
        public void SetDisContQuantityWhenPriceIsZero()
        {
            var contractLineBalance = Factory.DBContractOne.GetAll<ContractLineBalance>(new KeyValuePair<string, object>(ContractLineBalance.FieldsName.ContractLineId, ContractLineId)).FirstOrDefault();
            // Nothing changes when no balance row exists for the contract line or the contract has
            // no installments.
            if (contractLineBalance == null || (decimal)InstallmentsTotal == decimal.Zero) return;

            if (ByParticipation)
            {
                var installmentsOpen = GetInstallmentsOpen();
                // Example: QuantityBalance 9 with three open installments gives 3; with no open
                // installments the quantity is zero.
                BalanceDisContQuantity = decimal.Zero.Equals((decimal)installmentsOpen.Count) ? decimal.Zero : QuantityBalance / installmentsOpen.Count;
                BalanceDisContTotal = LineTotalBalance - BalanceDisCont;
            }
            else
            {

                // Example: QuantityIn 12 over 12 installments is 1 per installment; with
                // NInstallments 3 the quantity becomes 3, rounded to six decimals.
                var qtPerInstallments = decimal.Zero.Equals((decimal)InstallmentsTotal) ? decimal.Zero : contractLineBalance.QuantityIn / InstallmentsTotal;
                decimal dcQtDisagreement = qtPerInstallments * NInstallments;
                BalanceDisContQuantity = Math.Round(dcQtDisagreement, 6);
            }
        }

        private List<Installment> GetInstallmentsOpen()
        {
            var installments = Factory.DBContractOne.GetAll<Installment>(new KeyValuePair<string, object>(Installment.FieldsName.ContractLineId, ContractLineId), new KeyValuePair<string, object>(Installment.FieldsName.InstallmentStatusId, InstallmentStatusEnum.Open));
            return installments;
        }

        public void RefreshDisContQuantityWhenPriceIsZero()
        {
            // Only lines with a zero price and billing other than Measurement have their quantity
            // derived from installments.
            if (PriceUnit != decimal.Zero || BillingTypeEnum == BillingTypeEnum.Measurement)
                return;

            SetDisContQuantityWhenPriceIsZero();
        }

        public bool IsBillingInstallmentOrRecurrent()
        {
            // Installment, Recurrence and MeasuredInstallment billing get the value tolerance in
            // validation and the cap in IsNecessaryUpdateTotal.
            return BillingTypeEnum.Installment.Equals(BillingTypeEnum) || BillingTypeEnum.Recurrence.Equals(BillingTypeEnum) || BillingTypeEnum.MeasuredInstallment.Equals(BillingTypeEnum);
        }

        public bool IsDisagreementTotalOrConclusion()
        {
            return DisagreementContractTypeEnum.Total.Equals(this.DisagreementContractType) || DisagreementContractTypeEnum.Conclusion.Equals(this.DisagreementContractType);
        }

        public bool IsDisagreementParcial()
        {
            return DisagreementContractTypeEnum.Parcial.Equals(this.DisagreementContractType);
        }

        public bool IsDisagreementNone()
        {
            return DisagreementContractTypeEnum.None.Equals(this.DisagreementContractType);
        }

        /// <summary>
        /// Reads the pending ValueNew, so it is meaningful only inside the PropertyChanging
        /// handler, after the total has been reset.
        /// </summary>
        public bool IsNecessaryUpdateTotal()
        {
            return IsBillingInstallmentOrRecurrent()
                && IsDisagreementTotalOrConclusion()
                && ((BalanceDisContTotal - m_BalanceDisCont.ValueNew.To<decimal>()) < decimal.Zero || BalanceDisContTotal < decimal.Zero);
        }

        /// <summary>
        /// Clears both the pending ValueNew and the current values, so neither the rejected edit
        /// nor the old one survives.
        /// </summary>
        private void SetBalanceToZero()
        {
            m_BalanceDisCont.ValueNew = decimal.Zero;
            m_BalanceDisContQuantity.ValueNew = decimal.Zero;
            BalanceDisCont = decimal.Zero;
            BalanceDisContQuantity = decimal.Zero;
        }

        /// <summary>
        /// Applies the tolerance corrections in order: value, then quantity, then fraction cleanup;
        /// a line with no balance left is not touched.
        /// </summary>
        public void CorrectDisagreementLineValue()
        {
            if (NoBalanceToLine())
                return;
            var setting = Setting.GetSetting();
            CorrectValue(setting);
            CorrectQtd(setting);
            CleanFraction(setting);
        }

        #region Correction Methods

        private void CorrectValue(Setting setting)
        {
            // The value before correction is stored and Corrected set, so the adjustment can be
            // seen after saving.
            if (!MustCorrectTheValue(setting)) return;
            ValueBeforeCorrection = BalanceDisCont;
            BalanceDisCont = LineTotalBalance;
            Corrected = true;
        }

        private void CorrectQtd(Setting setting)
        {
            if (!MustCorrectTheQtd(setting)) return;
            QtdBeforeCorrection = BalanceDisContQuantity;
            BalanceDisContQuantity = QuantityBalance;
            Corrected = true;
        }

        /// <summary>
        /// Unlike the other two corrections, this one neither stores a prior value nor sets
        /// Corrected.
        /// </summary>
        private void CleanFraction(Setting setting)
        {
            if (!MustCorrectBalanceDisContTotal(setting)) return;
            BalanceDisCont = LineTotalBalance;
        }

        #endregion Correction Methods

        #region Correction Conditions

        private bool MustCorrectTheValue(Setting setting)
        {
            // Example: LineTotalBalance 100 and tolerance 0.05; a value of 100.03 is snapped to
            // 100, while 100.10 is outside the tolerance and stays.
            return LineTotalBalance < BalanceDisCont && LineTotalBalance + setting.ValueToConsiderLowOfDecimalBalance > BalanceDisCont;
        }

        private bool MustCorrectTheQtd(Setting setting)
        {
            // Same rule as for the value, using the quantity tolerance against QuantityBalance.
            return QuantityBalance < BalanceDisContQuantity && QuantityBalance + setting.ValueToConsiderLowOfDecimalQuantity > BalanceDisContQuantity;
        }

        private bool MustCorrectBalanceDisContTotal(Setting setting)
        {
            var totalDisAgreementResult = BalanceDisContTotal - setting.ValueToConsiderLowOfDecimalBalance;

            var balanceDisContTotalZeroResult = (LineTotalBalance - BalanceDisCont) - setting.ValueToConsiderLowOfDecimalBalance;

            // Only when CleanFraction is enabled: a leftover below 0.01 that is also within the
            // tolerance is absorbed; e.g. LineTotalBalance 100, BalanceDisCont 99.995 and
            // tolerance 0.01 set the value to 100.
            return setting.CleanFraction
            ? BalanceDisContTotal > decimal.Zero && BalanceDisContTotal < 0.01M && totalDisAgreementResult <= decimal.Zero
              && BalanceDisCont > decimal.Zero && LineTotalBalance - BalanceDisCont < 0.01M && balanceDisContTotalZeroResult <= decimal.Zero
            : false;
        }

        #endregion Correction Conditions

        #region Structs

        public struct Definition
        {
            /// <summary>
            /// The table name comes from the shared Prefix helper, so it matches the base
            /// constructor and FillByContractLine.
            /// </summary>
            public static readonly string TableName = Prefix.DefaultTableName("DisagreementContractLine");
        }

        /// <summary>
        /// Column names used both for the TableAdapterField definitions and for the change-handler
        /// notify lists.
        /// </summary>
        public struct FieldsName
        {
            public static readonly string ItemCode = "ItemCode";
            public static readonly string ItemName = "ItemName";
            public static readonly string NInstallments = "NInstallments";
            public static readonly string DisagreementContractId = "DisagreementContractId";
            public static readonly string BalanceDisCont = "BalanceDisCont";
            public static readonly string BalanceDisContQuantity = "BalanceDisContQuantity";
            public static readonly string BalanceDisContTotal = "BalanceDisContTotal";
            public static readonly string DisagreementById = "DisagreementById";
            public static readonly string StatusId = "StatusId";
            public static readonly string ContractLineId = "ContractLineId";
            public static readonly string ValueBeforeCorrection = "ValueBeforeCorrection";
            public static readonly string QtdBeforeCorrection = "QtdBeforeCorrection";
            public static readonly string Corrected = "Corrected";
            // The contract line's own columns, as the disagreement screens name them through this type.
            public static readonly string Id = ContractLineAbstract.FieldsName.Id;
            public static readonly string BillingType = ContractLineAbstract.FieldsName.BillingType;
            public static readonly string PriceUnit = ContractLineAbstract.FieldsName.PriceUnit;
            public static readonly string QuantityBalance = ContractLineAbstract.FieldsName.QuantityBalance;
            public static readonly string LineTotalBalance = ContractLineAbstract.FieldsName.LineTotalBalance;
            public static readonly string Notes = ContractLineAbstract.FieldsName.Notes;
        }

        /// <summary>
        /// Localized labels passed with each column when the TableAdapterField is created.
        /// </summary>
        public struct FieldsDescription
        {
            public static readonly string ItemCode = i18n("Cód do item");
            public static readonly string ItemName = i18n("Nome do Item");
            public static readonly string NInstallments = i18n("Parcelas");
            public static readonly string DisagreementContractId = i18n("Nº contrato");
            public static readonly string BalanceDisCont = i18n("Valor do distrato");
            public static readonly string BalanceDisContQuantity = i18n("Quantidade do distrato");
            public static readonly string BalanceDisContTotal = i18n("Novo Saldo do Contrato");
            public static readonly string DisagreementById = i18n("Tipo do distrato");
            public static readonly string StatusId = i18n("Status do Contrato");
            public static readonly string ContractLineId = i18n("Nº linha do Contrato");
            public static readonly string ValueBeforeCorrection = i18n("Valor antes correção");
            public static readonly string QtdBeforeCorrection = i18n("Qtd. antes correção");
            public static readonly string Corrected = i18n("Corrigido");
        }

        #endregion Structs


    }
}
