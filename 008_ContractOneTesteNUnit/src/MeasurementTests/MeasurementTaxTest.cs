/*
 * Checks the tax side of measurements: the TaxRate and TaxBase arithmetic on contract lines,
 * validation and the TaxSum formula on MeasurementTax and MeasurementLineTax, and how a contract's
 * withholding tax feeds a measurement's TaxTotal. The first tests create single objects through
 * Factory.DBContractOne and assert computed properties. The helpers CriarImpostoValido and
 * Cria_Imposto supply a filled tax or tax line with a chosen base, rate, reduced-base percentage
 * and effective date. The final region uses CriarMedicaoComImposto to build a measurement on an
 * active contract with one 0.65% tax. It then checks how a discount, the taxable percentage and a
 * guarantee change the tax base.
 */
using ContractOne.DI;
using ContractOne.DI.Approvals;
using ContractOne.DI.Contracts;
using ContractOne.DI.Measurements;
using ContractOneTesteNUnit.ModelosDeAprovacoes;
using Obberel.DI;
using Obberel.DI.B1.WithholdingTaxes;
using Obberel.Framework;
using NUnit.Framework;
using Factory = ContractOne.DI.Factory;

namespace ContractOneTesteNUnit.MeasurementTests;

[TestFixture]
public class MeasurementTaxTest : MeasurementTestBase
{
    [Test]
    public void DeveSerPossivelDefinirImpostosNoContrato()
    {
        var measurement = Factory.DBContractOne.CreateObject<MeasurementTax>();
        Assert.IsNotNull(measurement);
    }

    [Test]
    public void DeveExistirOCampoPercentualTributavelNoServicoContrato()
    {
        var line = Factory.DBContractOne.CreateObject<MeasurementLine>();
        // Only the presence of the TaxRate and TaxBase columns on MeasurementLine is checked, not
        // their values.
        Assert.IsTrue(line.Collumns.Any(c => c.Name == "TaxRate"));
        Assert.IsTrue(line.Collumns.Any(c => c.Name == "TaxBase"));
    }

    [Test]
    [TestCase(10, 10, 100)]
    [TestCase(1, 10, 10)]
    [TestCase(2, 10, 20)]
    [TestCase(33.5, 10, 335)]
    public void A_Base_De_Calculo_Deve_Ser_Atualizada_Conforme_Atualiza_A_Linha_Do_Contrato(decimal pQuantity, decimal pPrecoUnitario,decimal pTaxBase)
    {
        var serviceContract = Factory.DBContractOne.CreateObject<ContractLine>();
        var line = Factory.DBContractOne.CreateObject<MeasurementLine>();

        serviceContract.Quantity = pQuantity;
        serviceContract.PriceUnit = pPrecoUnitario;
        
        // With TaxRate left at its default of 100, TaxBase must equal Quantity × PriceUnit, e.g.
        // 33.5 × 10 = 335.
        Assert.AreEqual(pTaxBase, serviceContract.TaxBase);
    }

    [Test]
    [TestCase(10, 10, 100, 100)]
    [TestCase(1, 10, 10, 1)]
    [TestCase(2, 10, 50, 10)]
    [TestCase(33.5, 10, 99, 331.65)]
    public void Atualizar_Percentual_Tributavel_Deve_Atualizar_Total(decimal pQuantity, decimal pPrecoUnitario, decimal pTaxRate, decimal pTaxBase)
    {
        var serviceContract = Factory.DBContractOne.CreateObject<ContractLine>();
        
        serviceContract.Quantity = pQuantity;
        serviceContract.PriceUnit = pPrecoUnitario;
        
        // TaxRate is a percentage of the line total: 33.5 × 10 = 335 and 335 × 99% = 331.65, while
        // 2 × 10 = 20 at 50% gives 10.
        serviceContract.TaxRate = pTaxRate;
        
        Assert.AreEqual(pTaxBase, serviceContract.TaxBase);
    }

    [Test]
    public void O_Valor_Padrao_Para_Total_Tributavel_Deve_Ter_o_Padrao_100()
    {
        var serviceContract = Factory.DBContractOne.CreateObject<ContractLine>();
        // This default of 100 is why the earlier TaxBase cases equal the full line total.
        Assert.AreEqual(100, serviceContract.TaxRate);
    }

