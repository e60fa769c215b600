/*
 * Builds the item lines and withholding entries for the documents a distribution calculation
 * emits, and reverses a released distribution by cancelling its documents in SAP Business One.
 * CreateDocumentLines validates the rent release type and splits the document total into
 * beneficiary, rent and accrual lines. It then spreads IRRF and each deduction across those lines
 * by their share of the total, using AddDocumentLineForBeneficiary and AddDocumentLineRent to
 * build the lines. The query helpers read calculation rows through the database layer.
 * UndoReleaseDistributionCalculations runs one database transaction and one SBO transaction per
 * distribution, so each distribution is reverted or rolled back as a unit.
 */
using ContractOne.Common.Extentions;
using ContractOne.Common.Localizations;
using ContractOne.DI.Contracts;
using ContractOne.DI.DistributionInvestors.DocumentsInvoices;
using ContractOne.DI.DistributionInvestors.ReleaseTypes;
using ContractOne.DI.Factory;
using ContractOne.DI.Sbo;
using ContractOne.DI.Sbo.Interfaces;
using ContractOne.DI.Settings;
using ContractOne.Domain;
using Microsoft.Data.SqlClient;
using Obberel.DI;
using Obberel.DI.B1.Itens;
using Obberel.Framework;
using SAPbobsCOM;
using BoYesNoEnum = SAPbobsCOM.BoYesNoEnum;

