/*
 * NUnit tests for recording measurements against contracts, built on a shared measurement test
 * base. Most tests follow the same order: register an approval pattern for contracts, build a
 * contract with GetSetupContract, save it, activate it, release its lines, optionally save a
 * measurement approval sequence, then build a Measurement from the contract and check Add or the
 * computed totals. The other tests work on a lone MeasurementLine filled from an in-memory
 * ContractLine, and check the value setter's validation and the total computed for each
 * MeasurementByEnum. The private helpers at the end build measurement documents and attachments
 * for the document-requirement tests.
 */
using ContractOne.DI.Approvals;
using ContractOne.DI.Contracts;
using ContractOne.DI.Contracts.Measurements;
using ContractOne.DI.Contracts.Measurements.MeasurementExceptions;
using ContractOne.DI.Exceptions;
using ContractOne.DI.Factory;
using ContractOne.DI.Measurements;
using ContractOne.DI.Settings;
using ContractOneTesteNUnit.ContractTests;
using ContractOneTesteNUnit.ModelosDeAprovacoes;
using Obberel.DI;
using Obberel.Framework;
using NUnit.Framework;

namespace ContractOneTesteNUnit.MeasurementTests;

[TestFixture]
public class MeasurementTestAdd : MeasurementTestBase
{
    [Test]
    public void Deve_Permitir_Alterar_O_Campo_Observacao_Na_Medicao()
    {
        // This helper creates the automatic contract approval pattern and saves it in one call;
        // other tests do the same in two steps with Cria_Modelo_de_Aprovacao_Automatico and Add.
        ModelosAprovacoes.Cria_Modelo_de_Aprovacao_Automatico_E_Adiciona(ApprovalPlaceEnum.Contract);
        Contract contrato = GetSetupContract(true, true, TypeValueEnum.Value);

        // The contract line's note is set before the contract is saved, so the measurement line
        // that is later filled from it can then be overwritten with a different note.
        contrato.Lines.First().Notes = "Nota do Contrato";
        contrato.Add();
        // GetByKey reloads the saved contract so that Active and ReleaseLine work on the state in
        // the database, including line ids, which are only known after Add.
        contrato.GetByKey();
        contrato.Active();
        // Only the first line is released here; the measurement built below is filled from
        // released lines.
        contrato.ReleaseLine(contrato.Lines.First().Id);

        // A measurement approval sequence for the "manager" user is saved before the measurement
        // is added, so that Add finds a sequence to use.
        MeasurementTestApproval.Cria_Sequencia_De_Aprovacao_De_Medicao("manager");

        Measurement medicao = GetSetupMeasurement(contrato);
        medicao.Lines.First().Notes = "Nota Alterada";

        Assert.DoesNotThrow(() => medicao.Add());
    }

    [Test]
    public void Deve_Permitir_Alterar_O_Parceiro_Na_Medicao_Se_Esta_Opcao_Estiver_Marcada_No_Contrato()
    {
        ModelosAprovacoes.Cria_Modelo_de_Aprovacao_Automatico_E_Adiciona(ApprovalPlaceEnum.Contract);
        Contract contrato = GetSetupContract(true, true, TypeValueEnum.Value);
        // With AllowChangePartner set on the contract, the test expects Add to accept a
        // measurement whose CardCode differs from the contract's.
        contrato.AllowChangePartner = true;

        contrato.Add();
        contrato.GetByKey();
        contrato.Active();
        // All line ids are passed at once; ReleaseLine accepts an array as well as the single id
        // used in the first test.
        contrato.ReleaseLine(contrato.Lines.Select(c => c.Id).ToArray());

        MeasurementTestApproval.Cria_Sequencia_De_Aprovacao_De_Medicao("manager");

        Measurement medicao = GetSetupMeasurement(contrato);
        medicao.CardCode = "Cliente2";

        Assert.DoesNotThrow(() => medicao.Add());
    }

    [Test]
    public void Nao_Deve_Permitir_Alterar_O_Parceiro_Na_Medicao_Se_Esta_Opcao_Nao_Estiver_Marcada_No_Contrato_De_Fornecedor()
    {
        ApprovalPattern modelo = ModelosAprovacoes.Cria_Modelo_de_Aprovacao_Automatico(ApprovalPlaceEnum.Contract);
        modelo.Add();

        Contract contrato = GetSetupContract(true, true, TypeValueEnum.Value);
        // The contract is switched to Supplier with AllowChangePartner false. No measurement
        // approval sequence is created in this test.
        contrato.ContractTypeEnum = ContractTypeEnum.Supplier;
        contrato.AllowChangePartner = false;

        contrato.Add();
        contrato.GetByKey();
        contrato.Active();
        contrato.ReleaseLine(contrato.Lines.Select(c => c.Id).ToArray());

        Measurement medicao = GetSetupMeasurement(contrato);
        medicao.CardCode = "Cliente2";

        // In NUnit's Assert.Throws the string argument is only the message shown when the
        // assertion fails. It is not compared with the exception's own text, so only the Exception
        // type is checked.
        Assert.Throws<Exception>(() => medicao.Add(), $"Este contrato não permite que o parceiro seja alterado.");
    }

