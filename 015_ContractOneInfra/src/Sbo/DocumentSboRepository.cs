/*
 * Maps DocumentSbo onto a table named at run time, with DocEntry as its primary key. The
 * two-argument overload stores the name first and then builds the mapping.
 */
using ContractOne.Domain;
using ContractOne.Domain.Sbo;
using ContractOne.Infra.BancoDeDados;
using LinqToDB.Mapping;

namespace ContractOne.Infra.Sbo
{
    class DocumentSboRepository : BaseRepository<DocumentSbo>, IDocumentSboRepository
    {
        public DocumentSboRepository(IConnectionControl connectionControl) : base(connectionControl)
        {
        }

        protected override void DefineMappingScheme(FluentMappingBuilder fluentMappingBuilder)
        {
            fluentMappingBuilder.Entity<DocumentSbo>().HasTableName(TableName).HasPrimaryKey(x => x.DocEntry);
        }

        private string TableName { get; set; }
        /// <summary>
        /// The table name must be set before the override runs, because the mapping reads
        /// TableName; calling the override alone uses whatever name was last stored.
        /// </summary>
        public void DefineMappingScheme(FluentMappingBuilder fluentMappingBuilder, string tableName)
        {
            TableName = tableName;
            DefineMappingScheme(fluentMappingBuilder);
        }
    }
}
