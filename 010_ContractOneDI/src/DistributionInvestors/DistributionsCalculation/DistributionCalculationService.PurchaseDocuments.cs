/*
 * Validates the release types used by a distribution's deductions and builds the header and lines
 * of a purchase order or purchase invoice for one beneficiary.
 * CreatePurchaseOrderOrPurchaseInvoices resolves the contract's company and checks its branch
 * setup. It then derives the due date, picks the branch and its purchase tax model, and copies the
 * optional contract data. It finally hands the same document to
 * CreatePurchaseOrderOrPurchaseInvoiceLines, which appends the lines built by CreateDocumentLines.
 * The two validators throw one localized exception that lists every offending type as "Id - Name".
 * GetDistributionReleaseTypeRent reads stored calculation releases to find the rent type tied to
 * the distribution.
 */
using B1SLayer;
using ContractOne.Common.Extentions;
using ContractOne.Common.Localizations;
using ContractOne.DI.Contracts;
using ContractOne.DI.DistributionInvestors.DocumentsInvoices;
using ContractOne.DI.DistributionInvestors.ReleaseTypes;
using ContractOne.DI.Factory;
using ContractOne.DI.Settings;
using ContractOne.DI.Settings.Services;
using ContractOne.DI.Settings.TaxModelUsers;
using Obberel.DI;
using Obberel.Framework;
using SAPbobsCOM;
using System;
using System.Collections.Generic;
using System.Linq;

namespace ContractOne.DI.DistributionInvestors.DistributionsCalculation
{
  public partial class DistributionCalculationService : IDistributionCalculationService
  {
    private void ValidateReleaseTypesOfItem(List<DistributionCalculationBeneficiary> distributionsBeneficiaryDeductions,
                                           List<DistributionReleaseType> distributionReleaseTypes)
    {
      // Reduces the deductions to the distinct release type ids they reference, so each type is
      // checked once.
      var deductionsReleaseTypeIds = distributionsBeneficiaryDeductions.GroupBy(x => x.DistributionReleaseTypeId).Select(x => x.Key).ToList();

      // Only Add-method types in use are checked; a type fails when it has no item code or when
      // its usage code is zero.
      var distributionReleaseTypesWithoutItemCode = distributionReleaseTypes.Where(x =>
        deductionsReleaseTypeIds.Contains(x.Id)
        && x.CalcMethodEnum == ReleaseCalcMethodEnum.Add
        && (string.IsNullOrEmpty(x.ItemCode) || x.UsageCode == decimal.Zero)
      ).ToList();

      if (!distributionReleaseTypesWithoutItemCode.Any()) return;

      var deductionsTypesList = string.Join(",", distributionReleaseTypesWithoutItemCode.Select(x => $"{x.Id} - {x.Name}"));

      // All failing types are reported together in one exception; the joined list is passed as the
      // argument for the {0} placeholder.
      throw new Exception("Os tipos de lançamento [{0}] não possuem itens ou utilizações disponíveis para a geração do pedido/documento.".i18n(deductionsTypesList));
    }

