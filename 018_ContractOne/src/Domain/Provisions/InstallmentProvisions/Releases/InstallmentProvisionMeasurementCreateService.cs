/*
 * Turns a release context into an approved measurement. The header is filled from the contract,
 * the release parameters and the connected user, and one measurement line is built per provision
 * from its contract line and the matching installment. The partner can be swapped for the contract
 * representative when the contract allows it and the release asks for it.
 */
using ContractOne.Common.Extentions;
using ContractOne.Domain.ApplicationContext;
using ContractOne.Domain.Contracts;
using ContractOne.Domain.Contracts.ContractLines;
using ContractOne.Domain.Contracts.ContractLines.Installments;
using ContractOne.Domain.Contracts.ContractRepresentatives;
using ContractOne.Domain.Measurements;
using ContractOne.Domain.Measurements.MeasurementLines;
using IMeasurementLineService = ContractOne.Domain.Measurements.MeasurementLines.IMeasurementLineService;

namespace ContractOne.Domain.Provisions.InstallmentProvisions.Releases;

public class InstallmentProvisionMeasurementCreateService : IInstallmentProvisionMeasurementCreateService
{
    private readonly IConnectedUser _connectedUser;
    private readonly IMeasurementService _measurementService;
    private readonly IContractLineService _contractLineService;
    private readonly IMeasurementLineService _measurementLineService;
    private readonly IContractRepresentativeService _contractRepresentativeService;

    public InstallmentProvisionMeasurementCreateService(IConnectedUser connectedUser,
        IMeasurementService measurementService,
        IContractLineService contractLineService,
        IMeasurementLineService measurementLineService,
        IContractRepresentativeService contractRepresentativeService)
    {
        _connectedUser = connectedUser;
        _measurementService = measurementService;
        _contractLineService = contractLineService;
        _measurementLineService = measurementLineService;
        _contractRepresentativeService = contractRepresentativeService;
    }

    /// <summary>
    /// Provisions and Installments are read by the same index, so the two lists must be parallel
    /// and Installments needs at least as many entries as Provisions. The total is refreshed after
    /// each added line, which keeps it current as lines accumulate.
    /// </summary>
    public Measurement CreateMeasurement(InstallmentProvisionReleaseContext context)
    {
        var measurement = CreateMeasurementAndFillHeader(context);
        
        for (var i = 0; i < context.Provisions.Count; i++)
        {
            var measurementLine = CreateMeasurementLine(
                context.Contract,
                context.Provisions[i],
                context.Installments[i]);

            measurement.Lines.Add(measurementLine);
            measurement.RefreshTotal();
        }

        return measurement;
    }

    /// <summary>
    /// The header fill from the contract runs first, so any field set after it takes precedence
    /// over what it copied.
    /// </summary>
    private Measurement CreateMeasurementAndFillHeader(InstallmentProvisionReleaseContext context)
    {
        var contract = context.Contract;
        
        var measurement = new Measurement();
        _measurementService.FillMeasurementByContractHeaderInfo(measurement, contract);
        SetPartnerFromRepresentative(measurement, contract, context.ReleaseParams.ReleaseViaRepresentative);

        measurement.NotGenerateApprovalSequence = true;
        measurement.SourceEnum = MeasurementSourceEnum.Medicao;
        measurement.StatusPurchaseOrderEnum = MeasurementStatusInvoiceEnum.Approved;
        measurement.RmvCalculationTypeId = contract.RmvCalculationTypeId;
        measurement.CreateDate = measurement.DateAdd = context.ServerDate;
        // The due date is the earliest provision due date. Enumerable.Min throws
        // InvalidOperationException on an empty provision list.
        measurement.DueDate = context.Provisions.Min(c => c.DueDate);
        measurement.Comments = context.Comments;
        measurement.NotValiUserField = true;
        measurement.StatusEnum = MeasurementStatusEnum.Approved;
        // The reference window comes from the release parameters, not from the provisions' own
        // reference dates.
        measurement.ReferenceDateInitial = context.ReleaseParams.StartDate;
        measurement.ReferenceDateFinal = context.ReleaseParams.EndDate;
        measurement.InstallmetId = context.InstallmentId;
        measurement.UserName = _connectedUser.UserName;
        measurement.SetCreateByContractPlus();
        
        return measurement;
    }

    /// <summary>
    /// The partner changes only when the contract allows it, the release was requested via
    /// representative, and a representative is found. Otherwise the partner from the header fill
    /// stays.
    /// </summary>
    private void SetPartnerFromRepresentative(Measurement measurement, Contract contract, bool releaseViaRepresentative)
    {
        if (!contract.AllowChangePartner || !releaseViaRepresentative)
            return;
        
        var representative = _contractRepresentativeService.GetByContractId(contract.Id);
        
        if (representative is null)
            return;
        
        measurement.CardName = representative.CardName;
        measurement.CardCode = representative.CardCode;
    }
    
    /// <summary>
    /// Each line reloads its contract line, is set to measurement-by-value, and takes the
    /// installment total rounded to six places as its value. InstallmentDocTotal keeps the
    /// unrounded total. Total, guarantee and tax are then refreshed in that order, after the value
    /// is set.
    /// </summary>
    private MeasurementLine CreateMeasurementLine(Contract contract, InstallmentProvisionDto provision, Installment installment)
    {
        var contractLine = _contractLineService.Get(provision.ContractLineId);
        var measurementLine = new MeasurementLine();

        _measurementLineService.FillMsrLineByContractLine(measurementLine, contractLine);
        _measurementLineService.FillMsrLineOcrCode(measurementLine, contract, contractLine);
        measurementLine.SetMeasurementByValue();
        measurementLine.MeasurementValue = Math.Round(installment.DocTotal, 6);
        measurementLine.InstallmentId = installment.Id;
        measurementLine.InstallmentDocTotal = installment.DocTotal;
        measurementLine.NotValiUserField = true;
        measurementLine.RefreshTotal();
        measurementLine.RefreshGuarantee();
        measurementLine.RefreshTaxTotal();

        return measurementLine;
    }
}
