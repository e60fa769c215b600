/*
 * Registers saved SQL queries in SAP Business One and attaches them as formatted searches to
 * user-defined fields on document, item group, item and business partner forms. Each public Bind
 * method follows the same order. AddOrUpdateCategory finds or creates the shared query category.
 * AddQuery adds or updates a named query in that category and returns its internal key.
 * BindQueryWithUserField then adds or updates one formatted search per form. Existing records are
 * looked up with direct SQL on the company database, and the add or update goes through the DI API
 * repository, so a repeated call updates what an earlier call created.
 */
using ContractOne.DI.Contracts;
using ContractOne.DI.Contracts.Billings;
using ContractOne.DI.Contracts.Billings.Domain;
using ContractOne.DI.Migration.QueriesFormat;
using ContractOne.DI.Sbo.Interfaces;
using ContractOne.DI.Settings;
using ContractOne.DI.UnitMeasures;
using Obberel.DI;
using Obberel.DI.B1;
using SAPbobsCOM;
using System;
using Microsoft.Data.SqlClient;
using ContractOne.Common;
using ContractOne.DI.Contracts.FinancialIndexes;

namespace ContractOne.DI.Sbo
{
#nullable disable
    /// <summary>
    /// The nested structs hold only static string constants. An instance needs an ISboRepository,
    /// whose Company.CompanyDB names the database in every lookup query built here.
    /// </summary>
    public class QueryUserService
    {
        /// <summary>
        /// Stored without the U_ prefix; BindUsageQuery prepends U_ to form the item id it binds on
        /// the item groups form.
        /// </summary>
        public static readonly string UsageFieldName = "UsageId";

        /// <summary>
        /// Names of user-defined fields without the U_ prefix, which the Bind methods add when
        /// building an item or column id. Most values equal their member names, but not all.
        /// ReadjustmentValueType holds ReadjustValueType, and MeldeVelInterest and MeldeVelFine
        /// hold IV_Juros and IV_Multa. NeedImpact, IntegrationKey and IntegrationType come from
        /// Prefix helpers instead of literals.
        /// </summary>
        public struct UserFieldsName
        {
            public static readonly string QtdHired = "QtdHired";

            public static readonly string UnitMeasureHired = "UnitMeasureHired";

            // Aba Orçamentario, Pedido de Compras e Contrato
            public static readonly string CreditAnalysisIsOK = "CreditAnalysisIsOK";

            public static readonly string Classification = "Classification";

            public static readonly string ContractId = "ContractId";

            public static readonly string MeasureId = "MeasureId";

            public static readonly string InstallmentId = "InstallmentId";

            public static readonly string ContractOriginId = "ContractOriginId";

            public static readonly string ProBonoRelation = "ProBonoRelation";

            public static readonly string ExpensesRefund = "ExpensesRefund";

            public static readonly string ObjectContract = "ObjectContract";

            public static readonly string Fine = "Fine";

            public static readonly string AllowAdvance = "AllowAdvance";

            public static readonly string Royalties = "Royalties";
            public static readonly string MinimumValue = "MinimumValue";
            public static readonly string MinimumValueTypeId = "MinimumValueTypeId";
            public static readonly string UnitMeasureOrder = "UnitMeasureOrder";

            public static readonly string Source_Id_NF = "Source_Id_NF";

            public static readonly string MeasurementById = "MeasurementById";

            public static readonly string FinancialIndexId = "FinancialIndexId";

            public static readonly string RoyaltiesDesc = "RoyaltiesDesc";

            public static readonly string BillingType = "BillingType";

            public static readonly string RecurrenceType = "RecurrenceType";

            public static readonly string InstallmentsTotal = "InstallmentsTotal";

            public static readonly string DueDateBase = "DueDateBase";

            public static readonly string BirthdayDate = "BirthdayDate";

            public static readonly string InicialBalance = "InicialBalance";

            public static readonly string CompanyId = "CompanyId";

            public static readonly string ContractLineId = "ContractLineId";

