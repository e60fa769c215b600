/*
 * Tests the validation and balance rules for contract discount lines against the ContractOne data
 * layer reached through Factory.DBContractOne. Most tests build a ContractDiscountLine or a full
 * Contract from the shared setup, cast it to Obberel.DI.TableAdapter, and call Add to trigger the
 * storage-side validation. Some rules are checked in property setters instead, so the exception
 * comes from the assignment rather than from Add. Balance tests must first add an automatic
 * approval pattern for contracts before saving the contract. Installment tests call
 * ContractDiscountInstallment.GetInstallments directly and never touch storage.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using NUnit.Framework;
using Obberel.Framework;
using ContractOne.DI.Approvals;
using ContractOne.DI.Contracts;
using ContractOne.DI;
using ContractOneTesteNUnit.ModelosDeAprovacoes;
using Factory = ContractOne.DI.Factory;

namespace ContractOneTesteNUnit.ContratosTestes;

/// <summary>
/// Inherits GetSetupContract from ContractTestBase, which supplies a contract with at least one
/// line and one discount line that these tests change before saving.
/// </summary>
[TestFixture]
public class ContractTestDiscountLine : ContractTestBase
{
    #region Geral

    [Test]
    public void NaoDeveSalvarODescontoSemUmIdDoContrato()
    {
        // Every required field is set except ContractId, so the ArgumentException can only come
        // from the missing contract id. The string passed to Assert.Throws is the NUnit failure
        // message, not the expected exception text.
        ContractDiscountLine contractDiscount = Factory.DBContractOne.CreateObject<ContractDiscountLine>();
        contractDiscount.Description = "Teste sem Descrição";
        contractDiscount.DiscValue = new decimal(10.0);
        contractDiscount.TypeValueEnum = TypeValueEnum.Percentage;
        Assert.Throws<ArgumentException>(() => ((Obberel.DI.TableAdapter)contractDiscount).Add(), "Não definido id do contrato.");
    }

    [Test]
    public void NaoDeveSalvarODescontoSemDescricao()
    {
        // ContractId and DiscountGroupId are set and only Description is left out, so the missing
        // description is the sole rule Add can break.
        ContractDiscountLine contractDiscount = Factory.DBContractOne.CreateObject<ContractDiscountLine>();
        contractDiscount.DiscValue = new decimal(10.0);
        contractDiscount.TypeValueEnum = TypeValueEnum.Percentage;
        contractDiscount.ContractId = 1;
        contractDiscount.DiscountGroupId = 1;
        Assert.Throws<ArgumentException>(() => ((Obberel.DI.TableAdapter)contractDiscount).Add(), "Não definido descrição do desconto.");
    }

    [Test]
    public void NaoDeveSalvarODescontoSemTipoDefinido()
    {
        ContractDiscountLine contractDiscount = Factory.DBContractOne.CreateObject<ContractDiscountLine>();
        contractDiscount.Description = "Teste";
        contractDiscount.DiscValue = new decimal(10.0);
        // None counts as an undefined value type, so Add must reject it even though every other
        // required field is filled.
        contractDiscount.TypeValueEnum = TypeValueEnum.None;
        contractDiscount.ContractId = 1;
        contractDiscount.DiscountGroupId = 1;
        Assert.Throws<ArgumentException>(() => ((Obberel.DI.TableAdapter)contractDiscount).Add(), "Não definido tipo do valor do desconto.");
    }

    [Test]
    public void Grupo_De_Desconto_É_Obrigatório()
    {
        ContractDiscountLine contractDiscount = Factory.DBContractOne.CreateObject<ContractDiscountLine>();
        contractDiscount.Description = "Teste";
        contractDiscount.DocTotal = new decimal(10.0);
        contractDiscount.DiscValue = new decimal(10.0);
        contractDiscount.TypeValueEnum = TypeValueEnum.Value;
        contractDiscount.ContractId = 1;
        // A group id of zero is treated as missing. Setting it to 1 on the same object must then
        // let Add succeed, which also shows that the failed Add left the object in a state that
        // can still be saved.
        contractDiscount.DiscountGroupId = 0;
        Assert.Throws<ArgumentException>(() => ((Obberel.DI.TableAdapter)contractDiscount).Add(), "O grupo do desconto é obrigatório");
        contractDiscount.DiscountGroupId = 1;
        Assert.DoesNotThrow(() => ((Obberel.DI.TableAdapter)contractDiscount).Add(), "O grupo do desconto é obrigatório");
    }

    [Test]
    public void NaoDeveSalvarOuAtibuirValorMenorOuIgualAZeroNoDesconto()
    {
        ContractDiscountLine contractDiscount = Factory.DBContractOne.CreateObject<ContractDiscountLine>();
        contractDiscount.ContractId = 1;
        contractDiscount.Description = "Teste";
        contractDiscount.TypeValueEnum = TypeValueEnum.Value;
        // This Add has no assertion, so any exception fails the test. That proves a discount with
        // no DiscValue assigned is accepted at save time.
        contractDiscount.DiscountGroupId = 1;
        ((Obberel.DI.TableAdapter)contractDiscount).Add();

        contractDiscount = Factory.DBContractOne.CreateObject<ContractDiscountLine>();
        // 0 - 10 gives -10. The setter itself must throw, so the check runs on assignment and not
        // only on Add.
        Assert.Throws<LessOrEqualZeroException>(() => contractDiscount.DiscValue = 0 - new decimal(10.0));

        contractDiscount = Factory.DBContractOne.CreateObject<ContractDiscountLine>();
        // Zero is rejected as well, so the valid range for DiscValue excludes zero.
        Assert.Throws<LessOrEqualZeroException>(() => contractDiscount.DiscValue = decimal.Zero);
    }

    [Test]
    public void NaoDeveSalvarOuAtibuirPecentualInvalido()
    {
        ContractDiscountLine contractDiscount = Factory.DBContractOne.CreateObject<ContractDiscountLine>();
        contractDiscount.ContractId = 1;
        contractDiscount.Description = "Teste";
        contractDiscount.TypeValueEnum = TypeValueEnum.Percentage;
        // Because TypeValueEnum is already Percentage, the setter checks the value as a
        // percentage, and 1230 is out of range.
        Assert.Throws<NotValidPercentException>(() => contractDiscount.DiscValue = new decimal(1230));
        // Assert.Catch accepts any exception type. Add must fail after the rejected assignment,
        // since this discount has no group and the value was never accepted.
        Assert.Catch(() => ((Obberel.DI.TableAdapter)contractDiscount).Add());

        contractDiscount = Factory.DBContractOne.CreateObject<ContractDiscountLine>();
        contractDiscount.TypeValueEnum = TypeValueEnum.Percentage;
        // 101 is just over a whole 100, so the setter's upper bound sits at or below 100.
        Assert.Throws<NotValidPercentException>(() => contractDiscount.DiscValue = new decimal(101));
    }

    #endregion Geral

    #region Saldo do Desconto

    [Test]
    public void Ao_Adicionar_Um_Contrato_Deve_Adicionar_Uma_Linha_No_Saldo_De_Desconto()
    {
        // The contract Add below depends on an automatic approval pattern for
        // ApprovalPlaceEnum.Contract already being stored.
        ApprovalPattern newApprovalPattern = ModelosAprovacoes.Cria_Modelo_de_Aprovacao_Automatico(ApprovalPlaceEnum.Contract);
        ((Obberel.DI.TableAdapter)newApprovalPattern).Add();

        Contract contract = this.GetSetupContract();
        // The balance list is read before the contract is saved, so an empty result shows that
        // balances are created only by Add.
        List<ContractDiscountLineBalance> listOfBalancesOnFirstTry = Factory.DBContractOne.GetAll<ContractDiscountLineBalance>();
        // não deve ter nenhum saldo de desconto, visto que ainda não foi salvo o contrato.
        Assert.IsEmpty(listOfBalancesOnFirstTry);


        ((Obberel.DI.TableAdapter)contract).Add();

        List<ContractDiscountLineBalance> listOfBalances = Factory.DBContractOne.GetAll<ContractDiscountLineBalance>();

        Assert.IsNotNull(listOfBalances);
        // One saved contract with its setup discount line must produce exactly one balance row.
        Assert.AreEqual(listOfBalances.Count, 1);

        // After Add, the discount line's ContractId must equal the id that was assigned to the
        // contract during the save.
        Assert.AreEqual(contract.Id, contract.Discounts.First<ContractDiscountLine>().ContractId);
    }

    [Test]
    public void Ao_Adicionar_Desconto_No_Contrato_Por_Valor_O_Saldo_De_Desconto_Deve_Receber_Este_Valor()
    {
        ApprovalPattern newApprovalPattern = ModelosAprovacoes.Cria_Modelo_de_Aprovacao_Automatico(ApprovalPlaceEnum.Contract);
        ((Obberel.DI.TableAdapter)newApprovalPattern).Add();

        Contract contract = this.GetSetupContract();
        // Switching the setup discount to Value means its DiscValue is an absolute amount, so the
        // balance should equal it directly.
        contract.Discounts.First<ContractDiscountLine>().TypeValueEnum = TypeValueEnum.Value;
        ((Obberel.DI.TableAdapter)contract).Add();//aqui ele deverá mandar o id do saldo para a linha, para que fique vinculada

        //aseguir verificará se realmente factiu vinculada.
        contract = Factory.DBContractOne.GetByKey<Contract>(contract.Id, "Contrato");
        // The contract is read back from storage, so these values are the persisted ones and not
        // the in-memory objects.
        decimal discounted = contract.Discounts.First<ContractDiscountLine>().DiscValue;
        decimal balance = contract.Discounts.First<ContractDiscountLine>().DiscBalance;


        // For a Value discount, the stored balance equals the entered DiscValue.
        Assert.AreEqual(discounted, balance);
    }

    [Test]
    public void Ao_Adicionar_Desconto_No_Contrato_Por_Porcentagem_O_Saldo_De_Desconto_Deve_Receber_Este_Valor()
    {
        // This helper both creates and adds the approval pattern, in place of the two-step create
        // and Add used in other tests.
        ModelosAprovacoes.Cria_Modelo_de_Aprovacao_Automatico_E_Adiciona(ApprovalPlaceEnum.Contract);
        Contract contract = this.GetSetupContract();
        ContractDiscountLine clDC = contract.Discounts.First<ContractDiscountLine>();
        clDC.TypeValueEnum = TypeValueEnum.Percentage;
        // With Percentage, 5 is a rate and not an amount, so the comparison below uses DiscTotal,
        // the computed amount.
        clDC.DiscValue = new decimal(5);
        ((Obberel.DI.TableAdapter)contract).Add();

        //aseguir verificará se realmente factiu vinculada.
        contract = Factory.DBContractOne.GetByKey<Contract>(contract.Id, "Contrato");
        decimal discounted = contract.Discounts.First<ContractDiscountLine>().DiscTotal;
        decimal balance = contract.Discounts.First<ContractDiscountLine>().DiscBalance;

        // For a percentage discount, the balance equals DiscTotal rather than the entered rate of
        // 5.
        Assert.AreEqual(discounted, balance);
    }

    [Test]
    public void Ao_Adicionar_Um_Contrato_A_Origem_Do_Saldo_Do_Desconto_Deve_Ser_Do_Contrato()
    {
        ApprovalPattern newApprovalPattern = ModelosAprovacoes.Cria_Modelo_de_Aprovacao_Automatico(ApprovalPlaceEnum.Contract);
        ((Obberel.DI.TableAdapter)newApprovalPattern).Add();

        Contract initialContract = this.GetSetupContract();
        ((Obberel.DI.TableAdapter)initialContract).Add();

        // Balances are filtered by BaseId equal to the contract id. Single requires exactly one
        // match, so a duplicate balance for the contract would fail the test.
        ContractDiscountLineBalance balance = Factory.DBContractOne.GetAll<ContractDiscountLineBalance>(new KeyValuePair<string, object>(ContractDiscountLineBalance.FieldsName.BaseId, initialContract.Id)).Single<ContractDiscountLineBalance>();
        // The balance origin must be the contract type, not any other BalanceLineTypeEnum value.
        Assert.True(balance.BaseTypeEnum.Equals(BalanceLineTypeEnum.Contract));
    }

    [Test]
    public void Ao_Adicionar_Um_Contrato_Com_Desconto_Por_Percentual_O_Saldo_De_Desconto_Deve_Ser_A_Aplicacao_Deste_Percentual_Sobre_O_Valor_Do_Contrato()
    {
        ModelosAprovacoes.Cria_Modelo_de_Aprovacao_Automatico_E_Adiciona(ApprovalPlaceEnum.Contract);
        Contract initialContract = this.GetSetupContract();

        //Essas duas prepatações ocorreram para poder testar o cálculo do desconto.
        //O calculo de desconto leva em consideração o total de tratamento da linha.
        //Assim eu tenho de alterar o tipo padrão da linha (mttMESTREPersonalized) para ser por Quantidade.
        //Para que o campo linhahTotal seja considerado pelo calculo do desconto. Caso seja pelo Tempo,
        //desconto será calculado sobre o totalhTreatmentPax.
        ContractLine line = initialContract.Lines.First<ContractLine>();
        // Under ByQuantity the discount is computed from the line total. Under the time-based
        // default it is computed from another total, which would change the expected amount.
        line.MeasurementByEnum = MeasurementByEnum.ByQuantity; // alteração no tipo padrão da linha.


        ContractDiscountLine discLine = initialContract.Discounts.First<ContractDiscountLine>();
        discLine.TypeValueEnum = TypeValueEnum.Percentage;
        // 7 percent is applied to the ByQuantity total. The assertion below holds only when that
        // total is 20, because 20 × 0.07 = 1.4.
        discLine.DiscValue = new decimal(7);

        ((Obberel.DI.TableAdapter)initialContract).Add();

        ((Obberel.DI.TableAdapter)initialContract).GetByKey();



        // The contract was reloaded with GetByKey after Add, so this reads the stored balance.
        decimal amountBalance = initialContract.Discounts.First<ContractDiscountLine>().DiscBalance;

        // new decimal(1.4) converts from double. The comparison works because 1.4 converts to the
        // exact decimal 1.4.
        Assert.AreEqual(new decimal(1.4), amountBalance);
    }

    [Test]
    public void Ao_Atualizar_O_Valor_Do_Contrato_O_Valor_Que_Consta_Na_Linha_Do_Desconto_Deve_Ser_Atualizado()
    {
        // Nothing is saved here. The setup contract already has the discount line's DocTotal in
        // step with its lines.
        Contract contract = this.GetSetupContract();
        ContractDiscountLine initialDiscountLine = contract.Discounts.First<ContractDiscountLine>();
        decimal discountLineAmountBefore = initialDiscountLine.DocTotal;
        // The expected DocTotal is the sum of LineTotal over every contract line. For example, two
        // lines of 10 each give 20.
        decimal testLinesAmount = contract.Lines.Sum<ContractLine>(c => c.LineTotal);

        //assert
        Assert.AreEqual(testLinesAmount, discountLineAmountBefore);
    }

    #endregion Saldo do Desconto

    #region Desconto por Parcelas

    [Test]
    public void Deve_Permitir_Informar_O_Numero_De_Parcelas_E_O_Vencimento_Para_Saber_Quando_A_Parcela_Sera_Descontada()
    {
        Contract contract = this.GetSetupContract();
        ContractDiscountLine discountLine = contract.Discounts.First<ContractDiscountLine>();
        discountLine.TypeValueEnum = TypeValueEnum.Value;
        // Only the property round-trip is checked, with no Add, so no installment or due-date rule
        // is enforced here.
        discountLine.InstallmentId = 5;
        discountLine.DocTotal = new decimal(300);
        // Under Value the amount 200 passes the setter, while under Percentage it would be
        // rejected as an invalid percent.
        discountLine.DiscValue = new decimal(200);
        DateTime dueDate = DateTime.Now;
        discountLine.DueDate = dueDate;

        Assert.AreEqual(5, discountLine.InstallmentId);
        Assert.AreEqual(new decimal(200), discountLine.DiscValue);
        Assert.AreEqual(dueDate, discountLine.DueDate);
    }

    [Test]
    public void Nao_Pode_Existir_Parcela_Dois_Sem_Existir_Parcela_Um()
    {
        ApprovalPattern ap = ModelosAprovacoes.Cria_Modelo_de_Aprovacao_Automatico(ApprovalPlaceEnum.Contract);
        ((Obberel.DI.TableAdapter)ap).Add();

        // The contract is saved first with its setup discount, and the non-deleted discount is
        // then changed to installment 2.
        Contract contrato = this.GetSetupContract();
        ((Obberel.DI.TableAdapter)contrato).Add();

        // The LINQ query is deferred, so each First() below evaluates the filter again and returns
        // the first discount not marked Deleted.
        var canAdd = contrato.Discounts.Where(c => c.StateRecord != Obberel.DI.eState.Deleted);

        canAdd.First().TypeValueEnum = TypeValueEnum.Value;
        canAdd.First().ContractId = contrato.Id;
        canAdd.First().DiscValue = 12;
        canAdd.First().DueDate = DateTime.Now.AddDays(3);
        // Installment 2 without an installment 1 on the contract must be rejected when the
        // contract is saved again.
        canAdd.First().InstallmentId = 2;
        // Assert.Throws<Exception> requires the exact type System.Exception, so a derived
        // exception such as ArgumentException would not satisfy it.
        Assert.Throws<Exception>(() => ((Obberel.DI.TableAdapter)contrato).Add(), "Numero da Parcela é inválido. Deve existir uma parcela anterior a esta.");
    }

    [Test]
    public void Nao_Deve_Permitir_Adicionar_Data_De_Vencimento_Inferior_A_Hoje()
    {
        ContractDiscountLine desconto = Factory.DBContractOne.CreateObject<ContractDiscountLine>();
        desconto.ContractId = 2;
        desconto.Description = "Teste de Data de Vencimento.";
        desconto.TypeValueEnum = TypeValueEnum.Value;
        desconto.DocTotal = new decimal(300);
        desconto.DiscValue = new decimal(200);
        // The due date is one day before now, which breaks the rule that the due date cannot be
        // earlier than today.
        desconto.DueDate = DateTime.Now.AddDays(-1);
        desconto.InstallmentId = 2;
        Assert.Throws<ArgumentException>(() => ((Obberel.DI.TableAdapter)desconto).Add(), "Data de vencimento não pode ser inferior a hoje.");
    }

    [Test]
    public void Deve_Obrigar_Informar_Vencimento_Se_O_Desconto_For_Por_Parcelas()
    {
        ContractDiscountLine desconto = Factory.DBContractOne.CreateObject<ContractDiscountLine>();
        desconto.ContractId = 2;
        desconto.Description = "Teste de Data de Vencimento.";
        desconto.DiscValue = new decimal(200);
        desconto.TypeValueEnum = TypeValueEnum.Value;
        // An InstallmentId marks this as an installment discount, and with DueDate left unset Add
        // must refuse it.
        desconto.InstallmentId = 2;
        Assert.Throws<ArgumentException>(() => ((Obberel.DI.TableAdapter)desconto).Add(), "Data de vencimento é obrigatorio por se tratar de uma parcela de desconto.");
    }

    [Test]
    public void Nao_Deve_Obrigar_Informar_Vencimento_Se_O_Desconto_Nao_For_Por_Parcelas()
    {
        ContractDiscountLine desconto = Factory.DBContractOne.CreateObject<ContractDiscountLine>();
        desconto.Description = "Teste de Data de Desconto.";
        desconto.ContractId = 2;
        desconto.DocTotal = new decimal(300);
        desconto.DiscValue = new decimal(200);
        desconto.TypeValueEnum = TypeValueEnum.Value;
        // No InstallmentId and no DueDate are set. With the group present, Add must accept the
        // line, so the due date is required only for installments.
        desconto.DiscountGroupId = 1;
        Assert.DoesNotThrow(() => ((Obberel.DI.TableAdapter)desconto).Add());
    }

    [Test]
    public void Deve_Permitir_Informar_Numero_De_Parcelas_Somente_Se_O_Tipo_De_Desconto_For_Por_Valor()
    {
        ContractDiscountLine desconto = Factory.DBContractOne.CreateObject<ContractDiscountLine>();
        desconto.ContractId = 2;
        desconto.Description = "Teste de Data de Desconto.";
        // DiscValue is assigned before TypeValueEnum becomes Percentage, so the setter does not
        // apply the percent range to 200. The failure must then come from Add's installment rule.
        desconto.DiscValue = new decimal(200);
        desconto.TypeValueEnum = TypeValueEnum.Percentage;
        desconto.InstallmentId = 2;
        desconto.DueDate = DateTime.Now;
        Assert.Throws<ArgumentException>(() => ((Obberel.DI.TableAdapter)desconto).Add(), "Este tipo de desconto não permite informar parcelas.");
    }

    [Test]
    public void Deve_Permitir_Gerar_Parcelas_De_Desconto_De_Acordo_Com_Quantidade_Valor_E_Data()
    {
        int quantidadeParcelas = 5;
        int valorDaParcela = 200;
        DateTime vencimento = new DateTime(2012, 04, 18);
        // Given 5 installments of 200 starting at the due date, the helper must return one line
        // for each installment.
        List<ContractDiscountLine> parcelasDeDesconto = ContractDiscountInstallment.GetInstallments(quantidadeParcelas, valorDaParcela, vencimento);
        Assert.IsNotNull(parcelasDeDesconto);
        Assert.AreEqual(quantidadeParcelas, parcelasDeDesconto.Count);
    }

    [Test]
    public void Deve_Incrementar_O_Numero_Da_Parcela_Para_Cada_Parcela_De_Desconto()
    {
        int quantidadeParcelas = 5;
        int valorDaParcela = 200;
        DateTime vencimento = new DateTime(2012, 04, 18);
        List<ContractDiscountLine> parcelasDeDesconto = ContractDiscountInstallment.GetInstallments(quantidadeParcelas, valorDaParcela, vencimento);
        // Starting at 0 with a pre-increment makes the first expected InstallmentId 1, then 2
        // through 5, in list order.
        int numeroParcelaEsperada = 0;
        foreach (ContractDiscountLine parcelaDeDesconto in parcelasDeDesconto)
        {
            Assert.AreEqual(parcelaDeDesconto.InstallmentId, ++numeroParcelaEsperada);
        }
    }

    [Test]
    public void Deve_Incrementar_A_Data_De_Vencimento_Em_Cada_Parcela_A_Partir_Da_Segunda()
    {
        int quantidadeParcelas = 5;
        int valorDaParcela = 200;
        DateTime vencimento = new DateTime(2012, 04, 18);
        List<ContractDiscountLine> parcelasDeDesconto = ContractDiscountInstallment.GetInstallments(quantidadeParcelas, valorDaParcela, vencimento);
        int i = 1;
        foreach (ContractDiscountLine parcelaDeDesconto in parcelasDeDesconto)
        {
            // The first installment keeps the given due date. Installment i is due i - 1 months
            // later, so the fifth is 4 months after the first.
            if (i == 1)
                Assert.AreEqual(vencimento, parcelaDeDesconto.DueDate);
            else
                Assert.AreEqual(vencimento.AddMonths(i - 1), parcelaDeDesconto.DueDate);
            i++;
        }
    }

    [Test]
    public void O_Valor_De_Cada_Parcela_Deve_Ser_Igual_Ao_Valor_De_Desconto_Informado()
    {
        int quantidadeParcelas = 5;
        int valorDaParcela = 200;
        DateTime vencimento = new DateTime(2012, 04, 18);
        List<ContractDiscountLine> parcelasDeDesconto = ContractDiscountInstallment.GetInstallments(quantidadeParcelas, valorDaParcela, vencimento);
        foreach (ContractDiscountLine parcela in parcelasDeDesconto)
        {
            // Every installment carries the full amount of 200 as its DiscValue. The total is not
            // divided, so 5 installments add up to 1000.
            Assert.AreEqual(valorDaParcela, parcela.DiscValue);
        }
    }

    #endregion

    #region [ Adicionado para corrigir o bug 2104: DEBUG - OVE000005520 - Erro no desconto de PT ]

    [Test]
    public void Todo_Desnconto_Deve_Esta_Viculado_A_Um_Contrato()
    {
        ContractDiscountLine linhaDesconto = Factory.DBContractOne.CreateObject<ContractDiscountLine>();
        Contract contract = this.GetSetupContract();
        // The object created just above is replaced by the setup contract's discount line, and
        // only the latter is checked.
        linhaDesconto = contract.Discounts.First<ContractDiscountLine>();
        linhaDesconto.TypeValueEnum = TypeValueEnum.Value;
        // ContractId 0 counts as missing. Installment, amount and a future due date are all valid,
        // so only the missing contract id can make Add fail.
        linhaDesconto.ContractId = 0;
        linhaDesconto.InstallmentId = 1;
        linhaDesconto.DiscTotal = new decimal(5);
        linhaDesconto.DueDate = DateTime.Now.AddDays(1);
        Assert.Throws<ArgumentException>(() => ((Obberel.DI.TableAdapter)linhaDesconto).Add(), "Não definido id do contrato.");
    }

    #endregion [ Adicionado para corrigir o bug 2104: DEBUG - OVE000005520 - Erro no desconto de PT ]

    #region Deduzir da base de calc

    [Test]
    public void Pega_Grupos_Desconto()
    {
        // The group is created with NotDeduceBaseCalc set to true and saved before the lookup
        // below.
        this.Criar_Grupos_Desconto("teste", true);


        ContractDiscountLine contractDiscount = Factory.DBContractOne.CreateObject<ContractDiscountLine>();
        // The assertion expects the group with id 1 to have NotDeduceBaseCalc set, as the group
        // created above does, and NotDeduce to copy that flag.
        contractDiscount.SetNotDeducedByDiscount(1);
        Assert.True(contractDiscount.NotDeduce);
    }

    private DiscountGroup Criar_Grupos_Desconto(string descricao, bool deduzirBaseCalculo)
    {
        // Sets the description and the deduction flag, saves the group with Add, then calls
        // GetByKey before returning it.
        DiscountGroup dsg = Factory.DBContractOne.CreateObject<DiscountGroup>();
        dsg.Description = descricao;
        dsg.NotDeduceBaseCalc = deduzirBaseCalculo;
        ((Obberel.DI.TableAdapter)dsg).Add();
        ((Obberel.DI.TableAdapter)dsg).GetByKey();
        return dsg;
    }
    #endregion

    #region RegraDataDeVencimento

    [Test]
    public void So_Deve_Validar_Os_Campos_Data_De_Vencimento_Se_Estiver_Adicionando_Um_Novo_Contrato()
    {
        //Apenas regra para novo contrato na data de vencimento menor que a do parceiro de negócio.
        var contractDiscountLine = Factory.DBContractOne.CreateObject<ContractDiscountLine>();
        contractDiscountLine.ContractId = 2;
        contractDiscountLine.TypeValueEnum = TypeValueEnum.Value;
        contractDiscountLine.Description = "Teste de Data de Desconto.";
        contractDiscountLine.DiscountGroupId = 1;
        contractDiscountLine.DocTotal = new decimal(200);
        contractDiscountLine.DiscValue = new decimal(100);
        contractDiscountLine.InstallmentId = 1;
        // This due date is already in the past, so the insert-time due-date validation must reject
        // the line on Add.
        contractDiscountLine.DueDate = new DateTime(2012, 3, 15);

        // Exact type System.Exception is required here too, and any subclass would fail the
        // assertion.
        Assert.Throws<Exception>(() => ((Obberel.DI.TableAdapter)contractDiscountLine).Add());

        //Mas deve validar apenas nas inserções. Odesconto não deve ter sido inserido.
        Assert.DoesNotThrow(() => ((Obberel.DI.TableAdapter)contractDiscountLine).Update());
    }

    #endregion
}
