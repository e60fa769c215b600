/*
 * Stores one apportionment item and its lines as table-backed records and works out their transfer
 * figures. The item takes a value to transfer and a percent, which give its TransferTotal. Each
 * line then takes a share of that total, either from its own percent or from its weight compared
 * with the sum of all line weights. Line methods read the parent's TransferTotal and WeightValue,
 * so the item's totals must be set before the lines are recalculated. The item then adds the line
 * percents back up into applied and not-applied percents, and saving an item writes its lines once
 * the item's Id is available.
 */
using ContractOne.Common.Localizations;
using ContractOne.Common;
using ContractOne.DI.Factory;
using ContractOne.DI.Undertakings.Products.ExpenseApportionments.AccountDefinitions;
using Obberel.Framework;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Obberel.DI;

namespace ContractOne.DI.Undertakings.Products.ExpenseApportionments
{
    /// <summary>
    /// Item record whose Lines list holds its child lines in memory. Most calculations below walk
    /// that list and write results back into each line, so the list contents decide every derived
    /// total.
    /// </summary>
    public class ExpenseApportionmentItem : TableAdapter
    {
        public struct Definition
        {
            public static readonly string TableName = Prefix.DefaultTableName("ExpenseApportionmentItem");
        }
         
        public struct FieldsName
        {
            public static readonly string Id = "Id";
            public static readonly string ExpenseApportionmentId = "ExpenseApportionmentId";
            public static readonly string ItemCode = "ItemCode";
            public static readonly string ItemName = "ItemName";
            public static readonly string ValueToTransfer = "ValueToTransfer";
            public static readonly string TransferPercent = "TransferPercent";
            public static readonly string TransferTotal = "TransferTotal";
            public static readonly string TransferPercentApplied = "TransferPercentApplied";
            public static readonly string TransferPercentNotApplied = "TransferPercentNotApplied";
            public static readonly string Status = "Status";
            public static readonly string WeightSum = "WeightSum";
            public static readonly string WeightValue = "WeightValue";
            public static readonly string AccDefinitionItemId = "AccDefinitionItemId";
        }

        public struct FieldsDescription
        {
            public static readonly string Id = "Código".i18n();
            public static readonly string ExpenseApportionmentId = "Rateio de Despesa".i18n();
            public static readonly string ItemCode = "Nº do Item".i18n();
            public static readonly string ItemName = "Descrição".i18n();
            public static readonly string ValueToTransfer = "Valor a Repassar".i18n();
            public static readonly string TransferPercent = "% Repasse".i18n();
            public static readonly string TransferTotal = "Total p/ Repasse".i18n();
            public static readonly string TransferPercentApplied = "% Aplicado".i18n();
            public static readonly string TransferPercentNotApplied = "% Não Aplicado".i18n();
            public static readonly string Status = "Status".i18n();
            public static readonly string WeightSum = "Somatório do Peso".i18n();
            public static readonly string WeightValue = "Valor do Peso".i18n();
            public static readonly string AccDefinitionItemId = "Cód. Def. Item".i18n();
        }