            public static readonly string ReleaseInstallment = "ReleaseInstallment";

            public static readonly string ProcessId = "ProcessId";

            public static readonly string DocumentSboType = "DocumentSboType";

            public static readonly string LineItemDesc = "LineItemDesc";

            public static readonly string QuotationLineItem = "QuotationLineItem";

            /// <summary>
            /// The stored name is ReadjustValueType, so BindReadjustmentValueType binds the column
            /// U_ReadjustValueType, not U_ReadjustmentValueType.
            /// </summary>
            public static readonly string ReadjustmentValueType = "ReadjustValueType";

            //Adiantamento do Contrato
            public static readonly string CntDownPaymentId = "CntDownPaymentId";

            public static readonly string BillingDay = "BillingDay";
            public static readonly string BillingMonth = "BillingMonth";
            public static readonly string MeasurementLineId = "MeasurementLineId";
            public static readonly string MeldeVelInterest = "IV_Juros";
            public static readonly string MeldeVelFine = "IV_Multa";
            public static readonly string InstallmentSeq = "InstallmentSeq";
            public static readonly string SendToSignature = "SendToSignature";
            public static readonly string QuotationId = "QuotationId";
            public static readonly string PurchaseOrderId = "PurchaseOrderId";
            public static readonly string IsFreightOrder = "IsFreightOrder";
            public static readonly string CreatedBy = "CreatedBy";
            public static readonly string ApprovalBy = "ApprovalBy";

            /// <summary>
            /// Built by Prefix.DefaultTableName instead of a literal, so its value depends on that
            /// helper.
            /// </summary>
            public static readonly string NeedImpact = Prefix.DefaultTableName("NeedImpact");
            public static readonly string dPerUsoIni = "dPerUsoIni";
            public static readonly string dPerUsoFim = "dPerUsoFim";
            public static readonly string MsrApportmntId = "MsrApportmntId";
            /// <summary>
            /// IntegrationKey and IntegrationType are formed by Prefix.FieldName, so their stored
            /// names depend on that helper.
            /// </summary>
            public static readonly string IntegrationKey = Prefix.FieldName("IntegrationKey");
            public static readonly string IntegrationType = Prefix.FieldName("IntegrationType");
        }

        /// <summary>
        /// Portuguese labels for the fields in UserFieldsName, paired by member name. The one
        /// exception is SourceNf, which pairs with Source_Id_NF.
        /// </summary>
        public struct UserFieldsDescription
        {
            public static readonly string QtdHired = "Quantidade Contratada";
            public static readonly string UnitMeasureHired = "Unidade de Medida da locação";
            public static readonly string CreditAnalysisIsOK = "Liberado para Contrato";
            public static readonly string Classification = "Classificação";
            public static readonly string ContractId = "Nº do Contrato";
            public static readonly string MeasureId = "Nº da medição";
            public static readonly string InstallmentId = "Nº da parcela";
            public static readonly string ContractOriginId = "Nº de Origem do Contrato";
            public static readonly string ProBonoRelation = "Relação Pro Bono";
            public static readonly string ExpensesRefund = "Permitir Reembolso de Despesas";
            public static readonly string ObjectContract = "Objeto do contrato";
            public static readonly string Fine = "Multa";
            public static readonly string AllowAdvance = "Permitir Adiantamento";
            public static readonly string Royalties = "Royalties";
            public static readonly string MinimumValue = "Valor Mínimo";
            public static readonly string MinimumValueTypeId = "Tipo do Valor Mínimo";
            public static readonly string UnitMeasureOrder = "Unidade de Medida do Pedido";

            public static readonly string SourceNf = "Referência NF";

