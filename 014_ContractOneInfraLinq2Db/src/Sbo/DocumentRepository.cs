/*
 * Reads document headers from the logged company's database. GetByKey and the integration-key
 * lookup first set the Document mapping for the requested document object type, then query through
 * LINQ. GetDocEntryInvoice instead runs raw SQL against the fixed order and invoice tables.
 * Lookups that find nothing return null or 0.
 */
using ContractOne.Domain.ApplicationContext;
using ContractOne.Domain.Integrity;
using ContractOne.Domain.Sbo;
using ContractOne.Domain.Sbo.Documents;
using ContractOne.Infra.Linq2Db.Databases;
using ContractOne.Common.Sbo.Documents;
using LinqToDB.Data;
using LinqToDB.Mapping;
using ContractOne.Common.Extentions;
using ContractOne.Domain.Extensions;
using LinqToDB;

namespace ContractOne.Infra.Linq2Db.Sbo
{
    public class DocumentRepository : BaseRepository<Document>, IDocumentRepository
    {
        private readonly ILoggedCompany _loggedCompany;
        public DocumentRepository(ITransactionControl transactionControl,
                                        IMappingCache mappingCache,
                                        ILoggedCompany loggedCompany) : base(transactionControl, mappingCache)
        {
            _loggedCompany = loggedCompany;
        }

        /// <summary>
        /// Finds an OINV invoice that has a line with BaseType 17 and a BaseEntry equal to the
        /// given entry. Through the EXISTS clause, the ORDR document with that entry must have the
        /// same DocTotal as the invoice. For docEntry 42, an invoice whose line has BaseEntry 42
        /// qualifies only if ORDR entry 42 has an equal DocTotal. TOP 1 keeps a single entry when
        /// several qualify, and with none FirstOrDefault gives 0.
        /// </summary>
        public int GetDocEntryInvoice(int docEntry)
        {
            var strlSql = @"SELECT TOP 1 [inv].[DocEntry]
                    FROM 
                        [OINV] AS [inv]
                    INNER JOIN 
                        [INV1] AS [inv1] ON [inv1].[DocEntry] = [inv].[DocEntry]
                    WHERE EXISTS
                    (
	                    SELECT 1 
                        FROM 
                            [ORDR] AS [s]
	                    INNER JOIN 
                            [RDR1] AS [s1] ON [s1].[DocEntry] = [s].[DocEntry]
	                    INNER JOIN 
                            [INV1] AS [si1] ON [si1].[BaseEntry] = [s1].[DocEntry] AND [si1].[BaseType] = 17 AND [si1].[DocEntry] = [inv].[DocEntry]
	                    WHERE 
                            [si1].[BaseEntry] = @DocEntry AND [inv].[DocTotal] = [s].[DocTotal]
	                    ) 
                    AND [inv1].[BaseEntry] = @DocEntry AND [inv1].[BaseType] = 17".ToSQLAnsi();

            return Execute(_loggedCompany.CompanyDb, (db) =>
             {
                 return db.Query<int>(strlSql, new DataParameter("DocEntry", docEntry)).FirstOrDefault();
             });
        }

        /// <summary>
        /// Returns the header with the given DocEntry for the chosen document type, or null when
        /// there is none.
        /// </summary>
        public Document? GetByKey(int docEntry, eDocObjectType eDocObjectType)
        {
            return Execute(_loggedCompany.CompanyDb, (db) =>
            {
                Document.DefineMappingScheme(CreateMappingFromFluentMappingBuilder(_loggedCompany.CompanyDb, db), eDocObjectType);
                var query = from c in db.GetTable<Document>()
                            where c.DocEntry == docEntry
                            select c;

                var retorno = query.FirstOrDefault();
                return retorno;
            });
        }

        /// <summary>
        /// Runs synchronously. It returns the DocEntry of the first document of the given type
        /// whose integration key and integration type both match, or 0 when none does.
        /// </summary>
        public int GetDocumentDocEntryByIntegrationKeyAndTypeAsync(eDocObjectType eDocObjectType, int integrationKey, DocumentSboTypeEnum integrationType)
        {
            return Execute(_loggedCompany.CompanyDb, (db) =>
            {
                // Mapping must be set for this document type before the table is queried: the table is the type's own.
                Document.DefineMappingScheme(CreateMappingFromFluentMappingBuilder(_loggedCompany.CompanyDb, db), eDocObjectType);
                var query = from c in db.GetTable<Document>()
                            where c.U_C1_IntegrationKey == integrationKey && c.U_C1_IntegrationType == (int)integrationType
                            select c;

                var retorno = query.FirstOrDefault();
                return retorno?.DocEntry ?? 0;
            });
        }

        protected override void DefineStructure(FluentMappingBuilder fluentMappingBuilder)
        {
        }
    }
}