        /// <summary>
        /// Only ValueToTransfer and WeightValue keep six decimals. The other decimal fields keep
        /// two, which matches the rounding applied by the Set methods before values are stored.
        /// </summary>
        private readonly TableAdapterField m_Id = new TableAdapterField(FieldsName.Id, FieldsDescription.Id, DbType.Int32, 11, 0, true, true);
        private readonly TableAdapterField m_ExpenseApportionmentId = new TableAdapterField(FieldsName.ExpenseApportionmentId, FieldsDescription.ExpenseApportionmentId, DbType.Int32);
        private readonly TableAdapterField m_ItemCode = new TableAdapterField(FieldsName.ItemCode, FieldsDescription.ItemCode, 40);
        private readonly TableAdapterField m_ItemName = new TableAdapterField(FieldsName.ItemName, FieldsDescription.ItemName, 200);
        private readonly TableAdapterField m_ValueToTransfer = new TableAdapterField(FieldsName.ValueToTransfer, FieldsDescription.ValueToTransfer, DbType.Decimal, 18, 6);
        private readonly TableAdapterField m_TransferPercent = new TableAdapterField(FieldsName.TransferPercent, FieldsDescription.TransferPercent, DbType.Decimal, 18, 2);
        private readonly TableAdapterField m_TransferTotal = new TableAdapterField(FieldsName.TransferTotal, FieldsDescription.TransferTotal, DbType.Decimal, 18, 2);
        private readonly TableAdapterField m_TransferPercentApplied = new TableAdapterField(FieldsName.TransferPercentApplied, FieldsDescription.TransferPercentApplied, DbType.Decimal, 18, 2);
        private readonly TableAdapterField m_TransferPercentNotApplied = new TableAdapterField(FieldsName.TransferPercentNotApplied, FieldsDescription.TransferPercentNotApplied, DbType.Decimal, 18, 2);
        private readonly TableAdapterField m_Status = new TableAdapterField(FieldsName.Status, FieldsDescription.Status, DbType.Int32);
        private readonly TableAdapterField m_WeightSum = new TableAdapterField(FieldsName.WeightSum, FieldsDescription.WeightSum, DbType.Decimal, 18, 2);//CON-10550
        private readonly TableAdapterField m_WeightValue = new TableAdapterField(FieldsName.WeightValue, FieldsDescription.WeightValue, DbType.Decimal, 18, 6);//CON-10550
        private readonly TableAdapterField m_AccDefinitionItemId = new TableAdapterField(FieldsName.AccDefinitionItemId, FieldsDescription.AccDefinitionItemId, DbType.Int32);

        /// <summary>
        /// The before-add and before-update hooks run Validate. The after hooks copy the item's Id
        /// into its lines and save them. Lines starts as an empty list, so the Sum, ForEach and
        /// LastOrDefault calls below work even before FillLines is called.
        /// </summary>
        public ExpenseApportionmentItem() : base(Definition.TableName, true)
        {
            OnBeforeAdd += ExpenseApportionmentItem_OnBeforeAdd;
            OnBeforeUpdate += ExpenseApportionmentItem_OnBeforeUpdate;
            OnAfterAdd += ExpenseApportionmentItem_OnAfterAdd;
            OnAfterUpdate += ExpenseApportionmentItem_OnAfterUpdate;
            StatusEnum = ExpenseApportionmentStatusEnum.Active;
            Lines = new List<ExpenseApportionmentItemLine>();
        }

        /// <summary>
        /// Chains to the default constructor, so the four hooks are attached, the status starts as
        /// Active and Lines starts empty before CopyBy runs.
        /// </summary>
        public ExpenseApportionmentItem(ExpenseApportionmentItem item) : this()
        {
            CopyBy(item);
        }

        #region Events

        private void ExpenseApportionmentItem_OnBeforeAdd(object sender, TableAdapterEventArgs e)
        {
            // Validate throws on bad data, so the exception comes out of this hook before the add
            // goes ahead.
            Validate();
        }

        private void ExpenseApportionmentItem_OnBeforeUpdate(object sender, TableAdapterEventArgs e)
        {
            Validate();
        }

        /// <summary>
        /// After an insert, the item's Id is copied into every line as its parent key. Only then
        /// are the lines handed to SaveLines, because line validation rejects a parent Id of 0.
        /// </summary>
        private void ExpenseApportionmentItem_OnAfterAdd(object sender, TableAdapterEventArgs e)
        {
            Lines.ForEach(c => c.ExpenseApportionmentItemId = Id);
            SaveLines(Lines);
        }

        private void ExpenseApportionmentItem_OnAfterUpdate(object sender, TableAdapterEventArgs e)
        {
            // On update, only lines still in the Insert state get the item's Id. Lines loaded from
            // storage keep the parent key they already have.
            Lines.Where(c=>eState.Insert.Equals(c.StateRecord)).ToList().ForEach(c => c.ExpenseApportionmentItemId = Id);
            SaveLines(Lines);
        }

        #endregion Events
        #region Propriedades
        /// <summary>
        /// Child lines of this item. FillLines replaces the whole list with the lines stored for
        /// this item's Id.
        /// </summary>
        public List<ExpenseApportionmentItemLine> Lines { get; set; }

        /// <summary>
        /// Account definition read by FillValueToTransferByAccount. It must be assigned before that
        /// call, or the call throws.
        /// </summary>
        public AccountDefinitionItem AccDefinitionItem { get; set; }

        public int Id
        {
            get { return m_Id.GetInt32(); }
            set { m_Id.Value = value; }
        }