            public static readonly string MeasurementById = "Tipo de Medição";
            public static readonly string FinancialIndexId = "Índice Financeiro";
            public static readonly string RoyaltiesDesc = "Royalties Descrição";
            public static readonly string BillingType = "Faturamento";
            public static readonly string RecurrenceType = "Recorrência";
            public static readonly string InstallmentsTotal = "Qtd. Parcelas";
            public static readonly string DueDateBase = "Vencimento Base";
            public static readonly string BirthdayDate = "Aniversário da Linha";
            public static readonly string InicialBalance = "Medição Inicial";
            public static readonly string CompanyId = "Empresa";
            public static readonly string ContractLineId = "Nº da Linha do Contrato";
            public static readonly string ReleaseInstallment = "Liberação de Parcelas";
            public static readonly string ProcessId = "Processo";
            public static readonly string DocumentSboType = "Tipo de Documento";
            public static readonly string LineItemDesc = "Descrição (Alt.)";
            public static readonly string QuotationLineItem = "Nº Item Cotação";
            public static readonly string ReadjustmentValueType = "Tipo do valor do reajuste";

            //Adiantamento do Contrato
            public static readonly string CntDownPaymentId = "Adiantamento do Contrato";

            public static readonly string BillingDay = "Dia para Faturamento";
            public static readonly string BillingMonth = "Mês para Faturamento";
            public static readonly string MeasurementLineId = "Nº Linha da Medição";
            public static readonly string MeldeVelInterest = "Juros";
            /// <summary>
            /// Same label as Fine, so both fields are shown as Multa.
            /// </summary>
            public static readonly string MeldeVelFine = "Multa";
            public static readonly string InstallmentSeq = "Parcela de Origem";
            public static readonly string SendToSignature = "Enviar P/ Assinatura Digital";
            public static readonly string QuotationId = "Nº da Cotação";
            public static readonly string PurchaseOrderId = "Nº Pedido da Cotação";
            public static readonly string IsFreightOrder = "Pedido de Frete";
            /// <summary>
            /// CreatedBy and ApprovalBy use their field names as labels.
            /// </summary>
            public static readonly string CreatedBy = "CreatedBy";
            public static readonly string ApprovalBy = "ApprovalBy";
            public static readonly string NeedImpact = "Necessidade de Impacto";
            public static readonly string dPerUsoIni = "Referência inicial";
            public static readonly string dPerUsoFim = "Referência final";
            public static readonly string MsrApportmntId = "Nº Rateio da Medição";
            public static readonly string IntegrationKey = "Chave Integração Contract";
            public static readonly string IntegrationType = "Tipo Integração Contract";
        }

        /// <summary>
        /// Form type ids and item ids as strings, matching the FormID and ItemID properties of a
        /// formatted search. Every *Lines constant has the value 38. The four-argument
        /// BindQueryWithUserField calls pass it as the item id, so the user field is bound as a
        /// column of that form's lines grid.
        /// </summary>
        public struct FormAndItemConsts
        {
            public static readonly string FormSalesQuotation = "149";
            public static readonly string FormSalesQuotationLines = "38";
            public static readonly string FormPurchaseOrder = "142";
            public static readonly string FormPurchaseOrderLines = "38";
            public static readonly string FormItemGroups = "63";
            public static readonly string FormItem = "150";
            public static readonly string FormSerialAdm = "20";
            public static readonly string FormQuotationOrder = "540000988";
            public static readonly string FormQuotationOrderLines = "38";
            public static readonly string FormBusinessPartner = "134";
            public static readonly string FormSales = "139";
            public static readonly string FormSalesLines = "38";
            public static readonly string FormPurchaseRequest = "1470000200";
            public static readonly string FormPurchaseRequestLines = "38";
        }

        /// <summary>
        /// Supplies the DI Company and creates, adds and updates the business objects used below.
        /// </summary>
        private ISboRepository _sboRepository;
        private readonly UserFieldCreateProxy _userFieldProxy;

        public QueryUserService(ISboRepository sboRepository)
        {
            _sboRepository = sboRepository;
            _userFieldProxy = new UserFieldCreateProxy(sboRepository);
        }

