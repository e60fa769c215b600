/*
 * Reads and changes contract installments in the logged company's database. Simple lookups go
 * through the InstallmentFilter expressions. The joined queries run inside Execute against tables
 * from GetTable, so each query works on the same connection object. Measurement lookups join
 * installments to measurement lines. The batch variant builds its set of measurement ids in a
 * different way for HANA and for other databases. Status and measurement changes are sent as
 * direct set-based UPDATE statements, and each returns the number of rows it changed.
 */
using ContractOne.Domain.Contracts.ContractLines.Installments;
using ContractOne.Infra.Linq2Db.Databases;
using LinqToDB;
using ContractOne.Domain.ApplicationContext;
using ContractOne.Domain.Contracts.ContractLines;
using ContractOne.Domain.Contracts.ContractLines.Installments;
using ContractOne.Domain.Integrity;
using ContractOne.Domain.Measurements.MeasurementLines;
using ContractOne.Infra.Linq2Db.Databases;
using ContractOne.Infra.Linq2Db.Helpers;
using LinqToDB;
using LinqToDB.Mapping;
using System.ComponentModel.DataAnnotations.Schema;

namespace ContractOne.Infra.Linq2Db.Contracts
{
    /// <summary>
    /// Each public method uses _loggedCompany.CompanyDb at the time of the call, so results follow
    /// whichever company is logged in at that moment.
    /// </summary>
    public class InstallmentRepository : BaseRepository<Installment>, IInstallmentRepository
    {
        private readonly ILoggedCompany _loggedCompany;
        /// <summary>
        /// Used only by GetInstallmentsByMeasurementIds, to choose how the id set is built for the
        /// current database type.
        /// </summary>
        private readonly IDatabaseConnectionTypes _databaseConnectionTypes;

        public InstallmentRepository(ITransactionControl transactionControl, IMappingCache mappingCache,
            ILoggedCompany loggedCompany, IDatabaseConnectionTypes databaseConnectionTypes) : base(
            transactionControl, mappingCache)
        {
            _loggedCompany = loggedCompany;
            _databaseConnectionTypes = databaseConnectionTypes;
        }

        public Installment Get(int id)
        {
            return GetSimpleBy(_loggedCompany.CompanyDb, InstallmentFilter.GetById(id));
        }

        public List<Installment> GetByIds(IEnumerable<int> ids)
        {
            return GetBy(_loggedCompany.CompanyDb, InstallmentFilter.GetByIds(ids));
        }

        public DateTime GetDateBilling(int id)
        {
            return Execute(_loggedCompany.CompanyDb, db =>
            {
                // Only the DateBilling column is projected. If no installment has this id,
                // FirstOrDefault gives DateTime's default value, not an exception.
                var dateBilling = GetTable<Installment>(db)
                    .Where(InstallmentFilter.GetById(id))
                    .Select(c => c.DateBilling)
                    .FirstOrDefault();
                return dateBilling;
            });
        }

        public List<Installment> GetInstalmentsByMeasurement(int measurementId)
        {
            return Execute(_loggedCompany.CompanyDb, db =>
            {
                var x = GetTable<Installment>(db);
                var y = GetTable<MeasurementLine>(db);

                // This is an inner join, so an installment comes back once for each line of the
                // measurement that points to it. For example, if two lines of measurement 5 both
                // reference installment 10, installment 10 is listed twice.
                return (from installment in x
                        join measurementLine in y
                            on installment.Id equals measurementLine.InstallmentId
                        where measurementLine.MeasurementId == measurementId
                        select installment).ToList();
            });
        }

        public List<Installment> GetInstallmentsByMeasurementIds(System.Collections.Generic.IEnumerable<int> measurementIds)
        {
            return Execute(_loggedCompany.CompanyDb, db =>
            {
                // The measurement ids become a table-like source that is joined below. IsHana()
                // decides whether the HANA builder or the SQL Server builder makes it.
                var tempTable = _databaseConnectionTypes.IsHana()
                    ? IdSetSource.FromJsonHana(db, measurementIds)
                    : IdSetSource.FromJsonSqlServer(db, measurementIds);
                var x = GetTable<Installment>(db);
                var y = GetTable<MeasurementLine>(db);

                // The second join keeps only lines whose MeasurementId is in the id set. As in the
                // single-measurement query, an installment repeats once for each matching line.
                return (from installment in x
                    join measurementLine in y
                        on installment.Id equals measurementLine.InstallmentId
                    join tid in tempTable
                        on measurementLine.MeasurementId equals tid.Id
                    select installment).ToList();
            });
        }

        public void Add(Installment installment)
        {
            Add(_loggedCompany.CompanyDb, installment);
        }

        public void Update(Installment installment)
        {
            Update(_loggedCompany.CompanyDb, installment);
        }

        public void Remove(Installment installment)
        {
            Remove(_loggedCompany.CompanyDb, installment);
        }

        /// <summary>
        /// The join only checks that the contract line exists; rows whose contract line is missing
        /// are dropped.
        /// </summary>
        /// <summary>
        /// Only the open installments of the contract.
        /// </summary>
        public List<Installment> GetByContractId(int contractId)
        {
            // The enum is cast to int because the status is compared as an integer column.
            // Installments in any other status are left out.
            return Execute(_loggedCompany.CompanyDb, db => GetTable<Installment>(db)
                .Where(c => c.ContractId == contractId && c.InstallmentStatusId == (int)InstallmentStatusEnum.Open)
                .ToList());
        }

        public List<Installment> GetInstalmentsByContractLine(int contractLineId)
        {
            return Execute(_loggedCompany.CompanyDb, db =>
            {
                var x = GetTable<Installment>(db);
                var y = GetTable<ContractLine>(db);
                // The join makes an installment match only when its contract line row exists with
                // this id. For such a line, the result is the installments whose ContractLineId
                // equals contractLineId.
                return
                    (from installment in x
                        join contractLine in y
                            on installment.ContractLineId equals
                            contractLine.Id
                        where contractLine.Id == contractLineId
                        select installment)
                    .ToList();
            });
        }

        /// <summary>
        /// Every row that the caller's expression matches is updated. Any restriction to open
        /// installments has to be written into that expression.
        /// </summary>
        public int UpdateOpenedInstallmentStatus(
            System.Linq.Expressions.Expression<Func<Installment, bool>> expression,
            InstallmentStatusEnum newStatus)
        {
            return Execute(_loggedCompany.CompanyDb, db =>
            {
                // Set followed by Update sends one UPDATE statement without loading any entities,
                // and it returns the number of affected rows.
                var result = GetTable<Installment>(db)
                    .Where(expression)
                    .Set(x => x.InstallmentStatusId, (int)newStatus)
                    .Update();
                return result;
            });
        }

        public int UpdateInstallmentMeasurement(int installmentId, int measurementId)
        {
            return Execute(_loggedCompany.CompanyDb, db =>
            {
                // Returns 0 when no installment has installmentId, so callers can tell that
                // nothing was changed.
                var result = GetTable<Installment>(db)
                    .Where(x => x.Id == installmentId)
                    .Set(x => x.MeasurementId, measurementId)
                    .Update();
                return result;
            });
        }

        /// <summary>
        /// Adds no fluent mappings for installments.
        /// </summary>
        protected override void DefineStructure(FluentMappingBuilder fluentMappingBuilder)
        {
        }
    }
}