    [Test]
    public void Atribuir_Um_Contrato_Na_Medicao_Deve_Carregar_As_Linhas_Liberadas_E_Os_Descontos()
    {
        ApprovalPattern modelo = ModelosAprovacoes.Cria_Modelo_de_Aprovacao_Automatico(ApprovalPlaceEnum.Contract);
        modelo.Add();

        Contract contrato = GetSetupContract(true, false, TypeValueEnum.Value);
        contrato.Add();

        // The contract is read back from the database into a new instance, and every later step
        // works on that copy rather than on the object that was saved.
        Contract contratoSalvo = DBContractOne.GetByKey<Contract>(contrato.Id, "Contrato");
        contratoSalvo.Active();

        contratoSalvo.GetByKey();
        
        contratoSalvo.ReleaseLine(contratoSalvo.Lines.Select(c => c.Id).ToArray());

        Measurement medicao = GetSetupMeasurement(contratoSalvo);

        // The four equalities check that building the measurement copies the contract's discounts,
        // its id, its released lines and its documents one for one.
        Assert.AreEqual(contratoSalvo.Discounts.Count, medicao.Discounts.Count);
        Assert.AreEqual(contratoSalvo.Id, medicao.ContractId);
        Assert.AreEqual(contratoSalvo.Lines.Count, medicao.Lines.Count);
        Assert.AreEqual(contratoSalvo.Documents.Count, medicao.Documents.Count);
    }

    [Test]
    public void Somente_Deve_Carregar_Na_Medicao_Linha_Liberada()
    {
        ApprovalPattern modelo = ModelosAprovacoes.Cria_Modelo_de_Aprovacao_Automatico(ApprovalPlaceEnum.Contract);
        modelo.Add();

        Contract contrato = GetSetupContract(true, true, TypeValueEnum.Value);

        // This extra line has Liberated set to false and is never released, so it is the line the
        // test expects to be left out of the measurement.
        contrato.Lines.Add(new ContractLine
        {
            ItemCode = "Test2",
            ItemName = "Descricao do Teste 2",
            Liberated = false,
            Quantity = 2,
            PriceUnit = 20,
            MeasureUnitId = Units.First().Symbol,
            UsageId = 1,
            BillingTypeEnum = ContractOne.DI.Contracts.Billings.BillingTypeEnum.Measurement,
            MeasurementByEnum = MeasurementByEnum.ByValue,
            RecurrenceTypeEnum = ContractOne.DI.Contracts.Billings.RecurrenceTypeEnum.NoRecurrence
        });

        contrato.Add();

        Contract contratoSalvo = DBContractOne.GetByKey<Contract>(contrato.Id, "Contrato");
        contratoSalvo.Active();

        // Only the first line of the reloaded contract is released.
        contratoSalvo.ReleaseLine(contratoSalvo.Lines.First().Id);

        Setting setting = DBContractOne.CreateObject<Setting>();
        Measurement medicao = DBContractOne.CreateObject<Measurement>();

        // Building the measurement by hand shows the two steps: FillByContract takes the header,
        // discounts and documents under the given Setting, and FillLinesBy then adds lines for the
        // given date.
        medicao.FillByContract(contratoSalvo, setting);
        medicao.FillLinesBy(contrato, contratoSalvo.Lines, DateTime.Now, null);
        
        Assert.AreEqual(contratoSalvo.Discounts.Count, medicao.Discounts.Count);
        Assert.AreEqual(contratoSalvo.Id, medicao.ContractId);
        // Every line of the saved contract is offered to FillLinesBy, yet the test expects one
        // fewer measurement line, the unreleased one.
        Assert.AreEqual(contratoSalvo.Lines.Count - 1, medicao.Lines.Count);
        Assert.AreEqual(contratoSalvo.Documents.Count, medicao.Documents.Count);
    }
    
    [Test]
    public void Somente_Deve_Carregar_Na_Medicao_Linha_Que_Contenha_Saldo()
    {
        ApprovalPattern modelo = ModelosAprovacoes.Cria_Modelo_de_Aprovacao_Automatico(ApprovalPlaceEnum.Contract);
        modelo.Add();

        Contract contrato = GetSetupContract(true, true, TypeValueEnum.Value);

        contrato.Lines.Add(new ContractLine
        {
            ItemCode = "Test2",
            ItemName = "Descricao do Teste 2",
            Liberated = false,
            Quantity = 2,
            PriceUnit = 20,
            MeasureUnitId = Units.First().Symbol,
            UsageId = 1,
            BillingTypeEnum = ContractOne.DI.Contracts.Billings.BillingTypeEnum.Measurement,
            MeasurementByEnum = MeasurementByEnum.ByValue,
            RecurrenceTypeEnum = ContractOne.DI.Contracts.Billings.RecurrenceTypeEnum.NoRecurrence
        });

        contrato.Add();

        Contract contratoSalvo = DBContractOne.GetByKey<Contract>(contrato.Id, "Contrato");
        contratoSalvo.Active();

        contratoSalvo.ReleaseLine(contratoSalvo.Lines.First().Id);
        // The released line's quantity balance is set to zero and saved with Update, so the line
        // is released but has nothing left to measure.
        contratoSalvo.Lines.First().QuantityBalance = 0;
        contratoSalvo.Lines.First().Update();

        Setting setting = DBContractOne.CreateObject<Setting>();
        Measurement medicao = DBContractOne.CreateObject<Measurement>();

        // Only FillByContract is called here, with no FillLinesBy.
        medicao.FillByContract(contratoSalvo, setting);

        Assert.AreEqual(contratoSalvo.Discounts.Count, medicao.Discounts.Count);
        Assert.AreEqual(contratoSalvo.Id, medicao.ContractId);
        // With the released line at zero balance and the other line unreleased, the test expects
        // no measurement lines at all.
        Assert.AreEqual(0, medicao.Lines.Count);
        Assert.AreEqual(contratoSalvo.Documents.Count, medicao.Documents.Count);
    }