        public int ExpenseApportionmentId
        {
            get { return m_ExpenseApportionmentId.GetInt32(); }
            set { m_ExpenseApportionmentId.Value = value; }
        }

        /// <summary>
        /// Declared with new, so it hides a base member of the same name. Code that sees this
        /// object as the base type reaches the base member, not this field.
        /// </summary>
        public new string ItemCode
        {
            get { return m_ItemCode.GetString(); }
            set { m_ItemCode.Value = value; }
        }

        public string ItemName
        {
            get { return m_ItemName.GetString(); }
            set { m_ItemName.Value = value; }
        }

        public decimal ValueToTransfer
        {
            get { return m_ValueToTransfer.GetDecimal(); }
            set { m_ValueToTransfer.Value = value; }
        }

        public decimal TransferPercent
        {
            get { return m_TransferPercent.GetDecimal(); }
            set { m_TransferPercent.Value = value; }
        }

        /// <summary>
        /// TransferTotal, TransferPercentApplied and TransferPercentNotApplied have private
        /// setters. They are only derived by the Set methods below and cannot be assigned by
        /// callers.
        /// </summary>
        public decimal TransferTotal
        {
            get { return m_TransferTotal.GetDecimal(); }
            private set { m_TransferTotal.Value = value;}
        }

        public decimal TransferPercentApplied
        {
            get { return m_TransferPercentApplied.GetDecimal(); }
            private set { m_TransferPercentApplied.Value = value; }
        }

        public decimal TransferPercentNotApplied
        {
            get { return m_TransferPercentNotApplied.GetDecimal(); }
            private set { m_TransferPercentNotApplied.Value = value; }
        }

        public int Status
        {
            get { return m_Status.GetInt32(); }
            set { m_Status.Value = value; }
        }

        /// <summary>
        /// Typed view over the integer Status field. Setting either property changes the same
        /// stored value, so a status is never held twice.
        /// </summary>
        public ExpenseApportionmentStatusEnum StatusEnum
        {
            get { return (ExpenseApportionmentStatusEnum)Status; }
            set { Status = (int)value; }
        }

        public decimal WeightSum
        {
            get { return m_WeightSum.GetDecimal(); }
            set { m_WeightSum.Value = value; }
        }

        public decimal WeightValue
        {
            get { return m_WeightValue.GetDecimal(); }
            set { m_WeightValue.Value = value; }
        }

        public int AccDefinitionItemId
        {
            get { return m_AccDefinitionItemId.GetInt32(); }
            set { m_AccDefinitionItemId.Value = value; }
        }
        #endregion Propriedades

        #region Validação

        /// <summary>
        /// Validação dos dados
        /// </summary>
        public void Validate()
        {
            // The parent apportionment Id must be non-zero and ItemCode must not be null or empty.
            // Both percent checks follow, and the first failure throws an Exception with a
            // message, so later checks do not run.
            if (0 == ExpenseApportionmentId)
                throw new Exception("Código do rateio da expressão não informado.");

            if (string.IsNullOrEmpty(ItemCode))
                throw new Exception("Código do item não informado.");

            ValidTransferPercent();
            ValidTransferPercentApplied();
        }

        /// <summary>
        /// Valida o percentual para repasse do subitem
        /// </summary>
        public void ValidTransferPercent()
        {
            // The range is inclusive: 0 and 100 pass, while -0.01 or 100.01 throw.
            if (TransferPercent < 0 || TransferPercent > 100)
                throw new Exception("% Repasse inválido no subitem.");
        }

        /// <summary>
        /// Valida o percentual para repasse aplicado
        /// </summary>
        public void ValidTransferPercentApplied()
        {
            // TransferPercentApplied is the sum of the line percents, so lines at 60 and 50 give
            // 110 and fail the second check.
            if (TransferPercentApplied < 0)
                throw new Exception("Percentual (%) repasse aplicado não pode ser inferior a 0%.");

            if (TransferPercentApplied > 100)
                throw new Exception("Percentual (%) repasse aplicado excede aos 100%");
        }

        /// <summary>
        /// Valida se o percentual para repasse aplicado é igual a 100%
        /// </summary>
        public bool IsOneHundredPercentApplied()
        {
            // Exact comparison. With two-decimal line percents, 33.33 + 33.33 + 33.34 equals 100
            // and returns true, but three lines of 33.33 add to 99.99 and return false.
            return TransferPercentApplied == 100;
        }
        #endregion

