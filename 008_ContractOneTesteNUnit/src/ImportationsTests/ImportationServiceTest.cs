/*
 * Runs the import service against sales and purchase documents and checks the contracts, contract
 * lines, additives, installments and failure logs it produces, along with the small predicates on
 * DocumentImport and contract records. Most tests follow one order: build a document with a helper
 * factory, Add it, call _service.Execute(null), reload the document with GetByKey (and FillLines
 * when its lines are compared), then read the results back through DBContractOne or the query
 * classes. Additive tests run that cycle twice and call Active on the first contract in between.
 * Several assertions take the first or last record with no filter, so they rely on the store
 * holding only what the current test created. Reimport tests set an imported document to Error and
 * pass it to ReimportDocuments.
 */
using ContractOne.DI.Contracts;
using ContractOne.DI.Contracts.Additivies;
using ContractOne.DI.Contracts.Billings;
using ContractOne.DI.Contracts.Queries;
using ContractOne.DI.Factory;
using ContractOne.DI.Importations;
using ContractOne.DI.Importations.ImportationSbo;

using Obberel.DI;
using Obberel.Framework;

using NUnit.Framework;

namespace ContractOneTesteNUnit.ImportationsTests
{
    /// <summary>
    /// NUnit fixture whose Resolve, Cria_Documento_De_* factories and GetInstallments come from
    /// ImportationServiceHelper, so the shape and amounts of every document asserted below are set
    /// there.
    /// </summary>
    [TestFixture]
    public class ImportationServiceTest : ImportationServiceHelper
    {
        /// <summary>
        /// Service under test, shared by all tests in the fixture but replaced before each one by
        /// Setup, so no test reuses the instance another test ran.
        /// </summary>
        public IImportationService _service;

        /// <summary>
        /// NUnit runs this before every [Test], so each test starts with a newly resolved service.
        /// </summary>
        [SetUp]
        public void Setup()
        {
            // The implementation comes from whatever the container registers for
            // IImportationService, so a change in registration changes what every test here
            // exercises.
            _service = Resolve<IImportationService>();
        }

        #region Métodos de Criação de Documentos
        /// <summary>
        /// Only checks that each factory-built document can be persisted; no import runs and
        /// nothing is read back.
        /// </summary>
        [Test]
        public void Deve_Criar_Documento()
        {
            var oDocumentoVenda = Cria_Documento_De_Cotacao_De_Venda();
            // The purchase offer and order are built with false, unlike the import tests below
            // that call these factories with no argument.
            var oDocumentoOfertaCompra = Cria_Documento_De_Oferta_De_Compra(false);
            var oDocumentoPedidoCompra = Cria_Documento_De_Pedido_De_Compra(false);

            // Add is passed as a method group, so DoesNotThrow calls it directly; the three
            // documents are saved sale first, then offer, then order.
            Assert.DoesNotThrow(oDocumentoVenda.Add);
            Assert.DoesNotThrow(oDocumentoOfertaCompra.Add);
            Assert.DoesNotThrow(oDocumentoPedidoCompra.Add);
        }
        #endregion

        #region Testes de Importação de Contratos
        [Test]
        public void Deve_Criar_Contrato_Baseado_em_Cotacao_de_Venda()
        {
            // Default factory call; the resulting quotation is expected to become a Client
            // contract.
            var oDocumentoVenda = Cria_Documento_De_Cotacao_De_Venda();
            oDocumentoVenda.Add();

            // Execute is always called with null in this fixture; it picks up the document saved
            // just above.
            _service.Execute(null);
            // Reload after the import so DocRef and ContractOriginId, which are compared below,
            // hold what the service wrote rather than what the factory set.
            oDocumentoVenda.GetByKey();

            // No filter: this assumes the contract made from this test's document is the first
            // Contract in the store. If none was created, the null makes the next line throw
            // instead of failing an assertion.
            var oContratoCriado = DBContractOne.GetAll<Contract>().FirstOrDefault();

            // Links are checked both ways: the contract Id equals the source DocEntry,
            // AlternateNumber equals ContractOriginId, and DocEntrySbo equals the document's
            // DocRef.
            Assert.AreEqual(oContratoCriado.Id, oDocumentoVenda.DocEntry);
            Assert.AreEqual(oContratoCriado.AlternateNumber, oDocumentoVenda.ContractOriginId);
            Assert.AreEqual(oContratoCriado.ContractTypeEnum, ContractTypeEnum.Client);
            Assert.AreEqual(oContratoCriado.DocEntrySbo, oDocumentoVenda.DocRef);
        }

        [Test]
        public void Deve_Criar_Contrato_Baseado_em_Pedido_de_Venda()
        {
            // Same flow as the quotation test, with a sales order as the source.
            var oDocumentoVenda = Cria_Documento_De_Pedido_De_Venda();
            oDocumentoVenda.Add();

            _service.Execute(null);
            oDocumentoVenda.GetByKey();

            var oContratoCriado = DBContractOne.GetAll<Contract>().FirstOrDefault();

            Assert.AreEqual(oContratoCriado.Id, oDocumentoVenda.DocEntry);
            // Only the sales-order test also checks that the reloaded document still reports
            // SalesOrder as its integration source.
            Assert.AreEqual(IntegrationSourceEnum.SalesOrder, oDocumentoVenda.IntegrationSourceEnum);
            Assert.AreEqual(oContratoCriado.AlternateNumber, oDocumentoVenda.ContractOriginId);
            Assert.AreEqual(oContratoCriado.ContractTypeEnum, ContractTypeEnum.Client);
            Assert.AreEqual(oContratoCriado.DocEntrySbo, oDocumentoVenda.DocRef);
        }

