using LinqToDB;
using LinqToDB.Mapping;
using ContractOne.Domain;
using ContractOne.Domain.Contracts.ContractLines.Installments;
using ContractOne.Domain.Helper;
using ContractOne.Domain.Measurements;
using ContractOne.Infra.BancoDeDados;
using MeasurementLine = ContractOne.Domain.Measurements.MeasurementLines.MeasurementLine;

namespace ContractOne.Infra.Contracts.ContractLines.Installments;

/// <summary>
/// Repositório responsável pelas operações de persistência das parcelas.
/// </summary>
public class InstallmentRepository : BaseRepository<Installment>, IInstallmentRepository
{
    /// <summary>
    /// Construtor de InstallmentRepository.
    /// </summary>
    public InstallmentRepository(IConnectionControl connectionControl) : base(connectionControl)
    {
    }

    /// <summary>
    /// Obtém a parcela identificada pelo Id.
    /// </summary>
    public Installment Get(int id)
    {
        return GetRecordBy(InstallmentFilter.GetById(id));
    }

    /// <summary>
    /// Obtém a data de faturamento da parcela identificada pelo Id.
    /// </summary>
    public DateTime GetDateBilling(int id)
    {
        // When no installment has this Id, the result is default(DateTime) rather than an error.
        return Get(db => GetTable<Installment>(db).Where(InstallmentFilter.GetById(id)).Select(c => c.DateBilling).FirstOrDefault());
    }

    /// <summary>
    /// Obtém as parcelas de uma medição.
    /// </summary>
    public List<Installment> GetInstalmentsByMeasurement(int measurementId)
    {
        return Get(db =>
        {
            var queryInstallments = GetTable<Installment>(db);
            var queryMeasurementLines = GetTable<MeasurementLine>(db);

            // Id is cast to int? so it can be compared with the nullable InstallmentId.
            // Measurement lines with no installment never match.
            var result = queryInstallments
           .Join(
               queryMeasurementLines,
               installment => (int?)installment.Id,
               measurementLine => measurementLine.InstallmentId,
               (installment, measurementLine) => new { installment, measurementLine })
           .Where(x => x.measurementLine.MeasurementId == measurementId) // Filtra pelo measurementId
           .Select(x => x.installment) // Seleciona as parcelas
           .ToList();

            return result;
        });
    }

    /// <summary>
    /// Obtém as parcelas das medições informadas; an installment appears once for each measurement
    /// line of those measurements that points at it.
    /// </summary>
    public List<Installment> GetInstallmentsByMeasurementIds(IEnumerable<int> measurementIds)
    {
        var ids = measurementIds.ToList();
        return Get(db =>
            (from installment in GetTable<Installment>(db)
             join measurementLine in GetTable<MeasurementLine>(db)
                 on (int?)installment.Id equals measurementLine.InstallmentId
             where ids.Contains(measurementLine.MeasurementId)
             select installment).ToList());
    }

    /// <summary>
    /// Obtém as parcelas de uma linha de contrato.
    /// </summary>
    public List<Installment> GetInstalmentsByContractLine(int contractLineId)
    {
        return GetListBy(x => x.ContractLineId == contractLineId);
    }

    /// <summary>
    /// Obtém as parcelas pelos Ids; an empty list matches nothing.
    /// </summary>
    public List<Installment> GetByIds(IEnumerable<int> ids)
    {
        var idList = ids.ToList();
        return GetListBy(x => idList.Contains(x.Id));
    }

    /// <summary>
    /// Sets the status of the installments the expression selects; returns the rows changed.
    /// </summary>
    public int UpdateOpenedInstallmentStatus(System.Linq.Expressions.Expression<Func<Installment, bool>> expression, InstallmentStatusEnum newStatus)
    {
        return Get(db => GetTable(db).Where(expression).Set(x => x.InstallmentStatusId, (int)newStatus).Update());
    }

