/*
 * Helper calls shared by both order-provisioning services: picking the document date, building
 * comment text, checking branch setup, finding invoices and ship-to codes, and normalizing
 * quantities and descriptions. GetDateBilling and GetBusinessPartnerShipToDef query one column and
 * alias it onto a single-property table adapter. GetDocEntryInvoice runs raw SQL against the
 * company database the caller names. The other methods only look at their arguments, Setting or
 * the UI company.
 */
namespace ContractOne.DI.Contracts.Billings.Services.OrdersProvision.Helpers
{
    using System;
    using System.Linq;
    using System.Linq.Expressions;
    using ContractOne.Common.Localizations;
    using ContractOne.DI.Contracts.Billings.Domain;
    using ContractOne.DI.Factory;
    using ContractOne.DI.Helpers.AdapterHelper;
    using ContractOne.DI.Migration.QueriesFormat;
    using ContractOne.DI.Settings;
    using Obberel.DI;
    using Obberel.DI.B1.BusinessPartners;
    using Obberel.DI.B1.Documents;
    using Obberel.Framework;
    using SapHanaServiceLayerClient.Domain.B1;
    using SAPbobsCOM;
    using Installment = ContractOne.DI.Contracts.Billings.Domain.Installment;
          
    public class ProvisionHelper : IProvisionHelper
    {
        /// <summary>
        /// Billing must have at least one line, because First throws on an empty list. The
        /// installment's billing date is used only when ConsiderBillingDateOnBilling is set;
        /// otherwise serverDate is returned as given.
        /// </summary>
        public DateTime GetDocDate(Setting setting, Billing billing, DateTime serverDate)
        {
            return 
                setting.ConsiderBillingDateOnBilling && !decimal.Zero.Equals(billing.Lines.First().InstallmentId) ?
                          GetDateBilling(billing.Lines.First().InstallmentId) : serverDate;
        }

        public DateTime GetDateBilling(int installmentId)
        {
            var installment = DBContractOne.CreateObject<Installment>();
            var query = new TableQuery(installment, false);
            // The alias lets FillCollection map the single selected value onto
            // TableAdapterDateTime.DateTimeColumn.
            installment.Collumns[Installment.FieldsName.DateBilling].Alias = TableAdapterDateTime.FieldsName.DateTimeColumn;
            query.Fields.Add(installment.Collumns[Installment.FieldsName.DateBilling]);
            query.Where.Add(new QueryParam(installment.Collumns[Installment.FieldsName.Id], installmentId));
            var result = installment.FillCollection<TableAdapterDateTime>(query).FirstOrDefault();

            if (result is null)
                throw new Exception(LanguageExtension.i18n("Parcela [{0}] não encontrada.", installmentId));

            return result.DateTimeColumn;
        }
                
        /// <summary>
        /// CONTRACT gets the contract-only text. Any other object type gets the
        /// billing-and-contract text with a line break appended, and billingId is 0 when the caller
        /// does not pass it.
        /// </summary>
        public string GetComments(eDocumentObjectType objectType, int contractId, int billingId = 0)
        {
            return objectType == eDocumentObjectType.CONTRACT ?
                LanguageExtension.i18n("Baseado no Contrato [{0}]", contractId) :
                LanguageExtension.i18n("Baseado no Faturamento[{0}] do Contrato [{1}]{2}", billingId, contractId, Environment.NewLine);
        }

        /// <summary>
        /// Fails only when the company runs multiple branches and the source company has
        /// BusinessPlaceId 0.
        /// </summary>
        public void ValidBplIfIsMultiBranch(CompanySource companySrc)
        {
            if (Setting.IsMultiBranch() && companySrc.BusinessPlaceId == 0)
                throw new Exception(LanguageExtension.i18n("Não definida filial para empresa {0}, para resolver esse problema acesse:{1}[C1 - Adm de Contratos/Configuração/Parâmetros Gerais/Empresas] e defina a filial.", companySrc.CompanyName, Environment.NewLine));
        }

