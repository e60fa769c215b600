/*
 * Maps one apportionment row of a contract line to its database table: a partner's share, as a
 * percentage, of an item's quantity and value from a given effective date. Each public property
 * reads or writes a TableAdapterField, whose column name and localized caption come from the
 * FieldsName and FieldsDescription structs. The default constructor stamps the current user and
 * the server date, and it hooks the before-add event so that Validate and then ValidReferenceCodes
 * run when a row is added. CalcValue and CalcQuantity derive a partner's amounts from a line's
 * balances using the stored Percentage.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;
using ContractOne.Common;
using Obberel.DI;
using ContractOne.DI.Helpers.AdapterHelper;
using ContractOne.Common.Localizations;
using ContractOne.Common.Verifications;
using ContractOne.DI.Factory;

namespace ContractOne.DI.Contracts
{
    public class Apportionment : TableAdapter
    {

        #region Definition

        /// <summary>
        /// Holds the physical table name, which Prefix.DefaultTableName builds from the base name
        /// and which is passed to the base constructor.
        /// </summary>
        public struct Definition
        {
            public static readonly string TableName = Prefix.DefaultTableName("Apportionment");
        }

        /// <summary>
        /// These column names are used both to build the fields below and to look up columns in
        /// queries through Collumns[...], so renaming one changes the column referenced everywhere.
        /// </summary>
        public struct FieldsName
        {
            public static readonly string Id = "Id";
            public static readonly string EffectiveDate = "EffectiveDate";
            public static readonly string ContractId = "ContractId";
            public static readonly string LineNum = "LineNum";
            public static readonly string ContractLineId = "ContractLineId";
            public static readonly string ItemCode = "ItemCode";
            public static readonly string ItemName = "ItemName";
            public static readonly string PriceUnit = "PriceUnit";
            public static readonly string CardCode = "CardCode";
            public static readonly string CardName = "CardName";
            public static readonly string Percentage = "Percentage";
            public static readonly string Quantity = "Quantity";
            public static readonly string Value = "Value";
            public static readonly string CompanyId = "CompanyId";
            public static readonly string Usages = "Usages";
            public static readonly string DateAdd = "DateAdd";
            public static readonly string UserName = "UserName";
            public static readonly string WhsCode = "WhsCode";
            public static readonly string AlternativeItemName = "AlternativeItemName";
        }

        /// <summary>
        /// Each caption goes through LanguageExtension.i18n once, when the struct's static fields
        /// are initialized, so it reflects the language active at that moment.
        /// </summary>
        public struct FieldsDescription
        {
            public static readonly string Id = LanguageExtension.i18n("Nº");
            public static readonly string EffectiveDate = LanguageExtension.i18n("Vigência");
            public static readonly string ContractId = LanguageExtension.i18n("Nº do Contrato");
            public static readonly string LineNum = LanguageExtension.i18n("Linha do Contrato");
            public static readonly string ContractLineId = LanguageExtension.i18n("Nº da Linha");
            public static readonly string ItemCode = LanguageExtension.i18n("Item");
            public static readonly string ItemName = LanguageExtension.i18n("Nome do Item");
            public static readonly string PriceUnit = LanguageExtension.i18n("Preço Unitário");
            public static readonly string CardCode = LanguageExtension.i18n("Parceiro");
            public static readonly string CardName = LanguageExtension.i18n("Nome do Parceiro");
            public static readonly string Percentage = LanguageExtension.i18n("% de Part.");
            public static readonly string Quantity = LanguageExtension.i18n("Quantidade");
            public static readonly string Value = LanguageExtension.i18n("Valor");
            public static readonly string CompanyId = LanguageExtension.i18n("Entidade");
            public static readonly string Usages = LanguageExtension.i18n("Utilização");
            public static readonly string DateAdd = LanguageExtension.i18n("Data de Adição");
            public static readonly string UserName = LanguageExtension.i18n("Usuário");
            public static readonly string WhsCode = LanguageExtension.i18n("Depósito");
            public static readonly string AlternativeItemName = LanguageExtension.i18n("Nome Alter. do Item");
        }

        #endregion

        #region Fields

        /// <summary>
        /// Divisor and upper bound for Percentage, which is stored on a 0 to 100 scale rather than
        /// as a fraction.
        /// </summary>
        private const int ONE_HUNDRED = 100;
        private TableAdapterField m_Id = new TableAdapterField(FieldsName.Id, FieldsDescription.Id, DbType.Int32, 11, 0, true, true);
        private TableAdapterField m_EffectiveDate = new TableAdapterField(FieldsName.EffectiveDate, FieldsDescription.EffectiveDate, DbType.DateTime);
        private TableAdapterField m_ContractId = new TableAdapterField(FieldsName.ContractId, FieldsDescription.ContractId, DbType.Int32);
        private TableAdapterField m_LineNum = new TableAdapterField(FieldsName.LineNum, FieldsDescription.LineNum, DbType.Int32);
        private TableAdapterField m_ContractLineId = new TableAdapterField(FieldsName.ContractLineId, FieldsDescription.ContractLineId, DbType.Int32);
        private TableAdapterField m_ItemCode = new TableAdapterField(FieldsName.ItemCode, FieldsDescription.ItemCode, 100);
        private TableAdapterField m_ItemName = new TableAdapterField(FieldsName.ItemName, FieldsDescription.ItemName, 200);
        private TableAdapterField m_PriceUnit = new TableAdapterField(FieldsName.PriceUnit, FieldsDescription.PriceUnit, DbType.Decimal);
        private TableAdapterField m_CardCode = new TableAdapterField(FieldsName.CardCode, FieldsDescription.CardCode, 100);
        private TableAdapterField m_CardName = new TableAdapterField(FieldsName.CardName, FieldsDescription.CardName, 100);
        private TableAdapterField m_Percentage = new TableAdapterField(FieldsName.Percentage, FieldsDescription.Percentage, DbType.Decimal);
        private TableAdapterField m_Quantity = new TableAdapterField(FieldsName.Quantity, FieldsDescription.Quantity, DbType.Decimal);
        private TableAdapterField m_Value = new TableAdapterField(FieldsName.Value, FieldsDescription.Value, DbType.Decimal);
        private TableAdapterField m_CompanyId = new TableAdapterField(FieldsName.CompanyId, FieldsDescription.CompanyId, DbType.Int32);
        private TableAdapterField m_Usages = new TableAdapterField(FieldsName.Usages, FieldsDescription.Usages, DbType.Int32);
        private TableAdapterField m_DateAdd = new TableAdapterField(FieldsName.DateAdd, FieldsDescription.DateAdd, DbType.DateTime);
        private TableAdapterField m_UserName = new TableAdapterField(FieldsName.UserName, FieldsDescription.UserName, 100);
        private TableAdapterField m_WhsCode = new TableAdapterField(FieldsName.WhsCode, FieldsDescription.WhsCode, 20);
        /// <summary>
        /// The 4000 given here is the same limit that Validate checks for AlternativeItemName.
        /// </summary>
        private TableAdapterField m_AlternativeItemName = new TableAdapterField(FieldsName.AlternativeItemName, FieldsDescription.AlternativeItemName, 4000);

        #endregion

        #region COONSTRUCTOR

        /// <summary>
        /// Every new instance, including one made by the copy constructor, gets UserName from the
        /// current connection parameters and DateAdd from DataBaseAdapter.GetServerDate rather than
        /// from the local clock.
        /// </summary>
        public Apportionment()
            : base(Definition.TableName, true)
        {
            this.UserName = Connection.Instance.ConnectionParameter.UserName;
            this.DateAdd = DataBaseAdapter.GetServerDate();
            // Registering here ties validation to the add operation, so code that adds a row does
            // not need to call Validate itself.
            base.OnBeforeAdd += new TableAdapterEventHandler(Validate_OnBeforeAdd);
        }

        /// <summary>
        /// Checks the field contents first, then the contract, line and line-number ids.
        /// </summary>
        private void Validate_OnBeforeAdd(object sender, TableAdapterEventArgs e)
        {
            this.Validate();
            this.ValidReferenceCodes();
        }

        /// <summary>
        /// Chains to the default constructor first so the user stamp, the date stamp and the
        /// validation handler exist, then takes the source object's field values through CopyBy.
        /// </summary>
        public Apportionment(Apportionment Apportionment)
            : this()
        {
            base.CopyBy(Apportionment);
        }

        #endregion

        #region Propertys

        /// <summary>
        /// Each getter converts the stored value through the field's typed accessor. Each setter
        /// stores the value as given, with no range check; ranges are checked in Validate.
        /// </summary>
        public int Id
        {
            get { return m_Id.GetInt32(); }
            set { m_Id.Value = value; }
        }

        public DateTime EffectiveDate
        {
            get { return m_EffectiveDate.GetDateTime(); }
            set { m_EffectiveDate.Value = value; }
        }

        public int ContractId
        {
            get { return m_ContractId.GetInt32(); }
            set { m_ContractId.Value = value; }
        }

        public int LineNum
        {
            get { return m_LineNum.GetInt32(); }
            set { m_LineNum.Value = value; }
        }

        public int ContractLineId
        {
            get { return m_ContractLineId.GetInt32(); }
            set { m_ContractLineId.Value = value; }
        }

        public string ItemCode
        {
            get { return m_ItemCode.GetString(); }
            set { m_ItemCode.Value = value; }
        }

        public string ItemName
        {
            get { return m_ItemName.GetString(); }
            set { m_ItemName.Value = value; }
        }

        public decimal PriceUnit
        {
            get { return m_PriceUnit.GetDecimal(); }
            set { m_PriceUnit.Value = value; }
        }

        public string CardCode
        {
            get { return m_CardCode.GetString(); }
            set { m_CardCode.Value = value; }
        }

        public string CardName
        {
            get { return m_CardName.GetString(); }
            set { m_CardName.Value = value; }
        }

        public decimal Percentage
        {
            get { return m_Percentage.GetDecimal(); }
            set { m_Percentage.Value = value; }
        }

        public decimal Quantity
        {
            get { return m_Quantity.GetDecimal(); }
            set { m_Quantity.Value = value; }
        }

        public decimal Value
        {
            get { return m_Value.GetDecimal(); }
            set { m_Value.Value = value; }
        }

        public int CompanyId
        {
            get { return m_CompanyId.GetInt32(); }
            set { m_CompanyId.Value = value; }
        }

        public int Usages
        {
            get { return m_Usages.GetInt32(); }
            set { m_Usages.Value = value; }
        }

        public DateTime DateAdd
        {
            get { return m_DateAdd.GetDateTime(); }
            set { m_DateAdd.Value = value; }
        }

        public string UserName
        {
            get { return m_UserName.GetString(); }
            set { m_UserName.Value = value; }
        }

        public string WhsCode
        {
            get { return m_WhsCode.GetString(); }
            set { m_WhsCode.Value = value; }
        }

        public string AlternativeItemName
        {
            get { return m_AlternativeItemName.GetString(); }
            set { m_AlternativeItemName.Value = value; }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Ignores the current instance's values: it creates a fresh adapter through the factory,
        /// filters only by ContractId, and returns the contract's apportionments across all its
        /// lines and effective dates.
        /// </summary>
        public List<Apportionment> GetApportionmentsByContract(int contractId)
        {
            Apportionment apportionment = DBContractOne.CreateObject<Apportionment>();

            TableQuery tableQuery = new TableQuery(apportionment, false);
            tableQuery.Where.Add(new QueryParam(apportionment.Collumns[FieldsName.ContractId], contractId));

            return apportionment.FillCollection<Apportionment>(tableQuery);
        }

        /// <summary>
        /// The checks run in the order written, and the first one that fails raises an exception
        /// with a localized message, so the later checks are not reached.
        /// </summary>
        public void Validate()
        {
            try
            {
                if (string.IsNullOrWhiteSpace(this.ItemCode))
                    throw new Exception(LanguageExtension.i18n("É obrigatório preenchimento do campo Item."));

                // Unlike the ItemCode check, a code made only of spaces passes here.
                if (string.IsNullOrEmpty(this.CardCode))
                    throw new Exception(LanguageExtension.i18n("É obrigatório preenchimento do campo Parceiro."));

                if (string.IsNullOrEmpty(this.CardName))
                    throw new Exception(LanguageExtension.i18n("É obrigatório preenchimento do nome do Parceiro."));

                // Together with the next check, this keeps Percentage greater than 0 and at most
                // 100: 0 or -5 fails, 100 passes, and 100.01 fails.
                if (this.Percentage <= 0)
                    throw new Exception(LanguageExtension.i18n("Campo % de Participação não deve ser menor ou igual a zero."));

                if (this.Percentage > ONE_HUNDRED)
                    throw new Exception("Campo % de Participação não deve ser maior que 100");

                // Usages is required only when Verify.IsBrCompany() returns true; otherwise a zero
                // is accepted. Zero counts as unset here and for CompanyId.
                if (this.Usages == 0 && Verify.IsBrCompany())
                    throw new Exception(LanguageExtension.i18n("É obrigatório preenchimento do campo utilização"));

                if (this.CompanyId == 0)
                    throw new Exception(LanguageExtension.i18n("É obrigatório preenchimento do campo entidade."));

                // The current length is put into the message, so the user sees by how much the
                // text exceeds 4000 characters.
                if (this.AlternativeItemName.Length > 4000)
                    throw new Exception(LanguageExtension.i18n("Campo descrição não pode conter mais que 4000 caracteres. Total atual: [{0}]", this.AlternativeItemName.Length));

                // DateTime.MinValue is taken to mean that no effective date was set.
                if (this.EffectiveDate == DateTime.MinValue)
                    throw new Exception(LanguageExtension.i18n("É obrigatório preenchimento do campo vigência."));

            }
            catch (Exception exc)
            {
                // Builds a message that adds the contract line number after the original message,
                // with two line breaks between them.
                Exception excWithLine = new Exception(LanguageExtension.i18n("{0}{1}{1}Linha do contrato : {2}", exc.Message, Environment.NewLine, this.LineNum));
            }
        }

        /// <summary>
        /// A zero in any of these three ids means it was not supplied; CreateDefaultApportionment
        /// fills all three from the contract and the line.
        /// </summary>
        public void ValidReferenceCodes()
        {
            if (this.ContractId == 0) throw new Exception(LanguageExtension.i18n("Código do contrato não informado"));
            if (this.ContractLineId == 0) throw new Exception(LanguageExtension.i18n("Código da linha não informado"));
            if (this.LineNum == 0) throw new Exception(LanguageExtension.i18n("Número da linha não informado"));
        }

        /// <summary>
        /// Multiplies before dividing so that decimal precision is kept: a balance of 250.00 at 40
        /// percent gives 250.00 * 40 / 100 = 100.00. The result replaces any earlier Value.
        /// </summary>
        public void CalcValue(decimal lineTotalBalance)
        {
            Value = lineTotalBalance * Percentage / ONE_HUNDRED;
        }

        /// <summary>
        /// Uses the same formula as CalcValue on a quantity: 12 units at 25 percent give 12 * 25 /
        /// 100 = 3.
        /// </summary>
        public void CalcQuantity(decimal quantityBalance)
        {
            Quantity = quantityBalance * Percentage / ONE_HUNDRED;
        }

        #endregion
    }
}
