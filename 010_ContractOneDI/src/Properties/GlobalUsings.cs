// The table and field name prefixes the files name as ContractOne.Common.Prefix are ContractOne.Domain.Prefix.
global using Prefix = ContractOne.Domain.Prefix;
