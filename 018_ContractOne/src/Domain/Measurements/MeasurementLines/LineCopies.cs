// MeasurementLine stands twice: this fuller copy is built, the older one in Measurements/ is not.
global using MeasurementLine = ContractOne.Domain.Measurements.MeasurementLines.MeasurementLine;
