/*
 * NUnit tests that pin down how the MeasurementApportionment entity behaves. They cover its state
 * after construction and how plain properties store values. They check that enum-typed properties
 * and their integer columns mirror each other, and cover the status predicates and transitions,
 * the pre-invoice status checks, total recalculation from the lines, quantity derivation,
 * header-discount deduction, placeholder substitution in the header and footer, and the guard that
 * throws when billing is not allowed. Every test builds its own instance with an object
 * initializer, so tests share no state and can run in any order.
 */
using ContractOne.Common.Localizations;
using ContractOne.Domain.Billings;
using ContractOne.Domain.Billings.MeasurementApportionments;
using ContractOne.Domain.Billings.MeasurementApportionments.Exceptions;
using ContractOne.Domain.Billings.MeasurementApportionments.MeasurementApportionmentLines;
using ContractOne.Domain.Contracts.ContractLines;

namespace ContractOne.Tests.Domain.Billings.MeasurementApportionments;

[TestFixture]
public class MeasurementApportionmentTests
{
    [Test]
    public void Construtor_DeveIniciarAguardandoLiberacaoSemLinhas_QuandoRateioForCriado()
    {
        // Uses the parameterless constructor with no initializer, so every assertion below
        // describes the defaults it sets.
        var result = new MeasurementApportionment();

        // Assert.Multiple reports every failed assertion in the block instead of stopping at the
        // first one.
        Assert.Multiple(() =>
        {
            Assert.That(result.StatusEnum, Is.EqualTo(MeasurementApportionmentStatusEnum.WaitingRelease));
            // Checks StatusId as well as StatusEnum, so the integer column is already set when the
            // object is constructed, not only when the enum is assigned.
            Assert.That(result.StatusId, Is.EqualTo((int)MeasurementApportionmentStatusEnum.WaitingRelease));
            // Lines must be an empty collection, not null, which lets RecalcTotal run on a new
            // instance with no lines assigned.
            Assert.That(result.Lines, Is.Not.Null.And.Empty);
            // Is.Empty fails on null, so Header and Footer must default to empty strings.
            Assert.That(result.Header, Is.Empty);
            Assert.That(result.Footer, Is.Empty);
        });
    }