        /// <summary>
        /// Finds an invoice with lines based on order p (base type 17) whose DocTotal equals that
        /// order's DocTotal in ORDR. TOP 1 keeps a single DocEntry when several invoices match.
        /// </summary>
        public int GetDocEntryInvoice(int p, string companyDb)
        {
            // Doubling ']' keeps the database name inside its bracketed identifier.
            var safeCompanyDb = companyDb?.Replace("]", "]]");
            var query = SqlFormat.FormatQuery($@"SELECT TOP 1 [inv].[DocEntry]
                    FROM 
                        [{safeCompanyDb}]..[OINV] AS [inv]
                    INNER JOIN 
                        [{safeCompanyDb}]..[INV1] AS [inv1] ON [inv1].[DocEntry] = [inv].[DocEntry]
                    WHERE EXISTS
                    (
	                    SELECT 1 
                        FROM 
                            [{safeCompanyDb}]..[ORDR] AS [s]
	                    INNER JOIN 
                            [{safeCompanyDb}]..[RDR1] AS [s1] ON [s1].[DocEntry] = [s].[DocEntry]
	                    INNER JOIN 
                            [{safeCompanyDb}]..[INV1] AS [si1] ON [si1].[BaseEntry] = [s1].[DocEntry] AND [si1].[BaseType] = 17 AND [si1].[DocEntry] = [inv].[DocEntry]
	                    WHERE 
                            [si1].[BaseEntry] = {p} AND [inv].[DocTotal] = [s].[DocTotal]
	                    ) 
                    AND [inv1].[BaseEntry] = {p} AND [inv1].[BaseType] = 17");

            var result = Connection.Instance.SqlExecuteScalar<int>(query);
            return result;
        }
                
        /// <summary>
        /// With no approval requests the new key is looked up under Orders, otherwise under
        /// PreInvoice.
        /// </summary>
        public ServiceLayerPathEntitiesEnum GetPathEntite(Sbo.ServiceLayer.EntitiesSbo.Documents.DocumentMark document)
        {
            return document.Document_ApprovalRequests.IsEmpty() ? ServiceLayerPathEntitiesEnum.Orders : ServiceLayerPathEntitiesEnum.PreInvoice;
        }

        public Company GetSboCompany()
        {
            return Sbo.SboCompany.SboCompanyFromUi;
        }

        /// <summary>
        /// Anything below 1 becomes 1, so 0.5, 0 and -3 all give 1, while 1 and 2.5 pass through.
        /// </summary>
        public double GetQuantity(double quantity)
        {
            return quantity < 1 ? 1 : quantity;
        }

        /// <summary>
        /// Names longer than 100 characters are cut to their first 99. A 150-character name gives
        /// 99 characters, and a 100-character name is kept whole.
        /// </summary>
        public string GetItemDescription(string itemName)
        {
            return  itemName.Length > 100 ? itemName.Substring(0, 99) : itemName;
        }

        public string GetBusinessPartnerShipToDef(string cardCode, string companyDb)
        {
            var bp = new BusinessPartner(companyDb);
            var query = new TableQuery(bp, false);

            bp.Collumns[BusinessPartner.FieldsName.ShipToDef].Alias = TableAdapterString.FieldsName.StringColumn;
            query.Fields.Add(bp.Collumns[BusinessPartner.FieldsName.ShipToDef]);
            query.Where.Add(new QueryParam(bp.Collumns[BusinessPartner.FieldsName.CardCode], cardCode));

            // A missing partner and an empty ShipToDef both end as an empty string.
            var result = bp.FillCollection<TableAdapterString>(query).FirstOrDefault();
            return result is not null && !string.IsNullOrEmpty(result.StringColumn) ? result.StringColumn : string.Empty;
        }

        /// <summary>
        /// The contract's own ShipToCode is used only when the document goes to the contract's card
        /// code. Any other card code falls back to that partner's default ship-to.
        /// </summary>
        public string GetShipFromBusinessPartner(Contract contract, string cardCodeToDocument, string companyDb)
        {
            return contract.CardCode == cardCodeToDocument ? contract.ShipToCode : GetBusinessPartnerShipToDef(cardCodeToDocument, companyDb);
        }
    }
}