    private static DistributionReleaseType GetDistributionReleaseTypeRent(List<DistributionReleaseType> distributionReleaseTypes, DistributionCalculation dist)
    {
      // The profit or loss release type anchors the lookup; when none exists, its id passed to the
      // query below is null.
      DistributionReleaseType? distributionReleaseTypeRend = distributionReleaseTypes.FirstOrDefault(x => x.TypeEnum == ReleaseTypeEnum.AccountingProfitOrLoss);
      DistributionCalculationRelease releaseDistributionRent = DBContractOne.GetAll<DistributionCalculationRelease>([
        new KeyValuePair<string, object>(DistributionCalculationRelease.FieldsName.DistributionReleaseTypeId, distributionReleaseTypeRend?.Id),
          new KeyValuePair<string, object>(DistributionCalculationRelease.FieldsName.DistributionCalculationId, dist.Id)]).FirstOrDefault();

      // Collects the ids of the fixed rent and minimum rent types, which are the candidates for
      // the returned type.
      List<int> rentIds = distributionReleaseTypes.Where(x => new List<ReleaseTypeEnum>() { ReleaseTypeEnum.FixedRent, ReleaseTypeEnum.MinimumRent }.Contains(x.TypeEnum)).Select(x => x.Id).ToList();

      if (!rentIds.Any())
      {
        // Adds 0 so the In filter is never given an empty list.
        rentIds.Add(0);
      }

      DistributionCalculationRelease r = DBContractOne.CreateObject<DistributionCalculationRelease>();
      TableQuery rentQR = new(r, true, "RL");
      rentQR.Where.Add(new QueryParam(r.Collumns[DistributionCalculationRelease.FieldsName.DistributionCalculationId], dist.Id));
      rentQR.Where.Add(new QueryParam(r.Collumns[DistributionCalculationRelease.FieldsName.DistributionReleaseTypeId], eCondition.In, rentIds));
      // Matches releases whose Bundler equals the profit or loss release's ReleaseTypeOrder; when
      // that release is not found, null is passed as the value.
      rentQR.Where.Add(new QueryParam(r.Collumns[DistributionCalculationRelease.FieldsName.Bundler], releaseDistributionRent?.ReleaseTypeOrder));

      DistributionCalculationRelease? releaseDistributionRent2 = r.FillCollection<DistributionCalculationRelease>(rentQR).FirstOrDefault();

      // Yields null when no matching release was found, because no Id can equal a null type id.
      return distributionReleaseTypes.FirstOrDefault(x => x.Id == releaseDistributionRent2?.DistributionReleaseTypeId);
    }

    private static void ValidateReleaseTypesOfWithholdingTax(List<DistributionCalculationBeneficiary> distributionsBeneficiaryDeductions,
                                           List<DistributionReleaseType> distributionReleaseTypes)
    {
      var deductionsReleaseTypeIds = distributionsBeneficiaryDeductions.GroupBy(x => x.DistributionReleaseTypeId).Select(x => x.Key).ToList();

      // Mirrors ValidateReleaseTypesOfItem, but checks ShootDown-method types, which fail when
      // they have no withholding tax code.
      var distributionReleaseTypesWithoutItemCode = distributionReleaseTypes.Where(x =>
        deductionsReleaseTypeIds.Contains(x.Id) &&
        x.CalcMethodEnum == ReleaseCalcMethodEnum.ShootDown &&
        string.IsNullOrEmpty(x.WithholdingTax)
      ).ToList();

      if (!distributionReleaseTypesWithoutItemCode.Any()) return;

      var deductionsTypesList = string.Join(",", distributionReleaseTypesWithoutItemCode.Select(x => $"{x.Id} - {x.Name}"));

      throw new Exception("Os tipos de lançamento [{0}] de deduções estão sem o código de imposto.".i18n(deductionsTypesList));
    }

