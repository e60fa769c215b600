/*
 * Queries business partner contacts of one company database and card code through the TableQuery
 * layer. One method returns a query without running it. The other methods run their query with
 * FillCollection and map each contact into a SignProviderSigner. They select the contact code,
 * name, card code, name parts and e-mail, plus constant user-code and user-type columns, so
 * contacts take the same shape as signers. Filters combine the card code, the Active flag, the
 * send-to-signature user field and, in one method, a join to the document attachment signers.
 */
using ContractOne.Common;
using ContractOne.DI.Contracts;
using ContractOne.DI.Factory;
using ContractOne.DI.Sbo;
using ContractOne.DI.Sbo.Repositories;
using ContractOne.DI.Settings.SignProviders;
using Obberel.DI;
using Obberel.DI.B1;
using Obberel.DI.B1.BusinessPartners;
using System.Collections.Generic;
using Prefix = ContractOne.Domain.Prefix;

namespace ContractOne.Infra.Sbo
{
    public class BusinessPartnerContactRepository : IBusinessPartnerContactRepository
    {
        /// <summary>
        /// Builds the query but does not run it. With active false no Active filter is added, so
        /// both active and inactive contacts of the card code match.
        /// </summary>
        public TableQuery GetTableQueryPartnerContact(string companyDb, string cardCode, bool active)
        {
            BusinessPartnerContact contact = new BusinessPartnerContact(companyDb);

            TableQuery query = new TableQuery(contact, false);
            query.Where.Add(new QueryParam(contact.Collumns[BusinessPartnerContact.FieldsName.CardCode], cardCode));

            if (active)
                query.Where.Add(new QueryParam(contact.Collumns[BusinessPartnerContact.FieldsName.Active], YesNoClass.ToYesNoString(eYesNo.Yes)));

            return query;
        }

		public List<SignProviderSigner> GetPartnerContactsThatSendToSignature(string companyDb, string cardCode)
		{
            // This signer object serves only as the source of column definitions, which tell
            // FillCollection how to map each selected field onto a SignProviderSigner.
            SignProviderSigner signProviderSigner = DBContractOne.CreateObject<SignProviderSigner>();
            BusinessPartnerContact contact = new BusinessPartnerContact(companyDb);

            // T0 is the alias the contact table is given in the generated SQL.
            TableQuery query = new TableQuery(contact, false, "T0");
            query.Fields.Add(signProviderSigner.Collumns[SignProviderSigner.FieldsName.CntctCode]);
			query.Fields.Add(signProviderSigner.Collumns[SignProviderSigner.FieldsName.Name]);
			query.Fields.Add(signProviderSigner.Collumns[SignProviderSigner.FieldsName.CardCode]);
			query.Fields.Add(signProviderSigner.Collumns[SignProviderSigner.FieldsName.FirstName]);
			query.Fields.Add(signProviderSigner.Collumns[SignProviderSigner.FieldsName.MiddleName]);
			query.Fields.Add(signProviderSigner.Collumns[SignProviderSigner.FieldsName.LastName]);
			query.Fields.Add(signProviderSigner.Collumns[SignProviderSigner.FieldsName.E_MailL]);
			// Contacts have no user code or user type, so constants fill those signer columns.
			// "''" is emitted as an SQL empty string literal, and UserType is fixed at 0.
			query.Fields.Add(new TableAdapterField(signProviderSigner.Collumns[SignProviderSigner.FieldsName.USER_CODE]) { FieldType = eFieldType.Constant, Value = "''" });
			query.Fields.Add(new TableAdapterField(signProviderSigner.Collumns[SignProviderSigner.FieldsName.UserType]) { FieldType = eFieldType.Constant, Value = 0 });

            // The send-to-signature flag is a user field that is not part of the contact's
            // Collumns, so it is referenced by a name built through Prefix.UserFieldName and typed
            // as a string.
            TableAdapterField taSendToSignature = new TableAdapterField(Prefix.UserFieldName(QueryUserService.UserFieldsName.SendToSignature), null, System.Data.DbType.String);
            query.Where.Add(new QueryParam(contact.Collumns[BusinessPartnerContact.FieldsName.CardCode], cardCode));
            query.Where.Add(new QueryParam(contact.Collumns[BusinessPartnerContact.FieldsName.Active], YesNoClass.ToYesNoString(eYesNo.Yes)));
            // Together with the two filters above, this keeps only active contacts of the card
            // code whose send-to-signature field equals the yes string.
            query.Where.Add(new QueryParam(taSendToSignature, YesNoClass.ToYesNoString(eYesNo.Yes)));
            string sql = Obberel.DI.SqlDialects.SqlDialectFactory.Generator.GetSelectStatment(query).Item1;
            // Runs the query against the contact table and returns one SignProviderSigner per
            // matching contact row.
            return contact.FillCollection<SignProviderSigner>(query);
		}
		/// <summary>
		/// Filters only on card code and Active. Contacts are returned whatever their
		/// send-to-signature value, because the taSendToSignature field built below is never added
		/// to Where.
		/// </summary>
		public List<SignProviderSigner> GetPartnerSubscribingUsers(string companyDb, string cardCode)
		{
            SignProviderSigner signProviderSigner = DBContractOne.CreateObject<SignProviderSigner>();
            BusinessPartnerContact contact = new BusinessPartnerContact(companyDb);

            TableQuery query = new TableQuery(contact, false, "T0");
            // Here USER_CODE is the numeric constant 0, whereas the other two signer queries emit
            // an empty string literal.
            TableAdapterField taUsrCode = new TableAdapterField(signProviderSigner.Collumns[SignProviderSigner.FieldsName.USER_CODE]) { FieldType = eFieldType.Constant, Value = 0 };
            TableAdapterField taUsrType = new TableAdapterField(signProviderSigner.Collumns[SignProviderSigner.FieldsName.UserType]) { FieldType = eFieldType.Constant, Value = 0 };

            query.Fields.Add(signProviderSigner.Collumns[SignProviderSigner.FieldsName.CntctCode]);
            query.Fields.Add(signProviderSigner.Collumns[SignProviderSigner.FieldsName.Name]);
            query.Fields.Add(signProviderSigner.Collumns[SignProviderSigner.FieldsName.CardCode]);
            query.Fields.Add(signProviderSigner.Collumns[SignProviderSigner.FieldsName.FirstName]);
            query.Fields.Add(signProviderSigner.Collumns[SignProviderSigner.FieldsName.MiddleName]);
            query.Fields.Add(signProviderSigner.Collumns[SignProviderSigner.FieldsName.LastName]);
            query.Fields.Add(signProviderSigner.Collumns[SignProviderSigner.FieldsName.E_MailL]);
            query.Fields.Add(taUsrCode);
            query.Fields.Add(taUsrType);

            TableAdapterField taSendToSignature = new TableAdapterField(Prefix.UserFieldName(QueryUserService.UserFieldsName.SendToSignature), null, System.Data.DbType.String);
            query.Where.Add(new QueryParam(contact.Collumns[BusinessPartnerContact.FieldsName.CardCode], cardCode));
            query.Where.Add(new QueryParam(contact.Collumns[BusinessPartnerContact.FieldsName.Active], YesNoClass.ToYesNoString(eYesNo.Yes)));
            string sql = Obberel.DI.SqlDialects.SqlDialectFactory.Generator.GetSelectStatment(query).Item1;
            return contact.FillCollection<SignProviderSigner>(query);
        }