    [Test]
    public void Deve_Prencher_O_Tipo_de_Medicao_De_Acordo_Com_Linha_do_Contrato()
    {
        // A ContractLine is built in memory and never saved, so FillByContractLine is tested
        // without any database state.
        var linhaContrato = new ContractLine
        {
            ItemCode = "Test2",
            ItemName = "Descricao do Teste 2",
            Liberated = true,
            Quantity = 20,
            PriceUnit = 20,
            QuantityBalance = 400,
            MeasurementByEnum = MeasurementByEnum.ByPercent
        };

        var medicao = new MeasurementLine();
        // FillByContractLine is expected to copy the contract line's MeasurementByEnum; the same
        // check is repeated below with ByValue to cover both settings.
        medicao.FillByContractLine(linhaContrato);
        Assert.AreEqual(MeasurementByEnum.ByPercent, medicao.MeasurementByEnum);

        linhaContrato = new ContractLine
        {
            ItemCode = "Test2",
            ItemName = "Descricao do Teste 2",
            Liberated = true,
            Quantity = 20,
            PriceUnit = 20,
            QuantityBalance = 400,
            MeasurementByEnum = MeasurementByEnum.ByValue
        };

        medicao = new MeasurementLine();
        medicao.FillByContractLine(linhaContrato);
        Assert.AreEqual(MeasurementByEnum.ByValue, medicao.MeasurementByEnum);
    }

    [Test]
    public void Deve_Calcular_O_Total_Da_Quantidade_Medida_Quando_A_Medicao_For_Por_Quantidade()
    {
        // AddContractAndReleaseLine comes from the base class and returns a saved contract whose
        // lines are already released.
        var contrato = AddContractAndReleaseLine();
        var medicao = GetSetupMeasurement(contrato);

        // Every line is switched to measuring by quantity with one unit measured.
        foreach (var item in medicao.Lines)
        {
            item.MeasurementByEnum = MeasurementByEnum.Quantity;
            item.MeasurementValue = 1.0m;
        }

        medicao.Add();

        // The expected total is the measured quantity of 1 scaled by 10, a figure that comes from
        // the line produced by the base-class setup contract, and the total is read after Add.
        Assert.AreEqual(1.0m * 10, medicao.Lines.First().MeasurementTotal);
    }    

    [Test] 
    public void Deve_Calcular_Percentual_Da_Medicao_Quando_O_Tipo_Da_Medicao_For_Percentual()
    {
        // No MeasurementByEnum is set here, so the percent mode is assigned on the measurement
        // line after it is filled.
        var linhaContrato = new ContractLine
        {
            ItemCode = "Test2",
            ItemName = "Descricao do Teste 2",
            Liberated = true,
            Quantity = 20,
            PriceUnit = 20,
            QuantityBalance = 400,
        };

        var medicao = new MeasurementLine();
        medicao.FillByContractLine(linhaContrato);
        medicao.MeasurementByEnum = MeasurementByEnum.ByPercent;
        medicao.MeasurementValue = 10;

        // Worked example: 10 percent of a 400 total (Quantity 20 × PriceUnit 20, which also equals
        // the QuantityBalance set here) gives the expected MeasurementTotal of 40.
        Assert.AreEqual((decimal)40, medicao.MeasurementTotal);
    }    

    [Test] 
    public void Deve_Copiar_O_Valor_Para_Total_Medido_Quando_A_Medicao_For_Por_ValorTotal()
    {
        var linhaContrato = new ContractLine
        {
            ItemCode = "Test2",
            ItemName = "Descricao do Teste 2",
            Liberated = true,
            Quantity = 20,
            PriceUnit = 20,
            QuantityBalance = 400,
        };

        var medicao = new MeasurementLine();
        medicao.FillByContractLine(linhaContrato);
        medicao.MeasurementByEnum = MeasurementByEnum.ByValue;
        medicao.MeasurementValue = 30;

        // In ByValue mode the measured value is expected to become the total unchanged: 30 in, 30
        // out.
        Assert.AreEqual((decimal)30, medicao.MeasurementTotal);
    }

    [Test]
    public void Valor_Da_Medicao_Nao_Pode_Ser_Inferior_Ou_Igual_A_Zero()
    {
        var linhaContrato = new ContractLine
        {
            ItemCode = "Test2",
            ItemName = "Descricao do Teste 2",
            Liberated = true,
            Quantity = 20,
            PriceUnit = 20,
            QuantityBalance = 100,
        };

        var medicao = new MeasurementLine();
        medicao.FillByContractLine(linhaContrato);
        medicao.MeasurementByEnum = MeasurementByEnum.ByValue;
        // The MeasurementValue setter runs the validation, so the assertions in these tests wrap
        // the assignment itself rather than a call to Add.
        medicao.MeasurementValue = 0;

        medicao.MeasurementByEnum = MeasurementByEnum.ByValue;
        // The test expects a negative value in ByValue mode to throw on assignment.
        Assert.Throws<Exception>(() => medicao.MeasurementValue = -10);
    }