        #region Métodos Auxiliares

        /// <summary>
        /// These helpers compare the typed status, so at most one of them is true for a given
        /// value.
        /// </summary>
        public bool IsActive() => ExpenseApportionmentStatusEnum.Active.Equals(StatusEnum);

        public bool IsClosed() => ExpenseApportionmentStatusEnum.Closed.Equals(StatusEnum);

        public bool IsProvisioned() => ExpenseApportionmentStatusEnum.Provisioned.Equals(StatusEnum);

        /// <summary>
        /// Checks the item percent first, then rounds the total to two decimals and recalculates
        /// every line from the new total. Example: ValueToTransfer 1000 at TransferPercent 25 gives
        /// 250.00, and a line at 40% then gets TransferValue 100.00.
        /// </summary>
        public void SetTransferTotal()
        {
            ValidTransferPercent();
            TransferTotal = Math.Round(ValueToTransfer * (TransferPercent / 100), 2);
            Lines.ForEach(c => c.SetTransferValue(this));
        }

        public void SetTransferPercentApplied()
        {
            // The sum is stored before it is checked, so after a throw the item already holds the
            // out-of-range value and TransferPercentNotApplied keeps its old value.
            TransferPercentApplied = Lines.Sum(c => c.TransferPercent);
            ValidTransferPercentApplied();
            SetTransferPercentNotApplied();
        }

        public void SetTransferPercentNotApplied()
        {
            // A negative applied percent leaves TransferPercentNotApplied unchanged. Otherwise,
            // for example, applied 75 gives not-applied 25.
            if (TransferPercentApplied < 0)
                return;

            TransferPercentNotApplied = 100 - TransferPercentApplied;
        }

        /// <summary>
        /// Uses the sum of the account lines' AccountingBalance as the value to transfer. A zero or
        /// negative sum becomes 0, so balances 500 and -700 give -200, stored as 0. All percentages
        /// are then reset through SetValueToZero.
        /// </summary>
        public void FillValueToTransferByAccount() 
        {
            if (AccDefinitionItem is null)
                throw new Exception("Definição para subitem conta contábil não encontrada.");

            var valueToTransfer = AccDefinitionItem.Lines.Sum(c => c.AccountingBalance);
            ValueToTransfer = valueToTransfer > 0 ? valueToTransfer : 0;
            SetValueToZero();
        }

        private void SetValueToZero()
        {
            // Sets the item and line percents to 0 and recomputes each line. SetTransferTotal then
            // makes TransferTotal 0 and recomputes the lines again. Finally
            // SetTransferPercentApplied leaves applied at 0 and not-applied at 100.
            TransferPercent = 0;
            Lines.ForEach(c =>{ c.TransferPercent = 0; c.SetTransferValue(this); });
            SetTransferTotal();
            SetTransferPercentApplied();
        }

        public void SetWeightSum()
        {
            // The steps depend on each other in order: WeightValue needs WeightSum, the adjustment
            // needs the line values, and the applied percent needs the final line percents.
            // Example: TransferTotal 100 with three lines of weight 1 gives WeightSum 3,
            // WeightValue 33.333333, and lines of 33.33 each. The last line is then adjusted to
            // 33.34, so the applied percent is 100.
            WeightSum = Lines.Sum(c => c.Weight);
            SetWeightValue();
            AdjustmentTransferValue();
            SetTransferPercentApplied();
        }
        private void SetWeightValue() 
        {
            // WeightValue is the share of TransferTotal per unit of weight, kept to six decimals.
            // A WeightSum of 0 gives 0 instead of dividing by zero. Each line then derives its own
            // percent and value from WeightValue.
            decimal x = 0;
            //Valor do Peso
            WeightValue = x.Equals(WeightSum) ? 0 : Math.Round(TransferTotal / WeightSum, 6);
            Lines.ForEach((c) => c.SetTransferValueByWeight(this));
        }
        /// <summary>
        /// Ajusta o Valor do Repasse do ultimo item da lista de Lines, pois o rateio não esta batendo o total a transferir após a distribuição do Valor do Peso
        /// </summary>
        private void AdjustmentTransferValue()
        {
            // Rounding each line to cents can leave the lines' total short of or above
            // TransferTotal. The difference, positive or negative, is added to the last line,
            // which also recomputes its percent. With no lines, nothing changes.
            var calcDiff = TransferTotal - Lines.Sum(c => c.TransferValue);
            var last = Lines.LastOrDefault();
            if (last == null)
                return;

            if(calcDiff < 0)
                last.SetDiff(calcDiff, this);

            if(calcDiff > 0)
                last.SetDiff(calcDiff, this);
        }