        /// <summary>
        /// Restricts the signature contacts of a card code to those registered as signers on one
        /// contract document attachment. The restriction comes from joining the attachment signer
        /// table and filtering on its attachment id.
        /// </summary>
        public List<SignProviderSigner> GetPartnerContactsByDocumentAttach(string companyDb, string cardCode, int documentAttachId)
        {
            SignProviderSigner signProviderSigner = DBContractOne.CreateObject<SignProviderSigner>();
            BusinessPartnerContact contact = new BusinessPartnerContact(companyDb);
            // Supplies the T1 table and the columns used in the join and in the attachment filter.
            ContractDocumentAttachSigner contractDocumentAttachSigner = DBContractOne.CreateObject<ContractDocumentAttachSigner>();

            TableQuery querySignProvider = new TableQuery(contact, false, "T0");
            TableQuery queryContractDocumentAttachSigner = new TableQuery(contractDocumentAttachSigner, false, "T1");

            querySignProvider.Fields.Add(signProviderSigner.Collumns[SignProviderSigner.FieldsName.CntctCode]);
            querySignProvider.Fields.Add(signProviderSigner.Collumns[SignProviderSigner.FieldsName.Name]);
            querySignProvider.Fields.Add(signProviderSigner.Collumns[SignProviderSigner.FieldsName.CardCode]);
            querySignProvider.Fields.Add(signProviderSigner.Collumns[SignProviderSigner.FieldsName.FirstName]);
            querySignProvider.Fields.Add(signProviderSigner.Collumns[SignProviderSigner.FieldsName.MiddleName]);
            querySignProvider.Fields.Add(signProviderSigner.Collumns[SignProviderSigner.FieldsName.LastName]);
            querySignProvider.Fields.Add(signProviderSigner.Collumns[SignProviderSigner.FieldsName.E_MailL]);
            querySignProvider.Fields.Add(new TableAdapterField(signProviderSigner.Collumns[SignProviderSigner.FieldsName.USER_CODE]) { FieldType = eFieldType.Constant, Value = "''" });
            querySignProvider.Fields.Add(new TableAdapterField(signProviderSigner.Collumns[SignProviderSigner.FieldsName.UserType]) { FieldType = eFieldType.Constant, Value = 0 });


            TableAdapterField taSendToSignature = new TableAdapterField(Prefix.UserFieldName(QueryUserService.UserFieldsName.SendToSignature), null, System.Data.DbType.String);
            // Value1Column makes the join compare contact CntctCode with the attachment signer's
            // CntctCode column, instead of with a literal value.
            querySignProvider.Joins.Add(new Join(queryContractDocumentAttachSigner, new WhereCollection(
                new QueryParam(contact.Collumns[BusinessPartnerContact.FieldsName.CntctCode])
                {
                    Value1Column = new QueryParam(contractDocumentAttachSigner.Collumns[ContractDocumentAttachSigner.FieldsName.CntctCode])
                })));


            querySignProvider.Where.Add(new QueryParam(contact.Collumns[BusinessPartnerContact.FieldsName.CardCode], cardCode));
            querySignProvider.Where.Add(new QueryParam(contact.Collumns[BusinessPartnerContact.FieldsName.Active], YesNoClass.ToYesNoString(eYesNo.Yes)));
            querySignProvider.Where.Add(new QueryParam(taSendToSignature, YesNoClass.ToYesNoString(eYesNo.Yes)));
            // This filter is on a T1 column, so it applies only through the join. With a
            // documentAttachId that has no signers, the result is an empty list.
            querySignProvider.Where.Add(new QueryParam(contractDocumentAttachSigner.Collumns[ContractDocumentAttachSigner.FieldsName.ContractDocumentAttachId], documentAttachId));

            return contact.FillCollection<SignProviderSigner>(querySignProvider);
        }
    }
}