    [Test]
    public void Valor_Da_Medicao_Nao_Pode_Ser_Um_Percentual_Invalido()
    {
        var linhaContrato = new ContractLine
        {
            ItemCode = "Test2",
            ItemName = "Descricao do Teste 2",
            Liberated = true,
            Quantity = 20,
            PriceUnit = 20,
            QuantityBalance = 100,
        };

        var medicao = new MeasurementLine();
        medicao.FillByContractLine(linhaContrato);
        medicao.MeasurementByEnum = MeasurementByEnum.ByPercent;
        // The value of 101 is assigned while the line is in percent mode and sits outside any
        // assertion. The assertion below runs after the mode has been switched to ByValue.
        medicao.MeasurementValue = 101;

        medicao.MeasurementByEnum = MeasurementByEnum.ByValue;
        // The test expects assigning 300 to raise NotValidPercentException.
        Assert.Throws<NotValidPercentException>(() => medicao.MeasurementValue = 300);
    }

    [Test]
    public void Nao_Deve_Permitir_Linha_Medida_Sem_Um_Tipo_De_Medicao()
    {
        var contrato = AddContractAndReleaseLine();
        var medicao = GetSetupMeasurement(contrato);

        var msrLine = medicao.Lines.First();
        // A MeasurementId of zero makes adding the line on its own fail. The message argument is
        // again only NUnit's failure text.
        msrLine.MeasurementId = 0;
        Assert.Throws<Exception>(() => msrLine.Add(), "A linha de medição deve ter o código da medição.");
        
        // Once MeasurementId is non-zero, the test expects the whole measurement's Add to succeed.
        msrLine.MeasurementId = 1;
        Assert.DoesNotThrow(() => medicao.Add());
    }

    [Test]
    public void Nao_Deve_Permitir_Linha_Medida_Sem_Um_Id_da_Medicao()
    {
        var contrato = AddContractAndReleaseLine();
        var medicao = GetSetupMeasurement(contrato);

        var msrLine = medicao.Lines.First();
        // The body is the same as the test above: saving a lone line with MeasurementId 0 fails,
        // and after setting it to 1 the measurement saves.
        msrLine.MeasurementId = 0;
        Assert.Throws<Exception>(() => msrLine.Add(), "A linha de medição deve ter o código da medição.");

        msrLine.MeasurementId = 1;
        Assert.DoesNotThrow(() => medicao.Add());
    }

    [Test]
    public void Quantidade_Medida_Nao_Pode_Ser_Superior_Ao_Saldo()
    {
        var contrato = AddContractAndReleaseLine();
        var medicao = GetSetupMeasurement(contrato);

        var msrLine = medicao.Lines.First();
        msrLine.MeasurementByEnum = MeasurementByEnum.Quantity;
        // In quantity mode, 21 is expected to exceed the quantity balance that the setup contract
        // gives this line, so the balance check in Add raises NotEnoughBalanceLineException.
        msrLine.MeasurementValue = 21;
        
        Assert.Throws<NotEnoughBalanceLineException>(() => medicao.Add());
    }
    
    [Test]
    public void Não_Deve_ser_possivel_cadastrar_medicao_depois_que_a_data_de_conclusao_for_ultrapassada()
    {
        //Setup e Criação da primeira Medicao
        ApprovalPattern modelo = ModelosAprovacoes.Cria_Modelo_de_Aprovacao_Automatico(ApprovalPlaceEnum.Contract);
        modelo.Add();

        // This variant of the setup contract is used because the test saves its own contract
        // approval pattern just above.
        var contrato = AddContractAndReleaseLineWithoutAprovationn();
        // Setando uma data conclusão com 1 dia antes do data atual do sistema.
        contrato.DateConclusion = DataBaseAdapter.GetServerDate().AddDays(-1);
        // Update saves the past conclusion date before the measurement is built, so Add sees a
        // contract that has already ended.
        contrato.Update();
        var medicao = GetSetupMeasurement(contrato);
        Assert.Throws<Exception>(() => medicao.Add(),
            new UnableToRegisterNewMeasurementException(contrato.Id).Message);

        // A second, fresh contract keeps its default dates and acts as the control case: with a
        // measurement approval sequence in place, its measurement is expected to save.
        var contratoNovoDatas = AddContractAndReleaseLineWithoutAprovationn();
        Cria_Sequencia_De_Aprovacao_De_Medicao();
        var novaMedicao = GetSetupMeasurement(contratoNovoDatas);

        // The UnableToRegisterNewMeasurementException message is passed only as NUnit's failure
        // text; DoesNotThrow does not compare it with anything.
        Assert.DoesNotThrow(() => novaMedicao.Add(), new UnableToRegisterNewMeasurementException(contrato.Id).Message);
    }