        [Test]
        public void Deve_Criar_Contrato_Baseado_em_Oferta_de_Compra()
        {
            var oDocumentoCompra = Cria_Documento_De_Oferta_De_Compra();
            oDocumentoCompra.Add();

            _service.Execute(null);
            oDocumentoCompra.GetByKey();

            var oContratoCriado = DBContractOne.GetAll<Contract>().FirstOrDefault();

            Assert.AreEqual(oContratoCriado.Id, oDocumentoCompra.DocEntry);
            Assert.AreEqual(oContratoCriado.AlternateNumber, oDocumentoCompra.ContractOriginId);
            // Purchase sources are expected to give Supplier contracts, where sales sources give
            // Client.
            Assert.AreEqual(oContratoCriado.ContractTypeEnum, ContractTypeEnum.Supplier);
            Assert.AreEqual(oContratoCriado.DocEntrySbo, oDocumentoCompra.DocRef);
        }

        [Test]
        public void Deve_Criar_Contrato_Baseado_em_Pedido_de_Compra()
        {
            var oDocumentoCompra = Cria_Documento_De_Pedido_De_Compra();
            oDocumentoCompra.Add();

            _service.Execute(null);
            oDocumentoCompra.GetByKey();
            oDocumentoCompra.FillLines();

            var oContratoCriado = DBContractOne.GetAll<Contract>().FirstOrDefault();

            Assert.AreEqual(oContratoCriado.Id, oDocumentoCompra.DocEntry);
            Assert.AreEqual(oContratoCriado.AlternateNumber, oDocumentoCompra.ContractOriginId);
            Assert.AreEqual(oContratoCriado.ContractTypeEnum, ContractTypeEnum.Supplier);
            Assert.AreEqual(oContratoCriado.DocEntrySbo, oDocumentoCompra.DocRef);
        }

        /// <summary>
        /// Installment line of a client contract: checks the line copy, its three monthly
        /// installments and how their amounts are rounded.
        /// </summary>
        [Test]
        public void Deve_Criar_Linhas_de_Contrato_de_Cliente_Parcelado()
        {
            var oDocumentoVenda = Cria_Documento_De_Cotacao_De_Venda();
            oDocumentoVenda.Add();

            _service.Execute(null);
            oDocumentoVenda.GetByKey();
            // FillLines loads the document's Lines, which the lookup of the Installment line below
            // reads.
            oDocumentoVenda.FillLines();

            var qryContractQuery = new ContractQuery();

            // Contract lines are fetched by the document's DocEntry, which the earlier tests show
            // is also the contract Id.
            var oLinhasContratoCriada = qryContractQuery.GetContractLinesByContractId(oDocumentoVenda.DocEntry);

            // IsBillingByContract picks the contract-side line paired with the document line whose
            // BillingTypeEnum is Installment.
            var LinhaContratoCriada = oLinhasContratoCriada
                                                .FirstOrDefault(c => c.IsBillingByContract());

            var LinhaPedidoVenda = oDocumentoVenda.Lines
                                                .FirstOrDefault(c => c.BillingTypeEnum == BillingTypeEnum.Installment);

            // Installments are fetched twice through the contract line's Id; FirstOrDefault and
            // LastOrDefault take the two ends of the same sequence.
            var oFirstInstallment = GetInstallments(LinhaContratoCriada.Id)
                                                    .FirstOrDefault();

            var oLastInstallment = GetInstallments(LinhaContratoCriada.Id)
                                                   .LastOrDefault();

            Assert.AreEqual(LinhaContratoCriada.Quantity, LinhaPedidoVenda.Quantity);
            Assert.AreEqual(LinhaContratoCriada.PriceUnit, LinhaPedidoVenda.PriceUnit);
            Assert.AreEqual(LinhaContratoCriada.LineTotal, LinhaPedidoVenda.LineTotal);
            // Nothing has been billed yet, so the open balance still equals the full line total.
            Assert.AreEqual(LinhaContratoCriada.LineTotalBalance, LinhaPedidoVenda.LineTotal);
            Assert.AreEqual(LinhaContratoCriada.InstallmentsTotal, 3);
            Assert.AreEqual(LinhaContratoCriada.RecurrenceTypeEnum, RecurrenceTypeEnum.Monthly);

            // The expected amounts fit a total of 400 split three ways: 133.33 + 133.33 + 133.34 =
            // 400, with the 0.01 rounding remainder on the last installment. The middle
            // installment is not checked.
            Assert.AreEqual(oFirstInstallment.DocTotal, 133.33);
            Assert.AreEqual(oLastInstallment.DocTotal, 133.34);
        }

