/*
 * Manages document numbering records kept in a user table of the SBO company, with each record
 * keyed by its object type as Code. Reads use raw SQL over that table, aliasing the U_-prefixed
 * columns to DocumentNumber property names so rows map by name. Writes go through the DI API
 * general service named by DocumentNumber.Table. Create, Update and GenerateNextNumber each open a
 * transaction with Db.StartTrans and call Complete only after the service call returns. An
 * exception from the service therefore leaves the using block without completing it.
 */
using ContractOne.Domain;
using ContractOne.Domain.Company;
using ContractOne.Domain.Enums;
using ContractOne.Domain.Extensions;
using ContractOne.Domain.Helper;
using ContractOne.Domain.Sbo;
using ContractOne.Domain.Security.Settings.DocumentNumbers;
using ContractOne.Infra.BancoDeDados;
using LinqToDB.Data;
using LinqToDB.Mapping;
using SAPbobsCOM;
using System;
using System.Collections.Generic;
using System.Linq;
using ContractOne.Common.Extentions;

namespace ContractOne.Infra.Sbo
{
    public class DocumentNumberRepository : BaseRepository<DocumentNumber>, IDocumentNumberRepository
    {
        private ICompanySourceRepository _companySourceRepository;
        private SboCompany _sboCompany;
        public DocumentNumberRepository(IConnectionControl connectionControl, ICompanySourceRepository companySourceRepository, SboCompany sboCompany) : base(connectionControl)
        {
            _companySourceRepository = companySourceRepository;
            _sboCompany = sboCompany;
        }

        /// <summary>
        /// Adds a filter on the prefixed ObjType column that compares it with the enum's integer
        /// value. For example, an ObjectType with value 5 ends the query with "= 5".
        /// </summary>
        private string GetDefaultByDocType(ObjectType objectType)
        {
            string strQuery = $"{GetQueryDocNumber()} WHERE [{UserFieldHelper.UserFieldPrefix(DocumentNumber.FieldsName.ObjType)}] = {(int)objectType}";
            return strQuery.ToSQLAnsi();
        }

        public static string GetQueryDocNumber()
        {
            return $@"
            SELECT 
                 [U_InitialNumber] as [InitialNumber],
                 [U_NextNumber] as [NextNumber],
                 [U_BeginString] as [BeginString],
                 [U_NumDigits] as [NumDigits],
                 [U_ObjType] as [ObjType],
                 [Code] as [Id]
                    FROM [@{GetTable(DocumentNumber.Table)}]";
        }

        public DocumentNumber GetByDocType(ObjectType docType)
        {
            return this.Get(db =>
            {
                var ret = db.Query<DocumentNumber>(GetDefaultByDocType(docType).ToSQLAnsi()).FirstOrDefault();

                // When no record exists for the type, this throws the Document_Number_Not_Exist
                // message with the enum's description, so callers never receive null.
                if (ret == null)
                {
                    throw new Exception(MessageService.Message(MessageSystem.Document_Number_Not_Exist, docType.GetEnumDescription()));
                }

                return ret;
            });
        }


        /// <summary>
        /// Returns every numbering record, unfiltered and unordered, or an empty list if the table
        /// has none.
        /// </summary>
        public List<DocumentNumber> All()
        {
            return this.Get(db =>
            {
                return db.Query<DocumentNumber>(GetQueryDocNumber().ToSQLAnsi()).ToList();
            });
        }

