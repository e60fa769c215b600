/*
 * Declares the distribution calculation service. Its batch operations take a list of
 * DistributionCalculation and an optional progress callback, and return a string; distribution
 * alone returns it as Task<string>. Four steps come in do and undo pairs: calculate, release,
 * distribute and account. IRRF calculation, cancel and remove stand alone. TableQuery builders
 * list the classifications and contracts open to calculation, and CreateDistributionCalculations
 * builds calculations from an IDistributionCalculationParam.
 */
using ContractOne.DI.Contracts;
using ContractOne.DI.DistributionInvestors.ReleaseTypes;
using ContractOne.DI.EndpointAccounting;
using ContractOne.DI.Factory;
using ContractOne.DI.Helpers;
using ContractOne.DI.Helpers.DataTableFunctions;
using ContractOne.DI.Historics;
using ContractOne.DI.Sbo;
using ContractOne.DI.Settings;
using ContractOne.DI.Undertakings;
using ContractOne.DI.Undertakings.Services;
using Obberel.DI;
using Obberel.Framework;
using SAPbobsCOM;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace ContractOne.DI.DistributionInvestors.DistributionsCalculation
{
    public interface IDistributionCalculationService
    {
        /// <summary>
        /// Returns a TableQuery rather than rows, and takes no parameters to narrow it.
        /// </summary>
        TableQuery GetClassificationQueryByDistributionCalculation();

        /// <summary>
        /// Buscar os contratos que estão disponíveis para o cálculo de rateio.
        /// </summary>
        TableQuery GetContractQueryByDistributionCalculation(DateTime? referenceDate = null, int classificationId = 0, int contractId = 0, bool statusActive = true);
        /// <summary>
        /// barraProgresso, shared by the batch methods below, is an Action&lt;int, int, string&gt;
        /// that defaults to null when omitted.
        /// </summary>
        void CreateDistributionCalculations(IDistributionCalculationParam parameters, Action<int, int, string> barraProgresso = null);
        List<DistributionCalculation> GetDistributionCalculationsBy(IDistributionCalculationFilters filters);
        /// <summary>
        /// Looks beneficiaries up by an IRRF base id, unlike
        /// GetDistributionCalculationBeneficiaryBy, which takes a unit id.
        /// </summary>
        List<DistributionCalculationBeneficiary> GetDistributionCalculationBeneficiaryByBaseIrrf(int calculationIrrfBaseId);

        string RemoveDistributionCalculations(List<DistributionCalculation> distributionCalculations, Action<int, int, string> barraProgresso = null);

        string CancelDistributionCalculations(List<DistributionCalculation> distributionCalculations, Action<int, int, string> barraProgresso = null);

        /// <summary>
        /// Works on releases rather than calculations and returns nothing.
        /// </summary>
        void UpdateDistributionCalculationReleases(List<DistributionCalculationRelease> calculationReleases);

        /// <summary>
        /// Shares its name with the filter query but takes one id and returns a single calculation;
        /// overload resolution picks by argument type.
        /// </summary>
        DistributionCalculation GetDistributionCalculationsBy(int distributionCalculationId);

        /// <summary>
        /// A release id yields its units, and a unit id yields its beneficiaries, so drilling down
        /// from a calculation goes release, then unit, then beneficiary.
        /// </summary>
        List<DistributionCalculationUnit> GetDistributionCalculationUnitBy(int distributionCalculationReleaseId);

        List<DistributionCalculationBeneficiary> GetDistributionCalculationBeneficiaryBy(int distributionCalculationUnitId);

        string CalculateDistributionCalculations(List<DistributionCalculation> distributionCalculations, Action<int, int, string> barraProgresso = null);
        /// <summary>
        /// The only batch step that also takes IDistributionCalculationFilters.
        /// </summary>
        string CalculateIrrfOfDistributionCalculations(List<DistributionCalculation> distributionCalculations, IDistributionCalculationFilters filtros, Action<int, int, string> barraProgresso = null);

        string UndoPerformCalculateOfDistributionCalculations(List<DistributionCalculation> distributionCalculations, Action<int, int, string> barraProgresso = null);

        /// <summary>
        /// Also takes the IDistributionCalculationParam, whose provision dates and NotCreateOrder
        /// flag are then available to it.
        /// </summary>
        string ReleaseDistributionCalculations(List<DistributionCalculation> distributionCalculations, IDistributionCalculationParam calculationParam, Action<int, int, string> barraProgresso = null);

        /// <summary>
        /// cancelOnDocDate defaults to false; the undo of distribution takes the same flag.
        /// </summary>
        string UndoReleaseDistributionCalculations(List<DistributionCalculation> distributionCalculations, Action<int, int, string> barraProgresso = null, Boolean cancelOnDocDate = false);

        /// <summary>
        /// Returns Task&lt;string&gt;, so callers must await it or wait on it to get the message.
        /// </summary>
        Task<string> PerformDistributionOfDistributionCalculations(List<DistributionCalculation> distributionCalculates, IDistributionCalculationParam calculationParam, Action<int, int, string> barraProgresso = null);

        string UndoPerformDistributionOfDistributionCalculations(List<DistributionCalculation> distributionCalculates, Action<int, int, string> barraProgresso = null, Boolean cancelOnDocDate = false);

        /// <summary>
        /// Takes one calculation, not a list, and returns accounting entries as Item1 and prejudice
        /// records as Item2 of a Tuple.
        /// </summary>
        Tuple<List<IDistributionAccounting>, List<DistributionCalculationPrejudice>> PreviewDistributionAccounting(DistributionCalculation distributionCalculation, IDistributionCalculationParam calculationParam);

        /// <summary>
        /// Takes the calculation param like release and distribution, while its undo takes none.
        /// </summary>
        string PerforAccountingOfDistributionCalculations(List<DistributionCalculation> distributionCalculations, IDistributionCalculationParam calculationParam, Action<int, int, string> barraProgresso = null);

        string UndoPerformAccountingOfDistributionCalculations(List<DistributionCalculation> distributionCalculations, Action<int, int, string> barraProgresso = null);
    }
}