        /// <summary>
        /// Recurring client line: two monthly charges, each for the full line value.
        /// </summary>
        [Test]
        public void Deve_Criar_Linhas_de_Contrato_de_Cliente_Recorrente()
        {
            var oDocumentoVenda = Cria_Documento_De_Cotacao_De_Venda();
            oDocumentoVenda.Add();

            _service.Execute(null);
            oDocumentoVenda.GetByKey();
            oDocumentoVenda.FillLines();

            var qryContractQuery = new ContractQuery();

            var oLinhasContratoCriada = qryContractQuery.GetContractLinesByContractId(oDocumentoVenda.DocEntry);

            // IsBillingByLineValue picks the contract line paired with the document's Recurrence
            // line.
            var LinhaContratoCriada = oLinhasContratoCriada
                                                .FirstOrDefault(c => c.IsBillingByLineValue());

            var LinhaPedidoVenda = oDocumentoVenda.Lines
                                                .FirstOrDefault(c => c.BillingTypeEnum == BillingTypeEnum.Recurrence);

            // Here installments are looked up with the document line's Id, while the installment
            // tests use the contract line's Id.
            var oFirstInstallment = GetInstallments(LinhaPedidoVenda.Id)
                                                    .FirstOrDefault();

            var oLastInstallment = GetInstallments(LinhaPedidoVenda.Id)
                                                   .LastOrDefault();

            Assert.AreEqual(LinhaContratoCriada.Quantity, LinhaPedidoVenda.Quantity);
            Assert.AreEqual(LinhaContratoCriada.PriceUnit, LinhaPedidoVenda.PriceUnit);
            Assert.AreEqual(LinhaContratoCriada.LineTotal, LinhaPedidoVenda.LineTotal);
            // The balance covers every recurrence: line total times the two installments asserted
            // on the next line.
            Assert.AreEqual(LinhaContratoCriada.LineTotalBalance, LinhaPedidoVenda.LineTotal * 2);
            Assert.AreEqual(LinhaContratoCriada.InstallmentsTotal, 2);
            Assert.AreEqual(LinhaContratoCriada.RecurrenceTypeEnum, RecurrenceTypeEnum.Monthly);

            // Each recurring charge is expected to be 400, the same for the first and last.
            Assert.AreEqual(oFirstInstallment.DocTotal, 400);
            Assert.AreEqual(oLastInstallment.DocTotal, 400);
        }

        /// <summary>
        /// Measurement line: billed as measured, so no installments are scheduled and no recurrence
        /// is set.
        /// </summary>
        [Test]
        public void Deve_Criar_Linhas_de_Contrato_de_Cliente_Por_Medicao()
        {
            var oDocumentoVenda = Cria_Documento_De_Cotacao_De_Venda();
            oDocumentoVenda.Add();

            _service.Execute(null);
            oDocumentoVenda.GetByKey();
            oDocumentoVenda.FillLines();

            var qryContractQuery = new ContractQuery();

            var oLinhasContratoCriada = qryContractQuery.GetContractLinesByContractId(oDocumentoVenda.DocEntry);

            // IsBillingByMeasurement picks the contract line paired with the document's
            // Measurement line.
            var LinhaContratoCriada = oLinhasContratoCriada
                                                .FirstOrDefault(c => c.IsBillingByMeasurement());

            var LinhaPedidoVenda = oDocumentoVenda.Lines
                                                .FirstOrDefault(c => c.BillingTypeEnum == BillingTypeEnum.Measurement);

            Assert.AreEqual(LinhaContratoCriada.Quantity, LinhaPedidoVenda.Quantity);
            Assert.AreEqual(LinhaContratoCriada.PriceUnit, LinhaPedidoVenda.PriceUnit);
            Assert.AreEqual(LinhaContratoCriada.LineTotal, LinhaPedidoVenda.LineTotal);
            // With no schedule, the balance stays at the line total, InstallmentsTotal is 0 and
            // RecurrenceTypeEnum is None.
            Assert.AreEqual(LinhaContratoCriada.LineTotalBalance, LinhaPedidoVenda.LineTotal);
            Assert.AreEqual(LinhaContratoCriada.InstallmentsTotal, 0);
            Assert.AreEqual(LinhaContratoCriada.RecurrenceTypeEnum, RecurrenceTypeEnum.None);
        }

        /// <summary>
        /// Installment line of a supplier contract built from a purchase order.
        /// </summary>
        [Test]
        public void Deve_Criar_Linhas_de_Contrato_de_Fornecedor_Parcelado()
        {
            var oDocumentoCompra = Cria_Documento_De_Pedido_De_Compra();
            oDocumentoCompra.Add();

            _service.Execute(null);
            oDocumentoCompra.GetByKey();
            oDocumentoCompra.FillLines();

            var qryContractQuery = new ContractQuery();

            var oLinhasContratoCriada = qryContractQuery.GetContractLinesByContractId(oDocumentoCompra.DocEntry);

            var LinhaContratoCriada = oLinhasContratoCriada
                                                .FirstOrDefault(c => c.IsBillingByContract());

            var LinhaPedidoCompra = oDocumentoCompra.Lines
                                                .FirstOrDefault(c => c.BillingTypeEnum == BillingTypeEnum.Installment);

            var oFirstInstallment = GetInstallments(LinhaContratoCriada.Id)
                                                    .FirstOrDefault();

            var oLastInstallment = GetInstallments(LinhaContratoCriada.Id)
                                                   .LastOrDefault();

            Assert.AreEqual(LinhaContratoCriada.Quantity, LinhaPedidoCompra.Quantity);
            Assert.AreEqual(LinhaContratoCriada.PriceUnit, LinhaPedidoCompra.PriceUnit);
            Assert.AreEqual(LinhaContratoCriada.LineTotal, LinhaPedidoCompra.LineTotal);
            Assert.AreEqual(LinhaContratoCriada.LineTotalBalance, LinhaPedidoCompra.LineTotal);
            // The count is taken from the source line, unlike the client test, which expects a
            // fixed 3.
            Assert.AreEqual(LinhaContratoCriada.InstallmentsTotal, LinhaPedidoCompra.InstallmentsTotal);
            Assert.AreEqual(LinhaContratoCriada.RecurrenceTypeEnum, RecurrenceTypeEnum.Monthly);

            // Both ends are 100, so the supplier total divides evenly and no remainder lands on
            // the last installment.
            Assert.AreEqual(oFirstInstallment.DocTotal, 100);
            Assert.AreEqual(oLastInstallment.DocTotal, 100);
        }