namespace ContractOne.DI.DistributionInvestors.DistributionsCalculation
{
    public partial class DistributionCalculationService : IDistributionCalculationService
    {
        /// <summary>
        /// Returns lines numbered from 0 in the order beneficiary, rent, then accruals, each with
        /// its withholding entries attached; returns an empty list when no line is produced.
        /// </summary>
        private List<IDocumentLineParam> CreateDocumentLines(IDocumentParam pDoc, DistributionCalculationBeneficiary calculationBeneficiary, ContractLine contractLine, List<DistributionCalculationBeneficiary> dedutions,
            List<DistributionReleaseType> distributionReleaseTypes, Classification classification, DistributionReleaseType distributionReleaseTypeRend, List<DistributionCalculationBeneficiary> accruals)
        {
            // A null rent release type skips this validation, and AddDocumentLineRent then
            // tolerates it through its null-conditional reads.
            if (distributionReleaseTypeRend != null)
            {
                if (string.IsNullOrEmpty(distributionReleaseTypeRend.ItemCode))
                {
                    throw new Exception("Não há itens configurados para o tipo de lançamento [{0} - {1}] referente ao lançamento do aluguel [{2}].".i18n(distributionReleaseTypeRend.Id,
                        distributionReleaseTypeRend.Name, distributionReleaseTypeRend.TypeEnum.GetEnumDescription()));

                }

                if (distributionReleaseTypeRend.UsageCode <= 0)
                {
                    throw new Exception("Não tem utilização configurada no tipo de lançamento [{0} - {1}] para o lançamento do aluguel [{2}].".i18n(distributionReleaseTypeRend.Id,
                        distributionReleaseTypeRend.Name, distributionReleaseTypeRend.TypeEnum.GetEnumDescription()));
                }
            }

            var documentLines = new List<IDocumentLineParam>();
            // Purchase orders are sized from NetValue, other documents from BeneficiaryValue, both
            // rounded to cents before any split.
            var documentTotal = pDoc.ObjType == (int)BoObjectTypes.oPurchaseOrders ? Math.Round(calculationBeneficiary.NetValue, 2) : Math.Round(calculationBeneficiary.BeneficiaryValue, 2);
            var rentValue = calculationBeneficiary.FixedMinimumRent;
            if (pDoc.ObjType == (int)BoObjectTypes.oPurchaseOrders)
            {
                // The multiply and divide by NumeroCem cancel, so rent is FixedMinimumRent scaled
                // by NetValue/BeneficiaryValue; e.g. rent 400, beneficiary 1000, net 900 gives a
                // rate of 40 and a rent of 360. A zero BeneficiaryValue throws
                // DivideByZeroException here.
                var rentPercenteValue = decimal.Round((calculationBeneficiary.FixedMinimumRent / calculationBeneficiary.BeneficiaryValue) * NumeroCem, 6);
                rentValue = decimal.Round((rentPercenteValue * documentTotal) / NumeroCem, 2);
            }

            // Whatever rent does not take stays with the beneficiary item: 900 - 360 = 540 in the
            // example above.
            var beneficiaryValue = documentTotal - rentValue;
            var lineId = 0;

            // A line is emitted only for a positive amount, so a rent covering the whole total
            // yields no beneficiary line.
            if (beneficiaryValue > 0)
            {
                var percentValue = decimal.Round((beneficiaryValue / documentTotal) * NumeroCem, 6);
                AddDocumentLineForBeneficiary(contractLine, lineId, beneficiaryValue, documentLines, percentValue);
                lineId++;
            }

            if (rentValue > 0)
            {
                var rentPercentValue = decimal.Round((rentValue / documentTotal) * NumeroCem, 6);
                AddDocumentLineRent(contractLine, distributionReleaseTypeRend, lineId, rentValue, documentLines, rentPercentValue);
                lineId++;
            }

            // Accrual lines are added whatever their sign, and each line's percent field is set to
            // NumeroCem.
            if (accruals.Any())
            {
                accruals.ForEach(acc =>
                {
                    // An unknown release type id leaves distReleaseType null, giving a line with
                    // no item code and usage 0.
                    var distReleaseType = distributionReleaseTypes.FirstOrDefault(x => x.Id == acc.DistributionReleaseTypeId);
                    AddDocumentLineRent(contractLine, distReleaseType, lineId, acc.BeneficiaryValue, documentLines, NumeroCem);
                    lineId++;
                });
            }

            //Adição dos impostos(IRRF e deduções) nas linhas do manuais seguindo o mesmo percentual de distribuição do tipo de lançamento que gerou a dedução e o IRRF
            if (documentLines.Count <= 1)
            {
                // With one line, every tax goes to it whole; with none there is nothing to attach
                // taxes to, so they are dropped.
                var firstDocumentLine = documentLines.FirstOrDefault();

                if (firstDocumentLine == null) return documentLines;

                var withholdingTaxs = firstDocumentLine.WithholdingTaxs;
                // IRRF uses the classification's withholding code, while deductions use their own
                // release type's code.
                if (calculationBeneficiary.IrrfAmount > 0)
                {
                    var withHolding = new DocumentLineWithholdingTaxParam
                    {
                        LineId = firstDocumentLine.LineId,
                        WtCode = classification.DistributionTaxWtCode,
                        WtAmount = Math.Round(calculationBeneficiary.IrrfAmount, 2),
                    };

                    withholdingTaxs.Add(withHolding);
                }

                dedutions.ForEach(deduc =>
                {
                    // Zero or negative deductions create no withholding entry.
                    if (deduc.BeneficiaryValue <= 0) return;

                    // An unknown release type falls back to a default instance, so the entry gets
                    // that instance's WithholdingTax value.
                    var releaseType = distributionReleaseTypes.FirstOrDefault(x => x.Id == deduc.DistributionReleaseTypeId) ?? new DistributionReleaseType();
                    var withHolding = new DocumentLineWithholdingTaxParam
                    {
                        LineId = firstDocumentLine.LineId,
                        WtCode = releaseType.WithholdingTax,
                        WtAmount = Math.Round(deduc.BeneficiaryValue, 2)
                    };

                    withholdingTaxs.Add(withHolding);
                });
            }
            else
            {
                // Each tax is split by LineTotal share of this sum, so line percent fields play no
                // part in the split.
                var itemsTotal = documentLines.Sum(x => x.LineTotal);

                if (calculationBeneficiary.IrrfAmount > 0)
                {
                    var irrfAmount = Math.Round(calculationBeneficiary.IrrfAmount, 2);
                    var irrfWtAmount = 0.00M;

                    documentLines.ForEach(documentLine =>
                    {
                        var itemPercenteValue = (documentLine.LineTotal / itemsTotal) * NumeroCem;
                        // Each share is rounded to cents: IRRF 100.00 over three equal lines gives
                        // 33.33 each, totalling 99.99.
                        var irrfCalculation = Math.Round(((irrfAmount * itemPercenteValue) / NumeroCem), 2);
                        irrfWtAmount += irrfCalculation;
                        var withHolding = new DocumentLineWithholdingTaxParam
                        {
                            LineId = documentLine.LineId,
                            WtCode = classification.DistributionTaxWtCode,
                            WtAmount = irrfCalculation
                        };

                        documentLine.WithholdingTaxs.Add(withHolding);
                    });

                    // Ajustar eventual diferença de arredondamento
                    var irrfDif = irrfAmount - irrfWtAmount;
                    // The rounding residue (0.01 above) is added to the first withholding entry of
                    // the line with the largest total; OrderByDescending is stable, so ties go to
                    // the earliest line.
                    if (Math.Abs(irrfDif) > 0)
                    {
                        var docLineMax = documentLines.OrderByDescending(x => x.LineTotal).FirstOrDefault();
                        // If that line has no withholding entry, the residue lands on a throwaway
                        // object and is lost.
                        var wtMax = docLineMax?.WithholdingTaxs.FirstOrDefault() ?? new DocumentLineWithholdingTaxParam();
                        wtMax.WtAmount += irrfDif;
                    }
                }

                // Each positive deduction is split and its residue corrected independently, in the
                // same way as IRRF.
                dedutions.ForEach(deduc =>
                {
                    if (deduc.BeneficiaryValue <= 0) return;

                    var releaseType = distributionReleaseTypes.FirstOrDefault(x => x.Id == deduc.DistributionReleaseTypeId) ?? new DistributionReleaseType();
                    var dedutionAmount = Math.Round(deduc.BeneficiaryValue, 2);
                    var dedutionWtAmount = 0.00M;


                    documentLines.ForEach(documentLine =>
                    {
                        var itemPercenteValue = (documentLine.LineTotal / itemsTotal) * NumeroCem;
                        var dedutionCalculation = Math.Round(((dedutionAmount * itemPercenteValue) / NumeroCem), 2);
                        dedutionWtAmount += dedutionCalculation;

                        var withHolding = new DocumentLineWithholdingTaxParam
                        {
                            LineId = documentLine.LineId,
                            WtCode = releaseType.WithholdingTax,
                            WtAmount = dedutionCalculation
                        };

                        documentLine.WithholdingTaxs.Add(withHolding);
                    });

                    // Ajustar eventual diferença de arredondamento
                    var dedutionDif = dedutionAmount - dedutionWtAmount;
                    // The return only ends this deduction's lambda, not the whole method.
                    if (Math.Abs(dedutionDif) <= 0) return;

                    var docLineMax = documentLines.OrderByDescending(x => x.LineTotal).FirstOrDefault();
                    // The residue goes to the largest line's entry with this deduction's code; if
                    // two deductions share a code, the first such entry absorbs both residues.
                    var wtMax = docLineMax?.WithholdingTaxs.FirstOrDefault(x => x.WtCode == releaseType.WithholdingTax) ?? new DocumentLineWithholdingTaxParam();
                    wtMax.WtAmount += dedutionDif;
                });
            }

            return documentLines;
        }

