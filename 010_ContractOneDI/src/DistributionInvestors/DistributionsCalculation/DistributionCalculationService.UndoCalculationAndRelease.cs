/*
 * Undoes and releases distribution calculations, with the lookup queries those steps use. Undo
 * keeps only Calculated or CalculatedIrrf calculations, reloads each one's release rows and hands
 * them to UpdateDistributionCalculationReleases. Release refuses the whole selection if any item
 * is still Calculated or Open. It then loads contracts, contract lines, release types and
 * classifications once and passes them to ProcessDistributionCalculation for each CalculatedIrrf
 * item. Most helpers build a TableQuery with a ContainsIn filter, and two of them split long id
 * lists into batches of 300. The international-person IRRF step applies a flat 15% rate and stores
 * a base record whose id is returned through a ref parameter.
 */
using ContractOne.Common.Localizations;
using ContractOne.Domain.Settings.CompanySources;
using ContractOne.Domain.ServiceLayer.ValueObjects;
using ContractOne.DI.Contracts;
using ContractOne.DI.DistributionInvestors.ReleaseTypes;
using ContractOne.DI.DistributionInvestors.TaxCodeDeterminations;
using ContractOne.DI.DistributionInvestors.UndertakingsPeriodAndOwner;
using ContractOne.DI.Security;
using ContractOne.DI.Settings;
using ContractOne.DI.Settings.ClassificationsProductTypes;
using ContractOne.DI.Undertakings.Products.UndertakingProducts;
using Obberel.DI;
using Obberel.Framework;
using System;
using System.Collections.Generic;
using System.Linq;
using CompanySource = ContractOne.DI.Settings.CompanySource;
#nullable enable
namespace ContractOne.DI.DistributionInvestors.DistributionsCalculation;

public partial class DistributionCalculationService : IDistributionCalculationService
{
    /// <summary>
    /// Returns the IRRF base for one group and writes the rate, tax and new base-record id back
    /// through the ref parameters. When the base is zero or negative, no record is created and the
    /// three ref values keep whatever the caller passed in.
    /// </summary>
    private decimal CalculateIrrfForInternetionalPerson(
      IGrouping<object, DistributionCalculationBaseValueOfIrrf> groupBaseCalculate,
      List<DistributionCalculationBaseValueOfIrrf> basesValuesOfGroup,
      DistributionCalculationBaseValueOfIrrf firstBaseValue,
      ref decimal irrfValue,
      ref decimal taxRate,
      ref int distributionCalculationIrrfBaseId)
    {
        // Only entries with a positive BeneficiaryValue count, and for those the accruals are
        // added. For example, entries {1000 + 20.50} and {-50 + 5} give a base of 1020.50.
        // IncomeValue and ReserveFundValue below instead sum every entry of the group.
        decimal irrfBaseValue = basesValuesOfGroup.Where(x => x.BeneficiaryValue > 0M).Sum(b => b.BeneficiaryValue + b.AccrualsValues);
        if (irrfBaseValue > 0M)
        {
            taxRate = 15.00M;
            // Decimal.Round with two digits uses banker's rounding, so 1020.50 × 15 / 100 =
            // 153.075 becomes 153.08, while 0.125 would become 0.12.
            irrfValue = Decimal.Round(irrfBaseValue * 15.00M / 100.00M, 2);
            DistributionCalculationIrrfBase irrfBase = Factory.DBContractOne.CreateObject<DistributionCalculationIrrfBase>();
            // Shorter roots are left-padded with zeros to ten characters, so "12345678" becomes
            // "0012345678", and longer values are cut to their first ten characters. A null
            // RootCnpj throws here.
            irrfBase.CnpjRoot = firstBaseValue.RootCnpj.PadLeft(10, '0').Substring(0, 10);
            irrfBase.ReferenceDate = firstBaseValue.ReferenceDate;
            irrfBase.IrrfRate = taxRate;
            irrfBase.IncomeValue = basesValuesOfGroup.Sum(b => b.BeneficiaryValue);
            irrfBase.ReserveFundValue = basesValuesOfGroup.Sum(b => b.ReserveFundValue);
            irrfBase.IrrfBaseValue = irrfBaseValue;
            irrfBase.IrrfDeductions = 0M;
            irrfBase.IrrfAmount = irrfValue;
            // Net equals the gross amount because deductions and exempt amount are both fixed at
            // zero for this case.
            irrfBase.IrrfNetValue = irrfValue;
            irrfBase.IrrfExemptAmount = 0M;
            irrfBase.UserChange = Connection.Instance.ConnectionParameter.UserName;
            irrfBase.DateChange = DateTime.Now;
            irrfBase.Add();
            // The id is read only after Add, so the caller gets the id the stored record holds.
            distributionCalculationIrrfBaseId = irrfBase.Id;
        }
        return irrfBaseValue;
    }