    /// <summary>
    /// Links the installment to a measurement; returns the rows changed.
    /// </summary>
    public int UpdateInstallmentMeasurement(int installmentId, int measurementId)
    {
        return Get(db => GetTable(db).Where(x => x.Id == installmentId).Set(x => x.MeasurementId, measurementId).Update());
    }

    /// <summary>
    /// Adiciona uma parcela no banco de dados.
    /// </summary>
    public void Add(Installment installment)
    {
        Add(installment, null);
    }

    /// <summary>
    /// Remove uma parcela do banco de dados.
    /// </summary>
    public void Remove(Installment installment)
    {
        Remove(null, installment);
    }

    /// <summary>
    /// Obtém as parcelas da linha de contrato informada
    /// </summary>
    public List<Installment> GetAllInstallmentsByContractLineId(int contractLineId)
    {
        return GetListBy(x => x.ContractLineId == contractLineId);
    }

    /// <summary>
    /// Obtém as parcelas vinculadas às linhas de medição de acordo com o filtro informado.
    /// </summary>
    public List<Installment> GetInstallmentsOfMeasurementsLine(InstallmentFilterModel installmentFilter)
    {
        var instalments = Get(db =>
        {
            // Each filter field left at its default (0, or no date) adds no condition, so an empty
            // filter returns every installment that has a measurement line. Duplicates appear as
            // in the join above. The filter is the domain's: a contract line, a billing-date range
            // and a status.
            // the tables are taken before the query: inside it linq2db would look GetTable up by name, which this
            // repository declares more than once
            var installments = GetTable<Installment>(db);
            var measurementLines = GetTable<MeasurementLine>(db);
            return
                (from installment in installments
                from measurementLine in measurementLines
                where
                    installment.Id == measurementLine.InstallmentId &&
                    (installmentFilter.ContractLineId == 0 || installment.ContractLineId == installmentFilter.ContractLineId) &&
                    (installmentFilter.StatusId == 0 || installment.InstallmentStatusId == installmentFilter.StatusId) &&
                    (installmentFilter.InitialDate == default || installment.DateBilling >= installmentFilter.InitialDate) &&
                    (installmentFilter.FinalDate == default || installment.DateBilling <= installmentFilter.FinalDate)
                select installment).ToList();

        });

        return instalments;
    }

    /// <summary>
    /// Obtém todas as parcelas de um determinado contrato
    /// </summary>
    public List<Installment> GetByContractId(int contractId)
    {
        // Only installments with status id 1 are returned, so this is not every installment of the
        // contract.
        return GetListBy(Installment => Installment.ContractId == contractId && Installment.InstallmentStatusId == (int)InstallmentStatusEnum.Open).ToList();
    }

    /// <summary>
    /// Atualiza uma parcela no banco de dados.
    /// </summary>
    public void Update(Installment installment)
    {
        Update(installment, null);
    }

    /// <summary>
    /// Obtém a parcela de acordo com o ID
    /// </summary>
    public Installment GetByKey(int id)
    {
        return GetRecordBy(x => x.Id == id);
    }

    /// <summary>
    /// The ignored members stay out of the table mapping. Any new unmapped property on Installment
    /// must be listed here.
    /// </summary>
    protected override void DefineMappingScheme(FluentMappingBuilder fluentMappingBuilder)
    {
        var prefix = AddonHelper.AddonPrefix("Installment");
        fluentMappingBuilder
            .Entity<Installment>()
            .HasTableName(prefix)
            .HasPrimaryKey(x => x.Id)
            .HasIdentity(x => x.Id)
            .Ignore(x => x.InstallmentStatusEnum)
            .Ignore(x => x.IsOpen)
            .Ignore(x => x.BillingTypeEnum)
            .Ignore(x => x.RecurrenceTypeEnum)
            .Ignore(x => x.ShouldWaitingAllowSalesOrder)
            ;
    }
}