        /// <summary>
        /// Builds a single-quantity line for the contract line's own item, with unit price and
        /// total both equal to the beneficiary amount.
        /// </summary>
        private static void AddDocumentLineForBeneficiary(ContractLine contractLine, int lineId, decimal beneficiaryValue, List<IDocumentLineParam> documentLines, decimal beneficiaryPercent)
        {
            var documentLineForBeneficiary = new DocumentLineParam
            {
                LineId = lineId,
                ItemCode = contractLine.ItemCode,
                ItemDescription = contractLine.ItemName,
                Quantity = 1.To<int>(),
                UnitPrice = beneficiaryValue,
                LineTotal = beneficiaryValue,
                Usage = contractLine.UsageId,
                WtLiable = (int)BoYesNoEnum.tYES,
                PercentValue = beneficiaryPercent,
            };
            // Project, warehouse and costing dimensions are set only when the contract line has a
            // non-empty value; otherwise they stay unassigned.
            if (!string.IsNullOrEmpty(contractLine.PrjCode)) documentLineForBeneficiary.ProjectCode = contractLine.PrjCode;
            if (!string.IsNullOrEmpty(contractLine.WhsCode)) documentLineForBeneficiary.WarehouseCode = contractLine.WhsCode;
            if (!string.IsNullOrEmpty(contractLine.OcrCode)) documentLineForBeneficiary.CostingCode = contractLine.OcrCode;
            if (!string.IsNullOrEmpty(contractLine.OcrCode2)) documentLineForBeneficiary.CostingCode2 = contractLine.OcrCode2;
            if (!string.IsNullOrEmpty(contractLine.OcrCode3)) documentLineForBeneficiary.CostingCode3 = contractLine.OcrCode3;
            if (!string.IsNullOrEmpty(contractLine.OcrCode4)) documentLineForBeneficiary.CostingCode4 = contractLine.OcrCode4;
            if (!string.IsNullOrEmpty(contractLine.OcrCode5)) documentLineForBeneficiary.CostingCode5 = contractLine.OcrCode5;
            // Copiar as informações do memorando na Nota fiscal do beneficiário, UDF's de informações para IR.
            documentLineForBeneficiary.U_ContractLineId = contractLine.Id;
            documentLineForBeneficiary.U_LineItemDesc = contractLine.ItemName;
            // The same two values are stored both in the typed properties and in the UserFields
            // collection under their "U_" prefixed names.
            documentLineForBeneficiary.UserFields.Add("U_" + QueryUserService.UserFieldsName.ContractLineId, contractLine.Id);
            documentLineForBeneficiary.UserFields.Add("U_" + QueryUserService.UserFieldsName.LineItemDesc, contractLine.ItemName);
            documentLines.Add(documentLineForBeneficiary);
        }

