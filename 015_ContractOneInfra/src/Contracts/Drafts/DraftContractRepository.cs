/*
 * Reads business partner data for draft contracts from the company database named by the current
 * connection: tax IDs, default bill-to and ship-to addresses, all addresses, signers and the main
 * contact person. Each method builds a TableQuery over a fresh entity bound to the stored database
 * name, adds joins and filters, and fills a typed collection from it. Methods returning one object
 * keep only the first row, or null when nothing matches. The database name is the only state
 * shared between calls.
 */
using ContractOne.DI.Contracts.Drafts.Interfaces;
using ContractOne.DI.Factory;
using ContractOne.DI.Settings.SignProviders;
using ContractOne.Common;
using Obberel.DI;
using Obberel.DI.B1;
using Obberel.DI.B1.BusinessPartners;
using System.Collections.Generic;
using Prefix = ContractOne.Domain.Prefix;
using System.Data;
using System.Linq;

namespace ContractOne.Infra.Contracts.Drafts
{
    public class DraftContractRepository : IDraftContractRepository
    {
        /// <summary>
        /// Captured once at construction, so a repository keeps querying the database that was
        /// current when it was created, even if the connection changes later.
        /// </summary>
        private readonly string _companyDb;
        public DraftContractRepository()
        {
            _companyDb = Connection.Instance.ConnectionParameter.CompanyDb;
        }

        /// <summary>
        /// Returns one fiscal ID row for the partner where TaxId0 or TaxId4 is empty, or null when
        /// none qualifies.
        /// </summary>
        public BusinessPartnerFiscalID GetTaxInformation(string cardCode)
        {
            var oBusinessPartnerFiscalIDs = new BusinessPartnerFiscalID(_companyDb);

            // Distinct collapses identical rows before the first one is taken.
            var query = new TableQuery(oBusinessPartnerFiscalIDs, false)
            {
                Distinct = true
            };

            query.Where.Add(new QueryParam(oBusinessPartnerFiscalIDs.Collumns[BusinessPartnerFiscalID.FieldsName.CardCode], cardCode));
            // The two null checks sit in their own collection so the Or relationship links just
            // these two conditions, which are then added beside the CardCode filter.
            var where = new WhereCollection();
            where.Add(new QueryParam(oBusinessPartnerFiscalIDs.Collumns[BusinessPartnerFiscalID.FieldsName.TaxId0], eCondition.Isnull));
            where.Add(new QueryParam(oBusinessPartnerFiscalIDs.Collumns[BusinessPartnerFiscalID.FieldsName.TaxId4], eCondition.Isnull)
            {
                Relationship = eRelationship.Or
            });
            query.Wheres.Add(where);
            // When several distinct rows match, the first returned by the query wins.
            return oBusinessPartnerFiscalIDs.FillCollection<BusinessPartnerFiscalID>(query).FirstOrDefault();
        }

        /// <summary>
        /// Finds the partner's default billing address: the address row whose name matches the
        /// partner's BillToDef.
        /// </summary>
        public BusinessPartnerAddress GetDefaultProviderAddress(string cardCode)
        {
            var oBusinessPartnerAddress = new BusinessPartnerAddress(_companyDb);
            var oBusinessPartner = new BusinessPartner(_companyDb);
            var query = new TableQuery(oBusinessPartnerAddress, true, "T0");
            var join = new TableQuery(oBusinessPartner, false, "T1");
            // Joining on both CardCode and Address against BillToDef keeps only the partner's
            // default bill-to row, not every address of that partner.
            query.Joins.Add(new Join(join, new WhereCollection
            {
                new QueryParam(oBusinessPartnerAddress.Collumns[BusinessPartnerAddress.FieldsName.CardCode])
                {
                    Value1Column = new QueryParam(oBusinessPartner.Collumns[BusinessPartner.FieldsName.CardCode])
                },
                new QueryParam(oBusinessPartnerAddress.Collumns[BusinessPartnerAddress.FieldsName.Address])
                {
                    Value1Column = new QueryParam(oBusinessPartner.Collumns[BusinessPartner.FieldsName.BillToDef])
                }
            }));

            query.Where.Add(new QueryParam(oBusinessPartnerAddress.Collumns[BusinessPartnerAddress.FieldsName.CardCode], cardCode));
            // The type filter also excludes a ship-to row that happens to share the default
            // bill-to name.
            query.Where.Add(new QueryParam(oBusinessPartnerAddress.Collumns[BusinessPartnerAddress.FieldsName.AdresType], AdresTypeClass.ToString(eAdresType.BillTo)));

            // Null when the partner has no default bill-to set or it points to no existing bill-to
            // address.
            return oBusinessPartnerAddress.FillCollection<BusinessPartnerAddress>(query).FirstOrDefault();
        }

