/*
 * Holds one apportionment row of a contract additive line, meaning one business partner's
 * percentage share of an item together with the quantity and value derived from that share. Each
 * column is a TableAdapterField, and the typed properties read and write those fields. Both
 * constructors register a before-add handler, so every insert first stamps DateAdd with the server
 * date and then runs ValidRequiredFields, which throws on the first rule that fails. Setting
 * CardCode also looks the partner up and fills CardName. CalcValue and CalcQuantity apply
 * Percentage to the balances passed in.
 */
using System;
using Obberel.DI;
using ContractOne.Common.Localizations;
using Obberel.DI.B1.BusinessPartners;
using ContractOne.Common;
using ContractOne.DI.Settings;
using ContractOne.Common.Verifications;

namespace ContractOne.DI.Contracts.Additivies
{
    public class ContractAdditiveApportionment : TableAdapter
    {
        /// <summary>
        /// Used both as the divisor that turns Percentage into a fraction and as the upper bound
        /// that ValidRequiredFields allows for Percentage.
        /// </summary>
        private const int ONE_HUNDRED = 100;

        /// <summary>
        /// Unlike the other columns, Id is declared with extra length and flag arguments to
        /// TableAdapterField.
        /// </summary>
        private readonly TableAdapterField m_Id = new TableAdapterField(FieldsName.Id, FieldsDescription.Id, System.Data.DbType.Int32, 11, 0, true, true);
        private readonly TableAdapterField m_ContractAdditiveId = new TableAdapterField(FieldsName.ContractAdditiveId, FieldsDescription.ContractAdditiveId, System.Data.DbType.Int32);
        private readonly TableAdapterField m_ContractId = new TableAdapterField(FieldsName.ContractId, FieldsDescription.ContractId, System.Data.DbType.Int32);
        private readonly TableAdapterField m_LineNum = new TableAdapterField(FieldsName.LineNum, FieldsDescription.LineNum, System.Data.DbType.Int32);
        private readonly TableAdapterField m_ContractAdditiveLineId = new TableAdapterField(FieldsName.ContractAdditiveLineId, FieldsDescription.ContractAdditiveLineId, System.Data.DbType.Int32);
        private readonly TableAdapterField m_ContractLineId = new TableAdapterField(FieldsName.ContractLineId, FieldsDescription.ContractLineId, System.Data.DbType.Int32);
        /// <summary>
        /// String columns pass a length instead of a DbType; it is 100 here, and the values differ
        /// per column below.
        /// </summary>
        private readonly TableAdapterField m_ItemCode = new TableAdapterField(FieldsName.ItemCode, FieldsDescription.ItemCode, 100);
        private readonly TableAdapterField m_ItemName = new TableAdapterField(FieldsName.ItemName, FieldsDescription.ItemName, 200);
        private readonly TableAdapterField m_PriceUnit = new TableAdapterField(FieldsName.PriceUnit, FieldsDescription.PriceUnit, System.Data.DbType.Decimal);
        private readonly TableAdapterField m_CardCode = new TableAdapterField(FieldsName.CardCode, FieldsDescription.CardCode, 100);
        private readonly TableAdapterField m_CardName = new TableAdapterField(FieldsName.CardName, FieldsDescription.CardName, 100);
        private readonly TableAdapterField m_Percentage = new TableAdapterField(FieldsName.Percentage, FieldsDescription.Percentage, System.Data.DbType.Decimal);
        private readonly TableAdapterField m_Quantity = new TableAdapterField(FieldsName.Quantity, FieldsDescription.Quantity, System.Data.DbType.Decimal);
        private readonly TableAdapterField m_Value = new TableAdapterField(FieldsName.Value, FieldsDescription.Value, System.Data.DbType.Decimal);
        private readonly TableAdapterField m_CompanyId = new TableAdapterField(FieldsName.CompanyId, FieldsDescription.CompanyId, System.Data.DbType.Int32);
        private readonly TableAdapterField m_Usages = new TableAdapterField(FieldsName.Usages, FieldsDescription.Usages, System.Data.DbType.Int32);
        private readonly TableAdapterField m_DateAdd = new TableAdapterField(FieldsName.DateAdd, FieldsDescription.DateAdd, System.Data.DbType.DateTime);
        private readonly TableAdapterField m_UserName = new TableAdapterField(FieldsName.UserName, FieldsDescription.UserName, 100);
        private readonly TableAdapterField m_WhsCode = new TableAdapterField(FieldsName.WhsCode, FieldsDescription.WhsCode, 20);
        /// <summary>
        /// The 4000 given here is the same limit that ValidRequiredFields checks on
        /// AlternativeItemName before an add.
        /// </summary>
        private readonly TableAdapterField m_AlternativeItemName = new TableAdapterField(FieldsName.AlternativeItemName, FieldsDescription.AlternativeItemName, 4000);