        /// <summary>
        /// Builds a single-quantity line for the release type's item; unlike beneficiary lines, no
        /// contract user fields are set.
        /// </summary>
        private void AddDocumentLineRent(ContractLine contractLine, DistributionReleaseType distributionReleaseType, int lineId, decimal lineTotal, List<IDocumentLineParam> documentLines, decimal rentPercent)
        {
            // Fetches the item master from the company database only to get its description, which
            // stays empty when the lookup fails.
            var itemDb = new Item(Company.CompanyDB);
            var itemDescription = string.Empty;
            if (itemDb.GetByKey(distributionReleaseType?.ItemCode))
            {
                itemDescription = itemDb.ItemName;
            }

            var lineDocument = new DocumentLineParam
            {
                LineId = lineId,
                ItemCode = distributionReleaseType?.ItemCode,
                ItemDescription = itemDescription,
                Quantity = 1.To<int>(),
                UnitPrice = lineTotal,
                LineTotal = lineTotal,
                Usage = distributionReleaseType?.UsageCode.To<int>() ?? 0,
                WtLiable = (int)BoYesNoEnum.tYES,
                PercentValue = rentPercent,
            };
            if (!string.IsNullOrEmpty(contractLine.PrjCode)) lineDocument.ProjectCode = contractLine.PrjCode;
            if (!string.IsNullOrEmpty(contractLine.WhsCode)) lineDocument.WarehouseCode = contractLine.WhsCode;
            if (!string.IsNullOrEmpty(contractLine.OcrCode)) lineDocument.CostingCode = contractLine.OcrCode;
            if (!string.IsNullOrEmpty(contractLine.OcrCode2)) lineDocument.CostingCode2 = contractLine.OcrCode2;
            if (!string.IsNullOrEmpty(contractLine.OcrCode3)) lineDocument.CostingCode3 = contractLine.OcrCode3;
            if (!string.IsNullOrEmpty(contractLine.OcrCode4)) lineDocument.CostingCode4 = contractLine.OcrCode4;
            if (!string.IsNullOrEmpty(contractLine.OcrCode5)) lineDocument.CostingCode5 = contractLine.OcrCode5;

            documentLines.Add(lineDocument);
        }

        /// <summary>
        /// Loads the company record by key, passing a localized label along with the id.
        /// </summary>
        private CompanySource GetCompany(int companyId)
        {
            return DBContractOne.GetByKey<CompanySource>(companyId, "Empresa".i18n());
        }

