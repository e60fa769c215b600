/*
 * Links a contract to a source company as a table-adapter row and carries the branch, payment
 * method and warehouse for that link, each as a code together with its name. Both the before-add
 * and before-update handlers call Validate, so no row is saved with a ContractId or
 * CompanySourceId of 0. The remaining columns are not checked. ObjRef is a plain auto-property
 * beside the table fields and is not declared as a TableAdapterField.
 */
using Obberel.DI;
using System;
using System.Data;
using ContractOne.Common.Localizations;
using ContractOne.Common;

namespace ContractOne.DI.Contracts
{
    public class ContractCompanySource : TableAdapter
    {
        public struct Definition
        {
            public static readonly string TableName = Prefix.DefaultTableName("ContractCompanySource");
        }

        public struct FieldsName
        {
            public static readonly string Id = "Id";
            public static readonly string ContractId = "ContractId";
            public static readonly string CompanySourceId = "CompanySourceId";
            public static readonly string CompanySourceName = "CompanySourceName";
            public static readonly string BusinessPlaceId = "BusinessPlaceId";
            public static readonly string BusinessPlaceName = "BusinessPlaceName";
            public static readonly string PayMethCod = "PayMethCod";
            public static readonly string PayMethDesc = "PayMethDesc";
            public static readonly string WhsCode = "WhsCode";
            public static readonly string WhsName = "WhsName";
        }

        public struct FieldsDescription
        {
            public static readonly string Id = "Código".i18n();
            public static readonly string ContractId = "Nº do Contrato".i18n();
            public static readonly string CompanySourceId = "Cód. Empresa".i18n();
            public static readonly string CompanySourceName = "Nome Empresa".i18n();
            public static readonly string BusinessPlaceId = "Código da Filial".i18n();
            public static readonly string BusinessPlaceName = "Nome da Filial".i18n();
            public static readonly string PayMethCod = "Forma de Pagamento".i18n();
            public static readonly string PayMethDesc = "Desc. Forma de Pagamento".i18n();
            public static readonly string WhsCode = "Cód. Depósito".i18n();
            public static readonly string WhsName = "Nome Depósito".i18n();
        }

        /// <summary>
        /// The field objects are readonly, so the references never change, while their values are
        /// set through Value by the properties below.
        /// </summary>
        private readonly TableAdapterField m_Id = new TableAdapterField(FieldsName.Id, FieldsDescription.Id, DbType.Int32, 11, 0, true, true);
        private readonly TableAdapterField m_ContractId = new TableAdapterField(FieldsName.ContractId, FieldsDescription.ContractId, DbType.Int32);
        private readonly TableAdapterField m_CompanySourceId = new TableAdapterField(FieldsName.CompanySourceId, FieldsDescription.CompanySourceId, DbType.Int32);
        private readonly TableAdapterField m_CompanySourceName = new TableAdapterField(FieldsName.CompanySourceName, FieldsDescription.CompanySourceName, 200);
        private readonly TableAdapterField m_BusinessPlaceId = new TableAdapterField(FieldsName.BusinessPlaceId, FieldsDescription.BusinessPlaceId, DbType.Int32);
        private readonly TableAdapterField m_BusinessPlaceName = new TableAdapterField(FieldsName.BusinessPlaceName, FieldsDescription.BusinessPlaceName, 200);
        /// <summary>
        /// Payment method and warehouse codes are limited to 15 and 20 characters, while their
        /// descriptions take 200 and 100.
        /// </summary>
        private readonly TableAdapterField m_PayMethCod = new TableAdapterField(FieldsName.PayMethCod, FieldsDescription.PayMethCod, 15);
        private readonly TableAdapterField m_PayMethDesc = new TableAdapterField(FieldsName.PayMethDesc, FieldsDescription.PayMethDesc, 200);
        private readonly TableAdapterField m_WhsCode = new TableAdapterField(FieldsName.WhsCode, FieldsDescription.WhsCode, 20);
        private readonly TableAdapterField m_WhsName = new TableAdapterField(FieldsName.WhsName, FieldsDescription.WhsName, 100);


        /// <summary>
        /// Hooking both events here makes every Add and Update go through Validate, including on
        /// instances built by the copy constructor.
        /// </summary>
        public ContractCompanySource() : base(Definition.TableName, false)
        {
            OnBeforeAdd += ContractCompanySource_OnBeforeAdd;
            OnBeforeUpdate += ContractCompanySource_OnBeforeUpdate;
        }

        /// <summary>
        /// Chains to this() so the handlers exist before CopyBy fills the values.
        /// </summary>
        public ContractCompanySource(ContractCompanySource contractCompanySource) : this()
        {
            this.CopyBy(contractCompanySource);
        }

        /// <summary>
        /// Add and Update apply the same rules; there is no check that applies to only one of them.
        /// </summary>
        void ContractCompanySource_OnBeforeAdd(object sender, TableAdapterEventArgs e)
        {
            Validate();
        }

        void ContractCompanySource_OnBeforeUpdate(object sender, TableAdapterEventArgs e)
        {
            Validate();
        }

        /// <summary>
        /// Ordinary property, unlike the columns, which are backed by TableAdapterField objects.
        /// </summary>
        public ContractCompanySource ObjRef { get; set; }

        public int Id
        {
            set { m_Id.Value = value; }
            get { return m_Id.GetInt32(); }
        }
        public int ContractId
        {
            set { m_ContractId.Value = value; }
            get { return m_ContractId.GetInt32(); }
        }
        public int CompanySourceId
        {
            set { m_CompanySourceId.Value = value; }
            get { return m_CompanySourceId.GetInt32(); }
        }
        public string CompanySourceName
        {
            set { m_CompanySourceName.Value = value; }
            get { return m_CompanySourceName.GetString(); }
        }
        public int BusinessPlaceId
        {
            set { m_BusinessPlaceId.Value = value; }
            get { return m_BusinessPlaceId.GetInt32(); }
        }
        public string BusinessPlaceName
        {
            set { m_BusinessPlaceName.Value = value; }
            get { return m_BusinessPlaceName.GetString(); }
        }
        public string PayMethCod
        {
            set { m_PayMethCod.Value = value; }
            get { return m_PayMethCod.GetString(); }
        }
        public string PayMethDesc
        {
            set { m_PayMethDesc.Value = value; }
            get { return m_PayMethDesc.GetString(); }
        }
        public string WhsCode
        {
            set { m_WhsCode.Value = value; }
            get { return m_WhsCode.GetString(); }
        }
        public string WhsName
        {
            set { m_WhsName.Value = value; }
            get { return m_WhsName.GetString(); }
        }

        /// <summary>
        /// Comparing against decimal zero is the same as testing ContractId == 0. The contract is
        /// checked before the company, so a row missing both reports the missing contract.
        /// </summary>
        public void Validate()
        {
            decimal mdecNull = decimal.Zero;

            if (mdecNull.Equals((decimal)ContractId))
                throw new Exception("Contrato não informado".i18n());

            ValidWhenCreated();
        }

        /// <summary>
        /// Public and usable on its own, it checks only CompanySourceId, for example before a
        /// ContractId has been assigned.
        /// </summary>
        public void ValidWhenCreated()
        {
            decimal mdecNull = decimal.Zero;
            if (mdecNull.Equals((decimal)CompanySourceId))
                throw new Exception("Empresa não informada".i18n());
        }
    }
}
