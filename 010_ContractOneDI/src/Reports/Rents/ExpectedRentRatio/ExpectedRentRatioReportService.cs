/*
 * Produces the expected rent ratio report. FillReports requires a RentParameter, asks it to
 * validate its distribution ids, and runs a query. It then maps every returned row into an
 * ExpectedRentRatioResult. GetExpectedRentRatios picks GetHanaQuery or GetSqlServerQuery by
 * database type. Both builders share the same joins and filter (released status, the given ids,
 * release type BASE_IRRF_TYPE) and differ only in quoting and in the month/year expression. The
 * finished text goes to Connection.Instance.SqlServerQuery in both branches.
 */
using ContractOne.DI.Helpers.DataTableFunctions;
using ContractOne.DI.Migration.QueriesFormat;
using ContractOne.DI.Reports.Interfaces;
using Obberel.DI;
using System;
using System.Collections.Generic;
using System.Data;

namespace ContractOne.DI.Reports.Rents.ExpectedRentRatio
{
    public class ExpectedRentRatioReportService : IReportService
    {

        //Código interno da base de cálculo do I.R
        public const int BASE_IRRF_TYPE = 5;

        //Código para o status liberado 4
        public const int RELEASED_STATUS = 4;

        /// <summary>
        /// TT must be ExpectedRentRatioResult for the final cast to give a list. IList&lt;T&gt; is
        /// invariant, so for any other TT the as-cast yields null.
        /// </summary>
        public IList<TT> FillReports<TT>(IReportParameter parameter = null) where TT : IReportModel, new()
        {

            // The default null argument fails the is check too, so calling without a parameter
            // throws here.
            if (!(parameter is RentParameter)) throw new Exception("Tipo de parâmetro incorreto");

            var customParameter = (RentParameter)parameter;

            // Runs before any SQL is built, because the ids are written straight into the IN list.
            customParameter.ValidateDistributionIds();

            var dataTable = GetExpectedRentRatios(customParameter);

            var result = new List<ExpectedRentRatioResult>();

            // Produces one result per row; an empty table gives an empty list.
            foreach (DataRow row in dataTable.Rows)
            {

                var dataRow = new DataRowHelper(row);

                // The lookup keys here are written with a capital first letter, while the query
                // aliases start lowercase (for example "enterpriseCode"). Each key has to resolve
                // to its column under whatever matching DataRowHelper does. Adding a column
                // therefore means touching both queries and this initializer.
                result.Add(new ExpectedRentRatioResult
                {
                    Aliq = dataRow.GetValue<decimal>("Aliq"),
                    BankAccount = dataRow.GetValue<string>("BankAccount"),
                    BankAccountName = dataRow.GetValue<string>("BankAccountName"),
                    BankAgency = dataRow.GetValue<string>("BankAgency"),
                    BankCode = dataRow.GetValue<string>("BankCode"),
                    BankId = dataRow.GetValue<int>("BankId"),
                    BeneficiaryCode = dataRow.GetValue<string>("BeneficiaryCode"),
                    BeneficiaryName = dataRow.GetValue<string>("BeneficiaryName"),
                    ContractId = dataRow.GetValue<int>("ContractId"),
                    ContractName = dataRow.GetValue<string>("ContractName"),
                    EnterpriseCode = dataRow.GetValue<int>("EnterpriseCode"),
                    EnterpriseName = dataRow.GetValue<string>("EnterpriseName"),
                    OwnerCode = dataRow.GetValue<string>("OwnerCode"),
                    OwnerName = dataRow.GetValue<string>("OwnerName"),
                    Total = dataRow.GetValue<decimal>("Total"),
                    Reform = dataRow.GetValue<decimal>("Reform"),
                    NetValue = dataRow.GetValue<decimal>("NetValue"),
                    Performance = dataRow.GetValue<decimal>("Performance"),
                    HotelId = dataRow.GetValue<string>("HotelId"),
                    UnitCode = dataRow.GetValue<string>("UnitCode"),
                    MesAnoRef = dataRow.GetValue<string>("MesAnoRef"),
                    IrrfValue = dataRow.GetValue<decimal>("IrrfValue"),
                });
            }

            // Boxing to object first lets the compiler accept the conversion from
            // List<ExpectedRentRatioResult> to IList<TT>.
            return (object)result as IList<TT>;
        }

