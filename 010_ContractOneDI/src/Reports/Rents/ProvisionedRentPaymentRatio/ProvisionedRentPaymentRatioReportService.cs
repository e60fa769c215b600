/*
 * Builds the provisioned rent payment ratio report. FillReports checks the parameter, picks a SQL
 * Server or HANA query of the same shape, runs it and copies each returned row into a result
 * object. Both query builders select the same aliased columns from distribution calculation
 * headers, joined down through releases, units and beneficiaries. The rows are filtered to
 * provisioned statuses, the requested distribution ids and one release type. The two IN-clause
 * helpers write the status constant and the id list as literal text inside the SQL.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ContractOne.DI.Helpers.DataTableFunctions;
using System.Data;
using ContractOne.DI.Migration.QueriesFormat;
using Obberel.DI;
using ContractOne.DI.Reports.Interfaces;
using ContractOne.DI.Reports.Rents.ExpectedRentRatio;
using ContractOne.DI.DistributionInvestors.DistributionsCalculation;
using static Obberel.DI.Connection;

namespace ContractOne.DI.Reports.Rents.ProvisionedRentPaymentRatio
{
    /// <summary>
    /// Keeps no per-call state beyond its two constants, so the parameter passed to FillReports is
    /// the only input that varies between reports.
    /// </summary>
    public class ProvisionedRentPaymentRatioReportService : IReportService
    {
        /// <summary>
        /// Calculation statuses a header must have for its rows to appear.
        /// GetProvisionedStatusesForInClause turns them into the integer list of the Status IN
        /// clause, so adding a status here widens both dialect queries at once.
        /// </summary>
        public readonly int[] PROVISIONED_STATUSES =
         {
            (int)DistributionCalculationStatusEnum.Accounted,
            (int)DistributionCalculationStatusEnum.Distributed
        };
        /// <summary>
        /// Compared with releaseType.Type in both queries; only units whose release type carries
        /// this number are reported.
        /// </summary>
        public const int BASE_IRRF_TYPE = 6;

        /// <summary>
        /// Only a RentParameter is accepted. A null parameter also fails the is test, so it throws
        /// the same exception instead of reaching the cast below.
        /// </summary>
        public IList<TT> FillReports<TT>(IReportParameter parameter = null) where TT : IReportModel, new()
        {
            if (!(parameter is RentParameter))
                throw new Exception("Tipo de parâmetro incorreto");

            RentParameter _parameter = (RentParameter)parameter;
            // Runs before any query text is built from DistributionIds.
            _parameter.ValidateDistributionIds();

            // One DataTable holds every matching beneficiary row. An empty table leaves the loop
            // unrun and yields an empty list, not null.
            DataTable t = GetProvisionedRentPayments(_parameter);

            List<ProvisionedRentPaymentRatioResult> reportResult =
                new List<ProvisionedRentPaymentRatioResult>();

            foreach (DataRow row in t.Rows)
            {
                // Each field is read by column name through DataRowHelper. The names match the
                // aliases selected by both query builders apart from letter case, so renaming an
                // alias in either query means changing the matching name here too.
                DataRowHelper dataHandler = new DataRowHelper(row);
                ProvisionedRentPaymentRatioResult item = new ProvisionedRentPaymentRatioResult();

                item.Aliq = dataHandler.GetValue<decimal>("Aliq");
                item.BankAccount = dataHandler.GetValue<string>("BankAccount");
                item.BankAccountName = dataHandler.GetValue<string>("BankAccountName");
                item.BankAgency = dataHandler.GetValue<string>("BankAgency");
                item.BankCode = dataHandler.GetValue<string>("BankCode");
                item.BankId = dataHandler.GetValue<int>("BankId");
                item.BeneficiaryCode = dataHandler.GetValue<string>("BeneficiaryCode");
                item.BeneficiaryName = dataHandler.GetValue<string>("BeneficiaryName");
                item.ContractId = dataHandler.GetValue<int>("ContractId");
                item.ContractName = dataHandler.GetValue<string>("ContractName");
                item.EnterpriseCode = dataHandler.GetValue<int>("EnterpriseCode");
                item.EnterpriseName = dataHandler.GetValue<string>("EnterpriseName");
                item.OwnerCode = dataHandler.GetValue<string>("OwnerCode");
                item.OwnerName = dataHandler.GetValue<string>("OwnerName");
                item.Total = dataHandler.GetValue<decimal>("Total");
                item.Reform = dataHandler.GetValue<decimal>("Reform");
                item.NetValue = dataHandler.GetValue<decimal>("NetValue");
                item.Performance = dataHandler.GetValue<decimal>("Performance");
                item.HotelId = dataHandler.GetValue<string>("HotelId");
                item.UnitCode = dataHandler.GetValue<string>("UnitCode");
                item.MesAnoRef = dataHandler.GetValue<string>("MesAnoRef");
                item.IrrfValue = dataHandler.GetValue<decimal>("IrrfValue");

                reportResult.Add(item);
            }

            // The list is typed as ProvisionedRentPaymentRatioResult and IList<T> is invariant, so
            // this as cast gives a list only when TT is exactly that type. For any other TT the
            // method returns null rather than throwing.
            return reportResult as IList<TT>;
        }

        private DataTable GetProvisionedRentPayments(RentParameter parameters)
        {
            // SqlFormat.IsHana() decides the dialect. Both builders return the same columns, so
            // the mapping in FillReports does not depend on which one ran. The text goes to
            // Instance.SqlServerQuery in either case, with null as its second argument.
            string queryString = SqlFormat.IsHana() ? GetHanaQuery(parameters) : GetSqlServerQuery(parameters);

            return Instance.SqlServerQuery(queryString, null);
        }

        private string GetSqlServerQuery(RentParameter parameters)
        {
            // The ids become literal text in the IN clause. An empty list renders as ().
            string distributionIdsFilter = GetDistributedIdsForInClause(parameters.DistributionIds);

            // Because every join is an inner join, a beneficiary appears only when its contract,
            // release type, bank details row for the unit's undertaking and OPCH document all
            // exist. A missing link drops the row, and several matching bank details rows repeat
            // it. mesAnoRef is the month, a slash and the year with no zero padding, so month 3
            // comes out as 3/ followed by the year.
            string queryString =
                $@" select 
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
                        inner join OPCH as notaEntrada on notaEntrada.DocEntry = beneficiary.DocEntry
                    where 
                        header.Status in {GetProvisionedStatusesForInClause()} and  -- status contabilizado/distribuido 
                        header.Id in {distributionIdsFilter} and
                        releaseType.Type = {BASE_IRRF_TYPE} -- tipo de lançamento Base Calculo I.R";

            return queryString;
        }

        /// <summary>
        /// Same selection, joins and filters as GetSqlServerQuery, written in HANA syntax.
        /// Identifiers are double quoted, with the quotes doubled inside the verbatim string, and
        /// TO_VARCHAR with || builds mesAnoRef. Any change to one query needs the matching change
        /// in the other, or FillReports will read different columns depending on the database.
        /// </summary>
        private string GetHanaQuery(RentParameter parameters)
        {
            string distributionIdsFilter = GetDistributedIdsForInClause(parameters.DistributionIds);

            string queryString =
               $@"select 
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
					    inner join ""OPCH"" as ""notaEntrada"" on ""notaEntrada"".""DocEntry"" = ""beneficiary"".""DocEntry""
                    where 
                        ""header"".""Status"" in {GetProvisionedStatusesForInClause()} and  -- status contabilizado/distribuido
                        ""header"".""Id"" in {distributionIdsFilter} and
                        ""releaseType"".""Type"" = {BASE_IRRF_TYPE} -- tipo de lançamento Base Calculo I.R";

            return queryString;
        }

        /// <summary>
        /// Renders PROVISIONED_STATUSES as a parenthesised, comma-separated list of their integer
        /// values, in array order, with no spaces.
        /// </summary>
        private string GetProvisionedStatusesForInClause()
        {
            return $"({string.Join(",", PROVISIONED_STATUSES)})";
        }

        /// <summary>
        /// Same format for the requested distribution ids: ids 12 and 15 give (12,15), and a single
        /// id 7 gives (7).
        /// </summary>
        private string GetDistributedIdsForInClause(List<int> distributionIds)
        {
            return $"({String.Join(",", distributionIds)})";
        }
    }

    /// <summary>
    /// Adds no members of its own; it reuses every property of ExpectedRentRatioResult.
    /// Implementing IReportModel lets it satisfy the TT constraint of FillReports, and FillReports
    /// builds and casts its list as this type.
    /// </summary>
    public class ProvisionedRentPaymentRatioResult : ExpectedRentRatioResult, IReportModel
    {
    }


}
