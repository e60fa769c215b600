/*
 * Builds an in-memory measurement from a list of contract installments so that the installments
 * can be billed through the measurement path. The header takes its contract data, reference
 * period, due date and installment id from the installment with the earliest due date. Each
 * installment then gets one measurement line, filled from its contract line and valued at the
 * installment's total. The measurement is marked as sourced from billing, pending and waiting
 * release, with approval-sequence generation and user-field validation switched off, and is
 * returned to the caller.
 */
using ContractOne.Common.Extentions;
using ContractOne.Common.Localizations;
using ContractOne.Domain.Billings.BillingCalculations;
using ContractOne.Domain.Contracts;
using ContractOne.Domain.Contracts.ContractLines;
using ContractOne.Domain.Contracts.ContractLines.Exceptions;
using ContractOne.Domain.Contracts.ContractLines.Installments;
using ContractOne.Domain.CustomerBilling.ContractBilling.Exceptions;
using ContractOne.Domain.Measurements;
using ContractOne.Domain.Measurements.MeasurementLines;
using System;
using System.Collections.Generic;
using System.Linq;
using ContractOne.Domain.ApplicationContext;
using IMeasurementLineService = ContractOne.Domain.Measurements.MeasurementLines.IMeasurementLineService;


namespace ContractOne.Domain.CustomerBilling.ContractBilling.ReleaseInstallments;

public class ReleaseInstallmentMeasurementCreateService : IReleaseInstallmentMeasurementCreateService
{
  private readonly IConnectedUser _connectedUser;
  private readonly IContractLineService _contractLineService;
  private readonly IMeasurementService _measurementService;
  private readonly IMeasurementLineService _measurementLineService;

  public ReleaseInstallmentMeasurementCreateService(
    IConnectedUser connectedUser,
    IContractLineService contractLineService,
    IMeasurementService measurementService,
    IMeasurementLineService measurementLineService)
  {
    _connectedUser = connectedUser;
    _contractLineService = contractLineService;
    _measurementService = measurementService;
    _measurementLineService = measurementLineService;
  }

  #region Métodos Públicos
  /// <summary>
  /// Each installment triggers a contract-line lookup by its ContractLineId. A negative balance on
  /// that line throws from inside the loop, so one failing installment aborts the whole build and
  /// no measurement is returned.
  /// </summary>
  public Measurement CreateMeasurementAndSetValues(Contract contract, List<Installment> installments,
    BillingCalculationProcess billingCalculationProcess, DateTime serverDate)
  {
    Measurement measurement = CreateMeasurementAndFillHeader(contract, installments, serverDate);

    foreach (Installment installment in installments)
    {
      var item = _contractLineService.Get(installment.ContractLineId);

      MeasurementLine measurementLine = CreateMeasurementLineAndFill(contract, item, billingCalculationProcess, installment);

      measurement.Lines.Add(measurementLine);
      //usado para calcular medicoes geradas automaticamente no processo de faturamento especial
      measurement.RefreshTotal();
    }

    return measurement;
  }

  public Measurement CreateMeasurementAndFillHeader(Contract contract, List<Installment> installments,
    DateTime serverDate)
  {
    var measurement = new Measurement();
    // The installments list must be non-empty, because the earliest-due installment's fields are
    // read directly. For example, with installments due on the 10th and the 5th, the header takes
    // the dates and Id of the one due on the 5th.
    var referenceByInstallment = installments
      .OrderBy(c => c.DueDate)
      .FirstOrDefault();

    _measurementService.FillMeasurementByContractHeaderInfo(measurement, contract);
    _measurementService.SetReferenceInitialAndFinal(measurement, referenceByInstallment.ReferenceDateInitial, referenceByInstallment.ReferenceDateFinal);

    measurement.SetSourceBilling();
    measurement.SetPending();
    measurement.NotGenerateApprovalSequence = true;
    measurement.NotValiUserField = true;
    measurement.DueDate = referenceByInstallment.DueDate;
    measurement.InstallmetId = referenceByInstallment.Id;
    measurement.Comments = "Medição gerada automaticamente para Faturamento".i18n();
    // The creation date and the add date both receive the server date passed in by the caller, not
    // the local clock.
    measurement.CreateDate = measurement.DateAdd = serverDate;
    measurement.UserName = _connectedUser.UserName;

    measurement.SetWaitingRelease();
    return measurement;
  }

  public MeasurementLine CreateMeasurementLineAndFill(Contract contract, ContractLine contractLine,
    BillingCalculationProcess billCalcProcess, Installment installment)
  {
    var measurementLine = new MeasurementLine();

    // The balance check runs before any filling, so a contract line with a negative total or
    // quantity balance throws before a line is built; a balance of exactly zero passes.
    ValidContractLineBalanceValues(contractLine);

    _measurementLineService.FillMsrLineByContractLine(measurementLine, contractLine);
    _measurementLineService.FillMsrLineOcrCode(measurementLine, contract, contractLine);

    _measurementLineService.AddDiscountInMeasurement(measurementLine, installment.DiscPercent);

    _measurementLineService.SetGrossUpFields(measurementLine, billCalcProcess);

    _measurementLineService.SetReferenceInitialAndFinal(measurementLine, installment.ReferenceDateInitial, installment.ReferenceDateFinal);

    // The line is valued by amount. The installment total, rounded to six decimals, becomes
    // MeasurementValue; for example, 1234.5678915 becomes 1234.567892 under Math.Round's default
    // midpoint-to-even rounding.
    measurementLine.SetMeasurementByValue();
    measurementLine.NotValiUserField = true;
    measurementLine.MeasurementValue = Math.Round(installment.DocTotal, 6);
    measurementLine.InstallmentId = installment.Id;
    measurementLine.DiscPercentInstallment = installment.DiscPercent;
    // The three refreshes run after the value, discount, gross-up and reference fields are set, so
    // the totals they compute reflect those values.
    measurementLine.RefreshTotal();
    measurementLine.RefreshGuarantee();
    measurementLine.RefreshTaxTotal();

    return measurementLine;
  }
  #endregion

  #region "Private Methods"

  public void ValidContractLineBalanceValues(ContractLine contractLine)
  {
    if (contractLine.LineTotalBalance < decimal.Zero)
      throw new ContractLineWithoutLineTotalBalanceException(contractLine.ItemCode, contractLine.ItemName, contractLine.ContractId);

    if (contractLine.QuantityBalance < decimal.Zero)
      throw new ContractLineWithoutQuantityBalanceException(contractLine.ItemCode, contractLine.ItemName, contractLine.ContractId);
  }
  #endregion
}