    [Test]
    public void Propriedades_DevemManterValoresAtribuidos_QuandoTodasForemPreenchidas()
    {
        var linhas = new List<MeasurementApportionmentLine> { new() };
        var dataAdicao = new DateTime(2026, 10, 1);
        var vencimento = new DateTime(2026, 11, 1);

        // Sets every property through its raw column where one exists. PreInvoiceStatusId and
        // BillingType are given integers, and the enum views of those integers are read back
        // further down.
        var result = new MeasurementApportionment
        {
            Lines = linhas,
            Id = 1,
            MeasurementId = 2,
            StatusId = 3,
            ContractId = 4,
            CompanyId = 5,
            CardCode = "C0001",
            CardName = "Cliente",
            ItemCode = "ITEM01",
            ItemName = "Item",
            DocEntry = 6,
            SalesOrderDocEntry = 7,
            DateAdd = dataAdicao,
            User = "usuario",
            UserName = "Usuário",
            Quantity = 8m,
            PriceUnit = 9m,
            DocTotal = 10m,
            ValueProvision = 11m,
            DueDate = vencimento,
            InstallmentId = 12,
            InstallmentSequence = 13,
            ContractLineId = 14,
            MeasurementLineId = 15,
            Comments = "Observações",
            BillingId = 16,
            UsageId = 17,
            RepresentativeCode = "R01",
            RepresentativeName = "Representante",
            Header = "Cabeçalho",
            Footer = "Rodapé",
            PreInvoiceStatusId = 2,
            DiscPercent = 18m,
            DiscTotal = 19m,
            GrossUpPercent = 20m,
            GrossUpValue = 21m,
            UseGrossUp = true,
            ValueProvisionBeforeGrossUp = 22m,
            TransId = 23,
            Account = "1.1.01",
            WhsCode = "01",
            BillingType = 1,
            HeaderDiscPerc = 24m,
            HeaderDisc = 25m,
            Currency = "R$",
            GenerateSalesOrderToOwner = true,
            PrjCode = "PRJ01",
            Series = 26,
            PaymentMethod = "BOLETO",
            OrderNumber = 27,
            State1 = "SP",
            AlternateNumber = "ALT01",
            U_TX_Just = "Justificativa",
            DefaultReasonIdToCancelInMemory = 28
        };

        Assert.Multiple(() =>
        {
            // Is.SameAs checks reference identity, so the entity must keep the assigned list
            // instance and not a copy of it.
            Assert.That(result.Lines, Is.SameAs(linhas));
            Assert.That(result.Id, Is.EqualTo(1));
            Assert.That(result.MeasurementId, Is.EqualTo(2));
            // StatusId is set to 3 here without any check on StatusEnum, so this only confirms
            // that the integer round-trips.
            Assert.That(result.StatusId, Is.EqualTo(3));
            Assert.That(result.ContractId, Is.EqualTo(4));
            Assert.That(result.CompanyId, Is.EqualTo(5));
            Assert.That(result.CardCode, Is.EqualTo("C0001"));
            Assert.That(result.CardName, Is.EqualTo("Cliente"));
            Assert.That(result.ItemCode, Is.EqualTo("ITEM01"));
            Assert.That(result.ItemName, Is.EqualTo("Item"));
            Assert.That(result.DocEntry, Is.EqualTo(6));
            Assert.That(result.SalesOrderDocEntry, Is.EqualTo(7));
            Assert.That(result.DateAdd, Is.EqualTo(dataAdicao));
            Assert.That(result.User, Is.EqualTo("usuario"));
            Assert.That(result.UserName, Is.EqualTo("Usuário"));
            Assert.That(result.Quantity, Is.EqualTo(8m));
            Assert.That(result.PriceUnit, Is.EqualTo(9m));
            Assert.That(result.DocTotal, Is.EqualTo(10m));
            Assert.That(result.ValueProvision, Is.EqualTo(11m));
            Assert.That(result.DueDate, Is.EqualTo(vencimento));
            Assert.That(result.InstallmentId, Is.EqualTo(12));
            Assert.That(result.InstallmentSequence, Is.EqualTo(13));
            Assert.That(result.ContractLineId, Is.EqualTo(14));
            Assert.That(result.MeasurementLineId, Is.EqualTo(15));
            Assert.That(result.Comments, Is.EqualTo("Observações"));
            Assert.That(result.BillingId, Is.EqualTo(16));
            Assert.That(result.UsageId, Is.EqualTo(17));
            Assert.That(result.RepresentativeCode, Is.EqualTo("R01"));
            Assert.That(result.RepresentativeName, Is.EqualTo("Representante"));
            Assert.That(result.Header, Is.EqualTo("Cabeçalho"));
            Assert.That(result.Footer, Is.EqualTo("Rodapé"));
            // PreInvoiceStatusId was assigned 2, so this asserts that the enum view reads the
            // integer column and that 2 corresponds to Approved.
            Assert.That(result.PreInvoiceStatusEnum, Is.EqualTo(PreInvoiceStatusEnum.Approved));
            Assert.That(result.DiscPercent, Is.EqualTo(18m));
            Assert.That(result.DiscTotal, Is.EqualTo(19m));
            Assert.That(result.GrossUpPercent, Is.EqualTo(20m));
            Assert.That(result.GrossUpValue, Is.EqualTo(21m));
            Assert.That(result.UseGrossUp, Is.True);
            Assert.That(result.ValueProvisionBeforeGrossUp, Is.EqualTo(22m));
            Assert.That(result.TransId, Is.EqualTo(23));
            Assert.That(result.Account, Is.EqualTo("1.1.01"));
            Assert.That(result.WhsCode, Is.EqualTo("01"));
            // BillingType was assigned 1, so this asserts that BillingTypeEnum is derived from
            // that column and that 1 corresponds to Measurement.
            Assert.That(result.BillingTypeEnum, Is.EqualTo(BillingTypeEnum.Measurement));
            Assert.That(result.HeaderDiscPerc, Is.EqualTo(24m));
            Assert.That(result.HeaderDisc, Is.EqualTo(25m));
            Assert.That(result.Currency, Is.EqualTo("R$"));
            Assert.That(result.GenerateSalesOrderToOwner, Is.True);
            Assert.That(result.PrjCode, Is.EqualTo("PRJ01"));
            Assert.That(result.Series, Is.EqualTo(26));
            Assert.That(result.PaymentMethod, Is.EqualTo("BOLETO"));
            Assert.That(result.OrderNumber, Is.EqualTo(27));
            Assert.That(result.State1, Is.EqualTo("SP"));
            Assert.That(result.AlternateNumber, Is.EqualTo("ALT01"));
            Assert.That(result.U_TX_Just, Is.EqualTo("Justificativa"));
            Assert.That(result.DefaultReasonIdToCancelInMemory, Is.EqualTo(28));
        });
    }
        
