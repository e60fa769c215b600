/*
 * Models one dated period of a product expense as a table row with a list of child period lines,
 * and keeps the two in step through persistence hooks. Before an add or update, the period is
 * validated and its billing date and period text are derived from the two dates. After an add or
 * update, the lines get the period's Id and are saved. Removal first checks status and line usage,
 * then marks every line for removal and saves them. Lines is loaded from the database only by
 * FillLines, and CanEditOrRemove judges whatever Lines holds when it is called.
 */
using ContractOne.Common;
using ContractOne.DI.Factory;
using Obberel.DI;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace ContractOne.DI.Undertakings.Products.ProductExpenses
{
    public class ProductExpensePeriod : TableAdapter
    {
        public struct Definition
        {
            public static readonly string TableName = Prefix.DefaultTableName(nameof(ProductExpensePeriod));
        }

        public struct FieldsName
        {
            public static readonly string Id = nameof(Id);
            public static readonly string ProductExpenseId = nameof(ProductExpenseId);
            public static readonly string CreateDate = nameof(CreateDate);
            public static readonly string UpdateDate = nameof(UpdateDate);
            public static readonly string PeriodInitial = nameof(PeriodInitial);
            public static readonly string PeriodFinal = nameof(PeriodFinal);
            public static readonly string Period = nameof(Period);
            public static readonly string DateBilling = nameof(DateBilling);
            public static readonly string Status = nameof(Status);
        }

        public struct FieldsDescription
        {
            public static readonly string Id = nameof(Id);
            public static readonly string ProductExpenseId = "Código Despesa";
            public static readonly string CreateDate = "Data de Cadastro";
            public static readonly string UpdateDate = "Data de Atualização";
            public static readonly string PeriodInitial = "Período Inicial";
            public static readonly string PeriodFinal = "Período Final";
            public static readonly string Period = "Período";
            public static readonly string DateBilling = "Data Faturamento";
            public static readonly string Status = "Status";
        }

        private readonly TableAdapterField m_Id = new TableAdapterField(FieldsName.Id, FieldsDescription.Id, DbType.Int32, 11, 0, true, true);
        private readonly TableAdapterField m_ProductExpenseId = new TableAdapterField(FieldsName.ProductExpenseId, FieldsDescription.ProductExpenseId, DbType.Int32);
        private readonly TableAdapterField m_CreateDate = new TableAdapterField(FieldsName.CreateDate, FieldsDescription.CreateDate, DbType.DateTime);
        private readonly TableAdapterField m_UpdateDate = new TableAdapterField(FieldsName.UpdateDate, FieldsDescription.UpdateDate, DbType.DateTime);
        private readonly TableAdapterField m_PeriodInitial = new TableAdapterField(FieldsName.PeriodInitial, FieldsDescription.PeriodInitial, DbType.DateTime);
        private readonly TableAdapterField m_PeriodFinal = new TableAdapterField(FieldsName.PeriodFinal, FieldsDescription.PeriodFinal, DbType.DateTime);
        /// <summary>
        /// SetPeriod writes 28 characters here: "De ", two ten-character dates, and " até " between
        /// them.
        /// </summary>
        private readonly TableAdapterField m_Period = new TableAdapterField(FieldsName.Period, FieldsDescription.Period, 30);
        private readonly TableAdapterField m_DateBilling = new TableAdapterField(FieldsName.DateBilling, FieldsDescription.DateBilling, DbType.DateTime);
        private readonly TableAdapterField m_Status = new TableAdapterField(FieldsName.Status, FieldsDescription.Status, DbType.Int32);

        public List<ProductExpensePeriodLine> Lines { get; set; }

        /// <summary>
        /// The handlers are wired once per instance, so every save of this object runs them; new
        /// periods start Active, which IsOpen and CanEditOrRemove require.
        /// </summary>
        public ProductExpensePeriod() : base(Definition.TableName, false)
        {
            OnBeforeAdd += ProductExpensePeriod_OnBeforeAdd;
            OnBeforeUpdate += ProductExpensePeriod_OnBeforeUpdate;
            OnBeforeRemove += ProductExpensePeriod_OnBeforeRemove;
            OnAfterAdd += ProductExpensePeriod_OnAfterAdd;
            OnAfterUpdate += ProductExpensePeriod_OnAfterUpdate;
            Lines = new List<ProductExpensePeriodLine>();
            StatusEnum = ProductExpensePeriodStatusEnum.Active;
        }

        /// <summary>
        /// Chains to the parameterless constructor first, so the handlers, the empty Lines list and
        /// the Active default exist before CopyBy overwrites field values from the source.
        /// </summary>
        public ProductExpensePeriod(ProductExpensePeriod period) : this()
        {
            CopyBy(period);
        }

        /// <summary>
        /// Validation runs before the derived fields, so SetDateBilling and SetPeriod never work
        /// from a missing or reversed range.
        /// </summary>
        private void ProductExpensePeriod_OnBeforeAdd(object sender, TableAdapterEventArgs e)
        {
            Validate();
            CreateDate = DataBaseAdapter.GetServerDate();
            SetDateBilling();
            SetPeriod();
        }

        /// <summary>
        /// The status and usage checks come before field validation, so a closed period is refused
        /// for edit even when its dates are valid; Period and DateBilling are recomputed to follow
        /// any change to the dates.
        /// </summary>
        private void ProductExpensePeriod_OnBeforeUpdate(object sender, TableAdapterEventArgs e)
        {
            ValidWhenEditOrRemove();
            Validate();
            UpdateDate = DataBaseAdapter.GetServerDate();
            SetDateBilling();
            SetPeriod();
        }

        /// <summary>
        /// The check comes before the lines are flagged, so a refused removal leaves Lines and
        /// their states untouched.
        /// </summary>
        private void ProductExpensePeriod_OnBeforeRemove(object sender, TableAdapterEventArgs e)
        {
            ValidWhenEditOrRemove();

            //Para ser flegar na validação dos lines que o pai [this] vai ser removido.
            Lines.ForEach(c => c.StateRecord = Obberel.DI.eState.Remove);
            SaveLines(Lines);
        }

        /// <summary>
        /// Runs after the row is added, so Id is read only after the insert; every line in Lines is
        /// stamped with it before SaveLines, whatever its earlier value.
        /// </summary>
        private void ProductExpensePeriod_OnAfterAdd(object sender, TableAdapterEventArgs e)
        {
            Lines.ForEach(c => c.ProductExpensePeriodId = Id);
            SaveLines(Lines);
        }

        private void ProductExpensePeriod_OnAfterUpdate(object sender, TableAdapterEventArgs e)
        {
            // Only lines still in the Add state are stamped with Id; lines already stored keep
            // their ProductExpensePeriodId, and the whole list, including edited or removed lines,
            // goes to SaveLines.
            Lines.Where(c => Obberel.DI.eState.Add.Equals(c.StateRecord)).ToList()
                .ForEach(c => c.ProductExpensePeriodId = Id);

            SaveLines(Lines);
        }

        public int Id { get => m_Id.GetInt32(); set => m_Id.Value = value; }
        public int ProductExpenseId { get => m_ProductExpenseId.GetInt32(); set => m_ProductExpenseId.Value = value; }
        public DateTime CreateDate { get => m_CreateDate.GetDateTime(); set => m_CreateDate.Value = value; }
        public DateTime UpdateDate { get => m_UpdateDate.GetDateTime(); set => m_UpdateDate.Value = value; }
        public DateTime PeriodInitial { get => m_PeriodInitial.GetDateTime(); set => m_PeriodInitial.Value = value; }
        public DateTime PeriodFinal { get => m_PeriodFinal.GetDateTime(); set => m_PeriodFinal.Value = value; }
        /// <summary>
        /// Period and DateBilling have private setters, so the before-add and before-update hooks
        /// are their only writers.
        /// </summary>
        public string Period { get => m_Period.GetString(); private set => m_Period.Value = value; }
        public DateTime DateBilling { get => m_DateBilling.GetDateTime(); private set => m_DateBilling.Value = value; }
        public int Status { get => m_Status.GetInt32(); set => m_Status.Value = value; }

        /// <summary>
        /// Casts the stored integer to and from the enum; an integer that matches no member is
        /// still returned as a cast value and makes both IsOpen and IsClosed false.
        /// </summary>
        public ProductExpensePeriodStatusEnum StatusEnum { get => (ProductExpensePeriodStatusEnum)Status; set => Status = (int)value; }

        /// <summary>
        /// Dates equal to DateTime.MinValue count as not given; equal initial and final dates pass,
        /// since only an initial date later than the final one is rejected.
        /// </summary>
        public void Validate()
        {
            if (DateTime.MinValue.Equals(PeriodInitial)) throw new Exception("Período inicial não informado");
            if (DateTime.MinValue.Equals(PeriodFinal)) throw new Exception("Período final não informado");
            if (PeriodInitial > PeriodFinal) throw new Exception("Período inicial não pode ser superior ao período final.");
        }

        /// <summary>
        /// IgnoreStatus lifts only the closed-status block. The removal check below still runs, and
        /// because CanEditOrRemove requires IsOpen, a provisioned or None-status period is always
        /// refused for removal here. States other than Edit and Remove pass the first block.
        /// </summary>
        public void ValidWhenEditOrRemove()
        {
            if (IsClosed && !IgnoreStatus)
            {
                //Status provisionado não pode ser removido e percores suas linhas não podem ser alterados em tipo nenhum
                //RESTRIÇÃO À LINHA E SEU PERÍODO PAI

                if (Obberel.DI.eState.Edit.Equals(StateRecord)) throw new Exception("Não é possível atualizar período com status fechado.");
                if (Obberel.DI.eState.Remove.Equals(StateRecord)) throw new Exception("Não é possível remover período com status fechado.");
            }

            //No caso de ter alguma linha de medição sendo utilizada em algum faturamento do contrato
            if (Obberel.DI.eState.Remove.Equals(StateRecord) && !CanEditOrRemove())
                throw new Exception(
                    $"Não é possível remover a período [{PeriodInitial}]-[{PeriodFinal}].\n" +
                    $"Existe período com (linha) medição utilizada no faturamento");
        }

        /// <summary>
        /// Open and closed do not cover every value: a None status is neither, so it passes the
        /// closed-status block but fails CanEditOrRemove.
        /// </summary>
        public bool IsOpen => ProductExpensePeriodStatusEnum.Active.Equals(StatusEnum);
        public bool IsClosed => ProductExpensePeriodStatusEnum.Provisioned.Equals(StatusEnum);
        public bool IgnoreStatus { get; set; }

        private void SetDateBilling()
        {
            DateBilling = PeriodFinal;
        }

        private void SetPeriod()
        {
            Period = $"De {PeriodInitial:dd/MM/yyyy} até {PeriodFinal:dd/MM/yyyy}";
        }

        /// <summary>
        /// Replaces Lines with every stored line whose ProductExpensePeriodId equals Id. Call it
        /// after Id is set and before CanEditOrRemove, or the check sees only the in-memory list.
        /// </summary>
        public void FillLines()
        {
            Lines = DBContractOne.GetAll<ProductExpensePeriodLine>(new KeyValuePair<string, object>(ProductExpensePeriodLine.FieldsName.ProductExpensePeriodId, Id));
        }

        /// <summary>
        /// With an empty Lines list, All returns true, so the result then depends on IsOpen alone;
        /// a single line whose status is not Active makes it false.
        /// </summary>
        public bool CanEditOrRemove() => IsOpen && Lines.All(l => l.IsActive);
    }
}