    /// <summary>
    /// This helper builds a single measurement approval sequence for the "manager" user, lets
    /// PutInSequence order the list, and saves it with SaveLines. It has no [Test] attribute, so
    /// NUnit does not run it on its own; it is called from the conclusion-date test.
    /// </summary>
    public void Cria_Sequencia_De_Aprovacao_De_Medicao()
    {
        List<ApprovalSequence> aprovacoesSequencias = new List<ApprovalSequence>();

        List<ApprovalSequenceUser> usuariosAprovadores = MeasurementTestApproval.Criar_Usuario_Aprovador(new[] {"manager"});
        ApprovalSequence aprovacaoSequencia =
            MeasurementTestApproval.Criar_Sequencia_de_Aprovacao(usuariosAprovadores, ApprovalPlaceEnum.Measurement);
        aprovacoesSequencias.Add(aprovacaoSequencia);

        ApprovalSequence.PutInSequence(aprovacoesSequencias);

        DBContractOne.SaveLines(aprovacoesSequencias);
    }

    [Test]
    public void Percentual_Medido_Nao_Pode_Ser_Superior_Ao_Saldo()
    {
        // LineTotalBalance is set to 100 here, while the earlier percent tests set QuantityBalance
        // instead.
        var linhaContrato = new ContractLine
        {
            ItemCode = "Test2",
            ItemName = "Descricao do Teste 2",
            Liberated = true,
            Quantity = 20,
            PriceUnit = 20,
            LineTotalBalance = 100,
        };

        var medicao = new MeasurementLine();
        medicao.FillByContractLine(linhaContrato);
        medicao.MeasurementByEnum = MeasurementByEnum.ByPercent;

        // The test expects a percentage of 110, which is above 100, to be rejected on assignment
        // with NotValidPercentException.
        Assert.Throws<NotValidPercentException>(() => medicao.MeasurementValue = 110);
    }

    [Test]
    public void O_Valor_Medido_Nao_Pode_Ser_Superior_Ao_Saldo()
    {
        var contrato = AddContractAndReleaseLine();
        var medicao = GetSetupMeasurement(contrato);

        var msrLine = medicao.Lines.First();
        msrLine.MeasurementByEnum = MeasurementByEnum.ByValue;
        // In value mode, 401 is expected to be over the line's value balance from the setup
        // contract, so Add fails on the balance check.
        msrLine.MeasurementValue = 401;

        Assert.Throws<NotEnoughBalanceLineException>(() => medicao.Add());
    }

    [Test]
    public void A_Medicao_Das_Linhas_Devem_Alterar_O_Total_Da_Medicao()
    {
        ApprovalPattern modelo = ModelosAprovacoes.Cria_Modelo_de_Aprovacao_Automatico(ApprovalPlaceEnum.Contract);
        modelo.Add();

        Contract contrato = GetSetupContract(true, false, TypeValueEnum.Value);
        contrato.Add();

        Contract contratoSalvo = DBContractOne.GetByKey<Contract>(contrato.Id, "Contrato");
        contratoSalvo.Active();
        contratoSalvo.GetByKey();
        contratoSalvo.ReleaseLine(contratoSalvo.Lines.Select(c => c.Id).ToArray());

        Measurement medicao = GetSetupMeasurement(contratoSalvo);
        var linhaMedicao = medicao.Lines.First();
        linhaMedicao.MeasurementByEnum = MeasurementByEnum.ByPercent;
        // Measuring 100 percent of the only line is expected to bring the measurement's DocTotal
        // to the full contract DocTotal, so line changes roll up into the header total without
        // calling Add.
        linhaMedicao.MeasurementValue = 100;
        
        Assert.AreEqual(contratoSalvo.DocTotal, medicao.DocTotal);
    }

    [Test]
    public void Alterar_O_Valor_Da_Medicao_Deve_Alterar_O_Total()
    {
        ApprovalPattern modelo = ModelosAprovacoes.Cria_Modelo_de_Aprovacao_Automatico(ApprovalPlaceEnum.Contract);
        modelo.Add();

        Contract contrato = GetSetupContract(true, false, TypeValueEnum.Value);
        contrato.Add();

        Contract contratoSalvo = DBContractOne.GetByKey<Contract>(contrato.Id, "Contrato");
        contratoSalvo.Active();
        // Unlike the previous test, the contract is not reloaded with GetByKey after Active before
        // its lines are released.
        contratoSalvo.ReleaseLine(contratoSalvo.Lines.Select(c => c.Id).ToArray());

        Measurement medicao = GetSetupMeasurement(contratoSalvo);
        var linhaMedicao = medicao.Lines.First();
        linhaMedicao.MeasurementByEnum = MeasurementByEnum.ByPercent;
        linhaMedicao.MeasurementValue = 50;

        // At 50 percent the header total is expected to be half the contract total; for example, a
        // contract total of 400 would give 200.
        Assert.AreEqual(contratoSalvo.DocTotal / 2, medicao.DocTotal);
    }

