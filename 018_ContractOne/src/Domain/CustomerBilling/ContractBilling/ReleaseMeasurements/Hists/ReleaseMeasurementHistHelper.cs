/*
 * Turns an exception into history entries. The messages gathered by GetAllMessages are joined with
 * newlines and saved either once against the released document's id, or once per document creation
 * context against that context's apportionment id.
 */
using ContractOne.Common.Extentions;
using ContractOne.Domain.CustomerBilling.ContractBilling.ReleaseInstallments;
using ContractOne.Domain.CustomerBilling.ContractBilling.ReleaseInstallments.Hists;
using ContractOne.Domain.CustomerBilling.ContractBilling.ReleaseInstallments.Models;
using System;
using System.Collections.Generic;

namespace ContractOne.Domain.CustomerBilling.ContractBilling.ReleaseMeasurements.Hists;

public static class ReleaseMeasurementHistHelper
{
  public static void SaveMeasurementHists(IMeasurementHistPersistenceService measurementHistPersistenceService,
    DocumentToAllowDto documentToAllowDto, Exception ex)
  {
    var allErrorMessages = ex.GetAllMessages("\n");
    // The DTO's DocumentToAllowId is used as the measurement id here.
    measurementHistPersistenceService.SaveHist(new SaveMeasurementHistContext(documentToAllowDto.DocumentToAllowId, allErrorMessages));
  }

  public static void SaveMeasurementApportionmentHists(
    IMeasurementApportionmentHistPersistenceService measurementApportionmentHistPersistenceService,
    IEnumerable<ReleaseDocumentCreationContext> releaseDocumentCreationContexts, Exception ex)
  {
    var allErrorMessages = ex.GetAllMessages("\n");
    // The same joined message is written for every context; an empty sequence writes nothing.
    foreach (var documentCreationContext in releaseDocumentCreationContexts)
    {
      measurementApportionmentHistPersistenceService.SaveHist(new SaveMeasurementApportionmentHistContext(
        documentCreationContext.MeasurementApportionment.Id, allErrorMessages));
    }
  }
}