        /// <summary>
        /// Adds or updates the formatted search that makes a form item or grid column open saved
        /// query queryItemId. With the default colId of -1 the target is a header item, and
        /// formItemId is the user field itself. For a grid, formItemId is the grid id and colId is
        /// the user field. The key of an existing search is read from CSHS by form, item and
        /// column. GetByKey on that key then chooses Update or Add, so a repeated call points the
        /// existing search at the query instead of adding a second one.
        /// </summary>
        private void BindQueryWithUserField(int queryItemId, string formId, string formItemId, string colId = "-1")
        {
            var formattedSearchesQuery = SqlFormat.FormatQuery(
                $@"Select [IndexID] 
                           From [{_sboRepository.Company.CompanyDB}]..[CSHS] 
                           Where [FormID] = '{formId}' 
                           And [ItemID] = '{formItemId}' 
                           AND [ColID] = '{colId}'");

            // This key is used only to let GetByKey decide whether a search for this form, item
            // and column already exists.
            var formattedSearcheInternalKey = Connection.Instance.SqlExecuteScalar<int>(formattedSearchesQuery);
            var formattedSearches = _sboRepository.CreateDocument<FormattedSearches>(BoObjectTypes.oFormattedSearches);
            var existFormattedSearches = formattedSearches.GetByKey(formattedSearcheInternalKey);

            // These properties are set after GetByKey. On update they overwrite the loaded values;
            // on add they fill the new record.
            formattedSearches.FormID = formId;
            formattedSearches.ItemID = formItemId;
            formattedSearches.Action = BoFormattedSearchActionEnum.bofsaQuery;
            formattedSearches.QueryID = queryItemId;
            formattedSearches.ColumnID = colId;

            if (existFormattedSearches)
                _sboRepository.Update(formattedSearches, "Erro ao tentar atualizar a consulta formatada ao formulário.");
            else
                _sboRepository.Add(formattedSearches, "Erro ao tentar adicionar a consulta formatada ao formulário.");
        }

        /// <summary>
        /// Adds or updates a saved query by name within categoryId and returns its internal key.
        /// The key is first looked up by name and category, and GetByKey with it loads an existing
        /// query for update. Callers that use the same name share one record.
        /// BindUnitMeasureHiredQuery and BindUnitForItemQuery both save Unidade dos Itens, so the
        /// later call updates the record the earlier one made.
        /// </summary>
        private int AddQuery(string measurityUnitQueryName, int categoryId, string query)
        {
            int measurityUnitQueryId = GetQueryIdBy(measurityUnitQueryName, categoryId);
            var queryCategory = _sboRepository.CreateDocument<UserQueries>(BoObjectTypes.oUserQueries);
            var existQueryCategory = queryCategory.GetByKey(measurityUnitQueryId, categoryId);

            // Set after the load, so an update replaces the description and SQL of the existing
            // query.
            queryCategory.QueryCategory = categoryId;
            queryCategory.QueryDescription = measurityUnitQueryName;
            queryCategory.Query = query;

            if (existQueryCategory)
                _sboRepository.Update(queryCategory, $"Erro ao tentar atualizar a consulta formatada. Consulta: [{measurityUnitQueryId}-{measurityUnitQueryName}]. Cat.: [{categoryId}]. Emp.: [{_sboRepository.Company.CompanyDB}]");
            else
                _sboRepository.Add(queryCategory, $"Erro ao tentar adicionar a consulta formatada. Consulta: [{measurityUnitQueryId}-{measurityUnitQueryName}]. Cat.: [{categoryId}]. Emp.: [{_sboRepository.Company.CompanyDB}]");

            // The key is read back by name only after an Add, because the lookup before the Add
            // found no row. On Update the key found earlier is still the right one.
            if (!existQueryCategory)
            {
                measurityUnitQueryId = GetQueryIdBy(measurityUnitQueryName, categoryId);
            }

            return measurityUnitQueryId;
        }

        /// <summary>
        /// Reads from OUQR the internal key of the saved query with this exact name in this
        /// category. AddQuery calls it before and after an Add.
        /// </summary>
        private int GetQueryIdBy(string measurityUnitQueryName, int qCategory)
        {
            var query = SqlFormat.FormatQuery(@$"Select [IntrnalKey] From [{_sboRepository.Company.CompanyDB}]..[OUQR] Where [QName] = '{measurityUnitQueryName}' AND [QCategory] = {qCategory}");

            var measuremntByQueryId = Connection.Instance.SqlExecuteScalar<int>(query);

            return measuremntByQueryId;
        }

        /// <summary>
        /// Counts OUQR rows with this internal key and category; any count above zero gives true.
        /// </summary>
        private bool ExistUserQuery(int internalKey, int qCategory)
        {
            var query = SqlFormat.FormatQuery($"SELECT COUNT(*) FROM [{_sboRepository.Company.CompanyDB}]..[OUQR] WHERE [IntrnalKey] = '{internalKey}' AND [QCategory] = {qCategory}");
            var count = Connection.Instance.SqlExecuteScalar<int>(query);

            return count > 0;
        }

        /// <summary>
        /// Returns the id of the query category named ProjetoControl Queries, creating the category
        /// when the OQCN lookup returns 0. An id of 0 therefore means not found. An existing
        /// category is returned without change. A new one's id is taken from GetNewObjectKey
        /// straight after the Add.
        /// </summary>
        private int AddOrUpdateCategory()
        {
            var queryExistCategory = SqlFormat.FormatQuery(@$"Select [CategoryId] From [{_sboRepository.Company.CompanyDB}]..[OQCN] Where [CatName] = '{"ProjetoControl Queries"}'");
            int categoryId = Connection.Instance.SqlExecuteScalar<int>(queryExistCategory);
            if (categoryId != 0)
                return categoryId;

            var category = _sboRepository.CreateDocument<QueryCategories>(BoObjectTypes.oQueryCategories);
            category.Name = "ProjetoControl Queries";
            _sboRepository.Add(category, "Erro ao tentar adicionar a categoria.");
            return _sboRepository.GetNewObjectKey();
        }

        /// <summary>
        /// Saves the classification list query and binds it to the U_Classification header field on
        /// the sales quotation, sales, purchase order, quotation order and purchase request forms.
        /// The column aliases become the headers of the choice list. The classification type
        /// description comes from a subquery on the type table by TypeId. The two flags show Sim
        /// when 1 and Não for anything else.
        /// </summary>
        public void BindClassificationQuery()
        {
            string userField = "U_" + UserFieldsName.Classification;
            int queryCategoryId = AddOrUpdateCategory();

            var selectQuery = SqlFormat.FormatQuery($@"select 
	                        [Id] as [Código], 
	                        [Name] as [Nome], 
	                        (select [Description] from [{ClassificationType.Definition.TableName}] where [ID] = [TypeId]) as [Tipo da Classificação],
	                        case(UPPER([AllowBillingByC1]))
	                        	when 1 then 'Sim'
	                        	else 'Não' 
	                        end as [Faturar pelo ContractOne],
                            case ([AllowInsertSalesOrderToDelivery]) 
                                when 1 then 'Sim' 
                                else 'Não' 
                            end as [Permitir criar pedido de venda para entrega]
                          from [{Classification.Definition.TableName}]");

            int queryItemId = AddQuery("Classificação do Contrato", queryCategoryId, selectQuery);

            // Three-argument calls make the user field the form item and leave the column at -1,
            // binding a header field.
            BindQueryWithUserField(queryItemId, FormAndItemConsts.FormSalesQuotation, userField);
            BindQueryWithUserField(queryItemId, FormAndItemConsts.FormSales, userField);
            BindQueryWithUserField(queryItemId, FormAndItemConsts.FormPurchaseOrder, userField);
            BindQueryWithUserField(queryItemId, FormAndItemConsts.FormQuotationOrder, userField);
            BindQueryWithUserField(queryItemId, FormAndItemConsts.FormPurchaseRequest, userField);
        }

        /// <summary>
        /// Binds the unit-of-measure list to the U_UnitMeasureHired column of the lines grid on the
        /// same five forms. The name and SQL match BindUnitForItemQuery, so both methods use one
        /// saved query.
        /// </summary>
        public void BindUnitMeasureHiredQuery()
        {
            string userField = "U_" + UserFieldsName.UnitMeasureHired;

            int queryCategoryId = AddOrUpdateCategory();

            int queryItemId = AddQuery("Unidade dos Itens", queryCategoryId, SqlFormat.FormatQuery("Select * From [" + UnitMeasure.Definition.TableName + "]"));

            BindQueryWithUserField(queryItemId, FormAndItemConsts.FormSalesQuotation, FormAndItemConsts.FormSalesQuotationLines, userField);
            BindQueryWithUserField(queryItemId, FormAndItemConsts.FormSales, FormAndItemConsts.FormSalesLines, userField);
            BindQueryWithUserField(queryItemId, FormAndItemConsts.FormPurchaseOrder, FormAndItemConsts.FormPurchaseOrderLines, userField);
            BindQueryWithUserField(queryItemId, FormAndItemConsts.FormQuotationOrder, FormAndItemConsts.FormQuotationOrderLines, userField);
            BindQueryWithUserField(queryItemId, FormAndItemConsts.FormPurchaseRequest, FormAndItemConsts.FormPurchaseRequestLines, userField);
        }

        /// <summary>
        /// Lists ID and Usage from OUSG and binds the list to the U_UsageId header field of the
        /// item groups form only. Here the table name is written literally rather than taken from a
        /// Definition class.
        /// </summary>
        public void BindUsageQuery()
        {
            int queryCategoryId = AddOrUpdateCategory();

            int queryItemId = AddQuery("Utilizações", queryCategoryId, SqlFormat.FormatQuery("Select [ID], [Usage] From [OUSG]"));

            string userField = "U_" + UsageFieldName;
            BindQueryWithUserField(queryItemId, FormAndItemConsts.FormItemGroups, userField);
        }

        /// <summary>
        /// Reuses or creates the Unidade dos Itens query and binds it on the item form to two
        /// header items: the item whose id is FormSerialAdm and item 251. No user field name is
        /// passed, so colId stays -1 in both calls.
        /// </summary>
        public void BindUnitForItemQuery()
        {
            int queryCategoryId = AddOrUpdateCategory();
            int queryItemId = AddQuery("Unidade dos Itens", queryCategoryId, SqlFormat.FormatQuery("Select * From [" + UnitMeasure.Definition.TableName + "]"));

            BindQueryWithUserField(queryItemId, FormAndItemConsts.FormItem, FormAndItemConsts.FormSerialAdm);
            BindQueryWithUserField(queryItemId, FormAndItemConsts.FormItem, "251");
        }

        /// <summary>
        /// Binds the measurement type list to the U_MeasurementById column of the lines grid on the
        /// purchase order, quotation order, sales, sales quotation and purchase request forms.
        /// </summary>
        public void BindMeasurementBy()
        {
            string userField = $"U_{UserFieldsName.MeasurementById}";
            int queryCategoryId = AddOrUpdateCategory();

            int queryItemId = AddQuery("Tipo de Medição", queryCategoryId, SqlFormat.FormatQuery("Select * from [" + MeasurementBy.Definition.TableName + "]"));

            BindQueryWithUserField(queryItemId, FormAndItemConsts.FormPurchaseOrder, FormAndItemConsts.FormPurchaseOrderLines, userField);
            BindQueryWithUserField(queryItemId, FormAndItemConsts.FormQuotationOrder, FormAndItemConsts.FormQuotationOrderLines, userField);
            BindQueryWithUserField(queryItemId, FormAndItemConsts.FormSales, FormAndItemConsts.FormSalesLines, userField);
            BindQueryWithUserField(queryItemId, FormAndItemConsts.FormSalesQuotation, FormAndItemConsts.FormSalesQuotationLines, userField);
            BindQueryWithUserField(queryItemId, FormAndItemConsts.FormPurchaseRequest, FormAndItemConsts.FormPurchaseRequestLines, userField);
        }

        /// <summary>
        /// Same steps as BindMeasurementBy, for the financial index list and the U_FinancialIndexId
        /// line column.
        /// </summary>
        public void BindFinancialIndex()
        {
            string userField = "U_" + UserFieldsName.FinancialIndexId;
            int queryCategoryId = AddOrUpdateCategory();

            int queryItemId = AddQuery("Índice Financeiro", queryCategoryId, SqlFormat.FormatQuery("Select * from [" + FinancialIndex.Definition.TableName + "]"));

            BindQueryWithUserField(queryItemId, FormAndItemConsts.FormPurchaseOrder, FormAndItemConsts.FormPurchaseOrderLines, userField);
            BindQueryWithUserField(queryItemId, FormAndItemConsts.FormQuotationOrder, FormAndItemConsts.FormQuotationOrderLines, userField);
            BindQueryWithUserField(queryItemId, FormAndItemConsts.FormSales, FormAndItemConsts.FormSalesLines, userField);
            BindQueryWithUserField(queryItemId, FormAndItemConsts.FormSalesQuotation, FormAndItemConsts.FormSalesQuotationLines, userField);
            BindQueryWithUserField(queryItemId, FormAndItemConsts.FormPurchaseRequest, FormAndItemConsts.FormPurchaseRequestLines, userField);
        }

        /// <summary>
        /// Binds the billing type list to the U_BillingType line column of the five document forms.
        /// </summary>
        public void BindBillingType()
        {
            string userField = "U_" + UserFieldsName.BillingType;

            int queryCategoryId = AddOrUpdateCategory();
            int queryItemId = AddQuery("Faturamento", queryCategoryId, SqlFormat.FormatQuery("Select * from [" + BillingType.Definition.TableName + "]"));

            BindQueryWithUserField(queryItemId, FormAndItemConsts.FormSalesQuotation, FormAndItemConsts.FormSalesQuotationLines, userField);
            BindQueryWithUserField(queryItemId, FormAndItemConsts.FormSales, FormAndItemConsts.FormSalesLines, userField);
            BindQueryWithUserField(queryItemId, FormAndItemConsts.FormPurchaseOrder, FormAndItemConsts.FormPurchaseOrderLines, userField);
            BindQueryWithUserField(queryItemId, FormAndItemConsts.FormQuotationOrder, FormAndItemConsts.FormQuotationOrderLines, userField);
            BindQueryWithUserField(queryItemId, FormAndItemConsts.FormPurchaseRequest, FormAndItemConsts.FormPurchaseRequestLines, userField);
        }

        /// <summary>
        /// Binds the recurrence type list to the U_RecurrenceType line column of the five document
        /// forms.
        /// </summary>
        public void BindRecurrenceType()
        {
            string userField = "U_" + UserFieldsName.RecurrenceType;

            int queryCategoryId = AddOrUpdateCategory();
            int queryItemId = AddQuery("Recorrência", queryCategoryId, SqlFormat.FormatQuery("Select * from [" + RecurrenceType.Definition.TableName + "]"));

            BindQueryWithUserField(queryItemId, FormAndItemConsts.FormSalesQuotation, FormAndItemConsts.FormSalesQuotationLines, userField);
            BindQueryWithUserField(queryItemId, FormAndItemConsts.FormSales, FormAndItemConsts.FormSalesLines, userField);
            BindQueryWithUserField(queryItemId, FormAndItemConsts.FormPurchaseOrder, FormAndItemConsts.FormPurchaseOrderLines, userField);
            BindQueryWithUserField(queryItemId, FormAndItemConsts.FormQuotationOrder, FormAndItemConsts.FormQuotationOrderLines, userField);
            BindQueryWithUserField(queryItemId, FormAndItemConsts.FormPurchaseRequest, FormAndItemConsts.FormPurchaseRequestLines, userField);
        }

        /// <summary>
        /// Lists code, company name and branch from the company source table, with column names
        /// taken from CompanySource.FieldsName. Binds the list to the U_CompanyId header field of
        /// the five document forms.
        /// </summary>
        public void BindCompany()
        {
            string userField = "U_" + UserFieldsName.CompanyId;
            int queryCategoryId = AddOrUpdateCategory();

            var selectQuery = SqlFormat.FormatQuery($@"SELECT 
                        [{CompanySource.FieldsName.Id}] AS [Código],
                        [{CompanySource.FieldsName.CompanyName}] AS [Empresa],
                        [{CompanySource.FieldsName.BusinessPlaceName}] AS [Filial]
                        FROM [{CompanySource.Definition.TableName}]");

            int queryItemId = AddQuery("Empresa", queryCategoryId, selectQuery);

            BindQueryWithUserField(queryItemId, FormAndItemConsts.FormSalesQuotation, userField);
            BindQueryWithUserField(queryItemId, FormAndItemConsts.FormPurchaseOrder, userField);
            BindQueryWithUserField(queryItemId, FormAndItemConsts.FormQuotationOrder, userField);
            BindQueryWithUserField(queryItemId, FormAndItemConsts.FormSales, userField);
            BindQueryWithUserField(queryItemId, FormAndItemConsts.FormPurchaseRequest, userField);
        }

        /// <summary>
        /// Binds the release installment types to the U_ReleaseInstallment header field of the
        /// business partner form only.
        /// </summary>
        public void BindReleaseInstallmentsQuery()
        {
            string userField = "U_" + UserFieldsName.ReleaseInstallment;

            int queryCategoryId = AddOrUpdateCategory();

            int queryItemId = AddQuery("Liberação de Parcelas", queryCategoryId, SqlFormat.FormatQuery("SELECT * FROM [" + ReleaseInstallmentType.Definition.TableName + "]"));

            BindQueryWithUserField(queryItemId, FormAndItemConsts.FormBusinessPartner, userField);
        }

        /// <summary>
        /// Binds the readjustment value type list, from the Contracts.Readjustment table
        /// definition, to the U_ReadjustValueType line column through the shared helper below.
        /// </summary>
        public void BindReadjustmentValueType()
        {
            string userField = "U_" + UserFieldsName.ReadjustmentValueType;

            int queryCategoryId = AddOrUpdateCategory();

            int queryItemId = AddQuery("Tipo do Valor do Reajuste", queryCategoryId, SqlFormat.FormatQuery("SELECT * FROM [" + Contracts.Readjustment.ReadjustmentValueType.Definition.TableName + "]"));

            AddBindQueryWithUserFieldInLines(queryItemId, userField);
        }

        /// <summary>
        /// Binds one query to the userField column of the lines grid on the purchase order,
        /// quotation order, sales, sales quotation and purchase request forms, in that order. These
        /// are the same five forms the other line-column methods list inline.
        /// </summary>
        private void AddBindQueryWithUserFieldInLines(int queryItemId, string userField)
        {
            BindQueryWithUserField(queryItemId, QueryUserService.FormAndItemConsts.FormPurchaseOrder, QueryUserService.FormAndItemConsts.FormPurchaseOrderLines, userField);
            BindQueryWithUserField(queryItemId, QueryUserService.FormAndItemConsts.FormQuotationOrder, QueryUserService.FormAndItemConsts.FormQuotationOrderLines, userField);
            BindQueryWithUserField(queryItemId, QueryUserService.FormAndItemConsts.FormSales, QueryUserService.FormAndItemConsts.FormSalesLines, userField);
            BindQueryWithUserField(queryItemId, QueryUserService.FormAndItemConsts.FormSalesQuotation, QueryUserService.FormAndItemConsts.FormSalesQuotationLines, userField);
            BindQueryWithUserField(queryItemId, QueryUserService.FormAndItemConsts.FormPurchaseRequest, QueryUserService.FormAndItemConsts.FormPurchaseRequestLines, userField);
        }
    }
}
