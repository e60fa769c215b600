/*
 * Reads and writes classification records through the base repository, and answers lookups that
 * link classifications to contracts and to their type descriptions. Each query runs inside a
 * base-class Get call, which passes a database connection to the lambda. The fluent mapping
 * defined here sets the table name and identity key used for this entity. TypeDescription is left
 * out of that mapping, so it is filled in memory after a join rather than read as a column.
 */
using ContractOne.Infra.BancoDeDados;
using ContractOne.Domain;
using ContractOne.Domain.Classifications;
using ContractOne.Domain.Contracts;
using ContractOne.Domain.Extensions;
using LinqToDB.Data;
using LinqToDB.Mapping;
using System;
using System.Collections.Generic;
using System.Linq;
using ContractOne.Domain.Helper;

namespace ContractOne.Infra.Classifications
{
    public class ClassificationRepository : BaseRepository<Classification>, IClassificationRepository
    {
        private string _queryString
        {
            get
            {
                var queryString =
                    "SELECT [T1].[Id], [T1].[Name], [T1].[TypeId], [T2].[Description] as [TypeDescription] FROM [IV_C1_Classification] AS [T1] INNER JOIN [IV_C1_ClassificationType] as [T2] ON [T2].[ID] = [T1].[TypeId]";

                return queryString.ToSQLAnsi();
            }
        }

        public ClassificationRepository(IConnectionControl connectionControl) : base(connectionControl) { }
        public int Add(Classification classification) => Add(classification, null);

        /// <summary>
        /// A non-empty name goes to GetByName, whose rows come back without TypeDescription set. A
        /// null or empty name returns every row with its type description. The left join keeps
        /// classifications whose TypeId has no matching type. The first ToList runs the query
        /// before the description is copied onto each entity, because the mapping ignores that
        /// property.
        /// </summary>
        public List<Classification> GetAll(string name)
        {
            if (!string.IsNullOrEmpty(name))
                return GetByName(name);
            else
                return Get(db => (from classification in GetTable<Classification>(db)
                                  join type in GetTable<ClassificationType>(db) on classification.TypeId equals type.ID into types
                                  from type in types.DefaultIfEmpty()
                                  select new { classification, type.Description }).ToList()
                    .Select(x => { x.classification.TypeDescription = x.Description; return x.classification; }).ToList());
        }

        public Classification GetById(int id)
        {
            return GetRecordBy(x => x.Id == id);
        }

        public void Remove(Classification classification) => Remove(null, classification);

        public void Update(Classification classification) => Update(classification, null);

        protected override void DefineMappingScheme(FluentMappingBuilder fluentMappingBuilder)
        {
            // The table name comes from AddonHelper's prefix for the class name. Id is both key
            // and identity, so inserts leave its value to the database.
            string prefixo = AddonHelper.AddonPrefix(nameof(Classification));

            fluentMappingBuilder
                .Entity<Classification>()
                .HasTableName(prefixo)
                .HasPrimaryKey(x => x.Id)
                .HasIdentity(x => x.Id)
                .Ignore(x => x.TypeDescription);
        }

        public AdapterId GetClassificationIdByContractId(int contractId)
        {
            return Get((db) =>
            {
                var sql = $"SELECT [T0].[Id] AS Id FROM [IV_C1_Classification] T0 INNER JOIN [IV_C1_Contract] T1 ON [T0].[Id] = [T1].[ClassificationId]\r\n                                WHERE[T1].[Id] = {contractId}";
                sql = sql.ToSQLAnsi();

                var classification = db.Query<AdapterId>(sql).FirstOrDefault();

                // A contract with no classification yields an empty AdapterId instead of null, so
                // callers need no null check.
                if (classification is null) return new AdapterId();

                return classification;
            });
        }

        public ClassificationAllowFutureDeliveyInvoiceDTO GetClassificationFutureDeliveyInvoiceDTO(int contractId)
        {
            return Get(db =>
            {
                return (from classification in GetTable<Classification>(db)
                        join contract in GetTable<Contract>(db)
                        on classification.Id equals contract.ClassificationId
                        where contract.Id == contractId

                        select new ClassificationAllowFutureDeliveyInvoiceDTO
                        {
                            ClassificationId = classification.Id,
                            AllowFutureDeliveyInvoice = classification.AllowFutureDeliveyInvoice,
                        }).FirstOrDefault();
            });
        }

        /// <summary>
        /// Matches on substring, since Contains becomes a LIKE filter, so "serv" finds "Services".
        /// </summary>
        public List<Classification> GetByName(string name)
        {
            return Get(db =>
                GetTable<Classification>(db)
                .Where(classification => classification.Name.Contains(name)).ToList()
            );
        }

        /// <summary>
        /// Checks only for existence with Any, so the query stops at the first contract that
        /// references the classification.
        /// </summary>
        public bool ExistContractLinkedAtClassification(int classificationId)
        {
            return Get(db =>
            GetTable<Contract>(db)
            .Where(c => c.ClassificationId == classificationId)
            .Any());
        }
    }
}