        public bool CanEdit()
        {
            // Returns true when at least one line is Active. An item with no lines returns false.
            return Lines.Any(c => c.IsActive());
        }

        public void FillLines()
        {
            // Loads every stored line whose ExpenseApportionmentItemId equals this item's Id. Any
            // lines in the list that are not yet saved are dropped.
            Lines = DBContractOne.GetAll<ExpenseApportionmentItemLine>(
                      new KeyValuePair<string, object>(ExpenseApportionmentItemLine.FieldsName.ExpenseApportionmentItemId, Id));
        }

        #endregion Métodos Auxiliares
    }

    /// <summary>
    /// Line record: one share of the item's transfer, tied to a contract and contract line. Its
    /// TransferValue changes only through the calculation methods, and each of them needs the
    /// parent item passed in.
    /// </summary>
    public class ExpenseApportionmentItemLine : TableAdapter
    {
        public struct Definition
        {
            public static readonly string TableName = Prefix.DefaultTableName("ExpenseApportionmentItemLine");
        }

        public struct FieldsName
        {
            public static readonly string Id = "Id";
            public static readonly string ExpenseApportionmentItemId = "ExpenseApportionmentItemId";
            public static readonly string ContractId = "ContractId";
            public static readonly string ContractLineId = "ContractLineId";
            public static readonly string TransferPercent = "TransferPercent";
            public static readonly string TransferValue = "TransferValue";
            public static readonly string MeasurementLineId = "MeasurementLineId";
            public static readonly string Status = "Status";
            public static readonly string Weight = "Weight"; //CON-10550
            public static readonly string SuggestedTransferValue = "SuggestedTransferValue"; //CON-10550
            #region Campos geridos pela aplicação
            public static readonly string CardCode = "CardCode";
            public static readonly string CardName = "CardName";
            public static readonly string MeasurementId = "MeasurementId";
            #endregion Campos geridos pela aplicação
        }

        public struct FieldsDescription
        {
            public static readonly string Id = "Id";
            public static readonly string ExpenseApportionmentItemId = "ExpenseApportionmentItemId";
            public static readonly string ContractId = "Contrato";
            public static readonly string ContractLineId = "Linha do Contrato";
            public static readonly string TransferPercent = "% Repasse";
            public static readonly string TransferValue = "Valor do Repasse";
            public static readonly string MeasurementLineId = "Linha da Medição";
            public static readonly string Status = "Status";
            public static readonly string Weight = "Peso"; //CON-10550
            public static readonly string SuggestedTransferValue = "Valor Sug. para Repasse"; //CON-10550
            #region Campos geridos pela aplicação
            public static readonly string CardCode = "Parceiro";
            public static readonly string CardName = "Nome do Parceiro";
            public static readonly string MeasurementId = "Medição";
            #endregion Campos geridos pela aplicação
        }