    private IDocumentParam CreatePurchaseOrderOrPurchaseInvoices(BoObjectTypes objType,
                                                                DistributionCalculationBeneficiary calculationBeneficiary,
                                                                Contract contract,
                                                                ContractLine contractLine,
                                                                DistributionCalculation distribution,
                                                                List<DistributionCalculationBeneficiary> dedutions,
                                                                List<DistributionReleaseType> distributionReleaseTypes,
                                                                Classification classification,
                                                                DistributionReleaseType distributionReleaseTypeRend,
                                                                List<DistributionCalculationBeneficiary> accruals)
    {
      CompanySource companySource = GetCompany(contract.CompanyId);

      DocumentParam ret = new()
      {
        ObjType = (int)objType
      };

      // Must run before businessPlaceId is chosen, since the fallback below relies on
      // companySource.BusinessPlaceId being set in multi-branch setups.
      ValidMultiFilial(companySource);

      //Obtem a data de vencimento da fatura a ser criada
      var dayDueProvisiveInvoice = distribution.ReferenceDate.LastDayOfMonth().Day;
      // Clamps the contract's due day to the last day of the reference month, e.g. a base day of
      // 31 with a 30-day reference month gives day 30.
      var dueDay = contractLine.DueDateBase.Day > dayDueProvisiveInvoice ? dayDueProvisiveInvoice : contractLine.DueDateBase.Day;

      var dueDate = new DateTime(distribution.ReferenceDate.Year, distribution.ReferenceDate.Month, dueDay);
      // The document falls due one month after the reference month; AddMonths clamps to the target
      // month's end, e.g. day 31 moved into February becomes February's last day.
      var docDueDate = dueDate.AddMonths(1.To<int>());

      // Uses the beneficiary's undertaking branch when it is positive, otherwise the company's
      // default branch.
      int businessPlaceId = calculationBeneficiary.UndertakingBplId > 0 ? calculationBeneficiary.UndertakingBplId : companySource.BusinessPlaceId;

      CompanySourceInfo companySourceInfoByBPLId = _companySourceService.GetCompanySourceInfoByBplId(businessPlaceId);

      // The tax model is chosen by the branch's company source info and the contract line's usage,
      // and it supplies the document's sequence code.
      PurchaseTaxModelUser purchaseTaxModel = _purchaseTaxModelUserService.GetPurchaseTaxModelByUsege(companySourceInfoByBPLId.Id, contractLine.UsageId);

      ret.BusenessPlaceId = businessPlaceId;
      ret.CardCode = calculationBeneficiary.BeneficiaryCode;
      ret.CardName = calculationBeneficiary.BeneficiaryName;
      // Document date and tax date are both set to the database server's date, not the reference
      // date.
      ret.DocDate = ret.TaxDate = DataBaseAdapter.GetServerDate();
      ret.DocDueDate = docDueDate;
      ret.DocType = (int)SAPbobsCOM.BoDocumentTypes.dDocument_Items;
      ret.SeqCode = purchaseTaxModel.SeqCode;

      #region Informações adicionais

      // Optional contract values are copied only when set, so empty or zero values leave the
      // document's own defaults in place.
      if (!string.IsNullOrEmpty(contract.ProjectId)) ret.Project = contract.ProjectId;
      if (contract.GroupNum != decimal.Zero) ret.PaymentGroupCode = contract.GroupNum;
      if (!string.IsNullOrEmpty(contract.PaymentMethod)) ret.PaymentMethod = contract.PaymentMethod;
      if (!string.IsNullOrEmpty(contract.PayToCode)) ret.PayToCode = contract.PayToCode;
      
      #endregion

      CreatePurchaseOrderOrPurchaseInvoiceLines(ret,
                calculationBeneficiary,
                contractLine,
                dedutions,
                distributionReleaseTypes,
                classification,
                distributionReleaseTypeRend,
                accruals);

      return ret;
    }

    private void ValidMultiFilial(CompanySource companySource)
    {
      // In a multi-branch setup, a zero business place means no fiscal company branch is
      // configured, so document creation stops here.
      if (Setting.IsMultiBranch() && companySource.BusinessPlaceId == 0)
        throw new Exception("Não foi definida uma empresa multi filial no SAP. Verifique o cadastro das empresas fiscais.".i18n());
    }

    private void CreatePurchaseOrderOrPurchaseInvoiceLines(IDocumentParam pDoc,
                                                          DistributionCalculationBeneficiary calculationBeneficiary,
                                                          ContractLine contractLine,
                                                          List<DistributionCalculationBeneficiary> dedutions,
                                                          List<DistributionReleaseType> distributionReleaseTypes,
                                                          Classification classification,
                                                          DistributionReleaseType distributionReleaseTypeRend,
                                                          List<DistributionCalculationBeneficiary> accruals)
    {
      // Lines are built against the same document object, so header values set above are already
      // present when the lines are created.
      List<IDocumentLineParam> IDocumentLines = CreateDocumentLines(pDoc,
                              calculationBeneficiary,
                              contractLine,
                              dedutions,
                              distributionReleaseTypes,
                              classification,
                              distributionReleaseTypeRend,
                              accruals);

      // Lines are appended in the order returned, after any lines the document already holds.
      IDocumentLines.ForEach(l =>
      {
        pDoc.Lines.Add(l);
      });
    }
  }
}