        /// <summary>
        /// Only the dialect of the query varies. Execution is the same call for both.
        /// </summary>
        private DataTable GetExpectedRentRatios(RentParameter parameters)
        {

            string query;

            if (SqlFormat.IsHana())
            {
                query = GetHanaQuery(parameters);
            }
            else
            {
                query = GetSqlServerQuery(parameters);
            }

            // The null second argument means no separate parameters are passed; all values are
            // already written into the query text.
            return Connection.Instance.SqlServerQuery(query, null);
        }

        private string GetHanaQuery(RentParameter parameters)
        {

            // The IN list is built from parameters.DistributionIds before the query string is
            // assembled.
            var distributedIds = GetDistributedIdsForInClause(parameters.DistributionIds);

            // HANA identifiers are wrapped in doubled quotes inside this verbatim string, so each
            // "" becomes one quote in the SQL. The month and year are joined with || and
            // TO_VARCHAR. Month 3 of year Y gives "3/Y", with no zero padding. Every join is
            // inner, so a beneficiary appears only when its unit, release, release type and detail
            // rows all exist. beneficiary_details matches on unit.UndertakingId, so several detail
            // rows for one undertaking repeat that beneficiary once per detail row.
            string query = $@"select 
						""unit"".""UndertakingId"" as ""enterpriseCode"", -- Código do empreendimento
	                    ""unit"".""UndertakingName"" as ""enterpriseName"", -- Nome do empreendimento
	                    ""beneficiary"".""BeneficiaryCode"" as ""beneficiaryCode"", -- Codigo do beneficiario
	                    ""beneficiary"".""BeneficiaryName"" as ""beneficiaryName"", -- Nome do beneficiario
	                    ""beneficiary"".""NetValue"" as ""netValue"", -- Valor liquido
	                    ""beneficiary"".""PropertyCode"" as ""ownerCode"", -- Codigo do proprietario
                        ""beneficiary"".""PropertyName"" as ""ownerName"", -- Nome do proprietario
	                    ""unit"".""UndertakingProductCode"" as ""unitCode"", -- Codigo da unidade
	                    ""beneficiary_details"".""BankAccount"" as ""bankAccount"", -- Conta do banco
	                    ""beneficiary_details"".""BankAbsEntry"" as ""bankId"", -- Id do banco
	                    ""beneficiary_details"".""BankAccountName"" as ""bankAccountName"", -- Nome da conta do banco
	                    ""beneficiary_details"".""BankBranch"" as ""bankAgency"", -- Agencia do banco
	                    ""beneficiary_details"".""BankCode"" as ""bankCode"", -- Codigo do banco
	                    ""contract"".""AlternateNumber"" as ""hotelId"", -- Id alternativo do contrato
	                    ""beneficiary"".""ReserveFundValue"" as ""total"", -- Total do fundo
	                    ""beneficiary"".""BeneficiaryValue"" as ""performance"", -- Rendimento
	                    ""beneficiary"".""IrrfRate"" as ""aliq"", -- Aliquota
	                    ""beneficiary"".""IrrfAmount"" as ""irrfValue"", -- Valor do IRRF
	                    ""beneficiary"".""DeductionsValue"" as ""reform"", -- Reforma(Deduções)
	                    ""contract"".""Id"" as ""contractId"", -- Id do contrato
	                    ""contract"".""CardName"" as ""contractName"", -- Nome do contrato
                        TO_VARCHAR(month(""header"".""ReferenceDate"")) || '/' || TO_VARCHAR(year(""header"".""ReferenceDate"")) as ""mesAnoRef""
                    from 
	                    ""IV_C1_DistributionCalculation"" as ""header""
	                    inner join ""IV_C1_Contract"" as ""contract"" on ""contract"".""Id"" = ""header"".""ContractId""
	                    inner join ""IV_C1_DistributionCalculationRelease"" as ""release"" on ""release"".""DistributionCalculationId"" = ""header"".""Id""
	                    inner join ""IV_C1_DistributionCalculationUnit"" as ""unit"" on ""unit"".""DistributionCalculationReleaseId"" = ""release"".""Id""
	                    inner join ""IV_C1_DistributionCalculationBeneficiary"" as ""beneficiary"" on ""unit"".""Id"" = ""beneficiary"".""DistributionCalculationUnitId""
	                    inner join ""IV_C1_UndertakingProductBeneficiary"" as ""beneficiary_details"" on ""beneficiary_details"".""UndertakingProductOwnerId"" = ""unit"".""UndertakingId""
	                    inner join ""IV_C1_DistributionReleaseType"" as ""releaseType"" on ""releaseType"".""Id"" = ""unit"".""DistributionReleaseTypeId"" 
					where 
                        ""header"".""Status"" = {RELEASED_STATUS} and  -- status liberado 
                        ""header"".""Id"" in {distributedIds} and
                        ""releaseType"".""Type"" = {BASE_IRRF_TYPE} -- tipo de lançamento Base Calculo I.R";

            return query;
        }

