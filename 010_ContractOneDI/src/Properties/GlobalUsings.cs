// The table and field name prefixes the files name as ContractOne.Common.Prefix are ContractOne.Domain.Prefix.
global using Prefix = ContractOne.Domain.Prefix;
// Files that name the framework's table adapters and DbType without a using of their own.
global using Obberel.DI;
global using System.Data;
// Its extension form ("name".UserFieldName()), as the files call it with ContractOne.Common in scope.
global using static ContractOne.Domain.Prefix;
// Translation ("text".i18n(), i18n("text"), Localizations.LanguageExtension) and Fmt, as files call them with no using of their own.
global using ContractOne.Common.Localizations;
global using static ContractOne.Common.Localizations.LanguageExtension;
global using ContractOne.Common.Extentions;
global using Localizations = ContractOne.Common.Localizations;
// Users of the ERP, as ContractOne.Domain holds them, and the contract approval list filter with the add-on's classification service.
global using UserSbo = ContractOne.Domain.Sbo.Users.UserSbo;
global using FiltersContractApproval = ContractOne.DI.Contracts.FiltersContractApproval;
// The query result holders, as files name them (AdapterHelper.TableAdapterInt) with only ContractOne.DI.Helpers in scope.
global using AdapterHelper = ContractOne.DI.Helpers.AdapterHelper;
// The culture type, where a file imports System.Globalization and the culture property of LanguageExtension (using static above) is in scope too.
global using CultureInfo = System.Globalization.CultureInfo;
