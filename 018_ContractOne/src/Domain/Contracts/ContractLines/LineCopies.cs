// ContractLine (and MeasurementLine, see Measurements/MeasurementLines/LineCopies.cs) stand twice too: the fuller copies beside their lines, with the
// tests and the billing code, are built; the older ones in Contracts/ and Measurements/ are not.
global using ContractLine = ContractOne.Domain.Contracts.ContractLines.ContractLine;