    /// <summary>
    /// Covers the opposite direction to the previous test: assigning the enum properties must write
    /// the matching integer columns.
    /// </summary>
    [Test]
    public void EnumsNaoMapeados_DevemRefletirColunasNumericas_QuandoEnumsForemAtribuidos()
    {
        // Uses three different enums at once, so a setter writing to the wrong column would fail
        // at least one of the assertions.
        var sut = new MeasurementApportionment
        {
            StatusEnum = MeasurementApportionmentStatusEnum.Canceled,
            BillingTypeEnum = BillingTypeEnum.Calculation,
            PreInvoiceStatusEnum = PreInvoiceStatusEnum.Disapproved
        };

        Assert.Multiple(() =>
        {
            Assert.That(sut.StatusId, Is.EqualTo((int)MeasurementApportionmentStatusEnum.Canceled));
            Assert.That(sut.BillingType, Is.EqualTo((int)BillingTypeEnum.Calculation));
            Assert.That(sut.PreInvoiceStatusId, Is.EqualTo((int)PreInvoiceStatusEnum.Disapproved));
        });
    }

    /// <summary>
    /// default(MeasurementApportionmentStatusEnum) is the zero value, and that row expects none of
    /// the four predicates to report true for it.
    /// </summary>
    [TestCase(default(MeasurementApportionmentStatusEnum), false, false, false, false)]
    [TestCase(MeasurementApportionmentStatusEnum.WaitingRelease, true, false, false, false)]
    [TestCase(MeasurementApportionmentStatusEnum.BillingAllowed, false, true, false, false)]
    [TestCase(MeasurementApportionmentStatusEnum.PaymentProvisioned, false, false, true, false)]
    [TestCase(MeasurementApportionmentStatusEnum.Canceled, false, false, false, true)]
    public void VerificacoesDeStatus_DevemIdentificarSomenteOStatusAtual_QuandoStatusForInformado(
        MeasurementApportionmentStatusEnum status,
        bool aguardandoLiberacao,
        bool liberado,
        bool provisionado,
        bool cancelado)
    {
        // Each row sets one status, and the expected flags form a one-hot pattern, so each
        // predicate must match only its own status.
        var sut = new MeasurementApportionment { StatusEnum = status };

        Assert.Multiple(() =>
        {
            Assert.That(sut.IsWaitingRelease(), Is.EqualTo(aguardandoLiberacao));
            Assert.That(sut.IsAllowedToBilling(), Is.EqualTo(liberado));
            Assert.That(sut.IsProvisioningPayment(), Is.EqualTo(provisionado));
            Assert.That(sut.IsCanceled, Is.EqualTo(cancelado));
        });
    }

    /// <summary>
    /// Starts from Canceled, so SetStatusWaitingRelease is expected to move out of Canceled without
    /// being rejected.
    /// </summary>
    [Test]
    public void SetStatusWaitingRelease_DeveAlterarStatusParaAguardandoLiberacao_QuandoStatusForOutro()
    {
        var sut = new MeasurementApportionment { StatusEnum = MeasurementApportionmentStatusEnum.Canceled };

        sut.SetStatusWaitingRelease();

        Assert.That(sut.StatusEnum, Is.EqualTo(MeasurementApportionmentStatusEnum.WaitingRelease));
    }

    [Test]
    public void SetStatusPaymentProvisioned_DeveAlterarStatusParaPagamentoProvisionado_QuandoChamado()
    {
        // A new instance starts in WaitingRelease, so this covers the move straight from
        // WaitingRelease to PaymentProvisioned, skipping BillingAllowed.
        var sut = new MeasurementApportionment();

        sut.SetStatusPaymentProvisioned();

        Assert.That(sut.StatusEnum, Is.EqualTo(MeasurementApportionmentStatusEnum.PaymentProvisioned));
    }

    [Test]
    public void SetStatusBillingAllowed_DeveAlterarStatusParaLiberadoParaFaturamento_QuandoChamado()
    {
        // Starts from the constructor's WaitingRelease status, so this covers the normal release
        // step.
        var sut = new MeasurementApportionment();

        sut.SetStatusBillingAllowed();

        Assert.That(sut.StatusEnum, Is.EqualTo(MeasurementApportionmentStatusEnum.BillingAllowed));
    }

