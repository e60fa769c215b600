/*
 * Gives access to classification type rows: it lists all of them through the base repository and
 * inserts new ones. Its mapping names the table from the add-on prefix and treats ID as an
 * identity key.
 */
using ContractOne.Domain;
using ContractOne.Domain.Classifications;
using ContractOne.Infra.BancoDeDados;
using LinqToDB.Mapping;
using System.Collections.Generic;
using ContractOne.Domain.Helper;

namespace ContractOne.Infra.Classifications
{
    public class ClassificationTypeRepository : BaseRepository<ClassificationType>, IClassificationTypeRepository
    {
        public ClassificationTypeRepository(IConnectionControl connectionControl) : base(connectionControl) { }
       

        public List<ClassificationType> GetAllClassificationTypes() => GetAll();

        /// <summary>
        /// Passes null as the second argument of the base Add, the same way the classification
        /// repository does.
        /// </summary>
        public void Add(ClassificationType classificationType) => Add(classificationType, null);

        protected override void DefineMappingScheme(FluentMappingBuilder fluentMappingBuilder)
        {
            string prefixo = AddonHelper.AddonPrefix(nameof(ClassificationType));

            // ID is the primary key and an identity, so inserted rows take their ID from the
            // database.
            fluentMappingBuilder
                .Entity<ClassificationType>()
                .HasTableName(prefixo)
                .HasPrimaryKey(x => x.ID)
                .HasIdentity(x => x.ID);
        }
    }
}
