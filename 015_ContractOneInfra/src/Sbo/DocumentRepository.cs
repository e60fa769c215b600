/*
 * Finds the DocEntry of an OINV document that follows a given ORDR document, using one raw SQL
 * query run through Get. A match needs an INV1 line with BaseType 17 based on docEntry, and a
 * header DocTotal equal to that ORDR document's DocTotal.
 */
using ContractOne.Domain;
using ContractOne.Domain.Contracts;
using ContractOne.Domain.Enums;
using ContractOne.Domain.Extensions;
using ContractOne.Domain.MarketingDocuments;
using ContractOne.Domain.Sbo.Documents;
using ContractOne.Infra.BancoDeDados;
using LinqToDB;
using LinqToDB.Data;
using LinqToDB.Mapping;
using System.Linq;

namespace ContractOne.Infra.Sbo
{
    public class DocumentRepository : BaseRepository<Document>, IDocumentRepository
    {
        public DocumentRepository(IConnectionControl connectionControl) : base(connectionControl)
        {
        }

        public int GetDocEntryInvoice(int docEntry)
        {
            // docEntry is used twice: interpolated into the EXISTS subquery and bound as @DocEntry
            // for the outer line filter. Both uses carry the same value.
            var query =
                $@"SELECT TOP 1 [inv].[DocEntry]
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
                            [si1].[BaseEntry] = {docEntry} AND [inv].[DocTotal] = [s].[DocTotal]
	                    ) 
                    AND [inv1].[BaseEntry] = @DocEntry AND [inv1].[BaseType] = 17";

            var strlSql = query.ToSQLAnsi();

            return Get(db =>
            {
                // FirstOrDefault on int gives 0 when no row matches, so "not found" comes back as
                // 0.
                return db.Query<int>(strlSql, new DataParameter("DocEntry", docEntry)).FirstOrDefault();
            });
        }

        protected override void DefineMappingScheme(FluentMappingBuilder fluentMappingBuilder)
        {
        }
    }
}