        /// <summary>
        /// Recurring supplier line; expects the same values as the recurring client case.
        /// </summary>
        [Test]
        public void Deve_Criar_Linhas_de_Contrato_de_Fornecedor_Recorrente()
        {
            var oDocumentoCompra = Cria_Documento_De_Pedido_De_Compra();
            oDocumentoCompra.Add();

            _service.Execute(null);
            oDocumentoCompra.GetByKey();
            oDocumentoCompra.FillLines();
            var qryContractQuery = new ContractQuery();

            var oLinhasContratoCriada = qryContractQuery.GetContractLinesByContractId(oDocumentoCompra.DocEntry);

            var LinhaContratoCriada = oLinhasContratoCriada
                                                .FirstOrDefault(c => c.IsBillingByLineValue());

            var LinhaPedidoCompra = oDocumentoCompra.Lines
                                                .FirstOrDefault(c => c.BillingTypeEnum == BillingTypeEnum.Recurrence);

            var oFirstInstallment = GetInstallments(LinhaPedidoCompra.Id)
                                                    .FirstOrDefault();

            var oLastInstallment = GetInstallments(LinhaPedidoCompra.Id)
                                                   .LastOrDefault();

            Assert.AreEqual(LinhaContratoCriada.Quantity, LinhaPedidoCompra.Quantity);
            Assert.AreEqual(LinhaContratoCriada.PriceUnit, LinhaPedidoCompra.PriceUnit);
            Assert.AreEqual(LinhaContratoCriada.LineTotal, LinhaPedidoCompra.LineTotal);
            // As on the client side, the balance is line total times two, matching the two monthly
            // installments.
            Assert.AreEqual(LinhaContratoCriada.LineTotalBalance, LinhaPedidoCompra.LineTotal * 2);
            Assert.AreEqual(LinhaContratoCriada.InstallmentsTotal, 2);
            Assert.AreEqual(LinhaContratoCriada.RecurrenceTypeEnum, RecurrenceTypeEnum.Monthly);

            Assert.AreEqual(oFirstInstallment.DocTotal, 400);
            Assert.AreEqual(oLastInstallment.DocTotal, 400);
        }

        /// <summary>
        /// Measurement supplier line: no installments and no recurrence, balance equal to line
        /// total.
        /// </summary>
        [Test]
        public void Deve_Criar_Linhas_de_Contrato_de_Fornecedor_Por_Medicao()
        {
            var oDocumentoCompra = Cria_Documento_De_Pedido_De_Compra();
            oDocumentoCompra.Add();

            _service.Execute(null);
            oDocumentoCompra.GetByKey();
            oDocumentoCompra.FillLines();
            var qryContractQuery = new ContractQuery();

            var oLinhasContratoCriada = qryContractQuery.GetContractLinesByContractId(oDocumentoCompra.DocEntry);

            var LinhaContratoCriada = oLinhasContratoCriada
                                                .FirstOrDefault(c => c.IsBillingByMeasurement());

            var LinhaPedidoCompra = oDocumentoCompra.Lines
                                                .FirstOrDefault(c => c.BillingTypeEnum == BillingTypeEnum.Measurement);


            Assert.AreEqual(LinhaContratoCriada.Quantity, LinhaPedidoCompra.Quantity);
            Assert.AreEqual(LinhaContratoCriada.PriceUnit, LinhaPedidoCompra.PriceUnit);
            Assert.AreEqual(LinhaContratoCriada.LineTotal, LinhaPedidoCompra.LineTotal);
            Assert.AreEqual(LinhaContratoCriada.LineTotalBalance, LinhaPedidoCompra.LineTotal);
            Assert.AreEqual(LinhaContratoCriada.InstallmentsTotal, 0);
            Assert.AreEqual(LinhaContratoCriada.RecurrenceTypeEnum, RecurrenceTypeEnum.None);
        }
        #endregion

