/*
 * Reads type values; the repository exposes lookups only, with no add, update or remove. The
 * mapping names the prefixed table and sets ID as identity and primary key.
 */
using System.Collections.Generic;
using System.Linq;
using ContractOne.Domain;
using ContractOne.Domain.Measurements;
using ContractOne.Infra.BancoDeDados;
using ContractOne.Domain.Helper;

namespace ContractOne.Infra.Measurements
{
    public class TypeValueRepository : BaseRepository<TypeValue>, ITypeValueRepository
    {
        #region CONSTRUTORES
        public TypeValueRepository(IConnectionControl connectionControl) : base(connectionControl)
        { }
        #endregion

        public List<TypeValue> GetAll()
        {
            return GetAll(null);
        }

        /// <summary>
        /// Returns a list rather than a single record: a filtered LINQ to DB query on ID, so with
        /// ID as primary key it holds at most one item, and none when the id is unknown.
        /// </summary>
        public List<TypeValue> GetByKey(int id)
        {
            return Get(db => GetTable<TypeValue>(db).Where(typeValue => typeValue.ID == id).ToList());
        }


        #region MÉTODOS AUXILIARES

        protected override void DefineMappingScheme(LinqToDB.Mapping.FluentMappingBuilder fluentMappingBuilder)
        {
            string table = AddonHelper.AddonPrefix(nameof(TypeValue)); //Tabela do SQL

            fluentMappingBuilder.Entity<TypeValue>()
                .HasIdentity(x => x.ID)
                .HasPrimaryKey(x => x.ID)
                .HasTableName(table);
        }
        #endregion

    }
}