    [Test]
    public void O_Total_De_Pagamento_Da_Medicao_Deve_Ser_O_Total_Medido_Menos_Descontos_E_Caucao()
    {
        ModelosAprovacoes.Cria_Modelo_de_Aprovacao_Automatico_E_Adiciona(ApprovalPlaceEnum.Contract);

        Contract contrato = GetSetupContract(true, false, TypeValueEnum.Value);
        // All setup lines are removed so that the contract has exactly one line, with a known
        // price and guarantee.
        contrato.Lines.Clear();
        
        // This line totals 2 × 10 = 20 and carries a Guarantee of 10, so the measurement gets a
        // non-zero guarantee amount to subtract.
        contrato.Lines.Add(new ContractLine()
        {
            ItemCode = "1",
            ItemName = "Qualquer Item",
            LineNum = 0,
            Quantity = 2,
            PriceUnit = 10,
            MeasureUnitId = Units.First().Symbol,
            Guarantee = 10,
            UsageId = 1,
            BillingTypeEnum = ContractOne.DI.Contracts.Billings.BillingTypeEnum.Measurement,
            MeasurementByEnum = MeasurementByEnum.ByValue,
            RecurrenceTypeEnum = ContractOne.DI.Contracts.Billings.RecurrenceTypeEnum.NoRecurrence
        });
        contrato.Add();

        Contract contratoSalvo = DBContractOne.GetByKey<Contract>(contrato.Id, "Contrato");
        contratoSalvo.Active();
        contratoSalvo.ReleaseLine(contratoSalvo.Lines.Select(c => c.Id).ToArray());

        Measurement medicao = GetSetupMeasurement(contratoSalvo);
        var linhaMedicao = medicao.Lines.First();
        linhaMedicao.MeasurementByEnum = MeasurementByEnum.ByPercent;
        linhaMedicao.MeasurementValue = 100;
        
        Assert.AreEqual(contratoSalvo.DocTotal, medicao.DocTotal);
        // The expected discount of 10 comes from the discount in the setup contract.
        Assert.AreEqual(10, medicao.DiscTotal);
        // PayTotal is expected to equal the measured total minus the discounts and minus the
        // guarantee amount.
        Assert.AreEqual(medicao.DocTotal - medicao.DiscTotal - medicao.GuaranteeTotal, medicao.PayTotal);
        Assert.AreNotEqual(0, medicao.GuaranteeTotal);
    }

    [Test]
    public void Nao_Deve_Permitir_Inserir_Medicao_Faltando_Documentos()
    {
        // This base-class setup returns a contract with released lines and contract documents,
        // which Criar_Documento needs because it reads the first document.
        Contract contrato = AddContractAndReleaseLineWithDocs();
        contrato.ContractTypeEnum = ContractTypeEnum.Supplier;
        contrato.Update();
        contrato.GetByKey();

        // The flag is set on the in-memory documents after the reload, and no Update follows, so
        // it is not saved to the database here.
        contrato.Documents.ForEach(c => c.NeedAttach = true);

        // This call creates the approver user, the sequence, the interval and the approval pattern
        // for measurements in one step.
        ModelosAprovacoes.Criar_Usuario_Aprovador_Sequencia_Intervalo_E_Modelo_De_Aprovacao(
            ApprovalPlaceEnum.Measurement, new[] {"manager"});

        var medicao = GetSetupMeasurement(contrato);
        // The document added has no attachment, because adicionarAnexo defaults to false, so Add
        // is expected to report it missing.
        medicao.Documents.Add(Criar_Documento(medicao.Id, contrato));

        Assert.Throws<MeasurementMissingDocumentExcepition>(() => medicao.Add());
    }

    [Test]
    public void Deve_Permitir_Inserir_Medicao_Se_Todos_Os_Documentos_Foram_Recebidos()
    {
        Contract contrato = AddContractAndReleaseLineWithDocs();
        contrato.ContractTypeEnum = ContractTypeEnum.Supplier;
        // Here the flag is set before Update, so it is saved along with the Supplier type.
        contrato.Documents.ForEach(c => c.NeedAttach = true);
        contrato.Update();

        ModelosAprovacoes.Criar_Usuario_Aprovador_Sequencia_Intervalo_E_Modelo_De_Aprovacao(
            ApprovalPlaceEnum.Measurement, new[] {"manager"});

        var medicao = GetSetupMeasurement(contrato);
        medicao.Documents.Add(Criar_Documento(medicao.Id, contrato));

        Assert.Throws<MeasurementMissingDocumentExcepition>(() => medicao.Add());

        // Marking the documents as received is done in memory; the assertion after it runs only
        // once the documents have been rebuilt below.
        medicao.Documents.ForEach(c => { c.Received = true; });

        contrato.GetByKey();
        medicao.Documents.Clear();
        // The documents are cleared and rebuilt from the reloaded contract with an attachment,
        // which is the state the test expects Add to accept.
        medicao.Documents.Add(Criar_Documento(medicao.Id, contrato, true));

        Assert.DoesNotThrow(() => medicao.Add());
    }

    /// <summary>
    /// This helper fills a MeasurementDocument from the contract's first document under a fresh
    /// Setting, optionally adds an attachment, and links the document to the given measurement id.
    /// It throws if the contract has no documents, because First is used.
    /// </summary>
    private MeasurementDocument Criar_Documento(int medicaoId, Contract contrato, bool adicionarAnexo = false)
    {
        Setting config = DBContractOne.CreateObject<Setting>();
        var medicaoDocument = DBContractOne.CreateObject<MeasurementDocument>();
        medicaoDocument.FillByContract(contrato.Documents.First(), config);

        if (adicionarAnexo) medicaoDocument.Attachments.Add(Criar_Anexo(medicaoId));

        // MeasurementId is set after FillByContract, so the value passed in takes the place of
        // anything the fill may have set.
        medicaoDocument.MeasurementId = medicaoId;
        return medicaoDocument;
    }