        #region Testes de Importação de Aditivos
        /// <summary>
        /// Imports a quotation as a contract, activates it, then imports a second quotation that is
        /// expected to become a Service additive on that contract.
        /// </summary>
        [Test]
        public void Deve_Criar_Aditivo_de_Cliente_Recorrente()
        {
            var oDocumentoVenda = Cria_Documento_De_Cotacao_De_Venda();
            // Built now but saved only after the contract is activated, so the second Execute runs
            // against an active contract.
            var oDocumentoVendaAditivo = Cria_Documento_De_Cotacao_De_Venda(false);

            oDocumentoVenda.Add();
            _service.Execute(null);
            // Reload so DocEntry is current before it is used as the contract key.
            oDocumentoVenda.GetByKey();

            #region Ativar contrato criado
            var oContratoCriado = DBContractOne.GetByKey<Contract>(oDocumentoVenda.DocEntry);
            // Active is called between the two imports; the additive assertions below depend on
            // this order.
            oContratoCriado.Active();
            #endregion

            oDocumentoVendaAditivo.Add();
            // The second Execute is expected to attach the new document to the existing contract
            // rather than create another one.
            _service.Execute(null);
            oDocumentoVendaAditivo.GetByKey();

            var qryContractAdditive = new ContractAdditiveQuerys();

            // The additive is looked up with the first document's DocEntry.
            var oAditivoCriado = qryContractAdditive.GetAdditiveById(oDocumentoVenda.DocEntry);

            var qryContractQuery = new ContractQuery();

            var linhasContratoCriada = qryContractQuery.GetContractLinesByContractId(oContratoCriado.Id);

            // oContratoCriado was loaded before the additive import and still shows three lines,
            // while the query run afterwards is expected to return six, so the line count doubles
            // once the additive is imported.
            Assert.AreEqual(oContratoCriado.Lines.Count, 3);
            Assert.AreEqual(linhasContratoCriada.Count, 6);
            // The additive document carries the same ContractOriginId as the contract's
            // AlternateNumber, which is how the two are matched.
            Assert.AreEqual(oContratoCriado.AlternateNumber, oDocumentoVendaAditivo.ContractOriginId);
            Assert.AreEqual(oAditivoCriado.ContractId, oContratoCriado.Id);
            Assert.AreEqual(oAditivoCriado.TypeEnum, ContractAdditiveTypeEnum.Service);
            Assert.AreEqual(oAditivoCriado.DocEntrySbo, oDocumentoVendaAditivo.DocRef);
        }

        /// <summary>
        /// Installment lines on an additive: expects the same copy, count and rounding as the
        /// contract installment test.
        /// </summary>
        [Test]
        public void Deve_Criar_Linhas_de_Aditivo_de_Cliente_Parcelado()
        {
            var oDocumentoVenda = Cria_Documento_De_Cotacao_De_Venda();
            var oDocumentoVendaAditivo = Cria_Documento_De_Cotacao_De_Venda(false);

            oDocumentoVenda.Add();
            _service.Execute(null);
            oDocumentoVenda.GetByKey();

            #region Ativar contrato criado
            var oContratoCriado = DBContractOne.GetByKey<Contract>(oDocumentoVenda.DocEntry);
            oContratoCriado.Active();
            #endregion

            oDocumentoVendaAditivo.Add();
            _service.Execute(null);
            oDocumentoVendaAditivo.GetByKey();
            // FillLines loads the additive document's lines, which the Installment lookup below
            // reads.
            oDocumentoVendaAditivo.FillLines();

            var qryContractQuery = new ContractAdditiveQuerys();

            // Additive lines are fetched with the first document's DocEntry, the same key used for
            // the additive itself.
            var oLinhasAditivoCriada = qryContractQuery.GetAdditiveLinesByAdditiveId(oDocumentoVenda.DocEntry);

            var LinhaAditivoCriada = oLinhasAditivoCriada
                                                .FirstOrDefault(c => c.IsBillingByContract());

            var LinhaPedidoVendaAditivo = oDocumentoVendaAditivo.Lines
                                                .FirstOrDefault(c => c.BillingTypeEnum == BillingTypeEnum.Installment);

            var oFirstInstallmentAditive = GetInstallments(LinhaAditivoCriada.Id)
                                                    .FirstOrDefault();

            var oLastInstallmentAditive = GetInstallments(LinhaAditivoCriada.Id)
                                                   .LastOrDefault();

            Assert.AreEqual(LinhaAditivoCriada.Quantity, LinhaPedidoVendaAditivo.Quantity);
            Assert.AreEqual(LinhaAditivoCriada.PriceUnit, LinhaPedidoVendaAditivo.PriceUnit);
            Assert.AreEqual(LinhaAditivoCriada.LineTotal, LinhaPedidoVendaAditivo.LineTotal);
            Assert.AreEqual(LinhaAditivoCriada.LineTotalBalance, LinhaPedidoVendaAditivo.LineTotal);
            Assert.AreEqual(LinhaAditivoCriada.InstallmentsTotal, 3);
            Assert.AreEqual(LinhaAditivoCriada.RecurrenceTypeEnum, RecurrenceTypeEnum.Monthly);

            // Same split as on the contract: two 133.33 installments and a last one of 133.34 take
            // up the rounding remainder.
            Assert.AreEqual(oFirstInstallmentAditive.DocTotal, 133.33);
            Assert.AreEqual(oLastInstallmentAditive.DocTotal, 133.34);
        }