    /// <summary>
    /// An empty selection throws, and a selection with nothing eligible returns a localized
    /// message. Otherwise the method returns an empty string, which callers can treat as success.
    /// The progress callback receives (total, current, message), and its total counts only the
    /// eligible calculations.
    /// </summary>
    public string UndoPerformCalculateOfDistributionCalculations(
      List<DistributionCalculation> distributionCalculations,
      Action<int, int, string>? barraProgresso = null)
    {
        if (!distributionCalculations.Any<DistributionCalculation>())
            throw new Exception(LanguageExtension.i18n("Selecione as apurações para desfazer o cálculo!"));
        // Calculations in any other status are skipped without notice.
        List<DistributionCalculationStatusEnum> statusByUndoCalculate = new List<DistributionCalculationStatusEnum>()
    {
      DistributionCalculationStatusEnum.Calculated,
      DistributionCalculationStatusEnum.CalculatedIrrf
    };
        List<DistributionCalculation> forUndoCalculeteOrIsOpen = distributionCalculations.Where(x => statusByUndoCalculate.Contains(x.StatusEnum)).ToList();
        if (!forUndoCalculeteOrIsOpen.Any<DistributionCalculation>())
            return LanguageExtension.i18n("Nenhuma apuração selecionada disponível para desfazer o cálculo!");
        int total = forUndoCalculeteOrIsOpen.Count;
        int progresso = 0;
        // Processing stops at the first failure, and calculations handled before it are not rolled
        // back here.
        forUndoCalculeteOrIsOpen.ForEach(dist =>
        {
            ++progresso;
            barraProgresso?.Invoke(total, progresso, LanguageExtension.i18n("Aguarde... Desfazendo os cálculos para a apuração [{0}] do contrato [{1} - {2}] na referência [{3}].", dist.Id, dist.ContractId, dist.CardName, $"{dist.ReferenceDate:dd/MM/yyyy}"));
            try
            {
                // The releases are reloaded from storage first, because the update works on the
                // dist.DistributionCalculationsRelease collection filled by this call.
                dist.FillDistributionCalculationsRelease();
                this.UpdateDistributionCalculationReleases(dist.DistributionCalculationsRelease);
            }
            catch (Exception ex)
            {
                // Only the message is carried over, so the original exception type and stack trace
                // are lost to callers.
                throw new Exception(ex.Message);
            }
        });
        return string.Empty;
    }

    /// <summary>
    /// Deletes IRRF base records by id in batches of 300 ids per query. For example, 650 ids give
    /// batches of 300, 300 and 50. An empty list returns before any object is created.
    /// </summary>
    private void RemoveDistributionCalculationIrrfBaseIfNeed(
      List<int> calculationIrrfBaseIds)
    {
        if (!calculationIrrfBaseIds.Any<int>())
            return;
        DistributionCalculationIrrfBase irrfBase = Factory.DBContractOne.CreateObject<DistributionCalculationIrrfBase>();
        TableQuery tableQuery = new TableQuery(irrfBase, true, "TQ");
        int batchSize = 300;
        int index = 0;
        while (index < calculationIrrfBaseIds.Count)
        {
            IEnumerable<int> idsBatch = calculationIrrfBaseIds.Skip<int>(index).Take<int>(batchSize);
            // The filter is cleared on each pass so the previous batch's id condition does not
            // pile up on the reused query.
            tableQuery.Where.Clear();
            tableQuery.Where.Add(new QueryParam(irrfBase.Collumns[DistributionCalculationIrrfBase.FieldsName.Id], eCondition.ContainsIn, idsBatch));
            List<DistributionCalculationIrrfBase> irrfBases = irrfBase.FillCollection<DistributionCalculationIrrfBase>(tableQuery);
            // The rows are only marked Deleted here, and SaveLines applies that state to the
            // batch.
            irrfBases.ForEach(f => f.StateRecord = eState.Deleted);
            irrfBase.SaveLines<DistributionCalculationIrrfBase>(irrfBases);
            // The offset advances by the real batch size, so the last, shorter batch ends the
            // loop.
            index += idsBatch.Count();
        }
    }

