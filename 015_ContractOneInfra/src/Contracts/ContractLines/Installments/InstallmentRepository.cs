using LinqToDB;
using LinqToDB.Mapping;
using ContractOne.Domain;
using ContractOne.Domain.Contracts.ContractLines.Installments;
using ContractOne.Domain.Helper;
using ContractOne.Domain.Measurements;
using ContractOne.Infra.BancoDeDados;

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
        // Value throws if the matching installment has no billing date. When no installment has
        // this Id, the result is default(DateTime) rather than an error.
        return Get(db => GetTable<Installment>(db).Where(InstallmentFilter.GetById(id)).Select(c => c.DateBilling.Value).FirstOrDefault());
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
            // Each filter field that is null adds no condition, so an empty filter returns every
            // installment that has a measurement line. Duplicates appear as in the join above.
            return
                (from installment in GetTable<Installment>(db)
                from measurementLine in GetTable<MeasurementLine>(db)
                where
                    installment.Id == measurementLine.InstallmentId &&
                    (installmentFilter.MeasurementId == null || installmentFilter.MeasurementId == measurementLine.MeasurementId) &&
                    (installmentFilter.ContractId == null || installment.ContractId == installmentFilter.ContractId) &&
                    (installmentFilter.InstallmentStatusId == null || installment.InstallmentStatusId == installmentFilter.InstallmentStatusId) &&
                    (installmentFilter.DateBilling == null || installment.DateBilling == installmentFilter.DateBilling) &&
                    (installmentFilter.IsOpen == null || installment.IsMarkForUpdate == installmentFilter.IsOpen)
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
        return GetListBy(Installment => Installment.ContractId == contractId && Installment.InstallmentStatusId == 1).ToList();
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
            .HasPrimaryKey(x => x.Id, Order.First)
            .HasIdentity(x => x.Id)
            .Ignore(x => x.InstallmentStatusEnum, Order.First)
            .Ignore(x => x.IsOpen, Order.First)
            .Ignore(x => x.BillingTypeEnum, Order.First)
            .Ignore(x => x.RecurrenceTypeEnum, Order.First)
            .Ignore(x => x.SourceEnum, Order.First)
            .Ignore(x => x.ShouldWaitingAllowSalesOrder, Order.First)
            ;
    }
}