        /// <summary>
        /// Recurring additive line: two monthly charges of 400, with a balance of twice the line
        /// total.
        /// </summary>
        [Test]
        public void Deve_Criar_Linhas_de_Aditivo_de_Cliente_Recorrente()
        {
            var oDocumentoVenda = Cria_Documento_De_Cotacao_De_Venda();
            var oDocumentoVendaAditivo = Cria_Documento_De_Cotacao_De_Venda(false);

            oDocumentoVenda.Add();
            _service.Execute(null);
            oDocumentoVenda.GetByKey();

            #region Ativar contrato criado
            var oContratoCriado = DBContractOne.GetByKey<Contract>(oDocumentoVenda.DocEntry);
            oContratoCriado.Active();
            #endregion

            oDocumentoVendaAditivo.Add();
            _service.Execute(null);
            oDocumentoVendaAditivo.GetByKey();
            oDocumentoVendaAditivo.FillLines();

            var qryContractQuery = new ContractAdditiveQuerys();

            var oLinhasAditivoCriada = qryContractQuery.GetAdditiveLinesByAdditiveId(oDocumentoVenda.DocEntry);

            var LinhaAditivoCriada = oLinhasAditivoCriada
                                                .FirstOrDefault(c => c.IsBillingByLineValue());

            // The expected values are read from the original quotation's Recurrence line and that
            // line's installments.
            var LinhaPedidoVendaAditivo = oDocumentoVenda.Lines
                                                .FirstOrDefault(c => c.BillingTypeEnum == BillingTypeEnum.Recurrence);

            var oFirstInstallmentAditive = GetInstallments(LinhaPedidoVendaAditivo.Id)
                                                    .FirstOrDefault();

            var oLastInstallmentAditive = GetInstallments(LinhaPedidoVendaAditivo.Id)
                                                   .LastOrDefault();

            Assert.AreEqual(LinhaAditivoCriada.Quantity, LinhaPedidoVendaAditivo.Quantity);
            Assert.AreEqual(LinhaAditivoCriada.PriceUnit, LinhaPedidoVendaAditivo.PriceUnit);
            Assert.AreEqual(LinhaAditivoCriada.LineTotal, LinhaPedidoVendaAditivo.LineTotal);
            Assert.AreEqual(LinhaAditivoCriada.LineTotalBalance, LinhaPedidoVendaAditivo.LineTotal * 2);
            Assert.AreEqual(LinhaAditivoCriada.InstallmentsTotal, 2);
            Assert.AreEqual(LinhaAditivoCriada.RecurrenceTypeEnum, RecurrenceTypeEnum.Monthly);

            Assert.AreEqual(oFirstInstallmentAditive.DocTotal, 400);
            Assert.AreEqual(oLastInstallmentAditive.DocTotal, 400);
        }

        /// <summary>
        /// Measurement additive line: no installments, no recurrence, balance equal to line total.
        /// </summary>
        [Test]
        public void Deve_Criar_Linhas_de_Aditivo_de_Cliente_Por_Medicao()
        {
            var oDocumentoVenda = Cria_Documento_De_Cotacao_De_Venda();
            var oDocumentoVendaAditivo = Cria_Documento_De_Cotacao_De_Venda(false);

            oDocumentoVenda.Add();
            _service.Execute(null);
            oDocumentoVenda.GetByKey();

            #region Ativar contrato criado
            var oContratoCriado = DBContractOne.GetByKey<Contract>(oDocumentoVenda.DocEntry);
            oContratoCriado.Active();
            #endregion

            oDocumentoVendaAditivo.Add();
            _service.Execute(null);
            oDocumentoVendaAditivo.GetByKey();
            oDocumentoVendaAditivo.FillLines();

            var qryContractQuery = new ContractAdditiveQuerys();

            var oLinhasAditivoCriada = qryContractQuery.GetAdditiveLinesByAdditiveId(oDocumentoVenda.DocEntry);

            // IsBillingByMeasuement is the additive-line predicate for measurement billing, kept
            // by that name.
            var LinhaAditivoCriada = oLinhasAditivoCriada
                                                .FirstOrDefault(c => c.IsBillingByMeasuement());

            var LinhaPedidoVendaAditivo = oDocumentoVenda.Lines
                                                .FirstOrDefault(c => c.BillingTypeEnum == BillingTypeEnum.Measurement);

            Assert.AreEqual(LinhaAditivoCriada.Quantity, LinhaPedidoVendaAditivo.Quantity);
            Assert.AreEqual(LinhaAditivoCriada.PriceUnit, LinhaPedidoVendaAditivo.PriceUnit);
            Assert.AreEqual(LinhaAditivoCriada.LineTotal, LinhaPedidoVendaAditivo.LineTotal);
            Assert.AreEqual(LinhaAditivoCriada.LineTotalBalance, LinhaPedidoVendaAditivo.LineTotal);
            Assert.AreEqual(LinhaAditivoCriada.InstallmentsTotal, 0);
            Assert.AreEqual(LinhaAditivoCriada.RecurrenceTypeEnum, RecurrenceTypeEnum.None);
        }
        #endregion

        #region Testes de Importação
        /// <summary>
        /// Documents the service cannot import are expected to be marked as not imported, with one
        /// reason record each.
        /// </summary>
        [Test]
        public void Deve_Criar_Log_Quando_Nao_Conseguir_Importar_Para_Contrato()
        {
            #region Arrange
            var DocumentoVenda = Cria_Documento_De_Cotacao_De_Venda();

            var DocumentoCompraOferta = Cria_Documento_De_Oferta_De_Compra(false);
            var DocumentoCompraPedido = Cria_Documento_De_Pedido_De_Compra(false);

            // Chained assignment sets both purchase documents to ClassificationTypeEnum.None.
            DocumentoCompraOferta.ClassificationTypeEnum = DocumentoCompraPedido.ClassificationTypeEnum = ClassificationTypeEnum.None;
            // The sale is also set to None, so all three documents share the condition this test
            // expects to block import.
            DocumentoVenda.ClassificationTypeEnum = ClassificationTypeEnum.None;

            DocumentoVenda.Add();
            DocumentoCompraOferta.Add();
            DocumentoCompraPedido.Add();
            #endregion

            #region Act
            // One Execute processes all three saved documents.
            _service.Execute(null);
            #endregion

            #region Assert
            // IsNotImported is true for ImportStatusEnum.Error, as a test below shows, so this
            // counts the documents the run marked as failed.
            var listaDocumentos = DBContractOne.GetAll<DocumentImport>().Where(c => c.IsNotImported()).ToList();
            var logs  = DBContractOne.GetAll<DocumentImportReason>();
            
            // The counts of 3 hold only if the store had no earlier failed imports or
            // DocumentImportReason records.
            Assert.AreEqual(listaDocumentos.Count, 3);
            // One DocumentImportReason log per failed document.
            Assert.AreEqual(logs.Count, 3);
            #endregion
        }
        #endregion