        private readonly TableAdapterField m_Id = new TableAdapterField(FieldsName.Id, FieldsDescription.Id, DbType.Int32, 11, 0, true, true);
        private readonly TableAdapterField m_ExpenseApportionmentItemId = new TableAdapterField(FieldsName.ExpenseApportionmentItemId, FieldsDescription.ExpenseApportionmentItemId, DbType.Int32);
        private readonly TableAdapterField m_ContractId = new TableAdapterField(FieldsName.ContractId, FieldsDescription.ContractId, DbType.Int32);
        private readonly TableAdapterField m_ContractLineId = new TableAdapterField(FieldsName.ContractLineId, FieldsDescription.ContractLineId, DbType.Int32);
        private readonly TableAdapterField m_TransferPercent = new TableAdapterField(FieldsName.TransferPercent, FieldsDescription.TransferPercent, DbType.Decimal, 18, 2);
        private readonly TableAdapterField m_TransferValue = new TableAdapterField(FieldsName.TransferValue, FieldsDescription.TransferValue, DbType.Decimal, 18, 2);
        private readonly TableAdapterField m_MeasurementLineId = new TableAdapterField(FieldsName.MeasurementLineId, FieldsDescription.MeasurementLineId, DbType.Int32);
        private readonly TableAdapterField m_Status = new TableAdapterField(FieldsName.Status, FieldsDescription.Status, DbType.Int32);
        /// <summary>
        /// Weight is the input for the weight-based distribution in SetTransferValueByWeight.
        /// </summary>
        private readonly TableAdapterField m_Weight = new TableAdapterField(FieldsName.Weight, FieldsDescription.Weight, DbType.Decimal, 18, 2);//CON-10550
        private readonly TableAdapterField m_SuggestedTransferValue = new TableAdapterField(FieldsName.SuggestedTransferValue, FieldsDescription.SuggestedTransferValue, DbType.Decimal, 18, 2);//CON-10550
        /// <summary>
        /// Only the before hooks are attached. A line validates itself on add and update but has no
        /// children to save afterwards.
        /// </summary>
        public ExpenseApportionmentItemLine() : base(Definition.TableName, true)
        {
            OnBeforeAdd += ExpenseApportionmentItemLine_OnBeforeAdd;
            OnBeforeUpdate += ExpenseApportionmentItemLine_OnBeforeUpdate;

            StatusEnum = ExpenseApportionmentStatusEnum.Active;
        }

        /// <summary>
        /// This constructor chains to the default one, so a copy keeps the validation handlers
        /// attached and its status is whatever CopyBy sets.
        /// </summary>
        public ExpenseApportionmentItemLine(ExpenseApportionmentItemLine line) : this()
        {
            CopyBy(line);
        }

        #region Events

        private void ExpenseApportionmentItemLine_OnBeforeAdd(object sender, TableAdapterEventArgs e)
        {
            Validate();
        }

        private void ExpenseApportionmentItemLine_OnBeforeUpdate(object sender, TableAdapterEventArgs e)
        {
            Validate();
        }

        #endregion Events

        #region Propriedades não persistidas
        /// <summary>
        /// Declared with new, which hides base members, and not backed by any TableAdapterField.
        /// These three values are therefore filled only by FillByDataRow and are not written with
        /// the record.
        /// </summary>
        public new string CardCode { get; set; }
        public new string CardName { get; set; }
        public int MeasurementId { get; set; }
        #endregion Propriedades não persistidas
        #region Propriedades

        public int Id
        {
            get { return m_Id.GetInt32(); }
            set { m_Id.Value = value; }
        }

        public int ExpenseApportionmentItemId
        {
            get { return m_ExpenseApportionmentItemId.GetInt32(); }
            set { m_ExpenseApportionmentItemId.Value = value; }
        }

        public int ContractId
        {
            get { return m_ContractId.GetInt32(); }
            set { m_ContractId.Value = value; }
        }

        public int ContractLineId
        {
            get { return m_ContractLineId.GetInt32(); }
            set { m_ContractLineId.Value = value; }
        }

        public decimal TransferPercent
        {
            get { return m_TransferPercent.GetDecimal(); }
            set { m_TransferPercent.Value = value; }
        }

        public decimal TransferValue
        {
            get { return m_TransferValue.GetDecimal(); }
            private set { m_TransferValue.Value = value; }
        }

        public int MeasurementLineId
        {
            get { return m_MeasurementLineId.GetInt32(); }
            set { m_MeasurementLineId.Value = value; }
        }

        public int Status
        {
            get { return m_Status.GetInt32(); }
            set { m_Status.Value = value; }
        }

        public ExpenseApportionmentStatusEnum StatusEnum
        {
            get { return (ExpenseApportionmentStatusEnum)Status; }
            set { Status = (int)value; }
        }
        public decimal Weight
        {
            get { return m_Weight.GetDecimal(); }
            set { m_Weight.Value = value; }
        }

        public decimal SuggestedTransferValue
        {
            get { return m_SuggestedTransferValue.GetDecimal(); }
            set { m_SuggestedTransferValue.Value = value; }
        }
        #endregion Propriedades

        #region Validação