    [Test]
    public void Deve_Sempre_Obrigar_Id_Da_Medicao_Para_O_Imposto()
    {
        var measurementTax = Factory.DBContractOne.CreateObject<MeasurementTax>();
        // The empty tax must be refused by both Add and Update with exactly System.Exception; the
        // trailing text is only NUnit's failure message.
        Assert.Throws<Exception>(() => measurementTax.Add(), "Medição é obrigatório no imposto.");
        Assert.Throws<Exception>(() => measurementTax.Update(), "Medição é obrigatório no imposto.");
        
        measurementTax = CriarImpostoValido();
        // A tax built by CriarImpostoValido must pass both Add and Update.
        Assert.DoesNotThrow(() => measurementTax.Add());
        Assert.DoesNotThrow(() => measurementTax.Update());
    }

    /// <summary>
    /// Builds a MeasurementTax that passes validation. It sets up a ContractTax for contract 2 with
    /// a PIS withholding tax at rate 0.65, effective effectiveDateAdd days from today (yesterday by
    /// default), and copies it in with FillByContractTax for measurement 1. TaxBase is set to 200
    /// after the copy, so it replaces whatever base came from pTaxBase.
    /// </summary>
    private MeasurementTax CriarImpostoValido(decimal pTaxBase = 100, int effectiveDateAdd = -1, decimal percentBase = 100)
    {
        var contractTax = Factory.DBContractOne.CreateObject<ContractTax>();
        contractTax.ContractId = 2;
        var withholdingTax = new WithholdingTax{
            WTCode = "F100",
            WTName = "Padrão de Código de Imp. Retido na Fonte p/ PIS",
            EffecDate = DateTime.Today.AddDays(effectiveDateAdd),
            Rate = 0.65M,
            PrctBsAmnt = percentBase
        };
        contractTax.TaxBase = pTaxBase;
        contractTax.SetWithholdingTax(withholdingTax);
        var medicaoImposto = Factory.DBContractOne.CreateObject<MeasurementTax>();
        medicaoImposto.MeasurementId = 1;
        medicaoImposto.FillByContractTax(contractTax);
        medicaoImposto.TaxBase = 200;
        return medicaoImposto;
    }

    public MeasurementLineTax Cria_Imposto(decimal taxBase, decimal rate, decimal prcBsAmnt, int effecDate)
    {
        // Builds a MeasurementLineTax for measurement 1 with code F200. effecDate is an offset in
        // days from now, so -1 is already in force and 1 is not yet.
        var linhaImposto = Factory.DBContractOne.CreateObject<MeasurementLineTax>();

        linhaImposto.MeasurementId = 1;
        linhaImposto.WtCode = "F200";
        linhaImposto.EffecDate = DateTime.Now.AddDays(effecDate);
        linhaImposto.TaxBase = taxBase;
        linhaImposto.PrctBsAmnt = prcBsAmnt;
        linhaImposto.Rate = rate;
        return linhaImposto;
    }

    [Test]
    public void Deve_Sempre_Obrigar_Um_Codigo_De_Imposto()
    {
        var measurementTax = Factory.DBContractOne.CreateObject<MeasurementTax>();
        measurementTax.MeasurementId = 1;
        // Only MeasurementId is filled, so Add and Update must still throw for the empty tax
        // fields.
        Assert.Throws<Exception>(() => measurementTax.Add(), "O Código do imposto é obrigatório.");
        Assert.Throws<Exception>(() => measurementTax.Update(), "O Código do imposto é obrigatório.");
        
        measurementTax = CriarImpostoValido();
        Assert.DoesNotThrow(() => measurementTax.Add());
        Assert.DoesNotThrow(() => measurementTax.Update());
    }

    [Test]
    public void Deve_Sempre_Obrigar_Um_Imposto_Do_Contrato()
    {
        var measurementTax = Factory.DBContractOne.CreateObject<MeasurementTax>();
        measurementTax.MeasurementId = 1;
        // The same empty tax is used as above; this test only covers the rejection and has no
        // valid counterpart.
        Assert.Throws<Exception>(() => measurementTax.Add(), "A linha do imposto do contrato é obrigatório.");
        Assert.Throws<Exception>(() => measurementTax.Update(), "A linha do imposto do contrato é obrigatório.");
    }

    [Test]
    [TestCase(200,1.3)]
    [TestCase(0,0)]
    public void A_Soma_Do_Imposto_Deve_Ser_A_Base_De_Calculo_Pelo_Total(decimal baseSum, decimal expeted)
    {
        // TaxSum is base × reduced-base percentage × rate: 200 × 100% × 0.65% = 1.3, and a base of
        // 0 gives 0.
        var medicaoImposto = Cria_Imposto(baseSum, 0.65M, 100, -1);
        
        Assert.AreEqual(expeted, medicaoImposto.TaxSum);
    }