    /// <summary>
    /// Builds on the shared classification query and narrows it to the given ids in a single query,
    /// without batching.
    /// </summary>
    private List<ContractOne.DI.Contracts.Classification> GetClassifications(
      List<int> classficationsIds)
    {
        TableQuery classificationQueryByDistributionCalculation = this.GetClassificationQueryByDistributionCalculation();
        classificationQueryByDistributionCalculation.Where.Add(new QueryParam(classificationQueryByDistributionCalculation.Fields[ContractOne.DI.Contracts.Classification.FieldsName.Id], eCondition.ContainsIn, classficationsIds));
        return Factory.DBContractOne.CreateObject<ContractOne.DI.Contracts.Classification>().FillCollection<ContractOne.DI.Contracts.Classification>(classificationQueryByDistributionCalculation);
    }

    /// <summary>
    /// Loads company sources by id in a single query, without batching.
    /// </summary>
    private List<CompanySource> GetCompanySourceList(List<int> companyIds)
    {
        CompanySource companySource = Factory.DBContractOne.CreateObject<CompanySource>();
        TableQuery tableQuery = new TableQuery(companySource, false);
        tableQuery.Where.Add(new QueryParam(companySource.Collumns[CompanySource.FieldsName.Id], eCondition.ContainsIn, companyIds));
        return companySource.FillCollection<CompanySource>(tableQuery);
    }

    /// <summary>
    /// Builds one credential DTO per company found, with the stored password decrypted before
    /// validation. An exception from decryption or Validate leaves the method, so no partial list
    /// is returned. Ids with no matching company produce no entry.
    /// </summary>
    private List<CompanySourceCredentialDto> GetServiceLayerUserCredentials(
      List<int> companyIds)
    {
        List<CompanySource> companySourceList = this.GetCompanySourceList(companyIds);
        List<CompanySourceCredentialDto> serviceLayerUserCredentials = new List<CompanySourceCredentialDto>();
        foreach (CompanySource companySource in companySourceList)
        {
            CompanySourceCredentialDto sourceCredentialDto = new CompanySourceCredentialDto();
            sourceCredentialDto.Id = companySource.Id;
            sourceCredentialDto.CompanyName = companySource.CompanyName;
            sourceCredentialDto.BusinessPlaceId = companySource.BusinessPlaceId;
            ServiceLayerUserCredentials layerUserCredentials = new ServiceLayerUserCredentials(companySource.UserName, CryptoHelper.DecryptString(companySource.Password));
            layerUserCredentials.Validate();
            sourceCredentialDto.ServiceLayerUserCredentials = layerUserCredentials;
            serviceLayerUserCredentials.Add(sourceCredentialDto);
        }
        return serviceLayerUserCredentials;
    }

    private List<TaxCodeDetermination> GetTaxCodeDeterminations(
      List<ContractOne.DI.Contracts.Classification> classifications,
      DateTime referenceDate)
    {
        // Grouping by DistributionTaxWtCode keeps each tax code once, so several classifications
        // sharing a code cause only one lookup for it.
        return this._taxCodeDeterminationService.GetBy((from c in classifications
                                                        group c by c.DistributionTaxWtCode into x
                                                        select x.Key).ToList<string>(), referenceDate);
    }

    /// <summary>
    /// Returns the beneficiaries whose owner id appears among the OwnerId values of the given
    /// period-and-owner entries.
    /// </summary>
    private List<UndertakingProductBeneficiary> GetUndertakingProductsBeneficiary(
    List<UndertakingPeriodAndOwner> undertakingPeriodAndOwners)
    {
        var upb = Factory.DBContractOne.CreateObject<UndertakingProductBeneficiary>();
        var tq = new TableQuery(upb, true, "BN");

        tq.Where.Add(new QueryParam(upb.Collumns[UndertakingProductBeneficiary.FieldsName.UndertakingProductOwnerId], eCondition.ContainsIn, undertakingPeriodAndOwners.Select(x => x.OwnerId).ToList()));

        return upb.FillCollection<UndertakingProductBeneficiary>(tq);
    }

