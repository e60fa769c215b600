/*
 * Maps one product charge row to a table adapter. Each property reads or writes its own
 * TableAdapterField, and the nested structs supply the table name, column names and localized
 * captions used to build those fields. Both constructors attach handlers to the base OnBeforeAdd
 * and OnBeforeUpdate events, so every insert or update through the adapter first runs Validate,
 * and an exception there stops the write. On insert the handler also stamps CreateDate from the
 * database server clock rather than the local machine.
 */
#region

using Obberel.DI;
using ContractOne.Common;
using ContractOne.Common.Localizations;
using System;
using System.Data;

#endregion

namespace ContractOne.DI.Undertakings.Products.ProductCharges
{
    public class ProductCharge : TableAdapter
    {
        private readonly TableAdapterField m_Id = new TableAdapterField(FieldsName.Id, FieldsDescription.Id, DbType.Int32, 11, 0, true, true);
        private readonly TableAdapterField m_Description = new TableAdapterField(FieldsName.Description, FieldsDescription.Description, 100);
        private readonly TableAdapterField m_ChargeValue = new TableAdapterField(FieldsName.ChargeValue, FieldsDescription.ChargeValue, DbType.Decimal, 18, 6);
        private readonly TableAdapterField m_DateTermInitial = new TableAdapterField(FieldsName.DateTermInitial, FieldsDescription.DateTermInitial, DbType.DateTime);
        private readonly TableAdapterField m_DateTermFinal = new TableAdapterField(FieldsName.DateTermFinal, FieldsDescription.DateTermFinal, DbType.DateTime);
        private readonly TableAdapterField m_BPLId = new TableAdapterField(FieldsName.BPLId, FieldsDescription.BPLId, DbType.Int32);
        private readonly TableAdapterField m_BPLName = new TableAdapterField(FieldsName.BPLName, FieldsDescription.BPLName, 100);
        private readonly TableAdapterField m_CreateDate = new TableAdapterField(FieldsName.CreateDate, FieldsDescription.CreateDate, DbType.DateTime);

        /// <summary>
        /// The handlers are attached here, so the copy constructor, which chains to this one, has
        /// them attached before CopyBy runs.
        /// </summary>
        public ProductCharge() : base(Definition.TableName, true)
        {
            OnBeforeAdd += ProductChargeLine_OnBeforeAdd;
            OnBeforeUpdate += ProductChargeLine_OnBeforeUpdate;
        }

        public ProductCharge(ProductCharge calculationBillingCharge) : this()
        {
            CopyBy(calculationBillingCharge);
        }

        private void ProductChargeLine_OnBeforeAdd(object sender, TableAdapterEventArgs e)
        {
            // Validation runs before CreateDate is set, so a rejected charge leaves CreateDate
            // untouched.
            Validate();
            // CreateDate is set only on insert, because the update handler does not touch it; it
            // changes later only if a caller assigns it directly.
            CreateDate = DataBaseAdapter.GetServerDate();
        }

        private void ProductChargeLine_OnBeforeUpdate(object sender, TableAdapterEventArgs e)
        {
            Validate();
        }

        public struct Definition
        {
            public static readonly string TableName = Prefix.DefaultTableName("ProductCharge");
        }

        public struct FieldsName
        {
            public static readonly string Id = "Id";
            public static readonly string Description = "Description";
            public static readonly string ChargeValue = "ChargeValue";
            public static readonly string DateTermInitial = "DateTermInitial";
            public static readonly string DateTermFinal = "DateTermFinal";
            public static readonly string BPLId = "BPLId";
            public static readonly string BPLName = "BPLName";
            public static readonly string CreateDate = "CreateDate";
        }

        /// <summary>
        /// These captions are translated once, when the struct's static fields are first
        /// initialized, so a later change of language does not change them.
        /// </summary>
        public struct FieldsDescription
        {
            public static readonly string Id = "Código".i18n();
            public static readonly string Description = "Descrição".i18n();
            public static readonly string ChargeValue = "Valor".i18n();
            public static readonly string DateTermInitial = "Vig. Inicial".i18n();
            public static readonly string DateTermFinal = "Vig. Final".i18n();
            public static readonly string BPLId = "Código da Filial".i18n();
            public static readonly string BPLName = "Nome da Filial".i18n();
            public static readonly string CreateDate = "Data de Cadastro".i18n();
        }

        public int Id
        {
            get => m_Id.GetInt32();
            set => m_Id.Value = value;
        }

        public string Description
        {
            get => m_Description.GetString();
            set => m_Description.Value = value;
        }

        public decimal ChargeValue
        {
            get => m_ChargeValue.GetDecimal();
            set => m_ChargeValue.Value = value;
        }

        public DateTime DateTermInitial
        {
            get => m_DateTermInitial.GetDateTime();
            set => m_DateTermInitial.Value = value;
        }

        public DateTime DateTermFinal
        {
            get => m_DateTermFinal.GetDateTime();
            set => m_DateTermFinal.Value = value;
        }

        public int BPLId
        {
            get => m_BPLId.GetInt32();
            set => m_BPLId.Value = value;
        }

        public string BPLName
        {
            get => m_BPLName.GetString();
            set => m_BPLName.Value = value;
        }

        public DateTime CreateDate
        {
            get => m_CreateDate.GetDateTime();
            set => m_CreateDate.Value = value;
        }

        /// <summary>
        /// The checks run in order and the first failure throws, so the message names only the
        /// first missing or invalid value. For example, an empty Description together with a
        /// ChargeValue of 0 reports only the description.
        /// </summary>
        public void Validate()
        {
            if (string.IsNullOrEmpty(Description))
                throw new Exception("Descrição não informada.");

            // The length in .NET chars is compared against the Size declared on the description
            // field.
            if (Description.Length > m_Description.Size)
                throw new Exception($"Descrição não pode conter mais que {m_Description.Size} caracteres. Total: {Description.Length}.");

            // Zero and negative values are both rejected, so a decimal left at its default of 0
            // counts as not given.
            if (ChargeValue <= decimal.Zero)
                throw new Exception($"Valor não informado ou inválido.");

            // DateTime.MinValue is treated as a date that was never given.
            if (DateTime.MinValue.Equals(DateTermInitial))
                throw new Exception("Vigência inicial não informada");

            if (DateTime.MinValue.Equals(DateTermFinal))
                throw new Exception("Vigência final não informada");

            // Equal dates pass, so a term may start and end on the same day; only an initial date
            // after the final one fails.
            if (DateTermInitial > DateTermFinal)
                throw new Exception("Vigência inicial não pode ser superior a vigência final.");

            if (decimal.Zero.Equals(BPLId))
                throw new Exception($"Filial não informada");
        }
    }
}