    /// <summary>
    /// The last column is the expected result of CheckApproval, which is true only for Pending and
    /// Disapproved and false for Approved, Closed and the zero value.
    /// </summary>
    [TestCase(default(PreInvoiceStatusEnum), false, false, false, false, false)]
    [TestCase(PreInvoiceStatusEnum.Pending, true, false, false, false, true)]
    [TestCase(PreInvoiceStatusEnum.Approved, false, true, false, false, false)]
    [TestCase(PreInvoiceStatusEnum.Disapproved, false, false, true, false, true)]
    [TestCase(PreInvoiceStatusEnum.Closed, false, false, false, true, false)]
    public void VerificacoesDeStatusDaPreFatura_DevemIdentificarSomenteOStatusAtual_QuandoStatusForInformado(
        PreInvoiceStatusEnum status,
        bool pendente,
        bool aprovado,
        bool reprovado,
        bool fechado,
        bool verificaAprovacao)
    {
        var sut = new MeasurementApportionment { PreInvoiceStatusEnum = status };

        Assert.Multiple(() =>
        {
            // SalesOrderIsClosed is checked in the same block as the pre-invoice predicates, so
            // Closed is treated as a pre-invoice status here.
            Assert.That(sut.IsPreInvoiceStatusPending(), Is.EqualTo(pendente));
            Assert.That(sut.IsPreInvoiceStatusApproved(), Is.EqualTo(aprovado));
            Assert.That(sut.IsPreInvoiceStatusDisapproved(), Is.EqualTo(reprovado));
            Assert.That(sut.SalesOrderIsClosed(), Is.EqualTo(fechado));
            Assert.That(sut.CheckApproval(), Is.EqualTo(verificaAprovacao));
        });
    }

    [Test]
    public void SetPreInvoiceStatusApproved_DeveAprovarPreFatura_QuandoPreFaturaEstiverPendente()
    {
        // Covers the Pending to Approved transition through the setter, not through direct enum
        // assignment.
        var sut = new MeasurementApportionment { PreInvoiceStatusEnum = PreInvoiceStatusEnum.Pending };

        sut.SetPreInvoiceStatusApproved();

        Assert.That(sut.PreInvoiceStatusEnum, Is.EqualTo(PreInvoiceStatusEnum.Approved));
    }

    [Test]
    public void SetStatusSalesOrderCanceled_DeveCancelarPreFatura_QuandoPreFaturaEstiverAprovada()
    {
        // Canceled is a member of PreInvoiceStatusEnum that the predicate test above never uses;
        // this is the only place the tests reach it, via SetStatusSalesOrderCanceled starting from
        // Approved.
        var sut = new MeasurementApportionment { PreInvoiceStatusEnum = PreInvoiceStatusEnum.Approved };

        sut.SetStatusSalesOrderCanceled();

        Assert.That(sut.PreInvoiceStatusEnum, Is.EqualTo(PreInvoiceStatusEnum.Canceled));
    }

    /// <summary>
    /// Only Measurement returns true; Installment and Calculation both return false.
    /// </summary>
    [TestCase(BillingTypeEnum.Measurement, true)]
    [TestCase(BillingTypeEnum.Installment, false)]
    [TestCase(BillingTypeEnum.Calculation, false)]
    public void IsBillingMeasurement_DeveIndicarFaturamentoPorMedicao_QuandoTipoDeFaturamentoForInformado(
        BillingTypeEnum tipo, bool esperado)
    {
        var sut = new MeasurementApportionment { BillingTypeEnum = tipo };

        var result = sut.IsBillingMeasurement();

        Assert.That(result, Is.EqualTo(esperado));
    }

    /// <summary>
    /// A SalesOrderDocEntry of 0 means no order is linked, and 123 is any positive entry; these two
    /// rows are the only values tested.
    /// </summary>
    [TestCase(0, false)]
    [TestCase(123, true)]
    public void HasSalesOrderAtached_DeveIndicarPedidoVinculado_QuandoDocEntryDoPedidoForInformado(
        int salesOrderDocEntry, bool esperado)
    {
        var sut = new MeasurementApportionment { SalesOrderDocEntry = salesOrderDocEntry };

        var result = sut.HasSalesOrderAtached();

        Assert.That(result, Is.EqualTo(esperado));
    }
        
