// The COM release and SQL helpers the migration repositories name as ExtensionsForIMigrationInfoSbo.
global using ExtensionsForIMigrationInfoSbo = ContractOne.Domain.Sbo.SboExtentions;