        #region Testes do Extension Methods do DocumentImport
        /// <summary>
        /// Each test sets one enum on a new DocumentImport and checks the matching predicate is
        /// true; no false case is tested.
        /// </summary>
        [Test]
        public void Retorno_Verdadeiro_Se_Referencia_For_Aditivo()
        {
            var document = new DocumentImport { DocRefTypeEnum = DocRefTypeEnum.Additive };
            Assert.IsTrue(document.IsDocRefAdditive());
        }

        [Test]
        public void Retorno_Verdadeiro_Se_Referencia_For_Contrato()
        {
            var document = new DocumentImport { DocRefTypeEnum = DocRefTypeEnum.Contract };
            Assert.IsTrue(document.IsDocRefContract());
        }

        [Test]
        public void Retorno_Verdadeiro_Se_Referencia_For_Nenhuma()
        {
            var document = new DocumentImport { DocRefTypeEnum = DocRefTypeEnum.None };
            Assert.IsTrue(document.IsDocRefNone());
        }

        [Test]
        public void Retorno_Verdadeiro_Se_Origem_Da_Integracao_For_Oferta_De_Compra()
        {
            var document = new DocumentImport { IntegrationSourceEnum = IntegrationSourceEnum.PurchaseQuotation };
            Assert.IsTrue(document.IsSourcePurchaseQuotation());
        }

        [Test]
        public void Retorno_Verdadeiro_Se_Origem_Da_Integracao_For_Pedido_De_Compra()
        {
            var document = new DocumentImport { IntegrationSourceEnum = IntegrationSourceEnum.PurchaseOrder };
            Assert.IsTrue(document.IsSourcePurchaseOrder());
        }
        
        [Test]
        public void Retorno_Verdadeiro_Se_Origem_Da_Integracao_For_Cotacao_De_Venda()
        {
            var document = new DocumentImport { IntegrationSourceEnum = IntegrationSourceEnum.SalesQuotation };
            Assert.IsTrue(document.IsSourceSalesQuotation());
        }

        [Test]
        public void Retorno_Verdadeiro_Se_Origem_Da_Integracao_For_Pedido_De_Venda()
        {
            var document = new DocumentImport { IntegrationSourceEnum = IntegrationSourceEnum.SalesOrder };
            Assert.IsTrue(document.IsSourceSalesOrder());
        }
        [Test]
        public void Retorno_Verdadeiro_Se_Origem_Da_Integracao_For_Nenhuma()
        {
            var document = new DocumentImport { IntegrationSourceEnum = IntegrationSourceEnum.None };
            Assert.IsTrue(document.IsSourceNone());
        }
        [Test]
        public void Retorno_Verdadeiro_Se_Status_Da_Importacao_For_Erro()
        {
            var document = new DocumentImport { StatusImportEnum = ImportStatusEnum.Error };
            Assert.IsTrue(document.IsNotImported());
        }

        [Test]
        public void Retorno_Verdadeiro_Se_Status_Da_Importacao_For_Aguardando_Importacao()
        {
            var document = new DocumentImport { StatusImportEnum = ImportStatusEnum.WaintingImportation };
            Assert.IsTrue(document.IsWaintingImportation());
        }

        [Test]
        public void Retorno_Verdadeiro_Se_Status_Da_Importacao_For_Importado()
        {
            var document = new DocumentImport { StatusImportEnum = ImportStatusEnum.Imported };
            Assert.IsTrue(document.IsImported());
        }

        [Test]
        public void Retorno_Verdadeiro_Se_Status_Da_Importacao_For_Nenhum()
        {
            var document = new DocumentImport { StatusImportEnum = ImportStatusEnum.None };
            Assert.IsTrue(document.IsImportStatusNone());
        }

        /// <summary>
        /// IsDocumentSale is checked only for SalesOrder; other sales sources are not covered.
        /// </summary>
        [Test]
        public void Retorno_Verdadeiro_Se_Documento_he_de_Venda()
        {
            var document = new DocumentImport { IntegrationSourceEnum = IntegrationSourceEnum.SalesOrder };
            Assert.IsTrue(document.IsDocumentSale());
        }

        /// <summary>
        /// IsDocumentPurchase is checked only for PurchaseOrder.
        /// </summary>
        [Test]
        public void Retorno_Verdadeiro_Se_Documento_he_de_Compra()
        {
            var document = new DocumentImport { IntegrationSourceEnum = IntegrationSourceEnum.PurchaseOrder };
            Assert.IsTrue(document.IsDocumentPurchase());
        }
        #endregion

        #region Testes do Extension Methods dos Contracts

        /// <summary>
        /// SetStateRecordUpdate on a contract-style document whose state is Database.
        /// </summary>
        [Test]
        public void Deve_Alterar_Status_Para_Update_Se_Status_For_Diferente_De_Database()
        {
            var document = Cria_Documento_De_Cotacao_De_Venda();

            // Starting state Database is the case where the change is expected.
            document.StateRecord = eState.Database;
            document.SetStateRecordUpdate();

            Assert.IsTrue(document.StateRecord == eState.Update);
            // The Update state is also expected on every line, not only on the header.
            Assert.IsTrue(document.Lines.All(c => c.StateRecord == eState.Update));
        }