        /// <summary>
        /// Passes the table name from Definition to TableAdapter and hooks validation to
        /// OnBeforeAdd, so an add on an instance built here cannot skip the checks.
        /// </summary>
        public ContractAdditiveApportionment() :
            base(Definition.TableName)
        {
            OnBeforeAdd += new TableAdapterEventHandler(ContractAdditiveApportionment_OnBeforeAdd);
        }

        /// <summary>
        /// Chains to the parameterless constructor first, so the before-add handler is registered
        /// before CopyBy copies the other row's values in.
        /// </summary>
        public ContractAdditiveApportionment(ContractAdditiveApportionment contractAdditiveApportionment) :
            this()
        {
            this.CopyBy(contractAdditiveApportionment);
        }

        /// <summary>
        /// DateAdd is set before validation and comes from the database server, not the local
        /// clock, so rows added from different machines share one time source.
        /// </summary>
        private void ContractAdditiveApportionment_OnBeforeAdd(object sender, TableAdapterEventArgs e)
        {
            DateAdd = DataBaseAdapter.GetServerDate();
            ValidRequiredFields();
        }

        /// <summary>
        /// Checks run in the order written, and the first one that fails throws with a localized
        /// message, so the caller sees only one problem per attempt.
        /// </summary>
        private void ValidRequiredFields()
        {
            // ItemCode is checked with IsNullOrWhiteSpace, while CardCode and CardName below use
            // IsNullOrEmpty, so a CardCode made only of spaces passes this step.
            if (string.IsNullOrWhiteSpace(ItemCode))
                throw new Exception(Localizations.LanguageExtension.i18n("É obrigatório preenchimento do campo Item."));

            if (string.IsNullOrEmpty(CardCode))
                throw new Exception(Localizations.LanguageExtension.i18n("É obrigatório preenchimento do campo Parceiro."));

            if (string.IsNullOrEmpty(CardName))
                throw new Exception(Localizations.LanguageExtension.i18n("É obrigatório preenchimento do nome do Parceiro."));

            // Together with the next check, this keeps Percentage in the range (0, 100]: 0 and -5
            // are rejected, 100 is accepted and 100.01 is rejected.
            if (Percentage <= 0)
                throw new Exception(Localizations.LanguageExtension.i18n("Campo % de Participação não deve ser menor ou igual a zero."));
            if (Percentage > ONE_HUNDRED)
                throw new Exception("Campo % de Participação não deve ser maior que 100");

            // Usages is required only when Verify.IsBrCompany() returns true; for other companies
            // a zero Usages passes.
            if (Usages <= 0 && Verify.IsBrCompany())
                throw new Exception(Localizations.LanguageExtension.i18n("É obrigatório preenchimento do campo utilização"));

            // The message reports the current length through the {0} placeholder, so a
            // 4500-character text fails with "Total atual: [4500]".
            if (AlternativeItemName.Length > 4000)
                throw new Exception(Localizations.LanguageExtension.i18n("Campo descrição não pode conter mais que 4000 caracteres. Total atual: [{0}]", new object[] { AlternativeItemName.Length }));
        }

        /// <summary>
        /// TableName is built once from the base name through Prefix.DefaultTableName and then
        /// handed to the base constructor.
        /// </summary>
        public struct Definition
        {
            public static readonly string TableName = Prefix.DefaultTableName("ContractAdditiveApportionment");
        }