        /// <summary>
        /// Returns beneficiary rows reached through the chain beneficiary to unit to release,
        /// restricted to one calculation.
        /// </summary>
        private List<DistributionCalculationBeneficiary> GetDistributionCalculationBeneficiaryByDistributionId(int distributionCalculationId, List<int> releaseTypeIdOrReleaseTypeOrders, bool bundler = false, bool deductions = false, bool accruals = false)
        {
            var calculationReleaseDB = DBContractOne.CreateObject<DistributionCalculationRelease>();
            var releaseDbTb = new TableQuery(calculationReleaseDB, true, "RL");
            releaseDbTb.Where.Add(new QueryParam(calculationReleaseDB.Collumns[DistributionCalculationRelease.FieldsName.DistributionCalculationId], distributionCalculationId));

            // When bundler is true, the id list is matched against the Bundler column instead of
            // the release type id.
            var fieldName = bundler ? DistributionCalculationRelease.FieldsName.Bundler : DistributionCalculationRelease.FieldsName.DistributionReleaseTypeId;
            releaseDbTb.Where.Add(new QueryParam(calculationReleaseDB.Collumns[fieldName], eCondition.In, releaseTypeIdOrReleaseTypeOrders));

            // The deductions flag keeps only ShootDown releases and the accruals flag keeps only
            // Add releases; both filters are added if both flags are set.
            if (deductions)
            {
                releaseDbTb.Where.Add(new QueryParam(calculationReleaseDB.Collumns[DistributionCalculationRelease.FieldsName.CalcMethod], ReleaseCalcMethodEnum.ShootDown.To<int>()));
            }

            if (accruals)
            {
                releaseDbTb.Where.Add(new QueryParam(calculationReleaseDB.Collumns[DistributionCalculationRelease.FieldsName.CalcMethod], ReleaseCalcMethodEnum.Add.To<int>()));
            }
            var calcUnitDB = DBContractOne.CreateObject<DistributionCalculationUnit>();
            var unitDbTb = new TableQuery(calcUnitDB, true, "UN");
            // Unit rows are joined to releases on unit.DistributionCalculationReleaseId =
            // release.Id.
            unitDbTb.Joins.Add(
                new Join(
                    releaseDbTb,
                    new WhereCollection(new QueryParam(unitDbTb.Fields[DistributionCalculationUnit.FieldsName.DistributionCalculationReleaseId])
                    {
                        Value1Column = new QueryParam(releaseDbTb.Fields[DistributionCalculationRelease.FieldsName.Id])
                    })
                )
            );

            var calcBeneficiaryDB = DBContractOne.CreateObject<DistributionCalculationBeneficiary>();
            var beneficiaryDbTb = new TableQuery(calcBeneficiaryDB, true, "BN");
            // Beneficiary rows are joined to units on beneficiary.DistributionCalculationUnitId =
            // unit.Id, so only beneficiaries of matching releases are filled.
            beneficiaryDbTb.Joins.Add(
                new Join(
                    unitDbTb,
                    new WhereCollection(new QueryParam(beneficiaryDbTb.Fields[DistributionCalculationBeneficiary.FieldsName.DistributionCalculationUnitId])
                    {
                        Value1Column = new QueryParam(unitDbTb.Fields[DistributionCalculationUnit.FieldsName.Id])
                    })
                )
            );

            return calcBeneficiaryDB.FillCollection<DistributionCalculationBeneficiary>(beneficiaryDbTb, null);
        }

        private List<ContractLine> GetContractLinesByIds(List<int> contractLineIds)
        {
            var contractLineDB = DBContractOne.CreateObject<ContractLine>();
            var contractLineDbTb = new TableQuery(contractLineDB, true, "T1");
            // Filters contract lines by id IN the list, using the column looked up through
            // Contract.FieldsName.Id.
            contractLineDbTb.Where.Add(new QueryParam(contractLineDB.Collumns[Contract.FieldsName.Id], eCondition.In, contractLineIds));
            return contractLineDB.FillCollection<ContractLine>(contractLineDbTb, null);
        }

        private List<Contract> GetContractByIds(List<int> contractIds)
        {
            // An empty id list throws a localized message telling the user to finish the
            // calculation and authorization sequence first.
            if (contractIds.Count == 0) throw new Exception("É fundamental concluir a sequência de forma correta, realizando os cálculos necessários e autorizando a execução da distribuição.".i18n());
            var contractDB = DBContractOne.CreateObject<Contract>();
            var contractdDbTb = new TableQuery(contractDB, true, "T0");
            contractdDbTb.Where.Add(new QueryParam(contractDB.Collumns[Contract.FieldsName.Id], eCondition.In, contractIds));
            return contractDB.FillCollection<Contract>(contractdDbTb, null);
        }