        /// <summary>
        /// Counterpart: a record in another state must keep it.
        /// </summary>
        [Test]
        public void Nao_Deve_Alterar_Status_Para_Update_Se_Status_For_Diferente_De_Database()
        {
            var document = Cria_Documento_De_Cotacao_De_Venda();

            // A record marked Delete must stay Delete, so a pending delete is never turned into an
            // update.
            document.StateRecord = eState.Delete;
            document.SetStateRecordUpdate();

            Assert.IsTrue(document.StateRecord == eState.Delete);
        }

        #endregion

        #region Testes dos Métodos de Reimportação
        /// <summary>
        /// Imports a quotation, marks the import as failed, then reimports it.
        /// </summary>
        [Test]
        public void Deve_Reimportar_Documento_Baseado_em_Cotacao_de_Venda()
        {
            // The company database name comes from the current connection parameters and is passed
            // to ReimportDocuments.
            string companyDB = Connection.Instance.ConnectionParameter.CompanyDb;
            var listDocuments = new List<DocumentImport>();

            var oDocumentoVenda = Cria_Documento_De_Cotacao_De_Venda();
            oDocumentoVenda.Add();

            // First import runs normally so the document has import data before it is reset.
            _service.Execute(null);
            oDocumentoVenda.GetByKey();
            #region Mudando status para Erro
            // Order matters: set the status, mark the record modified, then Update writes the
            // Error status back.
            oDocumentoVenda.StatusImportEnum = ImportStatusEnum.Error;
            oDocumentoVenda.SetModifyState();
            oDocumentoVenda.Update();
            #endregion
            listDocuments.Add(oDocumentoVenda);

            // Only checks that reimport does not throw; its result is not read back.
            Assert.DoesNotThrow(() => _service.ReimportDocuments(listDocuments, companyDB));
        }

        /// <summary>
        /// Same reimport flow with a sales order as the source.
        /// </summary>
        [Test]
        public void Deve_Reimportar_Documento_Baseado_em_Pedido_de_Venda()
        {
            string companyDB = Connection.Instance.ConnectionParameter.CompanyDb;
            var listDocuments = new List<DocumentImport>();

            var oDocumentoVenda = Cria_Documento_De_Pedido_De_Venda();
            oDocumentoVenda.Add();

            _service.Execute(null);
            oDocumentoVenda.GetByKey();
            #region Mudando status para Erro
            oDocumentoVenda.StatusImportEnum = ImportStatusEnum.Error;
            oDocumentoVenda.SetModifyState();
            oDocumentoVenda.Update();
            #endregion
            listDocuments.Add(oDocumentoVenda);

            Assert.DoesNotThrow(() => _service.ReimportDocuments(listDocuments, companyDB));
        }

        /// <summary>
        /// Same reimport flow with a purchase offer.
        /// </summary>
        [Test]
        public void Deve_Reimportar_Documento_Baseado_em_Oferta_de_Compra()
        {
            string companyDB = Connection.Instance.ConnectionParameter.CompanyDb;
            var listDocuments = new List<DocumentImport>();

            var oDocumentoCompra = Cria_Documento_De_Oferta_De_Compra();
            oDocumentoCompra.Add();

            _service.Execute(null);
            oDocumentoCompra.GetByKey();
            #region Mudando status para Erro
            oDocumentoCompra.StatusImportEnum = ImportStatusEnum.Error;
            oDocumentoCompra.SetModifyState();
            oDocumentoCompra.Update();
            #endregion
            listDocuments.Add(oDocumentoCompra);

            Assert.DoesNotThrow(() => _service.ReimportDocuments(listDocuments, companyDB));
        }

        /// <summary>
        /// Same reimport flow with a purchase order.
        /// </summary>
        [Test]
        public void Deve_Reimportar_Documento_Baseado_em_Pedido_de_Compra()
        {
            string companyDB = Connection.Instance.ConnectionParameter.CompanyDb;
            var listDocuments = new List<DocumentImport>();

            var oDocumentoCompra = Cria_Documento_De_Pedido_De_Compra();
            oDocumentoCompra.Add();

            _service.Execute(null);
            oDocumentoCompra.GetByKey();
            #region Mudando status para Erro
            oDocumentoCompra.StatusImportEnum = ImportStatusEnum.Error;
            oDocumentoCompra.SetModifyState();
            oDocumentoCompra.Update();
            #endregion
            listDocuments.Add(oDocumentoCompra);

            Assert.DoesNotThrow(() => _service.ReimportDocuments(listDocuments, companyDB));
        }

        /// <summary>
        /// Reimport must accept a list with no documents.
        /// </summary>
        [Test]
        public void Nao_Deve_Reimportar_Documento_Se_For_Nulo()
        {
            string companyDB = Connection.Instance.ConnectionParameter.CompanyDb;
            // Reads every DocumentImport in the store; the list is empty only if no earlier import
            // left records behind.
            var listDocuments = DBContractOne.GetAll<DocumentImport>();

            Assert.DoesNotThrow(() => _service.ReimportDocuments(listDocuments, companyDB));
            // Passes only when the store holds no DocumentImport at all, so ReimportDocuments was
            // given an empty list.
            Assert.IsTrue(listDocuments.IsEmpty());
        }


        #endregion
    }
}