    private List<UndertakingPeriodAndOwner> GetUndertakingProductsOwners(
      List<UndertakingProduct> undertakingProducts,
      DateTime referenceDate)
    {
        // A new service instance is created on each call, and the lookup is delegated to it
        // unchanged.
        IUndertakingPeriodAndOwnerService andOwnerService = new UndertakingPeriodAndOwnerService();
        return andOwnerService.GetBy(undertakingProducts, referenceDate);
    }

    /// <summary>
    /// Selects products of the given undertakings that are postable and in Available status.
    /// </summary>
    private List<UndertakingProduct> GetUndertakingProductByDistribution(
      List<DistributionCalculationUndertaking> distributionCalculationUndertakings,
      List<ClassificationProductType> classificationProductTypes)
    {
        List<int> productTypeIds = classificationProductTypes.Select(x => x.ProductTypeId).ToList();
        List<int> undertakingIds = distributionCalculationUndertakings.Select(udt => udt.UndertakingId).ToList();
        UndertakingProduct undertakingProduct = Factory.DBContractOne.CreateObject<UndertakingProduct>();
        TableQuery tableQuery = new TableQuery(undertakingProduct, true, "UP");
        tableQuery.Where.Add(new QueryParam(undertakingProduct.Collumns[UndertakingProduct.FieldsName.UndertakingId], eCondition.ContainsIn, undertakingIds));
        tableQuery.Where.Add(new QueryParam(undertakingProduct.Collumns[UndertakingProduct.FieldsName.Postable], 1));
        tableQuery.Where.Add(new QueryParam(undertakingProduct.Collumns[UndertakingProduct.FieldsName.Status], eCondition.Equal, UndertakingProductStatusEnum.Available.To<int>()));
        // An empty product-type list adds no type filter, so every product type matches rather
        // than none.
        if (productTypeIds.Any<int>())
            tableQuery.Where.Add(new QueryParam(undertakingProduct.Collumns[UndertakingProduct.FieldsName.ProductUnitTypeId], eCondition.ContainsIn, productTypeIds));
        return undertakingProduct.FillCollection<UndertakingProduct>(tableQuery);
    }

    /// <summary>
    /// Loads the units belonging to one calculation release.
    /// </summary>
    public List<DistributionCalculationUnit> GetDistributionCalculationUnitBy(
      int distributionCalculationReleaseId)
    {
        DistributionCalculationUnit calculationUnit = Factory.DBContractOne.CreateObject<DistributionCalculationUnit>();
        TableQuery tableQuery = new TableQuery(calculationUnit, true, "DU");
        tableQuery.Where.Add(new QueryParam(calculationUnit.Collumns[DistributionCalculationUnit.FieldsName.DistributionCalculationReleaseId], distributionCalculationReleaseId));
        return calculationUnit.FillCollection<DistributionCalculationUnit>(tableQuery);
    }

    /// <summary>
    /// Loads the beneficiaries of one calculation unit.
    /// </summary>
    public List<DistributionCalculationBeneficiary> GetDistributionCalculationBeneficiaryBy(
      int distributionCalculationUnitId)
    {
        DistributionCalculationBeneficiary calculationBeneficiary = Factory.DBContractOne.CreateObject<DistributionCalculationBeneficiary>();
        TableQuery tableQuery = new TableQuery(calculationBeneficiary, true, "CB");
        tableQuery.Where.Add(new QueryParam(calculationBeneficiary.Collumns[DistributionCalculationBeneficiary.FieldsName.DistributionCalculationUnitId], distributionCalculationUnitId));
        return calculationBeneficiary.FillCollection<DistributionCalculationBeneficiary>(tableQuery);
    }

    /// <summary>
    /// Matches beneficiaries through their IrrfOrigin column, which is compared with the given IRRF
    /// base id.
    /// </summary>
    public List<DistributionCalculationBeneficiary> GetDistributionCalculationBeneficiaryByBaseIrrf(
      int calculationIrrfBaseId)
    {
        DistributionCalculationBeneficiary calculationBeneficiary = Factory.DBContractOne.CreateObject<DistributionCalculationBeneficiary>();
        TableQuery tableQuery = new TableQuery(calculationBeneficiary, true, "CB");
        tableQuery.Where.Add(new QueryParam(calculationBeneficiary.Collumns[DistributionCalculationBeneficiary.FieldsName.IrrfOrigin], calculationIrrfBaseId));
        return calculationBeneficiary.FillCollection<DistributionCalculationBeneficiary>(tableQuery);
    }

