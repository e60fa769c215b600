/*
 * Reads company-wide administration rows from two tables: OADP through
 * AdministrationArchiveRepository and OADM through AdministrationRepository. Both classes build on
 * BaseRepository and take a connection control. The raw SQL reads run inside the inherited Get
 * wrapper and take the first row of the table, or null when the table is empty. The table name set
 * in DefineMappingScheme serves the inherited typed queries such as GetAll. IsMultipleBranch
 * builds on GetDefaultSettings and turns the OADM multi-branch flag into a boolean.
 */
using ContractOne.Domain;
using ContractOne.Domain.BusinessOne.Administrations;
using ContractOne.Domain.Extensions;
using ContractOne.Infra.BancoDeDados;
using LinqToDB;
using LinqToDB.Mapping;
using LinqToDB.Data;

namespace ContractOne.Infra.BusinessOne.Administrations
{

    public class AdministrationArchiveRepository : BaseRepository<AdministrationArchive>, IAdministrationArchiveRepository
    {
        public AdministrationArchiveRepository(IConnectionControl connectionControl) : base(connectionControl)
        {
        }

        /// <summary>
        /// Returns the first OADP row in whatever order the database yields it, or null for an
        /// empty table; GetDefaultSettingsArchive runs the same query.
        /// </summary>
        public AdministrationArchive Default()
        {
            return Get(db =>
            {
                var sql = "SELECT * FROM [OADP]";

                return db.Query<AdministrationArchive>(sql.ToSQLAnsi()).FirstOrDefault();
            });
        }

        public List<AdministrationArchive> GetAll()
        {
            return base.GetAll();

        }

        public AdministrationArchive GetDefaultSettingsArchive()
        {

            return Get(db =>
            {
                return db.Query<AdministrationArchive>("SELECT * FROM [OADP]".ToSQLAnsi()).FirstOrDefault();
            });
        }
        /// <summary>
        /// Binds AdministrationArchive to OADP, so the inherited typed operations read the same
        /// table that the raw SQL names.
        /// </summary>
        protected override void DefineMappingScheme(FluentMappingBuilder fluentMappingBuilder)
        {

            var tableName = $"OADP";
            fluentMappingBuilder.Entity<AdministrationArchive>()
                .HasTableName(tableName);
        }
    }

    public class AdministrationRepository : BaseRepository<Administration>, IAdministrationRepository
    {
        public AdministrationRepository(IConnectionControl connectionControl) : base(connectionControl)
        {
        }

        public Administration Default()
        {
            return Get(db =>
            {
                var sql = "SELECT * FROM [OADM]";

                return db.Query<Administration>(sql.ToSQLAnsi()).FirstOrDefault();
            });
        }

        public List<Administration> GetAll()
        {
            return base.GetAll();

        }

        public Administration GetDefaultSettings()
        {
            return Get(db =>
            {
                return db.Query<Administration>("SELECT * FROM [OADM]".ToSQLAnsi()).FirstOrDefault();
            });
        }
      

        /// <summary>
        /// Only the exact value "Y" in MltpBrnchs gives true, and any other value, including null,
        /// gives false. GetDefaultSettings opens its own Get call, and its result is used without a
        /// null check, so OADM is expected to hold a row.
        /// </summary>
        public bool IsMultipleBranch()
        {
            return Get(db =>
            {
                var administration = GetDefaultSettings();

                return administration.MltpBrnchs == "Y";
            });
        }

        protected override void DefineMappingScheme(FluentMappingBuilder fluentMappingBuilder)
        {

            var tableName = $"OADM";
            fluentMappingBuilder.Entity<Administration>()
                .HasTableName(tableName);
        }
    }
}