    [Test]
    [TestCase(1, 200, 0)]
    [TestCase(-1, 200, 1.3)]
    public void NaoDeveSerCalculadoImpostoQuandoADataDeVigenciaForInferiorADataAtual(int effetDateDays, decimal baseSum, decimal expeted)
    {
        // An effective date one day ahead must give 0, and one day back must give 200 × 0.65% =
        // 1.3, so the tax counts only once its date is reached.
        var medicaoImposto = Cria_Imposto(baseSum, 0.65M, 100, effetDateDays);
        
        Assert.AreEqual(expeted, medicaoImposto.TaxSum);
    }

    [Test]
    [TestCase(200, 100, 1.3)]
    [TestCase(200, 90, 1.17)]
    public void NoCalculoDeImpostoDeveSerConsideradoABaseReduzida(decimal baseSum, decimal percentualBase, decimal expeted)
    {
        // PrctBsAmnt 90 cuts the base to 180 before the rate is applied: 180 × 0.65% = 1.17.
        var medicaoImposto = Cria_Imposto(baseSum, 0.65M, percentualBase, -1);

        Assert.AreEqual(expeted, medicaoImposto.TaxSum);
    }

    #region Integrar na Medição

    [Test]
    public void DeveHaverUmTotalDeImpostoNaMedicao()
    {
        var measurement = Factory.DBContractOne.CreateObject<Measurement>();
        Assert.IsTrue(measurement.Collumns.Any(c => c.Name == "TaxTotal"));
    }

    [Test]
    public void DeveHaverUmaListaParaInserirImpostosNoContrato()
    {
        var measurement = Factory.DBContractOne.CreateObject<Measurement>();
        // A new measurement starts with an empty, non-null Taxes list.
        Assert.IsTrue(measurement.Taxes.Count == 0);
    }

    [Test]
    public void ABaseDeCalculoDevSerASomaDasBaseTributavelDaLinha()
    {
        var pattern = Factory.DBContractOne.CreateObject<ContractTax>();
        var imposto = new WithholdingTax{
            WTCode = "E001",
            WTName = "ENTRADA - IMPOSTO RETIDO PIS/COFINS/CSLL 4,65%",
            EffecDate = DateTime.Today.AddDays(-1),
            Rate = 0.65M,
            PrctBsAmnt = 100
        };
        pattern.SetWithholdingTax(imposto);

        // The base-class helper takes the tax pattern and returns a contract. The measurement
        // built from that contract must have a nonzero TaxTotal equal to the sum of its taxes'
        // TaxSum.
        var contrato = AddContractAndReleaseLineWithTax(pattern);

        var medicao = GetSetupMeasurement(contrato);
        
        Assert.AreNotEqual(0, medicao.TaxTotal);
        Assert.AreEqual(medicao.Taxes.Sum(c => c.TaxSum) , medicao.TaxTotal);
    }

    [Test]
    public void Alterar_O_Valor_Da_Linha_Do_Item_Deve_Refletir_No_Imposto()
    {
        var medicao = CriarMedicaoComImposto(0, 100);
        var linha = medicao.Lines.Single();
        // With the setup contract and a full taxable base, measuring 50 on the only line must give
        // that line a TaxBase of 10.
        linha.MeasurementValue = 50;

        Assert.AreEqual(10, linha.TaxBase);
    }

    /// <summary>
    /// Builds a measurement on a contract that carries one withholding tax. First it saves an
    /// automatic approval pattern for measurements. guarantee and baseTributavel change the
    /// contract only when they differ from 0 and 100. The contract is saved with its tax, reloaded,
    /// activated and its lines released, in that order, before GetSetupMeasurement builds the
    /// measurement from it.
    /// </summary>
    private Measurement CriarMedicaoComImposto(decimal guarantee = 0, decimal baseTributavel = 100, bool withDiscount = false)
    {
        var approvalPattern = ModelosAprovacoes.Cria_Modelo_de_Aprovacao_Automatico(ApprovalPlaceEnum.Measurement);
        approvalPattern.Add();
        
        var contract = GetSetupContract(withDiscount, false);

        //Muda a base de todas as linhas para testar o calculo com a base diferente
        if (baseTributavel != 100)
        {
            foreach (var contractLine in contract.Lines)
            {
                contractLine.TaxRate = baseTributavel;    
            }
        }

        
        if (guarantee != 0)
            contract.Guarantee = guarantee;

        // The setup contract must start with no taxes, so the one added below is the only tax,
        // which the later calls to Taxes.Single() rely on.
        Assert.IsTrue(contract.Taxes.IsEmpty());
        
        var imposto = new WithholdingTax{
            WTCode = "E001",
            WTName = "ENTRADA - IMPOSTO RETIDO PIS/COFINS/CSLL 4,65%",
            EffecDate = DateTime.Today.AddDays(-1),
            Rate = 0.65M,
            PrctBsAmnt = 100
        };
        var patternTax = Factory.DBContractOne.CreateObject<ContractTax>();
        patternTax.SetWithholdingTax(imposto);
        contract.Taxes.Add(patternTax);
        
        contract.Add();
        contract.GetByKey();
        contract.Active();
        ReleaseAllLines(contract);
        
        var measurement = GetSetupMeasurement(contract);
        return measurement;
    }

