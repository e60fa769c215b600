/*
 * Models one measured line of an expense period as a table row: a contract, its alternate number,
 * a measured quantity, and measurement and measurement-line ids. Before an add, the line is
 * validated and stamped with its creation date and the current user name. Before an update, the
 * status guard runs first, then validation and the update stamp; before a removal, only the status
 * guard runs. Status reuses the period's status enum, and a provisioned line refuses edit and
 * removal unless IgnoreStatus is set.
 */
using ContractOne.Common;
using ContractOne.Common.Localizations;
using Obberel.DI;
using System;
using System.Data;

namespace ContractOne.DI.Undertakings.Products.ProductExpenses
{
    public class ProductExpensePeriodLine : TableAdapter
    {
        public struct Definition
        {
            public static readonly string TableName = Prefix.DefaultTableName(nameof(ProductExpensePeriodLine));
        }

        public struct FieldsName
        {
            public static readonly string Id = nameof(Id);
            public static readonly string ProductExpensePeriodId = nameof(ProductExpensePeriodId);
            public static readonly string CreateDate = nameof(CreateDate);
            public static readonly string UpdateDate = nameof(UpdateDate);
            public static readonly string UserName = nameof(UserName);
            public static readonly string ContractId = nameof(ContractId);
            public static readonly string ContractAlternateNumber = nameof(ContractAlternateNumber);
            public static readonly string Quantity = nameof(Quantity);
            public static readonly string MeasurementId = nameof(MeasurementId);
            public static readonly string MeasurementLineId = nameof(MeasurementLineId);
            public static readonly string Status = nameof(Status);
        }

        public struct FieldsDescription
        {
            /// <summary>
            /// Labels are resolved once through i18n into readonly static fields, so they keep the
            /// text they got at initialization.
            /// </summary>
            public static readonly string Id = "Código".i18n();
            public static readonly string ProductExpensePeriodId = "Código Período".i18n();
            public static readonly string CreateDate = "Data de Cadastro".i18n();
            public static readonly string UpdateDate = "Data de Atualização".i18n();
            public static readonly string UserName = "Usuário".i18n();
            public static readonly string ContractId = "Contrato".i18n();
            public static readonly string ContractAlternateNumber = "Nº Alternativo".i18n();
            public static readonly string Quantity = "Qtd. (Valor Medido)".i18n();
            public static readonly string MeasurementId = "Medição".i18n();
            public static readonly string MeasurementLineId = "Linha da Medição".i18n();
            public static readonly string Status = "Status".i18n();
        }

        private readonly TableAdapterField m_Id = new TableAdapterField(FieldsName.Id, FieldsDescription.Id, DbType.Int32, 11, 0, true, true);
        private readonly TableAdapterField m_ProductExpensePeriodId = new TableAdapterField(FieldsName.ProductExpensePeriodId, FieldsDescription.ProductExpensePeriodId, DbType.Int32);
        private readonly TableAdapterField m_CreateDate = new TableAdapterField(FieldsName.CreateDate, FieldsDescription.CreateDate, DbType.DateTime);
        private readonly TableAdapterField m_UpdateDate = new TableAdapterField(FieldsName.UpdateDate, FieldsDescription.UpdateDate, DbType.DateTime);
        private readonly TableAdapterField m_UserName = new TableAdapterField(FieldsName.UserName, FieldsDescription.UserName, 50);
        private readonly TableAdapterField m_ContractId = new TableAdapterField(FieldsName.ContractId, FieldsDescription.ContractId, DbType.Int32);
        private readonly TableAdapterField m_ContractAlternateNumber = new TableAdapterField(FieldsName.ContractAlternateNumber, FieldsDescription.ContractAlternateNumber, 100);
        private readonly TableAdapterField m_Quantity = new TableAdapterField(FieldsName.Quantity, FieldsDescription.Quantity, DbType.Decimal, 18, 6);
        private readonly TableAdapterField m_MeasurementId = new TableAdapterField(FieldsName.MeasurementId, FieldsDescription.MeasurementId, DbType.Int32);
        private readonly TableAdapterField m_MeasurementLineId = new TableAdapterField(FieldsName.MeasurementLineId, FieldsDescription.MeasurementLineId, DbType.Int32);
        private readonly TableAdapterField m_Status = new TableAdapterField(FieldsName.Status, FieldsDescription.Status, DbType.Int32);

        /// <summary>
        /// New lines start Active, which the parent period's CanEditOrRemove requires of every
        /// line.
        /// </summary>
        public ProductExpensePeriodLine() : base(Definition.TableName, true)
        {
            OnBeforeAdd += ProductExpensePeriodLine_OnBeforeAdd;
            OnBeforeUpdate += ProductExpensePeriodLine_OnBeforeUpdate;
            OnBeforeRemove += ProductExpensePeriodLine_OnBeforeRemove;
            StatusEnum = ProductExpensePeriodStatusEnum.Active;
        }

