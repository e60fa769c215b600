// The measurement parts below stand twice: the copies in their own folders, which Measurement and
// the tests fit, are built; the older flat ones in Measurements/ are not.
global using MeasurementDiscount = ContractOne.Domain.Measurements.MeasurementDiscounts.MeasurementDiscount;
global using MeasurementDocument = ContractOne.Domain.Measurements.MeasurementDocuments.MeasurementDocument;
global using MeasurementDocumentAttach = ContractOne.Domain.Measurements.MeasurementDocuments.MeasurementDocumentAttach;
global using MeasurementDownPayment = ContractOne.Domain.Measurements.MeasurementDownPayments.MeasurementDownPayment;
global using MeasurementHist = ContractOne.Domain.Measurements.MeasurementHists.MeasurementHist;
global using MeasurementLineTax = ContractOne.Domain.Measurements.MeasurementLines.MeasurementLineTaxes.MeasurementLineTax;
global using MeasurementTax = ContractOne.Domain.Measurements.MeasurementTaxes.MeasurementTax;
global using NotEnoughBalanceLineException = ContractOne.Domain.Measurements.MeasurementLines.Exceptions.NotEnoughBalanceLineException;