    [Test]
    public void O_Campo_Total_Do_Imposto_Deve_Ser_O_Total_Das_Linhas_Dos_Impostos()
    {
        var measurement = CriarMedicaoComImposto();
        
        Assert.AreNotEqual(0, measurement.TaxTotal);
        Assert.AreEqual(measurement.Taxes.Sum(c => c.TaxSum) , measurement.TaxTotal);
    }

    [Test]
    public void Salvar_O_Contrato_Deve_Salvar_Os_Impostos()
    {
        var measurement = CriarMedicaoComImposto();

        // An approval sequence for the manager is created before the measurement is saved.
        MeasurementTestApproval.Cria_Sequencia_De_Aprovacao_De_Medicao("manager");
        Assert.DoesNotThrow(() => measurement.Add());

        var savedMeasurement = Factory.DBContractOne.GetByKey<Measurement>(measurement.Id);
        
        // Reloaded by id, the saved measurement must carry exactly one tax and a nonzero TaxTotal.
        Assert.AreEqual(1, savedMeasurement.Taxes.Count);
        Assert.IsTrue(savedMeasurement.Taxes.Any());
        Assert.AreNotEqual(0, savedMeasurement.TaxTotal);
    }

    [Test]
    public void Quando_Houver_Desconto_A_Base_Do_Imposto_Deve_Ser_A_Base_Do_Imposto_Na_Linha_Menos_O_Desconto()
    {
        var measurement = CriarMedicaoComImposto(0, 100, true);
        var linha = measurement.Lines.Single();
        linha.MeasurementByEnum = MeasurementByEnum.ByValue;
        linha.MeasurementValue = 100;

        var imposto = measurement.Taxes.Single();
        
        // With a discount total of 10 the tax base must be 10. The raw 10 × 0.65% = 0.065 is
        // expected as 0.06 in both TaxSum and TaxTotal.
        Assert.AreEqual(10, measurement.DiscTotal);
        Assert.AreEqual(10, imposto.TaxBase);
        Assert.AreEqual(0.06, imposto.TaxSum);
        Assert.AreEqual(0.06, measurement.TaxTotal);
    }

    [Test]
    public void Quando_Houver_Base_Tributável_A_Base_Do_Imposto_Deve_Ser_A_Base_Do_Imposto_Na_Linha_Menos_O_Desconto()
    {
        var measurement = CriarMedicaoComImposto(0, 50, true);
        var linha = measurement.Lines.Single();
        linha.MeasurementByEnum = MeasurementByEnum.ByValue;
        linha.MeasurementValue = 100;

        var imposto = measurement.Taxes.Single();
        
        // Halving the taxable percentage halves the base to 5, while DiscTotal stays at 10. The
        // raw 5 × 0.65% = 0.0325 is expected as 0.03.
        Assert.AreEqual(5, imposto.TaxBase);
        Assert.AreEqual(10, measurement.DiscTotal);
        Assert.AreEqual(0.03, imposto.TaxSum);
        Assert.AreEqual(0.03, measurement.TaxTotal);
    }

    [Test]
    public void Quando_Houver_Desconto_Por_Garantia_A_Base_Do_Imposto_Deve_Não_Deve_Ser_Afetada()
    {
        var measurement = CriarMedicaoComImposto(10);
        var linha = measurement.Lines.Single();
        linha.MeasurementByEnum = MeasurementByEnum.ByValue;
        linha.MeasurementValue = 100;

        var imposto = measurement.Taxes.Single();
        
        // The guarantee does not reduce the base, which stays at the full 20, and the tax is 20 × 0.65% = 0.13.
        Assert.AreEqual(20, imposto.TaxBase);
        // A nonzero GuaranteeTotal shows the guarantee of 10 was applied, so the unchanged base of
        // 20 is not just the result of a missing guarantee.
        Assert.AreNotEqual(0, measurement.GuaranteeTotal);
        Assert.AreEqual(0.13, imposto.TaxSum);
        Assert.AreEqual(0.13, measurement.TaxTotal);
    }
    #endregion
}