    /// <summary>
    /// This helper loads the measurement document attachment stored under Id 1 with GetByKey, so it
    /// depends on that record being in the test database.
    /// </summary>
    private MeasurementDocumentAttach Criar_Anexo(int medicaoId)
    {
        var anexo1 = DBContractOne.CreateObject<MeasurementDocumentAttach>();
        anexo1.Id = 1;
        anexo1.GetByKey();
        return anexo1;
    }
    
    [Test]
    public void Ao_Alterar_O_Valor_Da_Medicao_Deve_Alterar_O_Valor_Dos_Descontos()
    {
        ModelosAprovacoes.Cria_Modelo_de_Aprovacao_Automatico_E_Adiciona(ApprovalPlaceEnum.Contract);

        Contract contrato = GetSetupContract(true, false, TypeValueEnum.Value);
        var desconto = contrato.Discounts.First();
        // The first setup discount is made a percentage, so its amount follows the measured value
        // rather than staying fixed.
        desconto.TypeValueEnum = TypeValueEnum.Percentage;
        contrato.Add();

        Contract contratoSalvo = DBContractOne.GetByKey<Contract>(contrato.Id, "Contrato");
        contratoSalvo.Active();
        contratoSalvo.ReleaseLine(contratoSalvo.Lines.Select(c => c.Id).ToArray());

        Setting configuracao = DBContractOne.CreateObject<Setting>();
        Measurement medicao = DBContractOne.CreateObject<Measurement>();
        medicao.FillByContract(contratoSalvo, configuracao);
        // The measurement is built by hand from the saved contract and all of its lines, in the
        // same way as in the released-line test.
        medicao.FillLinesBy(contratoSalvo, contratoSalvo.Lines, DateTime.Now, null);

        var linhaMedicao = medicao.Lines.First();
        linhaMedicao.MeasurementByEnum = MeasurementByEnum.ByPercent;
        linhaMedicao.MeasurementValue = 50;

        Assert.AreEqual(contratoSalvo.DocTotal / 2, medicao.DocTotal);
        // At 50 percent measured, the percentage discount is expected to come to 1.
        Assert.AreEqual(1, medicao.DiscTotal);
    }

    [Test]
    public void Banco_De_Dados_Deve_Ser_Igual_Ao_Valores_Passados()
    {
        ApprovalPattern modelo = ModelosAprovacoes.Cria_Modelo_de_Aprovacao_Automatico(ApprovalPlaceEnum.Contract);
        modelo.Add();

        Contract contrato = GetSetupContract(true, true, TypeValueEnum.Value);
        contrato.Add();

        Contract contratoSalvo = DBContractOne.GetByKey<Contract>(contrato.Id, "Contrato");
        contratoSalvo.Active();

        contratoSalvo.ReleaseLine(contratoSalvo.Lines.Select(c => c.Id).ToArray());
        
        // The contract is reloaded after ReleaseLine so that the measurement is built from the
        // state that was saved after the release.
        contratoSalvo = DBContractOne.GetByKey<Contract>(contrato.Id, "Contrato");
        Measurement medicao = GetSetupMeasurement(contratoSalvo);
        medicao.Lines.First().Notes = "Teste";
        medicao.Lines.First().MeasurementByEnum = MeasurementByEnum.ByPercent;
        medicao.Lines.First().MeasurementValue = 100;
        
        medicao.Add();
        // GetByKey refreshes the in-memory measurement after Add, so both sides of each comparison
        // below hold the saved values.
        medicao.GetByKey();

        // A second, independent copy is read from the database, and every field below is compared
        // between the two copies.
        Measurement medicaoSalvo = DBContractOne.GetByKey<Measurement>(medicao.Id, "Medição");

        Assert.AreEqual(medicao.ContractId, medicaoSalvo.ContractId);
        Assert.AreEqual(medicao.Comments, medicaoSalvo.Comments);
        Assert.AreEqual(medicao.DateAdd, medicaoSalvo.DateAdd);
        Assert.AreEqual(medicao.DiscTotal, medicaoSalvo.DiscTotal);
        Assert.AreEqual(medicao.DocTotal, medicaoSalvo.DocTotal);
        Assert.AreEqual(medicao.GuaranteeTotal, medicaoSalvo.GuaranteeTotal);
        Assert.AreEqual(medicao.PayTotal, medicaoSalvo.PayTotal);
        Assert.AreEqual(medicao.StatusEnum, medicaoSalvo.StatusEnum);
        Assert.AreEqual(medicao.StatusId, medicaoSalvo.StatusId);
        Assert.AreEqual(medicao.TaxTotal, medicaoSalvo.TaxTotal);

        Assert.AreEqual(medicao.Discounts.Count, medicaoSalvo.Discounts.Count);
        
        // Only the first discount, the first document and the first line are compared field by
        // field; for the collections, the counts are compared.
        var descontoSalvo = medicao.Discounts.First();
        var descontoNovo = medicaoSalvo.Discounts.First();

        Assert.AreEqual(descontoSalvo.Description, descontoNovo.Description);
        Assert.AreEqual(descontoSalvo.DiscTotal, descontoNovo.DiscTotal);
        Assert.AreEqual(descontoSalvo.DocTotal, descontoNovo.DocTotal);
        Assert.AreEqual(descontoSalvo.TypeEnum, descontoNovo.TypeEnum);
        Assert.AreEqual(descontoSalvo.TypeId, descontoNovo.TypeId);

        Assert.AreEqual(medicao.Documents.Count, medicaoSalvo.Documents.Count);

        var documentoSalvo = medicao.Documents.First();
        var documentoNovo = medicaoSalvo.Documents.First();

        Assert.AreEqual(documentoSalvo.ArchiveId, documentoNovo.ArchiveId);
        Assert.AreEqual(documentoSalvo.Comments, documentoNovo.Comments);
        Assert.AreEqual(documentoSalvo.ContractDocumentId, documentoNovo.ContractDocumentId);
        Assert.AreEqual(documentoSalvo.DateAdd, documentoNovo.DateAdd);

        Assert.AreEqual(medicao.Lines.Count, medicaoSalvo.Lines.Count);

        var linhaSalva = medicao.Lines.First();
        var linhaNova = medicaoSalvo.Lines.First();

        Assert.AreEqual(linhaSalva.QuantityBalance, linhaNova.QuantityBalance);
        
        Assert.AreEqual(linhaSalva.Guarantee, linhaNova.Guarantee);
        Assert.AreEqual(linhaSalva.GuaranteeTotal, linhaNova.GuaranteeTotal);
        Assert.AreEqual(linhaSalva.ItemCode, linhaNova.ItemCode);
        Assert.AreEqual(linhaSalva.ItemName, linhaNova.ItemName);
        Assert.AreEqual(linhaSalva.LineTotal, linhaNova.LineTotal);
        Assert.AreEqual(linhaSalva.MeasurementByEnum, linhaNova.MeasurementByEnum);
        Assert.AreEqual(linhaSalva.MeasurementById, linhaNova.MeasurementById);
        Assert.AreEqual(linhaSalva.MeasurementTotal, linhaNova.MeasurementTotal);
        Assert.AreEqual(linhaSalva.MeasurementValue, linhaNova.MeasurementValue);
        Assert.AreEqual(linhaSalva.PriceUnit, linhaNova.PriceUnit);
        Assert.AreEqual(linhaSalva.UnitMeasureId, linhaNova.UnitMeasureId);
        Assert.AreEqual(linhaSalva.Notes, linhaNova.Notes);

        // These non-empty checks stop the equality checks above from passing only because both
        // values are null or empty.
        Assert.IsTrue(!string.IsNullOrEmpty(linhaNova.Notes));
        Assert.IsTrue(!string.IsNullOrEmpty(linhaNova.UnitMeasureId));
    }