        /// <summary>
        /// Validação dos dados
        /// </summary>
        public void Validate()
        {
            // The parent item, contract and contract line Ids must all be non-zero before the
            // percent range is checked. Each failure throws with its own message.
            if (0 == ExpenseApportionmentItemId)
                throw new Exception("Código do item do rateio da expressão não informado.");

            if (0 == ContractId)
                throw new Exception("Contrato não informado.");

            if (0 == ContractLineId)
                throw new Exception("Linha do contrato não informada.");

            ValidTransferPercent();
        }

        /// <summary>
        /// Valida o percentual para repasse da linha do subitem
        /// </summary>
        public void ValidTransferPercent()
        {
            if (TransferPercent < 0 || TransferPercent > 100)
                throw new Exception("% Repasse inválido na linha do subitem.");
        }
        #endregion

        #region Métodos Auxiliares

        public bool IsActive() => ExpenseApportionmentStatusEnum.Active.Equals(StatusEnum);

        public bool IsClosed() => ExpenseApportionmentStatusEnum.Closed.Equals(StatusEnum);

        public bool IsProvisioned() => ExpenseApportionmentStatusEnum.Provisioned.Equals(StatusEnum);

        public void SetTransferValue(ExpenseApportionmentItem expAppItem)
        {
            // Uses the parent's current TransferTotal, so the parent total must be computed first.
            // For example, 250.00 at 40% gives 100.00.
            ValidTransferPercent();
            TransferValue = Math.Round(expAppItem.TransferTotal * (TransferPercent / 100), 2);
        }

        /// <summary>
        /// Calcula o percentual do repasse e valor do repasse em relação ao peso
        /// </summary>
        /// <param name="expAppItem"></param>
        public void SetTransferValueByWeight(ExpenseApportionmentItem expAppItem)
        {
            // ValidTransferPercent checks the percent held before recalculation. The percent and
            // then the value are then rewritten from the parent's WeightValue and TransferTotal.
            ValidTransferPercent();
            CalcTransferPercent(expAppItem.WeightValue, expAppItem.TransferTotal);
            CalcTransferValue(expAppItem.TransferTotal, TransferPercent);

        }
        /// <summary>
        /// Calcula o Percentual do Repasse em relação ao Valor do Peso
        ///
        /// Transferência Percentual = (Valor do Peso * Peso) * 100 / Total p/ Repasse
        /// </summary>
        /// <param name="weightValue"></param>
        /// <param name="transfertotal"></param>
        private void CalcTransferPercent(decimal weightValue, decimal transfertotal)
        {
            // Weight times WeightValue is rounded to cents before the percent is taken. Example:
            // WeightValue 33.333333 and Weight 2 give 66.67, which is 66.67% of a TransferTotal of
            // 100. A TransferTotal of 0 gives 0%.
            decimal total = Math.Round(weightValue * Weight, 2);
            decimal x = 0;
            TransferPercent = x.Equals(transfertotal) ? 0 : Math.Round(total * 100 / transfertotal, 2);
        }

        /// <summary>
        /// Calcula o Valor do Repasse
        /// </summary>
        /// <param name="transfertotal"></param>
        /// <param name="transferPercent"></param>
        private void CalcTransferValue(decimal transfertotal, decimal transferPercent)
        {            
            // The value comes from the percent that was already rounded, not from the weighted
            // amount. For example, TransferTotal 100 at 33.33% gives 33.33.
            TransferValue = Math.Round(transfertotal * (transferPercent / 100), 2);
        }

        /// <summary>
        /// Preenche as popriedades que não são persistidas
        /// </summary>
        /// <param name="row"></param>
        public void FillByDataRow(DataRow row)
        {
            // Reads the non-persisted values from the row passed in. That row must contain
            // CardCode, CardName and MeasurementId columns.
            CardCode = row[FieldsName.CardCode].To<string>();
            CardName = row[FieldsName.CardName].To<string>();
            MeasurementId = row[FieldsName.MeasurementId] == null ? 0 : row[FieldsName.MeasurementId].To<int>();
        }


        public void SetDiff(decimal difference, ExpenseApportionmentItem expAppItem) 
        {
            // Adds the rounding difference to this line's value and recomputes its percent against
            // the parent total. For example, 33.33 plus 0.01 gives 33.34, which is 33.34% of a
            // total of 100.
            TransferValue = TransferValue + difference;
            TransferPercent = Math.Round((TransferValue * 100) / expAppItem.TransferTotal, 2);
        }

        #endregion Métodos aAuxiliares
    }
}