        /// <summary>
        /// Metodo responsável por Desfazer a liberação da distribuição de investidores
        /// </summary>
        /// <param name="distributionCalculations"></param>
        /// <param name="barraProgresso">ACTION com as informações:
        ///     1 - total
        ///     2 - progresso atual
        ///     3 - mensagem exibida no gif de execução
        /// </param>
        /// <param name="cancelOnDocDate">passar true, quer dizer que irá cancelar com a data da nota e não com a vigente</param>
        public string UndoReleaseDistributionCalculations(List<DistributionCalculation> distributionCalculations, Action<int, int, string> barraProgresso = null, bool cancelOnDocDate = false)
        {
            // An empty selection throws, while a selection with nothing eligible returns a
            // message; success returns an empty string, so callers can tell these outcomes apart.
            if (!distributionCalculations.Any()) throw new Exception("Selecione as apurações para desfazer a liberação das apurações de distribuição!".i18n());

            var statusByUndoRelease = new List<DistributionCalculationStatusEnum> { DistributionCalculationStatusEnum.Released };
            // Only Released distributions are reverted, and any others in the selection are
            // skipped silently.
            var distributionsToUndo = distributionCalculations.Where(x => statusByUndoRelease.Contains(x.StatusEnum)).ToList();

            if (!distributionsToUndo.Any())
            {
                return "Nenhuma distribuição selecionada está disponível para desfazer a liberação.".i18n();
            }

            var total = distributionsToUndo.Count;
            var progresso = 0;

            distributionsToUndo.ForEach(dist =>
            {
                progresso++;
                // The counter is incremented first, so the progress callback receives a 1-based
                // position out of total.
                barraProgresso?.Invoke(total, progresso, "Aguarde... Desfazendo a liberação da apuração [{0}] do contrato [{1} - {2}] com a referência [{3}].".i18n(dist.Id, dist.ContractId, dist.CardName, $@"{dist.ReferenceDate:dd/MM/yyyy}"));
                try
                {
                    // Takes beneficiaries of the shared base release type, matched by release type
                    // id since bundler is false.
                    var distCalcBeneficiaries = GetDistributionCalculationBeneficiaryByDistributionId(dist.Id, new List<int> { BaseReleaseTypeEnum.DistributionBaseShared.To<int>() });
                    // Beneficiaries with neither an order nor an invoice have nothing to cancel
                    // and are left as they are.
                    var onlyBeneficiaries = distCalcBeneficiaries.Where(x => x.OrderEntry > 0 || x.DocEntry > 0).ToList();

                    using (var trans = TransManager.GetTrans("default", true))
                    {
                        // The SBO transaction is started only when there is something to cancel
                        // and none is already open.
                        if (onlyBeneficiaries.Any() && !SboCompany.InTransaction) SboCompany.StartTransaction();

                        onlyBeneficiaries.ForEach(benef =>
                        {
                            // Whatever the caller passed, CancelPurchaseInvoice receives true
                            // here.
                            cancelOnDocDate = true;
                            //cancelando a nota de imposto e verificando se a nota já não foi cancelada antes de cancelar o pedido
                            CancelPurchaseInvoice(cancelOnDocDate, benef);

                            ////Cancelando o pedido
                            if (benef.OrderEntry <= 0) return;
                            // A beneficiary with only an invoice returns before this point, so its
                            // record is not updated here.
                            _sboRepository.Cancel((BoObjectTypes)benef.OrderType, benef.OrderEntry,
                            "Erro ao cancelar o pedido Nº [{0}] no SAP".i18n(benef.OrderEntry));
                            // Clearing the order fields and saving the record ties the
                            // cancellation in SAP to the calculation data inside the same
                            // transaction.
                            benef.OrderEntry = decimal.Zero.To<int>();
                            benef.OrderType = decimal.Zero.To<int>();
                            benef.UserChange = _userName;
                            benef.DateChange = DateTime.Now;
                            benef.StateRecord = eState.Update;
                            benef.Update();
                        });

                        // The distribution goes back to CalculatedIrrf and the undo is stamped
                        // with the current user and time.
                        dist.CalculationUser = _userName;
                        dist.CalculationDate = DateTime.Now;
                        dist.StateRecord = eState.Update;
                        dist.StatusEnum = DistributionCalculationStatusEnum.CalculatedIrrf;
                        dist.Update();

                        // The SBO commit runs before trans.Complete, and each distribution is
                        // committed on its own.
                        if (SboCompany.InTransaction) SboCompany.EndTransaction(BoWfTransOpt.wf_Commit);
                        trans.Complete();
                    }
                }
                catch (Exception)
                {
                    // On failure the SBO work is rolled back and the exception is rethrown, which
                    // stops the ForEach; distributions committed before it stay reverted.
                    if (SboCompany.InTransaction) SboCompany.EndTransaction(BoWfTransOpt.wf_RollBack);
                    throw;
                }
            });

            return string.Empty;
        }
    }
}
