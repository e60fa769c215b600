/*
 * Maps one classification record to its database table through the TableAdapter base. Each column
 * is a TableAdapterField wrapped by a typed property, with FieldsName supplying column names and
 * FieldsDescription the labels used in error messages. The constructor hooks the base class's
 * before-add and before-update events to run Validate and then ValidateAccountingMeasurement. It
 * hooks the before-remove event to refuse deletion while a contract still references the
 * classification. Every rule failure is a plain System.Exception with localized text, so a throw
 * inside a hook is what stops the save or removal. GetClassificationsByUSers builds a query
 * returning Id-to-Name pairs, filtered by contract type and, when the setting asks for it, by the
 * user's linked classifications.
 */
using ContractOne.Common;
using ContractOne.Common.Localizations;
using ContractOne.DI.Contracts.Queries;
using ContractOne.DI.Factory;
using ContractOne.DI.Settings;
using ContractOne.DI.Settings.ClassificationsUsers;
using Obberel.DI;
using Obberel.Framework;

using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace ContractOne.DI.Contracts
{
    public partial class Classification : TableAdapter
    {
        /// <summary>
        /// Holds the table name, derived from the class name through Prefix.DefaultTableName, so
        /// renaming the class changes the table this adapter targets.
        /// </summary>
        public struct Definition
        {
            public static readonly string TableName = Prefix.DefaultTableName(typeof(Classification).Name);
        }

        /// <summary>
        /// Column names handed to each TableAdapterField and also used as keys into Collumns when
        /// building queries, so editing one changes both the mapped column and the query lookup.
        /// </summary>
        public struct FieldsName
        {
            public static readonly string Id = "Id";
            public static readonly string Name = "Name";
            public static readonly string TypeId = "TypeId";
            public static readonly string AllowInsertSalesOrderToDelivery = "AllowInsertSalesOrderToDelivery";
            public static readonly string AllowBillingByC1 = "AllowBillingByC1";
            public static readonly string AllowFutureDeliveyInvoice = "AllowFutureDeliveyInvoice";
            public static readonly string AllowLinkedProduct = "AllowLinkedProduct";
            public static readonly string NotConsiderInTheCashFlow = "NotConsiderInTheCashFlow";

            public static readonly string ClassificationProvisionType = "ClassificationProvisionType";

            public static readonly string AccountingType = "AccountingType";

            public static readonly string DistributionTaxWtCode = "DistributionTaxWtCode";

            public static readonly string DistributionTaxWtName = "DistributionTaxWtName";

            public static readonly string AccountingMeasurement = "AccountingMeasurement";

            public static readonly string AccountMeasurement = "AccountMeasurement";

            public static readonly string AccountNameMeasurement = "AccountNameMeasurement";

            public static readonly string AccountingHistory = "AccountingHistory";
            public static readonly string NotCreateSalesOrder = "NotCreateSalesOrder";
            public static readonly string AllowIndividualizedIrrfcalculation = "AllowIndividualizedIrrfcalculation";
            public static readonly string UseMarketingDocNumbering = "UseMarketingDocNumbering";
            public static readonly string BaseReductionLimitValue = "BaseReductionLimitValue";
            public static readonly string BaseReductionValue = "BaseReductionValue";
            public static readonly string DebitDiscountMeasurement = "DebitDiscountMeasurement";
            public static readonly string DebitDiscountNameMeasurement = "DebitDiscountNameMeasurement";
            public static readonly string DiscountCreditMeasurement = "DiscountCreditMeasurement";
            public static readonly string DiscountCreditNameMeasurement = "DiscountCreditNameMeasurement";
            public static readonly string HistoticalMeasurementDiscount = "HistoticalMeasurementDiscount";
            public static readonly string DebitTaxWithheldNameMeasurement = "DebitTaxWithheldNameMeasurement";
            public static readonly string DebitTaxWithheldMeasurement = "DebitTaxWithheldMeasurement";
            public static readonly string DebitAdvanceNameMeasurement = "DebitAdvanceNameMeasurement";
            public static readonly string DebitAdvanceMeasurement = "DebitAdvanceMeasurement";
            public static readonly string NotActive = "NotActive";
        }
        /// <summary>
        /// Labels paired with each field. Name and AccountingType are also interpolated into
        /// validation messages. Being static readonly, the i18n calls run once when the struct is
        /// first used, not on each access.
        /// </summary>
        public struct FieldsDescription
        {
            public static readonly string Id = LanguageExtension.i18n("Código");
            public static readonly string Name = LanguageExtension.i18n("Nome");
            public static readonly string TypeId = LanguageExtension.i18n("Tipo de Classificação");
            public static readonly string AllowInsertSalesOrderToDelivery = LanguageExtension.i18n("Permitir Criar Pedido de Venda para Entrega");
            public static readonly string AllowBillingByC1 = LanguageExtension.i18n("Faturar pelo ContractPlus");
            public static readonly string AllowFutureDeliveyInvoice = LanguageExtension.i18n("NF de Entrega Futura");
            public static readonly string AllowLinkedProduct = LanguageExtension.i18n("Permitir Produto Vinculado");
            public static readonly string NotConsiderInTheCashFlow = LanguageExtension.i18n("Não Considerar no Fluxo de Caixa");
            public static readonly string ClassificationProvisionType = LanguageExtension.i18n("Tipo de Provisionamento (Distribuição)");
            public static readonly string AccountingType = LanguageExtension.i18n("Tipo de Contabilização");
            public static readonly string DistributionTaxWtCode = LanguageExtension.i18n("Cód. Imposto (Distribuição)");
            public static readonly string DistributionTaxWtName = LanguageExtension.i18n("Nome Imposto");
            public static readonly string AccountingMeasurement = LanguageExtension.i18n("Contabilizar Medição");
            public static readonly string AccountMeasurement = LanguageExtension.i18n("Conta Contrapartida p/ Medição");
            public static readonly string AccountNameMeasurement = LanguageExtension.i18n("Conta Contrapartida Nome p/ Medição");
            public static readonly string AccountingHistory = LanguageExtension.i18n("Histórico p/ Contabilização");
            public static readonly string NotCreateSalesOrder = LanguageExtension.i18n("Não Criar Pedido de Venda");
            public static readonly string AllowIndividualizedIrrfcalculation = LanguageExtension.i18n("Permitir cálculo IRRF individualizado");
            public static readonly string UseMarketingDocNumbering = LanguageExtension.i18n("Utilizar Numeração Doc. Marketing");
            public static readonly string BaseReductionLimitValue = LanguageExtension.i18n("Valor Limite para Redução da Base IRRF");
            public static readonly string BaseReductionValue = LanguageExtension.i18n("Valor Redução da Base IRRF");
            public static readonly string DebitDiscountMeasurement = LanguageExtension.i18n("CTA Débito Desconto Medição");
            public static readonly string DebitDiscountNameMeasurement = LanguageExtension.i18n("Conta Contrapartida Nome p/ Débito Desconto Medição");
            public static readonly string DiscountCreditMeasurement = LanguageExtension.i18n("CTA Crédito Desconto Medição");
            public static readonly string DiscountCreditNameMeasurement = LanguageExtension.i18n("Conta Contrapartida Nome p/ Crédito Desconto Medição");
            public static readonly string HistoticalMeasurementDiscount = LanguageExtension.i18n("Histórico Desconto Medição");
            public static readonly string DebitTaxWithheldMeasurement = "CTA Débito Imposto Retido Medição";
            public static readonly string DebitTaxWithheldNameMeasurement = "Conta Contrapartida Nome p/ Débito Imposto Retido Medição";
            public static readonly string DebitAdvanceMeasurement = "CTA Débito Adiantamento Medição";
            public static readonly string DebitAdvanceNameMeasurement = "Conta Contrapartida Nome p/ Débito Adiantamento Medição";
            public static readonly string NotActive = LanguageExtension.i18n("Inativo");
        }

        /// <summary>
        /// Attaches the validation hooks at construction, so every instance, including those made
        /// by DBContractOne.CreateObject, checks itself before add, update and remove.
        /// </summary>
        public Classification() : base(Definition.TableName, true)
        {
            OnBeforeAdd += Classification_OnBeforeAdd;
            OnBeforeUpdate += Classification_OnBeforeUpdate;
            OnBeforeRemove += Classification_OnBeforeRemove;
        }
        /// <summary>
        /// Chaining to this() attaches the hooks before CopyBy runs, so the copy validates on save
        /// just like a fresh instance.
        /// </summary>
        public Classification(Classification pClassification) : this()
        {
            CopyBy(pClassification);
        }

        /// <summary>
        /// Validate runs before ValidateAccountingMeasurement, so a missing name or type is
        /// reported before any accounting-account problem.
        /// </summary>
        private void Classification_OnBeforeAdd(object sender, TableAdapterEventArgs e)
        {
            Validate();
            ValidateAccountingMeasurement();
        }

        /// <summary>
        /// Updates apply the same two checks in the same order as inserts, so an existing row
        /// cannot be saved into a state that a new row would be refused.
        /// </summary>
        private void Classification_OnBeforeUpdate(object sender, TableAdapterEventArgs e)
        {
            Validate();
            ValidateAccountingMeasurement();
        }

        /// <summary>
        /// Removal is blocked by throwing when HasContractLinked finds a contract using this Id; no
        /// other rule is checked on remove.
        /// </summary>
        private void Classification_OnBeforeRemove(object sender, TableAdapterEventArgs e)
        {
            ValidIfExistContractLinked();
        }

        /// <summary>
        /// Applies only when AccountingMeasurement is true; otherwise both account fields may stay
        /// empty. Example: AccountingMeasurement true, AccountMeasurement set and AccountingHistory
        /// empty throws the history message. With AccountMeasurement also empty, the account
        /// message is thrown first.
        /// </summary>
        private void ValidateAccountingMeasurement()
        {
            if( !AccountingMeasurement ) return;

            if (string.IsNullOrEmpty(m_AccountMeasurement.GetString()))
            {
                throw new System.Exception(LanguageExtension.i18n("A conta contrapartida para medição não foi informada"));
            }
            if (string.IsNullOrEmpty(m_AccountingHistory.GetString()))
            {
                throw new System.Exception(LanguageExtension.i18n("O Histórico para a contabilização não foi informado"));
            }
        }

        #region Fields

        /// <summary>
        /// Primary key generated by the database, with a starting value of 0; Id is the key used by
        /// ExistContractByClassification and by the dictionary built in GetClassificationsByUSers.
        /// </summary>
        private readonly TableAdapterField m_Id = new TableAdapterField(FieldsName.Id, FieldsDescription.Id, DbType.Int32, 11, pValue: 0, pPrimaryKey: true, pDBGenereted: true);
        public int Id
        {
            get { return m_Id.GetInt32(); }
            set { m_Id.Value = value; }
        }

        /// <summary>
        /// The 200 passed here becomes m_Name.Size, the limit Validate compares Name.Length
        /// against.
        /// </summary>
        private readonly TableAdapterField m_Name = new TableAdapterField(FieldsName.Name, FieldsDescription.Name, 200);
        public string Name
        {
            get { return m_Name.GetString(); }
            set { m_Name.Value = value; }
        }

        private readonly TableAdapterField m_TypeId = new TableAdapterField(FieldsName.TypeId, FieldsDescription.TypeId, DbType.Int32);
        public int TypeId
        {
            get { return m_TypeId.GetInt32(); }
            set { m_TypeId.Value = value; }
        }

        /// <summary>
        /// A plain cast of TypeId, so a stored number with no matching member yields an unnamed
        /// enum value without an exception. Validate only rejects ClassificationTypeEnum.None.
        /// </summary>
        public ClassificationTypeEnum TypeEnum
        {
            get => (ClassificationTypeEnum)TypeId;
            set => TypeId = value.To<int>();
        }

        private readonly TableAdapterField m_AllowInsertSalesOrderToDelivery = new TableAdapterField(FieldsName.AllowInsertSalesOrderToDelivery, FieldsDescription.AllowInsertSalesOrderToDelivery, DbType.Boolean);
        public bool AllowInsertSalesOrderToDelivery
        {
            get { return m_AllowInsertSalesOrderToDelivery.GetBoolean(); }
            set { m_AllowInsertSalesOrderToDelivery.Value = value; }
        }

        private readonly TableAdapterField m_AllowBillingByC1 = new TableAdapterField(FieldsName.AllowBillingByC1, FieldsDescription.AllowBillingByC1, DbType.Boolean);

        public bool AllowBillingByC1
        {
            get { return m_AllowBillingByC1.GetBoolean(); }
            set { m_AllowBillingByC1.Value = value; }
        }

        private readonly TableAdapterField m_AllowFutureDeliveyInvoice = new TableAdapterField(FieldsName.AllowFutureDeliveyInvoice, FieldsDescription.AllowFutureDeliveyInvoice, DbType.Boolean);

        public bool AllowFutureDeliveyInvoice
        {
            get { return m_AllowFutureDeliveyInvoice.GetBoolean(); }
            set { m_AllowFutureDeliveyInvoice.Value = value; }
        }

        private readonly TableAdapterField m_AllowLinkedProduct = new TableAdapterField(FieldsName.AllowLinkedProduct, FieldsDescription.AllowLinkedProduct, DbType.Boolean);

        public bool AllowLinkedProduct
        {
            get { return m_AllowLinkedProduct.GetBoolean(); }
            set { m_AllowLinkedProduct.Value = value; }
        }


        private readonly TableAdapterField m_NotConsiderInTheCashFlow = new TableAdapterField(FieldsName.NotConsiderInTheCashFlow, FieldsDescription.NotConsiderInTheCashFlow, DbType.Boolean);

        public bool NotConsiderInTheCashFlow
        {
            get { return m_NotConsiderInTheCashFlow.GetBoolean(); }
            set { m_NotConsiderInTheCashFlow.Value = value; }
        }

        private readonly TableAdapterField m_ClassificationProvisionType = new TableAdapterField(FieldsName.ClassificationProvisionType, FieldsDescription.ClassificationProvisionType, DbType.Int32);
        public int ClassificationProvisionType
        {
            get { return m_ClassificationProvisionType.GetInt32(); }
            set { m_ClassificationProvisionType.Value = value; }
        }

        /// <summary>
        /// Same cast pattern over ClassificationProvisionType; the IsClassificationProvision
        /// helpers compare against this property.
        /// </summary>
        public ClassificationProvisionTypeEnum ClassificationProvisionTypeEnum
        {
            get => (ClassificationProvisionTypeEnum)ClassificationProvisionType;
            set => ClassificationProvisionType = (int)value;
        }

        private readonly TableAdapterField m_AccountingType = new TableAdapterField(FieldsName.AccountingType, FieldsDescription.AccountingType, DbType.Int32);
        public int AccountingType
        {
            get { return m_AccountingType.GetInt32(); }
            set { m_AccountingType.Value = value; }
        }

        /// <summary>
        /// Typed view of AccountingType; ValidAccountingType allows any value other than Both only
        /// for buy and sale classifications.
        /// </summary>
        public AccountingTypeEnum AccountingTypeEnum
        {
            get => (AccountingTypeEnum)AccountingType;
            set => AccountingType = (int)value;
        }

        /// <summary>
        /// Withholding tax code, at most 10 characters, whose presence ValidateDistributionTax ties
        /// to buy classifications with sprayed provisioning.
        /// </summary>
        private readonly TableAdapterField m_DistributionTaxWtCode = new TableAdapterField(FieldsName.DistributionTaxWtCode, FieldsDescription.DistributionTaxWtCode, 10);
        public string DistributionTaxWtCode
        {
            get { return m_DistributionTaxWtCode.GetString(); }
            set { m_DistributionTaxWtCode.Value = value; }
        }

        private readonly TableAdapterField m_DistributionTaxWtName = new TableAdapterField(FieldsName.DistributionTaxWtName, FieldsDescription.DistributionTaxWtName, 50);
        public string DistributionTaxWtName
        {
            get { return m_DistributionTaxWtName.GetString(); }
            set { m_DistributionTaxWtName.Value = value; }
        }

        /// <summary>
        /// Switch that makes ValidateAccountingMeasurement require AccountMeasurement and
        /// AccountingHistory.
        /// </summary>
        private readonly TableAdapterField m_AccountingMeasurement = new TableAdapterField(FieldsName.AccountingMeasurement, FieldsDescription.AccountingMeasurement, DbType.Boolean);
        public bool AccountingMeasurement
        {
            get => m_AccountingMeasurement.GetBoolean();
            set => m_AccountingMeasurement.Value = value;
        }

        private readonly TableAdapterField m_AccountMeasurement = new TableAdapterField(FieldsName.AccountMeasurement, FieldsDescription.AccountMeasurement, 30);
        public string AccountMeasurement
        {
            get => m_AccountMeasurement.GetString();
            set => m_AccountMeasurement.Value = value;
        }

        private readonly TableAdapterField m_AccountNameMeasurement = new TableAdapterField(FieldsName.AccountNameMeasurement, FieldsDescription.AccountNameMeasurement, 100);
        public string AccountNameMeasurement
        {
            get => m_AccountNameMeasurement.GetString();
            set => m_AccountNameMeasurement.Value = value;
        }
        private readonly TableAdapterField m_AccountingHistory = new TableAdapterField(FieldsName.AccountingHistory, FieldsDescription.AccountingHistory, 254);
        public string AccountingHistory
        {
            get => m_AccountingHistory.GetString();
            set => m_AccountingHistory.Value = value;
        }

        private readonly TableAdapterField m_NotCreateSalesOrder = new TableAdapterField(FieldsName.NotCreateSalesOrder, FieldsDescription.NotCreateSalesOrder, DbType.Boolean);
        public bool NotCreateSalesOrder
        {
            get => m_NotCreateSalesOrder.GetBoolean();
            set => m_NotCreateSalesOrder.Value = value;
        }

        private readonly TableAdapterField m_AllowIndividualizedIrrfcalculation = new TableAdapterField(FieldsName.AllowIndividualizedIrrfcalculation, FieldsDescription.AllowIndividualizedIrrfcalculation, DbType.Boolean);
        public bool AllowIndividualizedIrrfcalculation
        {
            get => m_AllowIndividualizedIrrfcalculation.GetBoolean();
            set => m_AllowIndividualizedIrrfcalculation.Value = value;
        }

        private readonly TableAdapterField m_UseMarketingDocNumbering = new TableAdapterField(FieldsName.UseMarketingDocNumbering, FieldsDescription.UseMarketingDocNumbering, DbType.Boolean);
        public bool UseMarketingDocNumbering
        {
            get => m_UseMarketingDocNumbering.GetBoolean();
            set => m_UseMarketingDocNumbering.Value = value;
        }

        /// <summary>
        /// Decimal column declared with sizes 18 and 2, read back through GetDecimal.
        /// </summary>
        private readonly TableAdapterField m_BaseReductionLimitValue = new TableAdapterField(FieldsName.BaseReductionLimitValue, FieldsDescription.BaseReductionLimitValue, DbType.Decimal, 18, 2);
        public decimal BaseReductionLimitValue
        {
            get => m_BaseReductionLimitValue.GetDecimal();
            set => m_BaseReductionLimitValue.Value = value;
        }

        private readonly TableAdapterField m_BaseReductionValue = new TableAdapterField(FieldsName.BaseReductionValue, FieldsDescription.BaseReductionValue, DbType.Decimal, 18, 2);
        public decimal BaseReductionValue
        {
            get => m_BaseReductionValue.GetDecimal();
            set => m_BaseReductionValue.Value = value;
        }

        private readonly TableAdapterField m_DebitDiscountMeasurement = new TableAdapterField(FieldsName.DebitDiscountMeasurement, FieldsDescription.DebitDiscountMeasurement, 30);
        public string DebitDiscountMeasurement
        {
            get => m_DebitDiscountMeasurement.GetString();
            set => m_DebitDiscountMeasurement.Value = value;
        }

        private readonly TableAdapterField m_DebitDiscountNameMeasurement = new TableAdapterField(FieldsName.DebitDiscountNameMeasurement, FieldsDescription.DebitDiscountNameMeasurement, 100);
        public string DebitDiscountNameMeasurement
        {
            get => m_DebitDiscountNameMeasurement.GetString();
            set => m_DebitDiscountNameMeasurement.Value = value;
        }

        private readonly TableAdapterField m_DiscountCreditMeasurement = new TableAdapterField(FieldsName.DiscountCreditMeasurement, FieldsDescription.DiscountCreditMeasurement, 30);
        public string DiscountCreditMeasurement
        {
            get => m_DiscountCreditMeasurement.GetString();
            set => m_DiscountCreditMeasurement.Value = value;
        }

        private readonly TableAdapterField m_DiscountCreditNameMeasurement = new TableAdapterField(FieldsName.DiscountCreditNameMeasurement, FieldsDescription.DiscountCreditNameMeasurement, 100);
        public string DiscountCreditNameMeasurement
        {
            get => m_DiscountCreditNameMeasurement.GetString();
            set => m_DiscountCreditNameMeasurement.Value = value;
        }

        private readonly TableAdapterField m_HistoticalMeasurementDiscount = new TableAdapterField(FieldsName.HistoticalMeasurementDiscount, FieldsDescription.HistoticalMeasurementDiscount, 254);
        public string HistoticalMeasurementDiscount
        {
            get => m_HistoticalMeasurementDiscount.GetString();
            set => m_HistoticalMeasurementDiscount.Value = value;
        }

        /// <summary>
        /// This field holds the debit tax-withheld account and is read by
        /// DebitTaxWithheldMeasurement further down. The property directly below reads the name
        /// field declared after it.
        /// </summary>
        private readonly TableAdapterField m_DebitTaxWithheldMeasurement = new TableAdapterField(FieldsName.DebitTaxWithheldMeasurement, FieldsDescription.DebitTaxWithheldMeasurement, 30);
        public string DebitTaxWithheldNameMeasurement
        {
            get => m_DebitTaxWithheldNameMeasurement.GetString();
            set => m_DebitTaxWithheldNameMeasurement.Value = value;
        }

        private readonly TableAdapterField m_DebitTaxWithheldNameMeasurement = new TableAdapterField(FieldsName.DebitTaxWithheldNameMeasurement, FieldsDescription.DebitTaxWithheldNameMeasurement, 100);
        public string DebitTaxWithheldMeasurement
        {
            get => m_DebitTaxWithheldMeasurement.GetString();
            set => m_DebitTaxWithheldMeasurement.Value = value;
        }

        /// <summary>
        /// Same interleaving as the tax-withheld pair: this account field belongs to
        /// DebitAdvanceMeasurement, and the property directly below reads
        /// m_DebitAdvanceNameMeasurement.
        /// </summary>
        private readonly TableAdapterField m_DebitAdvanceMeasurement = new TableAdapterField(FieldsName.DebitAdvanceMeasurement, FieldsDescription.DebitAdvanceMeasurement, 30);
        public string DebitAdvanceNameMeasurement
        {
            get => m_DebitAdvanceNameMeasurement.GetString();
            set => m_DebitAdvanceNameMeasurement.Value = value;
        }

        private readonly TableAdapterField m_DebitAdvanceNameMeasurement = new TableAdapterField(FieldsName.DebitAdvanceNameMeasurement, FieldsDescription.DebitAdvanceNameMeasurement, 100);
        public string DebitAdvanceMeasurement
        {
            get => m_DebitAdvanceMeasurement.GetString();
            set => m_DebitAdvanceMeasurement.Value = value;
        }

        private readonly TableAdapterField m_NotActive = new TableAdapterField(FieldsName.NotActive, FieldsDescription.NotActive, DbType.Boolean);
        public bool NotActive
        {
            get { return m_NotActive.GetBool(); }
            set { m_NotActive.Value = value; }
        }

        #endregion

        /// <summary>
        /// Builds and runs a query on a fresh Classification rather than on this instance's values,
        /// so the result depends only on the arguments. Returns Id-to-Name pairs.
        /// </summary>
        public Dictionary<object, string> GetClassificationsByUSers(Setting setting, string userCode, ContractTypeEnum contractType)
        {
            var classification = DBContractOne.CreateObject<Classification>();
            // The T0 alias names the classification side of the query, so the join below can
            // reference classification columns alongside the T1 user rows.
            var query = new TableQuery(classification, true, "T0");


            // When RestrictContractByClassification is on, only classifications linked to userCode
            // through ClassificationUser are returned. When it is off, every classification
            // matching the type filter is returned.
            if (setting.RestrictContractByClassification)
            {
                var classificationUser = DBContractOne.CreateObject<ClassificationUser>();
                var queryClassificationUser = new TableQuery(classificationUser, false, "T1");

                // Join condition T0.Id = T1.ClassificationId, expressed as a QueryParam whose
                // compared value is another column rather than a constant.
                var param = new QueryParam(classification.Collumns[FieldsName.Id]);
                param.Value1Column = new QueryParam(classificationUser.Collumns[ClassificationUser.FieldsName.ClassificationId]);

                query.Joins.Add(new Join(queryClassificationUser, new WhereCollection(param)));
                // Filters the joined user rows to the given user code, which is what narrows the
                // list to that user's classifications.
                query.Where.Add(new QueryParam(classificationUser.Collumns[ClassificationUser.FieldsName.UserCode], userCode));
            }

            // Provider contracts see only Buy classifications, and every other contract type sees
            // all but Buy. Example: a Provider contract yields TypeId = Buy, and any other
            // contract type yields TypeId different from Buy.
            query.Where.Add(ContractTypeEnum.Provider.Equals(contractType) ? new QueryParam(classification.Collumns[FieldsName.TypeId], ClassificationTypeEnum.Buy) :
                                                                              new QueryParam(classification.Collumns[FieldsName.TypeId], eCondition.Different, ClassificationTypeEnum.Buy));

             var classifications = FillCollection<Classification>(query);

             // Keys are the Id boxed as object and values the Name. Enumerable.ToDictionary throws
             // if the result holds the same Id twice.
             return classifications.ToDictionary(c => (object)c.Id, c => c.Name);
        }

        /// <summary>
        /// Enum Equals compares the stored provisioning value with Sprayed; used by
        /// ValidateDistributionTax.
        /// </summary>
        public bool IsClassificationProvisionSprayed() => ClassificationProvisionTypeEnum.Sprayed.Equals(ClassificationProvisionTypeEnum);

        public bool IsClassificationProvisionNone() => ClassificationProvisionTypeEnum.None.Equals(ClassificationProvisionTypeEnum);

        /// <summary>
        /// Enforces that a distribution tax code is present exactly when the classification is Buy
        /// with sprayed provisioning. Example: a Sale with a code throws the first message. A Buy
        /// with None and a code throws the second. A Buy with Sprayed and no code throws the third.
        /// </summary>
        public void ValidateDistributionTax()
        {

            if (!IsTypeBuy() && !string.IsNullOrEmpty(DistributionTaxWtCode))
                throw new System.Exception(LanguageExtension.i18n("Imposto (Distribuição) deve ser informado apenas para tipo de classificação compra."));

            if (IsTypeBuy())
            {
                if (!IsClassificationProvisionSprayed() && !string.IsNullOrEmpty(DistributionTaxWtCode))
                    throw new System.Exception(LanguageExtension.i18n("Imposto (Distribuição) deve ser informado apenas para tipo de provisionamento pulverizado."));

                if (IsClassificationProvisionSprayed() && string.IsNullOrEmpty(DistributionTaxWtCode))
                    throw new System.Exception(LanguageExtension.i18n("Imposto (Distribuição) deve ser informado para tipo de provisionamento pulverizado."));
            }
        }

        /// <summary>
        /// Type predicates over TypeEnum, used by ValidateDistributionTax, ValidAccountingType and
        /// ValidUseMarketingDocNumbering.
        /// </summary>
        public bool IsTypeCondominium() => ClassificationTypeEnum.Condominium.Equals(TypeEnum);
        public bool IsTypeBuy() => ClassificationTypeEnum.Buy.Equals(TypeEnum);
        public bool IsTypeSales() => ClassificationTypeEnum.Sale.Equals(TypeEnum);

        /// <summary>
        /// Core rules shared by add and update. It checks the name is present and within
        /// m_Name.Size, then that a type is chosen, then the sales-order, marketing-numbering and
        /// accounting-type rules in that order. The first failure throws.
        /// </summary>
        public void Validate()
        {
            if (string.IsNullOrEmpty(Name))
                throw new System.Exception(LanguageExtension.i18n("Nome não informado"));

            // Example: a 201-character name fails with arguments (Name label, 200, 201). The
            // empty-name check above guarantees Name is non-null here.
            if (Name.Length > m_Name.Size)
                throw new System.Exception(LanguageExtension.i18n("{0} ultrapassa {1} caracteres. Tamanho atual: {2}.", FieldsDescription.Name, m_Name.Size, Name.Length));

            // None is the only TypeEnum value refused here; the later checks rely on a type having
            // been chosen.
            if (ClassificationTypeEnum.None.Equals(TypeEnum))
                throw new System.Exception(LanguageExtension.i18n("Tipo de classificação não informada"));

            ValidNotCreateSalesOrder();
            ValidUseMarketingDocNumbering();
            ValidAccountingType();

        }

        /// <summary>
        /// Any AccountingType other than Both is allowed only for Buy or Sale classifications.
        /// Example: a Condominium classification with a value other than Both throws, while Both
        /// passes for every type.
        /// </summary>
        public void ValidAccountingType()
        {
            if (!AccountingTypeEnum.Both.Equals(AccountingTypeEnum) && !IsTypeBuy() && !IsTypeSales())
                throw new System.Exception(LanguageExtension.i18n("O [{0}] só pode ser diferente de Ambos em classificações de compra e venda.", FieldsDescription.AccountingType));

        }

        /// <summary>
        /// Called from the before-remove hook; the message carries Id and Name so the user sees
        /// which classification is still in use.
        /// </summary>
        public void ValidIfExistContractLinked()
        {
            if (HasContractLinked())
                throw new System.Exception(LanguageExtension.i18n("Não é possível remover a classificação [{0}]-[{1}]. Há contrato vinculado.",Id, Name));
        }

        /// <summary>
        /// Runs a ContractQuery lookup on each call and does not cache the answer.
        /// </summary>
        public bool HasContractLinked()
        {
            ContractQuery contractQuery = new ContractQuery();
            return contractQuery.ExistContractByClassification(Id);
        }

        /// <summary>
        /// NotCreateSalesOrder may be on only when AllowBillingByC1 is also on. The message cites
        /// the raw column names from FieldsName rather than the labels.
        /// </summary>
        public void ValidNotCreateSalesOrder()
        {
            if (NotCreateSalesOrder && !AllowBillingByC1)
                throw new System.Exception(LanguageExtension.i18n("Parâmetro [{0}] só pode estar habilitado nas classificações em que seja permitido liberar pelo contract plus [{1}].", FieldsName.NotCreateSalesOrder, FieldsName.AllowBillingByC1));
        }

        /// <summary>
        /// Marketing document numbering may be enabled only for Buy classifications; leaving it off
        /// passes for every type.
        /// </summary>
        public void ValidUseMarketingDocNumbering()
        {
            if (UseMarketingDocNumbering && !IsTypeBuy())
                throw new System.Exception(LanguageExtension.i18n("Parâmetro [Utilizar Numeração Doc. Marketing] pode ser habilitado apenas para classificações do tipo compra"));
        }
    }
}