        /// <summary>
        /// Joins the ids with commas and wraps them in parentheses. For ids 3 and 7 it returns
        /// "(3,7)", which is inserted right after "in".
        /// </summary>
        private string GetDistributedIdsForInClause(List<int> distributedIds)
        {
            return "(" + string.Join(",", distributedIds) + ")";
        }

        /// <summary>
        /// Same select, joins and where clause as the HANA text, using unquoted names.
        /// </summary>
        private string GetSqlServerQuery(RentParameter parameters)
        {

            var distributedIds = GetDistributedIdsForInClause(parameters.DistributionIds);

            // The month/year text is built with convert(varchar, ...) and +, giving the same
            // unpadded "3/Y" form as the HANA query. The aliases match the HANA ones, so the same
            // row mapping serves both dialects.
            string query = $@" select 
	                    unit.UndertakingId as enterpriseCode, -- Código do empreendimento
	                    unit.UndertakingName as enterpriseName, -- Nome do empreendimento
	                    beneficiary.BeneficiaryCode as beneficiaryCode, -- Codigo do beneficiario
	                    beneficiary.BeneficiaryName as beneficiaryName, -- Nome do beneficiario
	                    beneficiary.NetValue as netValue, -- Valor liquido
	                    beneficiary.PropertyCode as ownerCode, -- Codigo do proprietario
                        beneficiary.PropertyName as ownerName, -- Nome do proprietario
	                    unit.UndertakingProductCode as unitCode, -- Codigo da unidade
	                    beneficiary_details.BankAccount as bankAccount, -- Conta do banco
	                    beneficiary_details.BankAbsEntry as bankId, -- Id do banco
	                    beneficiary_details.BankAccountName as bankAccountName, -- Nome da conta do banco
	                    beneficiary_details.BankBranch as bankAgency, -- Agencia do banco
	                    beneficiary_details.BankCode as bankCode, -- Codigo do banco
	                    contract.AlternateNumber as hotelId, -- Id alternativo do contrato
	                    beneficiary.ReserveFundValue as total, -- Total do fundo
	                    beneficiary.BeneficiaryValue as performance, -- Rendimento
	                    beneficiary.IrrfRate as aliq, -- Aliquota
	                    beneficiary.IrrfAmount as irrfValue, -- Valor do IRRF
	                    beneficiary.DeductionsValue as reform, -- Reforma(Deduções)
	                    contract.Id as contractId, -- Id do contrato
	                    contract.CardName as contractName, -- Nome do contrato
                        convert(varchar, month(header.ReferenceDate)) + '/' + convert(varchar, year(header.ReferenceDate)) as mesAnoRef
                    from 
	                    IV_C1_DistributionCalculation as header 
	                    inner join IV_C1_Contract as contract on contract.Id = header.ContractId
	                    inner join IV_C1_DistributionCalculationRelease as release on release.DistributionCalculationId = header.Id
	                    inner join IV_C1_DistributionCalculationUnit as unit on unit.DistributionCalculationReleaseId = release.Id
	                    inner join IV_C1_DistributionCalculationBeneficiary as beneficiary on unit.Id = beneficiary.DistributionCalculationUnitId
	                    inner join IV_C1_UndertakingProductBeneficiary as beneficiary_details on beneficiary_details.UndertakingProductOwnerId = unit.UndertakingId
	                    inner join IV_C1_DistributionReleaseType as releaseType on releaseType.Id = unit.DistributionReleaseTypeId 
                    where 
                        header.Status = {RELEASED_STATUS} and  -- status liberado 
                        header.Id in {distributedIds} and
                        releaseType.Type = {BASE_IRRF_TYPE} -- tipo de lançamento Base Calculo I.R";

            return query;
        }
    }
}