        /// <summary>
        /// Same shape as the provider lookup, but matches the partner's ShipToDef and requires the
        /// ship-to address type.
        /// </summary>
        public BusinessPartnerAddress GetDefaultCustomerAddress(string cardCode)
        {
            var oBusinessPartnerAddress = new BusinessPartnerAddress(_companyDb);
            var oBusinessPartner = new BusinessPartner(_companyDb);
            var query = new TableQuery(oBusinessPartnerAddress, true, "T0");
            var join = new TableQuery(oBusinessPartner, false, "T1");
            query.Joins.Add(new Join(join, new WhereCollection
            {
                new QueryParam(oBusinessPartnerAddress.Collumns[BusinessPartnerAddress.FieldsName.CardCode])
                {
                    Value1Column = new QueryParam(oBusinessPartner.Collumns[BusinessPartner.FieldsName.CardCode])
                },
                new QueryParam(oBusinessPartnerAddress.Collumns[BusinessPartnerAddress.FieldsName.Address])
                {
                    Value1Column = new QueryParam(oBusinessPartner.Collumns[BusinessPartner.FieldsName.ShipToDef])
                }
            }));

            query.Where.Add(new QueryParam(oBusinessPartnerAddress.Collumns[BusinessPartnerAddress.FieldsName.CardCode], cardCode));
            query.Where.Add(new QueryParam(oBusinessPartnerAddress.Collumns[BusinessPartnerAddress.FieldsName.AdresType], AdresTypeClass.ToString(eAdresType.ShipTo)));

            return oBusinessPartnerAddress.FillCollection<BusinessPartnerAddress>(query).FirstOrDefault();
        }
        /// <summary>
        /// Returns every address of the partner, of any type, with no default-address filtering.
        /// </summary>
        public List<BusinessPartnerAddress> GetAdresses(string cardCode)
        {
            var oBusPartnerAdress = new BusinessPartnerAddress(_companyDb);
            var query = new TableQuery(oBusPartnerAdress, false);
            query.Where.Add(new QueryParam(oBusPartnerAdress.Collumns[BusinessPartnerAddress.FieldsName.CardCode], cardCode));
            return oBusPartnerAdress.FillCollection<BusinessPartnerAddress>(query);
        }

        /// <summary>
        /// Lists the partner's active contacts flagged for signature, shaped as signer records.
        /// </summary>
        public List<SignProviderSigner> GetSigners(string cardCode)
        {
            var signer = DBContractOne.CreateObject<SignProviderSigner>();
            var tableQuery = new BusinessPartnerContact(_companyDb);

            var query = new TableQuery(tableQuery, false, "T0");
            // The select list is taken from the signer entity's columns while the rows come from
            // the contact table, so these field names must exist in both.
            query.Fields.Add(signer.Collumns[SignProviderSigner.FieldsName.CntctCode]);
            query.Fields.Add(signer.Collumns[SignProviderSigner.FieldsName.Name]);
            query.Fields.Add(signer.Collumns[SignProviderSigner.FieldsName.CardCode]);
            query.Fields.Add(signer.Collumns[SignProviderSigner.FieldsName.FirstName]);
            query.Fields.Add(signer.Collumns[SignProviderSigner.FieldsName.MiddleName]);
            query.Fields.Add(signer.Collumns[SignProviderSigner.FieldsName.LastName]);
            query.Fields.Add(signer.Collumns[SignProviderSigner.FieldsName.E_MailL]);
            // USER_CODE is filled from a constant literal rather than a contact column, so every
            // signer row carries the same value.
            query.Fields.Add(new TableAdapterField(signer.Collumns[SignProviderSigner.FieldsName.USER_CODE])
            {
                FieldType = eFieldType.String,
                Value = "''"
            });
            // UserType is likewise a constant 0 for every returned signer.
            query.Fields.Add(new TableAdapterField(signer.Collumns[SignProviderSigner.FieldsName.UserType])
            {
                FieldType = eFieldType.String,
                Value = 0
            });
            // The signature flag is a user field addressed by its prefixed name instead of through
            // the contact entity's column list.
            var userFieldDocSignature = new TableAdapterField(Prefix.UserFieldName(DI.Sbo.QueryUserService.UserFieldsName.SendToSignature), null, DbType.String);

            query.Where.Add(new QueryParam(tableQuery.Collumns[BusinessPartnerContact.FieldsName.CardCode], cardCode));
            query.Where.Add(new QueryParam(tableQuery.Collumns[BusinessPartnerContact.FieldsName.Active], Obberel.DI.B1.YesNoClass.ToYesNoString(eYesNo.Yes)));
            // Only contacts whose signature user field equals the Yes string pass, along with the
            // Active check above.
            query.Where.Add(new QueryParam(userFieldDocSignature, Obberel.DI.B1.YesNoClass.ToYesNoString(eYesNo.Yes)));

            return tableQuery.FillCollection<SignProviderSigner>(query);
        }

        /// <summary>
        /// Returns the contact recorded as the partner's main contact person, or null if none
        /// matches.
        /// </summary>
        public BusinessPartnerContact GetContactsPerson(string cardCode)
        {
            var query = new TableQuery(new BusinessPartnerContact(_companyDb), true, "T0");
            var join = new TableQuery(new BusinessPartner(_companyDb), false, "T1");
            // Join condition: the contact's Name equals the partner's CntctPrsn field.
            var qp = new QueryParam(query.Context.Collumns[BusinessPartnerContact.FieldsName.Name]);
            qp.Value1Column = new QueryParam(join.Context.Collumns[BusinessPartner.FieldsName.CntctPrsn]);
            query.Joins.Add(new Join(join, new WhereCollection(qp)));
            query.Where.Add(new QueryParam(query.Context.Collumns[BusinessPartnerContact.FieldsName.CardCode], cardCode));
            // Both sides filter on the same card code, so a contact with the same name under
            // another partner cannot match.
            query.Where.Add(new QueryParam(join.Context.Collumns[BusinessPartner.FieldsName.CardCode], cardCode));
            return query.Context.FillCollection<BusinessPartnerContact>(query).FirstOrDefault();
        }
    }
}