    [Test]
    public void Ao_Adicionar_Uma_Nova_Linha_Deve_Atribuir_O_Calcao_Do_Contrato()
    {
        var contrato = GetSetupContract(false, false, TypeValueEnum.Value);
        // The contract's Guarantee is set before the line is added, and the new line's initializer
        // sets no Guarantee of its own.
        contrato.Guarantee = 20;
        
        contrato.Lines.Add(new ContractLine()
        {
            ItemCode = "1",
            ItemName = "Qualquer Item",
            LineNum = 0,
            Quantity = 2,
            PriceUnit = 10,
            MeasureUnitId = Units.First().Symbol
        });

        // The test expects adding a line to the contract to copy the contract's Guarantee of 20
        // onto it.
        Assert.AreEqual(20, contrato.Lines.Last().Guarantee);
    }

    [Test]
    public void Deve_permitir_criar_medicao_com_garantia_de_preco()
    {
        var contrato = GetSetupContract(true, true, TypeValueEnum.Value);
        contrato.ContractTypeEnum = ContractTypeEnum.Supplier;
        // Every line is set to bill by measurement, to measure by quantity, and to have no line
        // process type before the contract is saved.
        contrato.Lines.ToList().ForEach(c =>
        {
            c.BillingTypeEnum = ContractOne.DI.Contracts.Billings.BillingTypeEnum.Measurement;
            c.MeasurementByEnum = MeasurementByEnum.Quantity;
            c.LineProcessTypeEnum = LineProcessTypeEnum.None;
        });
        
        contrato.Add();
        contrato.GetByKey();
        contrato.Active();
        contrato.ReleaseLine(contrato.Lines.Select(c => c.Id).ToArray());

        var linhaContrato = contrato.Lines.FirstOrDefault();
        // The measured quantity is set 2 above the line's LineTotalBalance, yet the test expects
        // Add to succeed, because the contract line reports IsPriceGuarantee.
        var medicao = GetSetupMeasurement(contrato, MeasurementByEnum.Quantity, linhaContrato.LineTotalBalance + 2);
        var linhaMedicao = medicao.Lines.FirstOrDefault();

        Assert.DoesNotThrow(() => medicao.Add());

        Assert.IsTrue(linhaContrato.IsPriceGuarantee());
        Assert.AreEqual(linhaContrato.LineTotalBalance, linhaMedicao.LineTotalBalance);
        // The measurement line keeps the value it was given, which is its balance plus 2, so the
        // excess is kept rather than clipped.
        Assert.AreEqual(linhaMedicao.MeasurementValue, linhaMedicao.LineTotalBalance + 2);
        
        // After the line is reloaded, both its value balance and its quantity balance are expected
        // to be zero, so measuring past the balance uses up all of it.
        linhaContrato.GetByKey();
        Assert.AreEqual(linhaContrato.LineTotalBalance, 0);
        Assert.AreEqual(linhaContrato.QuantityBalance, 0);
    }
}