        /// <summary>
        /// Runs the parameterless constructor first, so the handlers and the Active default are in
        /// place before CopyBy overwrites fields.
        /// </summary>
        public ProductExpensePeriodLine(ProductExpensePeriodLine periodLine) : this() => CopyBy(periodLine);

        /// <summary>
        /// Unlike update, adding skips the status guard, so a new line can be stored with any
        /// status; UserName is taken from the shared connection's parameters.
        /// </summary>
        void ProductExpensePeriodLine_OnBeforeAdd(object sender, TableAdapterEventArgs e)
        {
            Validate();
            CreateDate = DataBaseAdapter.GetServerDate();
            UserName = Connection.Instance.ConnectionParameter.UserName;
        }

        /// <summary>
        /// The status guard runs before Validate, so a provisioned line is refused even when its
        /// fields are valid; UserName is overwritten, so it names whoever last saved the line.
        /// </summary>
        void ProductExpensePeriodLine_OnBeforeUpdate(object sender, TableAdapterEventArgs e)
        {
            ValidWhenEditOrRemove();
            Validate();
            UpdateDate = DataBaseAdapter.GetServerDate();
            UserName = Connection.Instance.ConnectionParameter.UserName;
        }

        /// <summary>
        /// Removal skips Validate, so a line with incomplete fields can still be deleted as long as
        /// it is not provisioned or IgnoreStatus is set.
        /// </summary>
        void ProductExpensePeriodLine_OnBeforeRemove(object sender, TableAdapterEventArgs e)
        {
            ValidWhenEditOrRemove();
        }

        public int Id { get => m_Id.GetInt32(); set => m_Id.Value = value; }
        public int ProductExpensePeriodId { get => m_ProductExpensePeriodId.GetInt32(); set => m_ProductExpensePeriodId.Value = value; }
        public DateTime CreateDate { get => m_CreateDate.GetDateTime(); set => m_CreateDate.Value = value; }
        public DateTime UpdateDate { get => m_UpdateDate.GetDateTime(); set => m_UpdateDate.Value = value; }
        public string UserName { get => m_UserName.GetString(); set => m_UserName.Value = value; }
        public int ContractId { get => m_ContractId.GetInt32(); set => m_ContractId.Value = value; }
        public string ContractAlternateNumber { get => m_ContractAlternateNumber.GetString(); set => m_ContractAlternateNumber.Value = value; }
        public decimal Quantity { get => m_Quantity.GetDecimal(); set => m_Quantity.Value = value; }
        public int MeasurementId { get => m_MeasurementId.GetInt32(); set => m_MeasurementId.Value = value; }
        public int MeasurementLineId { get => m_MeasurementLineId.GetInt32(); set => m_MeasurementLineId.Value = value; }
        public int Status { get => m_Status.GetInt32(); set => m_Status.Value = value; }

        public ProductExpensePeriodStatusEnum StatusEnum { get => (ProductExpensePeriodStatusEnum)Status; set => Status = (int)value; }

        /// <summary>
        /// Quantity must be strictly positive: 0 and -1.5 both fail, and 0.5 passes.
        /// </summary>
        public void Validate()
        {
            if (decimal.Zero.Equals(ProductExpensePeriodId)) throw new Exception("Código do período não informado");
            if (decimal.Zero.Equals(ContractId)) throw new Exception("Contrato não informado");
            if (Quantity <= decimal.Zero) throw new Exception("Qtd. (valor medido) não informada");
        }

        /// <summary>
        /// Only the Edit and Remove states are checked, so a line in the Add state passes even when
        /// provisioned. The parent period sets its lines to Remove before saving them during its
        /// own removal.
        /// </summary>
        public void ValidWhenEditOrRemove()
        {
            if (IsProvisioned && !IgnoreStatus)
            {
                //Status provisionado não pode ser removido e percores suas linhas não podem ser alterados em tipo nenhum
                if (Obberel.DI.eState.Edit.Equals(StateRecord)) throw new Exception("Não é possível atualizar linha (medição) com status fechado.");
                if (Obberel.DI.eState.Remove.Equals(StateRecord)) throw new Exception("Não é possível remover linha (medição) com status fechado.");
            }
        }

        /// <summary>
        /// A None status makes both IsActive and IsProvisioned false: such a line passes this guard
        /// but still makes the parent's CanEditOrRemove return false.
        /// </summary>
        public bool IsActive => ProductExpensePeriodStatusEnum.Active.Equals(StatusEnum);
        public bool IsProvisioned => ProductExpensePeriodStatusEnum.Provisioned.Equals(StatusEnum);
        /// <summary>
        /// A plain property with no TableAdapterField behind it, read only by
        /// ValidWhenEditOrRemove; set it on each instance before saving.
        /// </summary>
        public bool IgnoreStatus { get; set; }
    }
}