        /// <summary>
        /// These are the column names passed to each TableAdapterField above, so renaming one
        /// changes the column that the field maps to.
        /// </summary>
        public struct FieldsName
        {
            public static readonly string Id = "Id";
            public static readonly string ContractAdditiveId = "ContractAdditiveId";
            public static readonly string ContractId = "ContractId";
            public static readonly string LineNum = "LineNum";
            public static readonly string ContractAdditiveLineId = "ContractAdditiveLineId";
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
        /// Because these are static readonly, i18n runs once, when the struct is first used, and
        /// the labels keep the language that was active at that moment.
        /// </summary>
        public struct FieldsDescription
        {
            public static readonly string Id = Localizations.LanguageExtension.i18n("Nº");
            public static readonly string ContractAdditiveId = Localizations.LanguageExtension.i18n("Nº Aditivo");
            public static readonly string ContractId = Localizations.LanguageExtension.i18n("Nº do Contrato");
            public static readonly string LineNum = Localizations.LanguageExtension.i18n("Linha do Contrato");
            public static readonly string ContractAdditiveLineId = Localizations.LanguageExtension.i18n("Nº linha aditivo");
            public static readonly string ContractLineId = Localizations.LanguageExtension.i18n("Nº linha contrato");
            public static readonly string ItemCode = Localizations.LanguageExtension.i18n("Item");
            public static readonly string ItemName = Localizations.LanguageExtension.i18n("Nome do Item");
            public static readonly string PriceUnit = Localizations.LanguageExtension.i18n("Preço Unitário");
            public static readonly string CardCode = Localizations.LanguageExtension.i18n("Parceiro");
            public static readonly string CardName = Localizations.LanguageExtension.i18n("Nome do Parceiro");
            public static readonly string Percentage = Localizations.LanguageExtension.i18n("% de Part.");
            public static readonly string Quantity = Localizations.LanguageExtension.i18n("Quantidade");
            public static readonly string Value = Localizations.LanguageExtension.i18n("Valor");
            public static readonly string CompanyId = Localizations.LanguageExtension.i18n("Entidade");
            public static readonly string Usages = Localizations.LanguageExtension.i18n("Utilização");
            public static readonly string DateAdd = Localizations.LanguageExtension.i18n("DateAdd");
            public static readonly string UserName = Localizations.LanguageExtension.i18n("Usuário");
            public static readonly string WhsCode = Localizations.LanguageExtension.i18n("Depósito");
            public static readonly string AlternativeItemName = "AlternativeItemName";
        }

        /// <summary>
        /// Every property below is a typed view over its field: getters convert through GetInt32,
        /// GetString, GetDecimal or GetDateTime, and setters store the raw value.
        /// </summary>
        public int Id
        {
            get { return m_Id.GetInt32(); }
            set { m_Id.Value = value; }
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
        public int ContractAdditiveLineId
        {
            get { return m_ContractAdditiveLineId.GetInt32(); }
            set { m_ContractAdditiveLineId.Value = value; }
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
        /// <summary>
        /// After storing the code, the setter calls SetCardName, so assigning CardCode can
        /// overwrite any CardName that was set earlier.
        /// </summary>
        public string CardCode
        {
            get { return m_CardCode.GetString(); }
            set
            {
                m_CardCode.Value = value;
                SetCardName();
            }
        }
        /// <summary>
        /// Opens a BusinessPartner against the company database of the current connection and
        /// copies its name only when GetByKey finds CardCode; otherwise CardName keeps its previous
        /// value.
        /// </summary>
        private void SetCardName()
        {
            BusinessPartner partner = new BusinessPartner(Obberel.DI.Connection.Instance.ConnectionParameter.CompanyDb);
            if (partner.GetByKey(CardCode))
                CardName = partner.CardName;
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

        /// <summary>
        /// Multiplies before dividing: a balance of 2000 with Percentage 30 gives 2000 * 30 / 100 =
        /// 600.
        /// </summary>
        public void CalcValue(decimal lineTotalBalance)
        {
            Value = lineTotalBalance * Percentage / ONE_HUNDRED;
        }

        /// <summary>
        /// Same formula as CalcValue applied to quantity: a balance of 12 with Percentage 25 gives
        /// 12 * 25 / 100 = 3.
        /// </summary>
        public void CalcQuantity(decimal quantityBalance)
        {
            Quantity = quantityBalance * Percentage / ONE_HUNDRED;
        }
    }
}
