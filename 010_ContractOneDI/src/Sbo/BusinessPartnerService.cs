/*
 * Builds query objects and runs lookups against business partner data for a given company
 * database. GetBusinessPartner assembles the shared partner search query. It left-joins fiscal ID
 * rows and a county subquery. GetBusinessPartnerByBusinessPlace and GetByCodes take that same
 * object and add joins or filters before returning it or running it through FillCollection. The
 * other methods build small single-column queries keyed on CardCode, and some read the company
 * from Connection.Instance instead of taking companyDb. The payment helpers copy the partner's
 * payment method and payment group code onto a DI API document or a DocumentMark, skipping empty
 * or zero values.
 */
using ContractOne.Common.Localizations;
using ContractOne.Common.Verifications;
using ContractOne.DI.Factory;
using ContractOne.DI.Helpers.AdapterHelper;
using ContractOne.DI.Sbo.BusinessPartners;
using ContractOne.DI.Sbo.ServiceLayer.EntitiesSbo.Documents;
using Obberel.DI;
using Obberel.DI.B1.BusinessPartners;
using Obberel.DI.B1.Counties;
using Obberel.DI.B1.Helpers;
using Obberel.DI.SqlDialects;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace ContractOne.DI.Sbo
{
    /// <summary>
    /// Holds no fields, so each call builds fresh table adapters and queries and one instance can
    /// serve any company database.
    /// </summary>
    public class BusinessPartnerService
    {
        /// <summary>
        /// Obtém a query para order busca na tela de parceiros de negócios.
        /// </summary>
        /// <param name="pCardType">Tipo de parceiro de negócio.</param>
        /// <param name="companyDb">Company a ser pesquisada.</param>
        /// <returns>TableQuery</returns>
        public TableQuery GetBusinessPartner(eCardType pCardType, string companyDb)
        {
            //Classe do parceiro de negócio
            var boBusinessPartner = new BusinessPartner(companyDb);
            // Fiscal ID table, joined as T1. Its columns are used for the selected tax IDs, the
            // join key and the AddrType and Address filters.
            var fiscalIdOrBillingAddress = new BusinessPartnerFiscalID(companyDb);

            var query = new TableQuery(boBusinessPartner, false, "T0");
            var fiscalIdOrBillingAddressQuery = new TableQuery(fiscalIdOrBillingAddress, false, "T1");
            // County lookup aliased T2, exposing AbsId, Name and State. It is left-joined below,
            // so partners without a matching county still appear.
            var countyQuery = GetCountyQuery(companyDb);
            // Hand-built T0 column named County and typed Int32. It is both the fallback value in
            // the Município CASE and the left side of the county join.
            var countyField = new TableAdapterField("County", "Município", DbType.Int32)
            {
                FieldType = eFieldType.Collumn,
                TableAlias = query.Alias
            };

            // Descriptions are set on the adapter's column objects before those columns are added,
            // so the added fields carry these i18n-localized labels.
            boBusinessPartner.Collumns[BusinessPartner.FieldsName.CardCode].Description = "Codigo".i18n();
            boBusinessPartner.Collumns[BusinessPartner.FieldsName.CardName].Description = "Nome".i18n();
            boBusinessPartner.Collumns[BusinessPartner.FieldsName.SlpCode].Description = "Codigo do vendedor".i18n();
            boBusinessPartner.Collumns[BusinessPartner.FieldsName.City].Description = "Cidade".i18n();
            boBusinessPartner.Collumns[BusinessPartner.FieldsName.Block].Description = "Bairro".i18n();
            boBusinessPartner.Collumns[BusinessPartner.FieldsName.Address].Description = "Endereço".i18n();
            boBusinessPartner.Collumns[BusinessPartner.FieldsName.Currency].Description = "Moeda".i18n();
            boBusinessPartner.Collumns[BusinessPartner.FieldsName.CardFName].Description = "Nome Fantasia".i18n();

            //Campos que serão exibidos
            query.Fields.Add(boBusinessPartner.Collumns[BusinessPartner.FieldsName.CardCode]);
            query.Fields.Add(boBusinessPartner.Collumns[BusinessPartner.FieldsName.CardName]);
            query.Fields.Add(boBusinessPartner.Collumns[BusinessPartner.FieldsName.CardFName]);
            // TaxId0, TaxId4 and TaxId5 come from the T1 row. Because of the left join they are
            // null for partners with no fiscal row.
            query.Fields.Add(fiscalIdOrBillingAddress.Collumns[BusinessPartnerFiscalID.FieldsName.TaxId0]);
            query.Fields.Add(fiscalIdOrBillingAddress.Collumns[BusinessPartnerFiscalID.FieldsName.TaxId4]);
            query.Fields.Add(fiscalIdOrBillingAddress.Collumns[BusinessPartnerFiscalID.FieldsName.TaxId5]);
            query.Fields.Add(boBusinessPartner.Collumns[BusinessPartner.FieldsName.Currency]);
            query.Fields.Add(boBusinessPartner.Collumns[BusinessPartner.FieldsName.City]);
            query.Fields.Add(boBusinessPartner.Collumns[BusinessPartner.FieldsName.Block]);
            query.Fields.Add(boBusinessPartner.Collumns[BusinessPartner.FieldsName.Address]);
            query.Fields.Add(boBusinessPartner.Collumns[BusinessPartner.FieldsName.SlpCode]);
            // Shows the county name from T2 when the join found one, otherwise the raw County
            // value stored on T0. Example: a partner whose County value has no T2 match shows that
            // raw value instead of null.
            query.Fields.Add(new TableAdapterField(County.FieldsName.Name)
            {
                FieldType = eFieldType.Expression,
                Value = $"CASE " +
                        $"WHEN \"{countyQuery.Alias}\".\"{County.FieldsName.Name}\" is null THEN \"{query.Alias}\".\"{countyField.Name}\" " +
                        $"ELSE \"{countyQuery.Alias}\".\"{County.FieldsName.Name}\" " +
                        $"END",
            });

            // Same fallback for the state: T2 State when present, else T0's State1 column.
            query.Fields.Add(new TableAdapterField(County.FieldsName.State)
            {
                FieldType = eFieldType.Expression,
                Value = $"CASE " +
                        $"WHEN \"{countyQuery.Alias}\".\"{County.FieldsName.State}\" is null THEN \"{query.Alias}\".\"{BusinessPartner.FieldsName.State1}\" " +
                        $"ELSE \"{countyQuery.Alias}\".\"{County.FieldsName.State}\" " +
                        $"END"
            });

            // Join condition T0.CardCode = T1.CardCode. The QueryParam's Value1Column points at
            // another column instead of a literal value.
            var queryParam = new QueryParam(boBusinessPartner.Collumns[BusinessPartner.FieldsName.CardCode]);
            queryParam.Value1Column = new QueryParam(fiscalIdOrBillingAddress.Collumns[BusinessPartnerFiscalID.FieldsName.CardCode]);

            // A left join keeps partners that have no fiscal ID rows. The IS NULL branches in the
            // filters below depend on this.
            query.Joins.Add(new Join(fiscalIdOrBillingAddressQuery, new WhereCollection(queryParam))
            {
                RelationShip = eJoinRelationShip.LeftJoin
            });

            // County join condition: compares the T0 County column with the AbsId field, which
            // GetCountyQuery defines as a text-cast expression.
            var countyIdQueryParam = new QueryParam(countyField);

            countyIdQueryParam.Value1Column = new QueryParam(new TableAdapterField(County.FieldsName.AbsId));

            query.Joins.Add(new Join(countyQuery, new WhereCollection(countyIdQueryParam))
            {
                RelationShip = eJoinRelationShip.LeftJoin
            });

            // cAll skips the card type filter and returns every partner type. Any other value is
            // converted with ToStringEnum for comparison with CardType.
            if (pCardType != eCardType.cAll)
                query.Where.Add(new QueryParam(boBusinessPartner.Collumns[BusinessPartner.FieldsName.CardType], pCardType.ToStringEnum()));

            // Each WhereCollection is added as its own group, with its second condition joined by
            // OR. AddrType must be 'S' or null. The null branch admits partners whose left join
            // found no T1 row, which the 'S' test alone would drop.
            query.Wheres.Add(new WhereCollection
            {
                new QueryParam(fiscalIdOrBillingAddress.Collumns[BusinessPartnerFiscalID.FieldsName.AddrType], eCondition.Equal, "S"),
                new QueryParam(fiscalIdOrBillingAddress.Collumns[BusinessPartnerFiscalID.FieldsName.AddrType], eCondition.IsNull) { Relationship = eRelationship.OR }
            });

            // Likewise keeps only T1 rows whose Address is empty or null. The null branch again
            // lets partners without any T1 row through.
            query.Wheres.Add(new WhereCollection
            {
                new QueryParam(fiscalIdOrBillingAddress.Collumns[BusinessPartnerFiscalID.FieldsName.Address], eCondition.Equal, ""),
                new QueryParam(fiscalIdOrBillingAddress.Collumns[BusinessPartnerFiscalID.FieldsName.Address], eCondition.IsNull) { Relationship = eRelationship.OR }
            });

            // The two CASE columns were created inline, so their labels are set afterwards by
            // looking them up by name in query.Fields.
            query.Fields[County.FieldsName.Name].Description = "Município".i18n();
            query.Fields[County.FieldsName.State].Description = "Sigla".i18n();

            // The query is returned unexecuted, so callers such as
            // GetBusinessPartnerByBusinessPlace and GetByCodes can keep adding joins and
            // conditions.
            return query;
        }

        /// <summary>
        /// Obtém os parceiros de negócio para lookup por BPL.
        /// </summary>
        /// <param name="pCardType">Tipo do parceiro de negócio.</param>
        /// <param name="companyDb">Company </param>
        /// <param name="bplId">BPL Id do depósito que deseja filtrar.</param>
        /// <returns></returns>
        public TableQuery GetBusinessPartnerByBusinessPlace(eCardType pCardType, string companyDb, int bplId)
        {
            // Separate adapter instance, used only to supply a CardCode column for the branch
            // join.
            var boBusinessPartner = new BusinessPartner(companyDb);
            // Starts from the full search query, so the same columns, joins and filters apply.
            var query = new BusinessPartnerService().GetBusinessPartner(pCardType, companyDb);

            // A bplId of zero or less returns the search query with no branch filter.
            if (bplId > 0)
            {
                // Branch assignment rows link a CardCode to a BPLId. They are joined under the
                // alias BP_BRANCH_ASSIGNMENT.
                var queryAssignemnt = new BusinessPartnerBranchAssignmentItem(companyDb);
                var branchAssignQuery = new TableQuery(queryAssignemnt, false, "BP_BRANCH_ASSIGNMENT");

                var tableAdapterField = boBusinessPartner.Collumns[BusinessPartner.FieldsName.CardCode];
                // The column comes from a new adapter, so it is pinned to T0, the alias
                // GetBusinessPartner gives the partner table.
                tableAdapterField.TableAlias = "T0";

                query.Joins.Add(new Join(
                    branchAssignQuery,
                    new WhereCollection(new QueryParam(tableAdapterField)
                        { Value1Column = new QueryParam(queryAssignemnt.Collumns[BusinessPartnerBranchAssignmentItem.FieldsName.CardCode]) })
                ));

                // A WHERE condition on the joined BPLId keeps a partner only when it has an
                // assignment row for this branch.
                query.Where.Add(new QueryParam(queryAssignemnt.Collumns[BusinessPartnerBranchAssignmentItem.FieldsName.BPLId], bplId));
            }

            return query;
        }

        /// <summary>
        /// Builds the T2 county query used by GetBusinessPartner. AbsId is emitted as a CAST to
        /// nvarchar rather than the raw column, while Name and State are plain columns.
        /// </summary>
        private TableQuery GetCountyQuery(string companyDb)
        {
            var county = new County(companyDb);

            var table = new TableQuery(county, false, "T2");            

            table.Fields.Add(new TableAdapterField(County.FieldsName.AbsId)
            {
                FieldType = eFieldType.Expression,
                Value = "CAST(\"AbsId\" AS nvarchar)"
            });
            table.Fields.Add(county.Collumns[County.FieldsName.Name]);
            table.Fields.Add(county.Collumns[County.FieldsName.State]);

            return table;
        }

        /// <summary>
        /// Obtém o tipo de liberação de parcelas do parceiro de negócios informado
        /// </summary>
        /// <param name="cardCode"></param>
        /// <returns></returns>
        public int GetReleaseInstallmentType(string cardCode)
        {
            // Takes the company from the global connection rather than from a parameter.
            var bpBusinessPartner = new BusinessPartner(Connection.Instance.ConnectionParameter.CompanyDb);
            var tableQuery = new TableQuery(bpBusinessPartner, false, TableName: "T0");

            // Reads one user-defined column, aliased IntColumn so that FillCollection maps it onto
            // TableAdapterInt.
            tableQuery.Fields.Add(GetReleaseInstallmentField());
            tableQuery.Where.Add(new QueryParam(bpBusinessPartner.Collumns[BusinessPartner.FieldsName.CardCode], cardCode));

            var tableInt = bpBusinessPartner.FillCollection<TableAdapterInt>(tableQuery);

            // Returns 0 when no partner matches cardCode.
            return tableInt.FirstOrDefault()?.IntColumn ?? 0;
        }

        private TableAdapterField GetReleaseInstallmentField()
        {
            // The column name is the user field name prefixed with U_. Setting Alias makes the
            // value come back as TableAdapterInt's IntColumn.
            var field = new TableAdapterField(
                name: "U_" + QueryUserService.UserFieldsName.ReleaseInstallment,
                description: QueryUserService.UserFieldsDescription.ReleaseInstallment,
                type: DbType.Int32)
            {
                FieldType = eFieldType.Collumn,
                Alias = TableAdapterInt.FieldsName.IntColumn
            };

            return field;
        }

        /// <summary>
        /// Compares a value from GetReleaseInstallmentType with eReleaseInstallment. The three
        /// predicates differ only in the enum member they test.
        /// </summary>
        public bool IsReleaseInstallmentGrouped(int type)
        {
            return type == (int)eReleaseInstallment.Group;
        }

        public bool IsReleaseInstallmentSimple(int type)
        {
            return type == (int)eReleaseInstallment.Simple;
        }

        public bool IsReleaseInstallmentNone(int type)
        {
            return type == (int)eReleaseInstallment.None;
        }

        public List<BusinessPartnerAddress> GetAddressBy(string companyDb, string cardCode, eAdresType adresType)
        {
            var businessPartnerAddress = new BusinessPartnerAddress(companyDb);
            var tableQuery = new TableQuery(tableAdapter: businessPartnerAddress, false);

            tableQuery.Where.Add(new QueryParam(businessPartnerAddress.Collumns[BusinessPartnerAddress.FieldsName.CardCode], cardCode));

            // eAdresType.All skips the type filter. Other values are converted by
            // AdresTypeClass.ToString before being compared with AdresType.
            if (!eAdresType.All.Equals(adresType))
                tableQuery.Where.Add(new QueryParam(businessPartnerAddress.Collumns[BusinessPartnerAddress.FieldsName.AdresType], AdresTypeClass.ToString(adresType)));

            return businessPartnerAddress.FillCollection<BusinessPartnerAddress>(tableQuery);
        }

        public string GetCurrencyByPartner(string cardCode)
        {
            var bpBusinessPartner = new BusinessPartner(Connection.Instance.ConnectionParameter.CompanyDb);
            var tableQuery = new TableQuery(bpBusinessPartner, false, TableName: "T0");

            // Aliasing Currency as StringColumn lets FillCollection map it onto
            // TableAdapterString. The alias is set on this call's own adapter instance.
            bpBusinessPartner.Collumns[BusinessPartner.FieldsName.Currency].Alias = TableAdapterString.FieldsName.StringColumn;

            tableQuery.Fields.Add(bpBusinessPartner.Collumns[BusinessPartner.FieldsName.Currency]);
            tableQuery.Where.Add(new QueryParam(bpBusinessPartner.Collumns[BusinessPartner.FieldsName.CardCode], cardCode));

            var tableString = bpBusinessPartner.FillCollection<TableAdapterString>(tableQuery).FirstOrDefault();

            // A missing partner throws instead of returning an empty currency.
            if (tableString is null)
                throw new System.Exception($"Parceiro de negócio com código [{cardCode}] não encontrado");

            return tableString.StringColumn;
        }

        public void SetPaymentMethodAndGroupCodeFromOwner(SAPbobsCOM.Documents document, string cardCode, string companyDb)
        {
            var businesspartner = B1Helper.GetBusinessPartner(cardCode, companyDb);

            // An empty PymCode, or a PymCode of "-1", leaves the document's payment method
            // unchanged.
            if (!Verify.IsNullOrEmpty(businesspartner.PymCode) &&
                businesspartner.PymCode != "-1")
                document.PaymentMethod = businesspartner.PymCode;

            // GroupNum is cast to decimal and compared with 0m. A zero group leaves
            // PaymentGroupCode unchanged.
            if (!0m.Equals((decimal)businesspartner.GroupNum))
                document.PaymentGroupCode = businesspartner.GroupNum;
        }

        /// <summary>
        /// Applies the same rules as the Documents overload, but to a DocumentMark.
        /// </summary>
        public void SetPaymentMethodAndGroupCodeFromOwner(DocumentMark document, string cardCode, string companyDb)
        {
            var businesspartner = B1Helper.GetBusinessPartner(cardCode, companyDb);

            if (!Verify.IsNullOrEmpty(businesspartner.PymCode) &&
                businesspartner.PymCode != "-1")
                document.PaymentMethod = businesspartner.PymCode;

            if (!0m.Equals((decimal)businesspartner.GroupNum))
                document.PaymentGroupCode = businesspartner.GroupNum;
        }

        public bool IsPaymentMethodLinkedToThePartner(string companyDb, string cardCode, string paymentMethod)
        {
            var paymentMethods = new BussinessPartnerPaymentMethod(companyDb).GetByCardCode(cardCode);

            // True when any payment method registered for the partner has exactly this PymCode.
            // string.Equals is ordinal and case-sensitive, and an empty list gives false.
            return paymentMethods.Any(p => p.PymCode.Equals(paymentMethod));
        }

        public List<BusenessPartner> GetByCodes(string companyDb, eCardType pCardType, List<string> cardCodes = null)
        {
            // Reuses the GetBusinessPartner search query. A null or empty cardCodes list returns
            // every partner of pCardType.
            var query = GetBusinessPartner(pCardType, companyDb);
            
            if (cardCodes != null && cardCodes.Any())
                query.Where.Add(new QueryParam(query.Fields[BusinessPartner.FieldsName.CardCode], eCondition.In, cardCodes.ToArray()));

            var businessPartner = DBContractOne.CreateObject<BusenessPartner>();
            var queryCmd = SqlDialectFactory.Generator.GetSelectStatment(query).Item1;

            // The created object runs the query and maps each row onto BusenessPartner.
            return businessPartner.FillCollection<BusenessPartner>(query);
        }

        public bool ExistBusinessPartner(string companyDb, string cardCode)
        {
            var businessPartner = new BusinessPartner(companyDb);
            var table = new TableQuery(businessPartner, false, "T0");

            table.Fields.Add(businessPartner.Collumns[BusinessPartner.FieldsName.CardCode]);
            table.Where.Add(new QueryParam(businessPartner.Collumns[BusinessPartner.FieldsName.CardCode], cardCode));

            var dt = businessPartner.GetData(table);

            // True only when GetData returns a table that is neither null nor DBNull and has at
            // least one row.
            return !Verify.IsNullOrDbNull(dt) && dt.Rows.Count > 0;
        }
    }
}