    [Test]
    public void SetBilled_DeveProvisionarPagamentoEVincularFaturamento_QuandoFaturamentoForInformado()
    {
        // Starts in BillingAllowed, the status that AssertBillingAllowed accepts, which matches
        // the state expected before billing.
        var sut = new MeasurementApportionment { StatusEnum = MeasurementApportionmentStatusEnum.BillingAllowed };
        var billing = new Billing { Id = 99 };

        // SetBilled is expected to do two things in one call: move the status to
        // PaymentProvisioned and take BillingId from billing.Id, which is 99.
        sut.SetBilled(billing);

        // These two asserts are not inside Assert.Multiple, so if the status check fails, the
        // BillingId check is never reported.
        Assert.That(sut.StatusEnum, Is.EqualTo(MeasurementApportionmentStatusEnum.PaymentProvisioned));
        Assert.That(sut.BillingId, Is.EqualTo(99));
    }

    [Test]
    public void SetDocEntry_DeveCopiarDocEntryDoFaturamento_QuandoFaturamentoForInformado()
    {
        var sut = new MeasurementApportionment();
        // Only DocEntry is set on the Billing, so the test shows that SetDocEntry reads that
        // property alone.
        var billing = new Billing { DocEntry = 456 };

        sut.SetDocEntry(billing);

        Assert.That(sut.DocEntry, Is.EqualTo(456));
    }

        
    [Test]
    public void RecalcTotal_DeveSomarTotaisEDescontosDasLinhas_QuandoRateioPossuirLinhas()
    {
        // Two lines are used so the sums are nontrivial: 100 + 250.5 gives a DocTotal of 350.5,
        // and 10 + 0.5 gives a DiscTotal of 10.5.
        var sut = new MeasurementApportionment
        {
            Lines = new List<MeasurementApportionmentLine>
            {
                new() { LineTotal = 100m, DiscValue = 10m },
                new() { LineTotal = 250.5m, DiscValue = 0.5m }
            }
        };

        sut.RecalcTotal();

        Assert.That(sut.DocTotal, Is.EqualTo(350.5m));
        Assert.That(sut.DiscTotal, Is.EqualTo(10.5m));
        // ValueProvision is DocTotal minus DiscTotal, so 350.5 − 10.5 = 340.
        Assert.That(sut.ValueProvision, Is.EqualTo(340m));
    }

    [Test]
    public void RecalcTotal_DeveZerarTotais_QuandoRateioNaoPossuirLinhas()
    {
        // Lines is left at the constructor's empty collection while the totals start nonzero (10,
        // 1 and 9).
        var sut = new MeasurementApportionment
        {
            DocTotal = 10m,
            DiscTotal = 1m,
            ValueProvision = 9m
        };

        sut.RecalcTotal();

        // All three totals drop to zero, so RecalcTotal overwrites the fields from the lines
        // instead of adding to what was already there.
        Assert.That(sut.DocTotal, Is.Zero);
        Assert.That(sut.DiscTotal, Is.Zero);
        Assert.That(sut.ValueProvision, Is.Zero);
    }

    /// <summary>
    /// With a positive price the result is DocTotal divided by PriceUnit, so 400 / 50 gives 8. A
    /// price of 0 and a price of −10 both give 1 rather than a quotient.
    /// </summary>
    [TestCase(400, 50, 8)]
    [TestCase(400, 0, 1)]
    [TestCase(400, -10, 1)]
    public void CalcQuantity_DeveDividirTotalPeloPrecoOuRetornarUm_QuandoPrecoUnitarioForInformado(
        decimal docTotal, decimal priceUnit, decimal esperado)
    {
        // Quantity is not set, so CalcQuantity works only from DocTotal and PriceUnit.
        var sut = new MeasurementApportionment { DocTotal = docTotal, PriceUnit = priceUnit };

        var result = sut.CalcQuantity();

        Assert.That(result, Is.EqualTo(esperado));
    }

    [Test]
    public void SetHeaderDiscInValueProvision_DeveDeduzirDescontoDeCabecalhoDoValorProvisionado_QuandoHouverDesconto()
    {
        // Subtracts HeaderDisc from the existing ValueProvision: 500 − 30 gives 470.
        var sut = new MeasurementApportionment { ValueProvision = 500m, HeaderDisc = 30m };

        sut.SetHeaderDiscInValueProvision();

        Assert.That(sut.ValueProvision, Is.EqualTo(470m));
    }