        /// <summary>
        /// Loads the record whose Code is the object type as text, overwrites all six fields and
        /// saves it. The record must already exist under that code; Create is the method that adds
        /// one.
        /// </summary>
        public void Update(DocumentNumber documentNumber)
        {
            using (IConnectionControl connection = Db.StartTrans())
            {
                var docService = _sboCompany.Company.GetCompanyService().GetGeneralService(DocumentNumber.Table);
                GeneralDataParams docParams = (GeneralDataParams)docService.GetDataInterface(GeneralServiceDataInterfaces.gsGeneralDataParams);

                docParams.SetProperty("Code", documentNumber.ObjType.ToString());
                GeneralData Doc = docService.GetByParams(docParams);

                Doc.SetProperty(DocumentNumber.FieldsName.Code, documentNumber.ObjType.To<string>());
                Doc.SetProperty(DocumentNumber.FieldsName.InitialNumber.UserFieldPrefix(), documentNumber.InitialNumber);
                Doc.SetProperty(DocumentNumber.FieldsName.NextNumber.UserFieldPrefix(), documentNumber.NextNumber);
                Doc.SetProperty(DocumentNumber.FieldsName.BeginString.UserFieldPrefix(), documentNumber.BeginString);
                Doc.SetProperty(DocumentNumber.FieldsName.NumDigits.UserFieldPrefix(), documentNumber.NumDigits);
                Doc.SetProperty(DocumentNumber.FieldsName.ObjType.UserFieldPrefix(), documentNumber.ObjType);

                docService.Update(Doc);

                connection.Complete();
            }
        }

        /// <summary>
        /// Fills a new GeneralData with the same fields as Update. Code is set to the object type
        /// so that GetByDocType, Update and GenerateNextNumber can find the record later.
        /// </summary>
        public void Create(DocumentNumber documentNumber)
        {
            using (IConnectionControl connection = Db.StartTrans())
            {
                var docService = _sboCompany.Company.GetCompanyService().GetGeneralService(DocumentNumber.Table);
                var Doc = (GeneralData)docService.GetDataInterface(GeneralServiceDataInterfaces.gsGeneralData);

                Doc.SetProperty(DocumentNumber.FieldsName.Code, documentNumber.ObjType.To<string>());
                Doc.SetProperty(DocumentNumber.FieldsName.InitialNumber.UserFieldPrefix(), documentNumber.InitialNumber);
                Doc.SetProperty(DocumentNumber.FieldsName.NextNumber.UserFieldPrefix(), documentNumber.NextNumber);
                Doc.SetProperty(DocumentNumber.FieldsName.BeginString.UserFieldPrefix(), documentNumber.BeginString);
                Doc.SetProperty(DocumentNumber.FieldsName.NumDigits.UserFieldPrefix(), documentNumber.NumDigits);
                Doc.SetProperty(DocumentNumber.FieldsName.ObjType.UserFieldPrefix(), documentNumber.ObjType);
                docService.Add(Doc);

                connection.Complete();
            }
        }

        /// <summary>
        /// On HANA the name is upper-cased; on other databases it is returned unchanged. The result
        /// is only used inside string interpolation.
        /// </summary>
        private static object GetTable(string table)
        {
            if (Runtime.IsHana)
            {
                return table.ToUpper();
            }

            return table;
        }

        /// <summary>
        /// Changes only NextNumber on the record whose Code is code, leaving the other fields as
        /// they were. The caller passes the value to store; nothing here increments it.
        /// </summary>
        public void GenerateNextNumber(int nextNumber, int code)
        {
            using (IConnectionControl connection = Db.StartTrans())
            {
                var docService = _sboCompany.Company.GetCompanyService().GetGeneralService(DocumentNumber.Table);
                GeneralDataParams docParams = (GeneralDataParams)docService.GetDataInterface(GeneralServiceDataInterfaces.gsGeneralDataParams);
                docParams.SetProperty("Code", code.ToString());

                GeneralData Doc = docService.GetByParams(docParams);

                Doc.SetProperty(DocumentNumber.FieldsName.NextNumber.UserFieldPrefix(), nextNumber);
                docService.Update(Doc);

                connection.Complete();
            }
        }

        /// <summary>
        /// No mapping is needed because DocumentNumber is read only through raw SQL whose aliases
        /// match its properties.
        /// </summary>
        protected override void DefineMappingScheme(FluentMappingBuilder fluentMappingBuilder)
        {
            return;
        }
    }
}