    /// <summary>
    /// Fetches beneficiaries by id, 300 ids per query, and concatenates the results in batch order.
    /// An empty list runs no query and returns an empty list.
    /// </summary>
    private List<DistributionCalculationBeneficiary> GetDistributionCalculationBeneficiaryBy(
      List<int> distributionCalculationBeneficiaryIds)
    {
        DistributionCalculationBeneficiary calculationBeneficiary = Factory.DBContractOne.CreateObject<DistributionCalculationBeneficiary>();
        TableQuery tableQuery = new TableQuery(calculationBeneficiary, true, "CB");
        int index = 0;
        int batchSize = 300;
        List<DistributionCalculationBeneficiary> beneficiaryBy = new List<DistributionCalculationBeneficiary>();
        while (index < distributionCalculationBeneficiaryIds.Count)
        {
            IEnumerable<int> idsBatch = distributionCalculationBeneficiaryIds.Skip<int>(index).Take<int>(batchSize);
            // The filter is reset each pass because the same query object is reused for every
            // batch.
            tableQuery.Where.Clear();
            tableQuery.Where.Add(new QueryParam(calculationBeneficiary.Collumns[DistributionCalculationBeneficiary.FieldsName.Id], eCondition.ContainsIn, idsBatch));
            List<DistributionCalculationBeneficiary> beneficiaries = calculationBeneficiary.FillCollection<DistributionCalculationBeneficiary>(tableQuery);
            beneficiaryBy.AddRange(beneficiaries);
            index += idsBatch.Count();
        }
        return beneficiaryBy;
    }

    /// <summary>
    /// Only CalculatedIrrf calculations are released. If any selected item is Calculated or Open,
    /// the method throws before anything is processed. Items in any other status are skipped
    /// without notice. It returns an empty string when the loop finishes.
    /// </summary>
    public string ReleaseDistributionCalculations(
      List<DistributionCalculation> distributionCalculations,
      IDistributionCalculationParam calculationParam, Action<int, int, string>? barraProgresso = null)
    {
        if (!distributionCalculations.Any<DistributionCalculation>())
            throw new Exception("Selecione as apurações para liberar as apurações de distribuição!");
        List<DistributionCalculationStatusEnum> statusByRelease = new List<DistributionCalculationStatusEnum>()
    {
      DistributionCalculationStatusEnum.CalculatedIrrf
    };
        List<DistributionCalculationStatusEnum> statusNotRelease = new List<DistributionCalculationStatusEnum>()
    {
      DistributionCalculationStatusEnum.Calculated,
      DistributionCalculationStatusEnum.Open
    };
        List<DistributionCalculation> calculationsForRelease = distributionCalculations.Where(x => statusByRelease.Contains(x.StatusEnum)).ToList();
        List<DistributionCalculation> notReleaseCalculations = distributionCalculations.Where(x => statusNotRelease.Contains(x.StatusEnum)).ToList();
        if (notReleaseCalculations.Any<DistributionCalculation>())
        {
            // Statuses are grouped so each description appears once. For example, two Open items
            // and one Calculated item give two descriptions, while all three ids are listed in the
            // message.
            string statusDescriptions = string.Join(",", notReleaseCalculations.GroupBy(x => x.StatusEnum).Select(x => ContractOne.Common.Extentions.ConvertExtentions.GetEnumDescription<DistributionCalculationStatusEnum>(x.Key)));
            string message = LanguageExtension.i18n("Liberação não realizada! As apurações Nº [{0}] possuem o status [{1}], que não permite a liberação.", string.Join<int>(",", notReleaseCalculations.Select(x => x.Id)), statusDescriptions);
            throw new Exception(message);
        }
        // Contracts, lines, release types and classifications are loaded once for the whole
        // selection and shared by every iteration, instead of being queried per calculation.
        List<int> contractIds = calculationsForRelease.Select(x => x.ContractId).ToList();
        List<int> contractLineIds = calculationsForRelease.Select(x => x.ContractLineId).ToList();
        List<Contract> contracts = this.GetContractByIds(contractIds);
        List<ContractLine> contractLines = this.GetContractLinesByIds(contractLineIds);
        List<ContractOne.DI.DistributionInvestors.ReleaseTypes.DistributionReleaseType> distributionReleaseTypes = Factory.DBContractOne.GetAll<ContractOne.DI.DistributionInvestors.ReleaseTypes.DistributionReleaseType>();
        List<ContractOne.DI.Contracts.Classification> classifications = this.GetClassifications(calculationsForRelease.GroupBy(b => b.ClassificationId).Select(x => x.Key).ToList());
        // This is null when no release type has the DistributionBaseShared type, and it is passed
        // on to ProcessDistributionCalculation as is.
        ContractOne.DI.DistributionInvestors.ReleaseTypes.DistributionReleaseType releaseTypeBaseShared = distributionReleaseTypes.FirstOrDefault(x => x.TypeEnum == ReleaseTypeEnum.DistributionBaseShared);
        int total = calculationsForRelease.Count;
        int progresso = 0;

        foreach (var dist in calculationsForRelease)
        {
            // Atualiza a barra de progresso
            progresso++;
            barraProgresso?.Invoke(total, progresso,
                LanguageExtension.i18n("Aguarde...Realizando a liberação da apuração [{0}] do contrato [{1} - {2}] na referencia [{3}]", dist.Id, dist.ContractId, dist.CardName, $"{dist.ReferenceDate:dd/MM/yyyy}"));

            try
            {
                // Executa o processamento do cálculo
                this.ProcessDistributionCalculation(dist, distributionReleaseTypes, classifications,
                    releaseTypeBaseShared, contractLines, contracts, calculationParam, barraProgresso);
            }
            catch (Exception e)
            {
                // The contract number is prefixed so the failing calculation can be identified.
                // The first failure ends the loop, and earlier releases are not undone here.
                throw new Exception($"{dist.ContractNumber} - {e.Message}");
            }
        }

        return string.Empty;
    }