    [Test]
    public void SetHeaderAndFooter_DeveSubstituirReferenciasDeFaturamentoEVencimento_QuandoCabecalhoERodapePossuiremMarcadores()
    {
        // The header and footer each contain both placeholders, so every marker is expected to be
        // replaced in either text.
        var sut = new MeasurementApportionment
        {
            DueDate = new DateTime(2026, 11, 20),
            Header = "Faturamento {RefDataFaturamento} - Vencimento {RefDataVencimento}",
            Footer = "Ref. {RefDataFaturamento} / Venc. {RefDataVencimento}"
        };

        // {RefDataFaturamento} takes the month and year of the argument date, so 5 March 2026
        // becomes "3/2026". {RefDataVencimento} takes them from DueDate, so 20 November 2026
        // becomes "11/2026". Months are not zero-padded and the day is dropped.
        sut.SetHeaderAndFooter(new DateTime(2026, 3, 5));

        Assert.That(sut.Header, Is.EqualTo("Faturamento 3/2026 - Vencimento 11/2026"));
        Assert.That(sut.Footer, Is.EqualTo("Ref. 3/2026 / Venc. 11/2026"));
    }

    [Test]
    public void SetHeaderAndFooter_DeveManterTextos_QuandoCabecalhoERodapeNaoPossuiremMarcadores()
    {
        var sut = new MeasurementApportionment
        {
            Header = "Cabeçalho fixo",
            Footer = "Rodapé fixo"
        };

        // Text without markers must come back exactly as it was.
        sut.SetHeaderAndFooter(new DateTime(2026, 3, 5));

        Assert.That(sut.Header, Is.EqualTo("Cabeçalho fixo"));
        Assert.That(sut.Footer, Is.EqualTo("Rodapé fixo"));
    }

    /// <summary>
    /// Null, empty and whitespace-only texts must not throw, and must stay exactly as they were,
    /// including null staying null.
    /// </summary>
    [TestCase(null)]
    [TestCase("")]
    [TestCase("   ")]
    public void SetHeaderAndFooter_DeveManterTextos_QuandoCabecalhoERodapeForemVazios(string texto)
    {
        var sut = new MeasurementApportionment { Header = texto, Footer = texto };

        sut.SetHeaderAndFooter(new DateTime(2026, 3, 5));

        Assert.That(sut.Header, Is.EqualTo(texto));
        Assert.That(sut.Footer, Is.EqualTo(texto));
    }

    [Test]
    public void AssertBillingAllowed_NaoDeveLancarExcecao_QuandoRateioEstiverLiberadoParaFaturamento()
    {
        var sut = new MeasurementApportionment { StatusEnum = MeasurementApportionmentStatusEnum.BillingAllowed };

        // The method group is passed as the delegate, so AssertBillingAllowed runs inside
        // DoesNotThrow; BillingAllowed is the status it accepts.
        Assert.DoesNotThrow(sut.AssertBillingAllowed);
    }

    [Test]
    public void AssertBillingAllowed_DeveLancarMeasurementApportionmentAlreadyProvisionedException_QuandoPagamentoJaEstiverProvisionado()
    {
        var sut = new MeasurementApportionment
        {
            Id = 5,
            ContractId = 6,
            StatusEnum = MeasurementApportionmentStatusEnum.PaymentProvisioned
        };

        // PaymentProvisioned gets its own exception type, separate from the not-released case, so
        // callers can tell an already-billed document from one not yet released.
        var exception = Assert.Throws<MeasurementApportionmentAlreadyProvisionedException>(sut.AssertBillingAllowed);

        // The expected text is built by passing the same template through i18n with Id 5 and then
        // ContractId 6, in that order.
        Assert.That(exception!.Message, Is.EqualTo("O Documento Nº{0}, do contrato Nº{1} já foi faturado.".i18n(5, 6)));
    }

    /// <summary>
    /// The zero value, WaitingRelease and Canceled all lead to the not-released exception;
    /// PaymentProvisioned is excluded here because it throws the other type.
    /// </summary>
    [TestCase(default(MeasurementApportionmentStatusEnum))]
    [TestCase(MeasurementApportionmentStatusEnum.WaitingRelease)]
    [TestCase(MeasurementApportionmentStatusEnum.Canceled)]
    public void AssertBillingAllowed_DeveLancarMeasurementApportionmentDoesNotAllowedToBillException_QuandoRateioNaoEstiverLiberado(
        MeasurementApportionmentStatusEnum status)
    {
        var sut = new MeasurementApportionment { Id = 5, ContractId = 6, StatusEnum = status };

        var exception = Assert.Throws<MeasurementApportionmentDoesNotAllowedToBillException>(sut.AssertBillingAllowed);

        // Uses the same argument order as the previous test, Id first and then ContractId, in a
        // different template.
        Assert.That(exception!.Message, Is.EqualTo("O Documento Nº{0}, do contrato Nº{1} não está liberado para faturar".i18n(5, 6)));
    }
}