    /// <summary>
    /// Returns a two-item list for one calculation. Item 0 is the ReleaseTypeOrder of its
    /// base-shared release, and item 1 is the ReleaseTypeOrder of its after-deduction release.
    /// Either item is 0 when the release type or the calculation's release row for it is not found.
    /// Each call runs two separate queries.
    /// </summary>
    private static List<int> GetBaseReleaseTypeOrders(
      List<ContractOne.DI.DistributionInvestors.ReleaseTypes.DistributionReleaseType> distributionReleaseTypes,
      DistributionCalculation dist)
    {
        ContractOne.DI.DistributionInvestors.ReleaseTypes.DistributionReleaseType releaseTypeBaseShared = distributionReleaseTypes.FirstOrDefault(x => x.TypeEnum == ReleaseTypeEnum.DistributionBaseShared);
        ContractOne.DI.DistributionInvestors.ReleaseTypes.DistributionReleaseType releaseTypeAfterDeduction = distributionReleaseTypes.FirstOrDefault(x => x.TypeEnum == ReleaseTypeEnum.BaseAfterDeductionReserveFund);
        DistributionCalculationRelease? releaseBaseShared = Factory.DBContractOne.GetAll<DistributionCalculationRelease>(
            new KeyValuePair<string, object>(DistributionCalculationRelease.FieldsName.DistributionReleaseTypeId, releaseTypeBaseShared?.Id!),
            new KeyValuePair<string, object>(DistributionCalculationRelease.FieldsName.DistributionCalculationId, dist.Id)).FirstOrDefault();
        DistributionCalculationRelease? releaseAfterDeduction = Factory.DBContractOne.GetAll<DistributionCalculationRelease>(
            new KeyValuePair<string, object>(DistributionCalculationRelease.FieldsName.DistributionReleaseTypeId, releaseTypeAfterDeduction?.Id!),
            new KeyValuePair<string, object>(DistributionCalculationRelease.FieldsName.DistributionCalculationId, dist.Id)).FirstOrDefault();
        return new List<int>()
        {
            releaseBaseShared?.ReleaseTypeOrder ?? 0,
            releaseAfterDeduction?.ReleaseTypeOrder ?? 0
        };
    }
}
