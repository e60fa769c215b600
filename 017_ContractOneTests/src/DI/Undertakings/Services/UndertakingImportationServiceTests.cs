/*
 * Unit tests for UndertakingImportationService, which takes spreadsheet DataTables of
 * undertakings, business places, products, owners and beneficiaries, builds domain objects from
 * them and saves them. Every test builds the service from the same seven constructor dependencies.
 * Most are Moq mocks, but a few tests pass the real DirectoryHelper or SpreadSheetValidations so
 * that path checks or required-field checks actually run. The mocks are rebuilt before each test,
 * while the shared UndertakingImportationHelper supplies sample tables and prepares the repository
 * mock for the create paths. Any lookup left unconfigured returns Moq's default value, so "not
 * found" cases need no arrangement. Row-level failures during Save or CreateUndertakingsImport are
 * read back from UndertakingsNotImporteds rather than caught.
 */
using ContractOne.Common.Helpers;
using ContractOne.DI.Exceptions;
using ContractOne.DI.Helpers.DirectoryManagementHelper;
using ContractOne.DI.Importations.SpreadsSheets;
using ContractOne.DI.Sbo.BusinessPartnerBankAccounts;
using ContractOne.DI.Undertakings;
using ContractOne.DI.Undertakings.Products.UndertakingProducts;
using ContractOne.DI.Undertakings.Products.UndertakingProducts.Services;
using ContractOne.DI.Undertakings.Services;
using Moq;
using Obberel.DI.B1.BusinessPartners;
using NUnit.Framework;
using System.Data;

namespace ContractOne.Tests.DI.Undertakings.Services
{
	/// <summary>
	/// Fixture covering each public step of the import: saving to a directory, the whole-sheet
	/// Save, building objects from rows, and the individual validators and lookups. It also pins
	/// the exact exception type and message each step is expected to raise.
	/// </summary>
	[TestFixture]
	public class UndertakingImportationServiceTests
	{
		/// <summary>
		/// Passed as the first constructor argument in every test; no test configures it, so any
		/// call made on it returns Moq's default value.
		/// </summary>
		private Mock<IPercentageCalculator> _percentageCalculatorMock;
		/// <summary>
		/// Used by every test except the two SaveSheetInDirectory tests, which pass a real
		/// DirectoryHelper instead; it is never configured.
		/// </summary>
		private Mock<IDirectoryHelper> _directoryHelperMock;
		/// <summary>
		/// Left unconfigured where it is used; the required-field tests pass a real
		/// SpreadSheetValidations in its place so the field checks actually run.
		/// </summary>
		private Mock<ISpreadSheetValidations> _spreadSheetValidationsMock;
		/// <summary>
		/// Never configured in this fixture; it is passed to every constructor only because the
		/// service requires it.
		/// </summary>
		private Mock<IUndertakingService> _undertakingServiceMock;
		/// <summary>
		/// Never configured in this fixture; like the undertaking service mock, it only fills its
		/// constructor slot.
		/// </summary>
		private Mock<IUndertakingProductService> _productServiceMock;
		/// <summary>
		/// Configured only in the two tests that reach a save, where it returns a non-null period
		/// from CreateProductPeriodBy instead of Moq's null.
		/// </summary>
		private Mock<IUndertakingProductPeriodService> _periodServiceMock;
		/// <summary>
		/// Repository mock that most behaviour depends on. The helper's ConfiguracaoPara methods
		/// prepare it for the create paths, and single tests set up GetDefaultProduct,
		/// ExistBusinessPartner, GetBankAccount, GetContactPerson, GetProject or GetCenterCost. Any
		/// member left unconfigured returns null, false or zero.
		/// </summary>
		private Mock<IUndertakingImportationRepository> _importationRepository;
		/// <summary>
		/// Source of sample DataTables, bank account and contact person objects, and repository
		/// setups; it is created once in the constructor rather than in SetUp.
		/// </summary>
		private UndertakingImportationHelper _helper;

		/// <summary>
		/// NUnit by default creates one fixture instance for all of its tests, so this single
		/// helper instance is shared by every test, unlike the mocks, which are rebuilt each time.
		/// </summary>
		public UndertakingImportationServiceTests()
		{
			_helper = new UndertakingImportationHelper();
		}

		/// <summary>
		/// Runs before every test and replaces all seven mocks, so a setup made in one test never
		/// carries into the next.
		/// </summary>
		[SetUp]
		public void Setup()
		{
			_percentageCalculatorMock = new Mock<IPercentageCalculator>();
			_directoryHelperMock = new Mock<IDirectoryHelper>();
			_spreadSheetValidationsMock = new Mock<ISpreadSheetValidations>();
			_undertakingServiceMock = new Mock<IUndertakingService>();
			_productServiceMock = new Mock<IUndertakingProductService>();
			_periodServiceMock = new Mock<IUndertakingProductPeriodService>();
			_importationRepository = new Mock<IUndertakingImportationRepository>();
		}

		/// <summary>
		/// Uses the real DirectoryHelper with the system temp folder, a path that exists, and
		/// expects SaveSheetInDirectory to complete without throwing; no mock stands between the
		/// service and the actual folder.
		/// </summary>
		[Test]
		public void DeveSalvarPlanilhaEmDiretorio()
		{
			// Arrange
			var pastaTemporaria = Path.GetTempPath();

			var sut = new UndertakingImportationService(
				_percentageCalculatorMock.Object,
				new DirectoryHelper(),
				_spreadSheetValidationsMock.Object,
				_undertakingServiceMock.Object,
				_productServiceMock.Object,
				_periodServiceMock.Object,
				_importationRepository.Object);

			// Act
			// Assert
			Assert.DoesNotThrow(() => sut.SaveSheetInDirectory(pastaTemporaria));
		}

		/// <summary>
		/// An empty path given to the real DirectoryHelper must raise
		/// DestinationPathNotFoundException; NUnit's Assert.Throws matches the exact type, so a
		/// base or derived exception would fail the test.
		/// </summary>
		[Test]
		public void DeveGerarErroAoSalvarPlanilhaEmDiretorioComPastaInvalida()
		{
			// Arrange
			var pastaTemporaria = "";

			var sut = new UndertakingImportationService(
				_percentageCalculatorMock.Object,
				new DirectoryHelper(),
				_spreadSheetValidationsMock.Object,
				_undertakingServiceMock.Object,
				_productServiceMock.Object,
				_periodServiceMock.Object,
				_importationRepository.Object);

			// Act
			// Assert
			Assert.Throws<DestinationPathNotFoundException>(() => sut.SaveSheetInDirectory(pastaTemporaria));
		}

		/// <summary>
		/// Full Save with every sheet from the helper and the repository prepared for all four
		/// create paths; the test expects no undertaking to end up in the not-imported list.
		/// </summary>
		[Test]
		public void NaoDeveRetornarErroAoAdicionar()
		{
			// Arrange
			_helper.ConfiguracaoParaCriarEmpreendimento(_importationRepository);
			// Each helper call adds the repository setups for one entity kind; the order among
			// them does not matter, because each one only registers mock answers.
			_helper.ConfiguracaoParaCriarFilial(_importationRepository);
			_helper.ConfiguracaoParaCriarProduto(_importationRepository);
			_helper.ConfiguracaoParaCriarProprietario(_importationRepository);
			// Returns a product coded EMP1 as the default product for any undertaking. Without
			// this setup the lookup returns null, which is the case in which SetParentCode is
			// expected to throw in the tests further down.
			_importationRepository
				.Setup(c => c.GetDefaultProduct(It.IsAny<Undertaking>()))
				.Returns(new UndertakingProduct() { Code = "EMP1" });
			// Any period passed to CreateProductPeriodBy yields a new non-null period instead of
			// Moq's null default.
			_periodServiceMock
				.Setup(c => c.CreateProductPeriodBy(It.IsAny<UndertakingProductPeriod>()))
				.Returns(new UndertakingProductPeriod());

			// The five tables are fetched in sheet order: undertakings, business places, products,
			// owners, beneficiaries. Save takes them in this same order.
			var planilhaDeEmpreendimento = _helper.ObtemTabelaDeDadosEmpreendimento();
			var planilhaDeFiliais = _helper.ObtemTabelaDeDadosFilial();
			var planilhaDeProdutos = _helper.ObtemTabelaDeDadosProduto();
			var planilhaDeProprietarios = _helper.ObtemTabelaDeDadosProprietario();
			var planilhaDeBeneficiarios = _helper.ObtemTabelaDeDadosBeneficiario();

			// Reads the first two product rows by index, so this test needs the helper's product
			// table to hold at least two rows; Rows[1] throws IndexOutOfRangeException otherwise.
			var produto = planilhaDeProdutos.Rows[0];
			var produto1 = planilhaDeProdutos.Rows[1];

			// Blanks the project code, which matches the case the ValidProject tests accept with
			// no setup. A filled code would need GetProject to be configured on the repository
			// mock, and this test does not do that.
			produto[UndertakingProduct.FieldsName.PrjCode] = "";
			produto1[UndertakingProduct.FieldsName.PrjCode] = "";

			// Uses the mocked directory helper and validations; only the repository and period
			// mocks carry setups here.
			var sut = new UndertakingImportationService(
				_percentageCalculatorMock.Object,
				_directoryHelperMock.Object,
				_spreadSheetValidationsMock.Object,
				_undertakingServiceMock.Object,
				_productServiceMock.Object,
				_periodServiceMock.Object,
				_importationRepository.Object);

			// Act
			sut.Save(
				planilhaDeEmpreendimento,
				planilhaDeFiliais,
				planilhaDeProdutos,
				planilhaDeProprietarios,
				planilhaDeBeneficiarios);

			// Assert
			var result = sut.UndertakingsNotImporteds;

			// !result.Any() being true means the not-imported list is empty; any row that failed
			// during Save would add an entry and make this assertion fail.
			Assert.That(!result.Any(), Is.True);
		}

		/// <summary>
		/// Uses the same sheets as the passing Save test, but with no repository setup and the
		/// product project codes left as the helper gives them. Lookups therefore get Moq defaults,
		/// and Save is expected to record the failures in UndertakingsNotImporteds instead of
		/// throwing.
		/// </summary>
		[Test]
		public void DeveRetornarErroSeExistirInconsistencia()
		{
			// Act
			var planilhaDeEmpreendimento = _helper.ObtemTabelaDeDadosEmpreendimento();
			var planilhaDeFiliais = _helper.ObtemTabelaDeDadosFilial();
			var planilhaDeProdutos = _helper.ObtemTabelaDeDadosProduto();
			var planilhaDeProprietarios = _helper.ObtemTabelaDeDadosProprietario();
			var planilhaDeBeneficiarios = _helper.ObtemTabelaDeDadosBeneficiario();

			var sut = new UndertakingImportationService(
				_percentageCalculatorMock.Object,
				_directoryHelperMock.Object,
				_spreadSheetValidationsMock.Object,
				_undertakingServiceMock.Object,
				_productServiceMock.Object,
				_periodServiceMock.Object,
				_importationRepository.Object);

			// Act
			sut.Save(
				planilhaDeEmpreendimento,
				planilhaDeFiliais,
				planilhaDeProdutos,
				planilhaDeProprietarios,
				planilhaDeBeneficiarios);

			// Assert
			var result = sut.UndertakingsNotImporteds;

			// Passes as soon as at least one undertaking was reported; neither the count nor the
			// error messages are checked.
			Assert.That(result.Any(), Is.True);
		}

		/// <summary>
		/// An empty DataTable for undertakings is expected to make Save itself throw, unlike the
		/// row-level failures in the previous test, which are only collected. The string after the
		/// lambda is the message NUnit prints on failure; the assertion checks only that the thrown
		/// type is exactly Exception.
		/// </summary>
		[Test]
		public void NaoDeveAdicionarSeTabelaDeDadosForInvalida()
		{
			// Arrange
			var planilhaDeEmpreendimento = new DataTable();
			// The other four sheets come from the helper unchanged, so the empty undertaking table
			// is the only thing that differs from a valid import.
			var planilhaDeFiliais = _helper.ObtemTabelaDeDadosFilial();
			var planilhaDeProdutos = _helper.ObtemTabelaDeDadosProduto();
			var planilhaDeProprietarios = _helper.ObtemTabelaDeDadosProprietario();
			var planilhaDeBeneficiarios = _helper.ObtemTabelaDeDadosBeneficiario();

			var sut = new UndertakingImportationService(
				_percentageCalculatorMock.Object,
				_directoryHelperMock.Object,
				_spreadSheetValidationsMock.Object,
				_undertakingServiceMock.Object,
				_productServiceMock.Object,
				_periodServiceMock.Object,
				_importationRepository.Object);

			// Act
			// Assert
			Assert.Throws<Exception>(() => sut.Save(
				planilhaDeEmpreendimento,
				planilhaDeFiliais,
				planilhaDeProdutos,
				planilhaDeProprietarios,
				planilhaDeBeneficiarios),
				"Empreendimento não contêm dados.");
		}

		/// <summary>
		/// Runs the two halves of Save separately: CreateUndertakingsImport builds the objects from
		/// the sheets, then SaveUndertakings stores them. The setups are the same as in the full
		/// Save test.
		/// </summary>
		[Test]
		public void NaoDeveRetornarErroAoAdicionarEmpreendimentos()
		{
			// Arrange
			_helper.ConfiguracaoParaCriarEmpreendimento(_importationRepository);
			_helper.ConfiguracaoParaCriarFilial(_importationRepository);
			_helper.ConfiguracaoParaCriarProduto(_importationRepository);
			_helper.ConfiguracaoParaCriarProprietario(_importationRepository);
			_importationRepository
				.Setup(c => c.GetDefaultProduct(It.IsAny<Undertaking>()))
				.Returns(new UndertakingProduct() { Code = "EMP1" });
			_periodServiceMock
				.Setup(c => c.CreateProductPeriodBy(It.IsAny<UndertakingProductPeriod>()))
				.Returns(new UndertakingProductPeriod());

			var planilhaDeEmpreendimento = _helper.ObtemTabelaDeDadosEmpreendimento();
			// AsEnumerable yields the table's own DataRow objects, so editing them in the loop
			// below changes the underlying tables. CreateUndertakingsImport takes these sequences
			// for every sheet except undertakings, which stays a DataTable.
			var planilhaDeFiliais = _helper.ObtemTabelaDeDadosFilial().AsEnumerable();
			var planilhaDeProdutos = _helper.ObtemTabelaDeDadosProduto().AsEnumerable();
			var planilhaDeProprietarios = _helper.ObtemTabelaDeDadosProprietario().AsEnumerable();
			var planilhaDeBeneficiarios = _helper.ObtemTabelaDeDadosBeneficiario().AsEnumerable();

			// Blanks the project code on every product row, not only on the first two as the Save
			// test does.
			foreach (var produto in planilhaDeProdutos)
				produto[UndertakingProduct.FieldsName.PrjCode] = "";

			var sut = new UndertakingImportationService(
				_percentageCalculatorMock.Object,
				_directoryHelperMock.Object,
				_spreadSheetValidationsMock.Object,
				_undertakingServiceMock.Object,
				_productServiceMock.Object,
				_periodServiceMock.Object,
				_importationRepository.Object);

			// Act
			var empreendimentos = sut.CreateUndertakingsImport(
				planilhaDeEmpreendimento,
				planilhaDeFiliais,
				planilhaDeProdutos,
				planilhaDeProprietarios,
				planilhaDeBeneficiarios);

			// SaveUndertakings receives only the list just built; the sheets are not passed again,
			// so everything it needs must already sit on those objects.
			sut.SaveUndertakings(empreendimentos);

			// Assert
			var result = sut.UndertakingsNotImporteds;

			// An empty not-imported list after both steps means neither the building nor the
			// saving reported a failure.
			Assert.That(result.Any(), Is.False);
			// One undertaking must be built per undertaking row; if the helper's table had 3 rows,
			// empreendimentos.Count would have to be 3.
			Assert.That(planilhaDeEmpreendimento.Rows.Count, Is.EqualTo(empreendimentos.Count));
		}

		/// <summary>
		/// Passes an empty product list together with a repository that returns a default product.
		/// The test below differs only by dropping that setup and expects a throw, so the outcome
		/// of SetParentCode here rests on GetDefaultProduct.
		/// </summary>
		[Test]
		public void NaoDeveGerarErroSeEncontrarProdutoVinculadoAoEmpreendimento()
		{
			// Arrange
			var produtoPadrao = new UndertakingProduct();
			var empreendimento = new Undertaking();
			var produtos = new List<UndertakingProduct>();

			_importationRepository
				.Setup(c => c.GetDefaultProduct(It.IsAny<Undertaking>()))
				.Returns(produtoPadrao);

			// The default product is a bare UndertakingProduct with no code set; being non-null is
			// enough for this test.
			var sut = new UndertakingImportationService(
					_percentageCalculatorMock.Object,
					_directoryHelperMock.Object,
					_spreadSheetValidationsMock.Object,
					_undertakingServiceMock.Object,
					_productServiceMock.Object,
					_periodServiceMock.Object,
					_importationRepository.Object);

			// Act
			// Assert
			Assert.DoesNotThrow(() => sut.SetParentCode(empreendimento, produtos));
		}

		/// <summary>
		/// Same empty inputs without the GetDefaultProduct setup: the mock returns null and an
		/// exception of exactly type Exception is expected.
		/// </summary>
		[Test]
		public void DeveGerarErroSeNaoEncontrarProdutoVinculadoAoEmpreendimento()
		{
			// Arrange
			var empreendimento = new Undertaking();
			var produtos = new List<UndertakingProduct>();

			var sut = new UndertakingImportationService(
					_percentageCalculatorMock.Object,
					_directoryHelperMock.Object,
					_spreadSheetValidationsMock.Object,
					_undertakingServiceMock.Object,
					_productServiceMock.Object,
					_periodServiceMock.Object,
					_importationRepository.Object);

			// Act
			// Assert
			Assert.Throws<Exception>(
				() => sut.SetParentCode(empreendimento, produtos),
				"Produto padrão não encontrado");
		}

		/// <summary>
		/// Covers only the building step. Unlike the save tests, no default-product or period setup
		/// is made, and SaveUndertakings is never called.
		/// </summary>
		[Test]
		public void NaoDeveGerarErroAoCriarImportacaoDeEmpreendimentos()
		{
			// Arrange
			_helper.ConfiguracaoParaCriarEmpreendimento(_importationRepository);
			_helper.ConfiguracaoParaCriarFilial(_importationRepository);
			_helper.ConfiguracaoParaCriarProduto(_importationRepository);
			_helper.ConfiguracaoParaCriarProprietario(_importationRepository);

			var planilhaDeEmpreendimento = _helper.ObtemTabelaDeDadosEmpreendimento();
			var planilhaDeFiliais = _helper.ObtemTabelaDeDadosFilial().AsEnumerable();
			var planilhaDeProdutos = _helper.ObtemTabelaDeDadosProduto().AsEnumerable();
			var planilhaDeProprietarios = _helper.ObtemTabelaDeDadosProprietario().AsEnumerable();
			var planilhaDeBeneficiarios = _helper.ObtemTabelaDeDadosBeneficiario().AsEnumerable();

			// Project codes are blanked here as well, so product rows do not depend on a
			// GetProject setup.
			foreach (var produto in planilhaDeProdutos)
				produto[UndertakingProduct.FieldsName.PrjCode] = "";

			var sut = new UndertakingImportationService(
					_percentageCalculatorMock.Object,
					_directoryHelperMock.Object,
					_spreadSheetValidationsMock.Object,
					_undertakingServiceMock.Object,
					_productServiceMock.Object,
					_periodServiceMock.Object,
					_importationRepository.Object);

			// Act
			var result = sut.CreateUndertakingsImport(
				planilhaDeEmpreendimento, planilhaDeFiliais, planilhaDeProdutos, planilhaDeProprietarios, planilhaDeBeneficiarios);

			// Assert
			Assert.That(sut.UndertakingsNotImporteds.Any(), Is.False);
			// Checks one built undertaking per row of the undertaking table, with no row reported
			// as failed along the way.
			Assert.That(planilhaDeEmpreendimento.Rows.Count, Is.EqualTo(result.Count));
		}

		/// <summary>
		/// An undertaking table with no columns and no rows must make CreateUndertakingsImport
		/// throw rather than return an empty list.
		/// </summary>
		[Test]
		public void DeveGerarErroAoCriarImportacaoDeEmpreendimentosComPlanilhaVazia()
		{
			// Arrange
			var planilhaDeEmpreendimento = new DataTable();
			var planilhaDeFiliais = _helper.ObtemTabelaDeDadosFilial().AsEnumerable();
			var planilhaDeProdutos = _helper.ObtemTabelaDeDadosProduto().AsEnumerable();
			var planilhaDeProprietarios = _helper.ObtemTabelaDeDadosProprietario().AsEnumerable();
			var planilhaDeBeneficiarios = _helper.ObtemTabelaDeDadosBeneficiario().AsEnumerable();

			var sut = new UndertakingImportationService(
					_percentageCalculatorMock.Object,
					_directoryHelperMock.Object,
					_spreadSheetValidationsMock.Object,
					_undertakingServiceMock.Object,
					_productServiceMock.Object,
					_periodServiceMock.Object,
					_importationRepository.Object);

			// Act
			// Assert
			Assert.Throws<Exception>(() => sut.CreateUndertakingsImport(
				planilhaDeEmpreendimento, planilhaDeFiliais, planilhaDeProdutos, planilhaDeProprietarios, planilhaDeBeneficiarios),
				"Empreendimento não contêm dados.");
		}

		/// <summary>
		/// A null undertaking table is expected to raise plain Exception. Assert.Throws matches the
		/// exact type, so a NullReferenceException or ArgumentNullException would fail this test.
		/// </summary>
		[Test]
		public void DeveGerarErroAoCriarImportacaoDeEmpreendimentosComPlanilhaNula()
		{
			// Arrange
			DataTable planilhaDeEmpreendimento = null;
			var planilhaDeFiliais = _helper.ObtemTabelaDeDadosFilial().AsEnumerable();
			var planilhaDeProdutos = _helper.ObtemTabelaDeDadosProduto().AsEnumerable();
			var planilhaDeProprietarios = _helper.ObtemTabelaDeDadosProprietario().AsEnumerable();
			var planilhaDeBeneficiarios = _helper.ObtemTabelaDeDadosBeneficiario().AsEnumerable();

			var sut = new UndertakingImportationService(
					_percentageCalculatorMock.Object,
					_directoryHelperMock.Object,
					_spreadSheetValidationsMock.Object,
					_undertakingServiceMock.Object,
					_productServiceMock.Object,
					_periodServiceMock.Object,
					_importationRepository.Object);

			// Act
			// Assert
			Assert.Throws<Exception>(() => sut.CreateUndertakingsImport(
				planilhaDeEmpreendimento, planilhaDeFiliais, planilhaDeProdutos, planilhaDeProprietarios, planilhaDeBeneficiarios),
				"Empreendimento não contêm dados.");
		}

		/// <summary>
		/// Marks the first product as not postable and expects CreateUndertakingsImport to report
		/// an owner error for it rather than throw.
		/// </summary>
		[Test]
		public void DeveGerarErroAoCriarImportacaoDeEmpreendimentosComProdutoNaoAtivo()
		{
			// Arrange
			_helper.ConfiguracaoParaCriarEmpreendimento(_importationRepository);
			_helper.ConfiguracaoParaCriarFilial(_importationRepository);
			_helper.ConfiguracaoParaCriarProduto(_importationRepository);
			_helper.ConfiguracaoParaCriarProprietario(_importationRepository);

			// Compared character for character with the ErrorMessage of the first not-imported
			// entry, so any change to the service's wording must be mirrored here.
			var mensagemDeErroEsperada = "Há proprietários vinculados a um produto informado como não ativo. Somente produtos ativos podem ter proprietários.";

			var planilhaDeEmpreendimento = _helper.ObtemTabelaDeDadosEmpreendimento();
			var planilhaDeFiliais = _helper.ObtemTabelaDeDadosFilial().AsEnumerable();
			var planilhaDeProdutos = _helper.ObtemTabelaDeDadosProduto().AsEnumerable();
			var planilhaDeProprietarios = _helper.ObtemTabelaDeDadosProprietario().AsEnumerable();
			var planilhaDeBeneficiarios = _helper.ObtemTabelaDeDadosBeneficiario().AsEnumerable();

			// Blanks the project codes so that the deliberately changed product is the only
			// intended fault in the sheets.
			foreach (var produto in planilhaDeProdutos)
				produto[UndertakingProduct.FieldsName.PrjCode] = "";

			// FirstOrDefault returns the table's first product row itself, so setting Postable to
			// 0 changes the data CreateUndertakingsImport reads. Going by the expected message, 0
			// marks a product as not active while owner rows still point at it.
			planilhaDeProdutos.FirstOrDefault()[UndertakingProduct.FieldsName.Postable] = 0;

			var sut = new UndertakingImportationService(
					_percentageCalculatorMock.Object,
					_directoryHelperMock.Object,
					_spreadSheetValidationsMock.Object,
					_undertakingServiceMock.Object,
					_productServiceMock.Object,
					_periodServiceMock.Object,
					_importationRepository.Object);

			// Act
			var empreendimentos = sut.CreateUndertakingsImport(
				planilhaDeEmpreendimento, planilhaDeFiliais, planilhaDeProdutos, planilhaDeProprietarios, planilhaDeBeneficiarios);

			// Assert
			var result = sut.UndertakingsNotImporteds.FirstOrDefault().ErrorMessage;

			// If nothing had been reported, FirstOrDefault would return null and the line above
			// would throw NullReferenceException before this assertion runs.
			Assert.That(mensagemDeErroEsperada, Is.EqualTo(result));
		}

		/// <summary>
		/// Builds one undertaking from the first undertaking row, with an empty second argument and
		/// only the undertaking setup on the repository; the test asserts only that the result is
		/// not null.
		/// </summary>
		[Test]
		public void NaoDeveGerarErroAoCriarEmpreendimento()
		{
			// Arrange
			_helper.ConfiguracaoParaCriarEmpreendimento(_importationRepository);
			var sut = new UndertakingImportationService(
					_percentageCalculatorMock.Object,
					_directoryHelperMock.Object,
					_spreadSheetValidationsMock.Object,
					_undertakingServiceMock.Object,
					_productServiceMock.Object,
					_periodServiceMock.Object,
					_importationRepository.Object);

			var planilhaDeEmpreendimento = _helper.ObtemTabelaDeDadosEmpreendimento();
			var produto = planilhaDeEmpreendimento.Rows[0];

			// Act
			var result = sut.CreateUndertaking(produto, "");

			// Assert
			Assert.That(result != null, Is.True);
		}

		/// <summary>
		/// CreateBusinessPlaces takes the whole business-place sequence at once; only the
		/// business-place setup is present, and a non-null result is all that is checked.
		/// </summary>
		[Test]
		public void NaoDeveGerarErroAoCriarFiliais()
		{
			// Arrange
			_helper.ConfiguracaoParaCriarFilial(_importationRepository);
			var sut = new UndertakingImportationService(
					_percentageCalculatorMock.Object,
					_directoryHelperMock.Object,
					_spreadSheetValidationsMock.Object,
					_undertakingServiceMock.Object,
					_productServiceMock.Object,
					_periodServiceMock.Object,
					_importationRepository.Object);

			var planilhaDeFiliais = _helper.ObtemTabelaDeDadosFilial().AsEnumerable();

			// Act
			var result = sut.CreateBusinessPlaces(planilhaDeFiliais, "");

			// Assert
			Assert.That(result != null, Is.True);
		}

		/// <summary>
		/// Single-row variant: CreateBusinesPlace builds one business place from the first row with
		/// the same repository setup as the test above.
		/// </summary>
		[Test]
		public void NaoDeveGerarErroAoCriarFilial()
		{
			// Arrange
			_helper.ConfiguracaoParaCriarFilial(_importationRepository);
			var sut = new UndertakingImportationService(
					_percentageCalculatorMock.Object,
					_directoryHelperMock.Object,
					_spreadSheetValidationsMock.Object,
					_undertakingServiceMock.Object,
					_productServiceMock.Object,
					_periodServiceMock.Object,
					_importationRepository.Object);

			var planilhaDeFiliais = _helper.ObtemTabelaDeDadosFilial();
			var filial = planilhaDeFiliais.Rows[0];

			// Act
			var result = sut.CreateBusinesPlace(filial, "");

			// Assert
			Assert.That(result != null, Is.True);
		}

		/// <summary>
		/// Blanks the project code on the one product row before building it, as the import tests
		/// do for all product rows.
		/// </summary>
		[Test]
		public void NaoDeveGerarErroAoCriarProduto()
		{
			// Arrange
			_helper.ConfiguracaoParaCriarProduto(_importationRepository);
			var planilhaDeProdutos = _helper.ObtemTabelaDeDadosProduto();
			var produto = planilhaDeProdutos.Rows[0];
			produto[UndertakingProduct.FieldsName.PrjCode] = "";

			var sut = new UndertakingImportationService(
					_percentageCalculatorMock.Object,
					_directoryHelperMock.Object,
					_spreadSheetValidationsMock.Object,
					_undertakingServiceMock.Object,
					_productServiceMock.Object,
					_periodServiceMock.Object,
					_importationRepository.Object);

			// Act
			var result = sut.CreateUndertakingProduct(produto, "");

			// Assert
			Assert.That(result != null, Is.True);
		}

		/// <summary>
		/// Builds one owner from the first owner row with only the owner setup on the repository.
		/// </summary>
		[Test]
		public void NaoDeveGerarErroAoCriarProprietario()
		{
			// Arrange
			_helper.ConfiguracaoParaCriarProprietario(_importationRepository);
			var planilhaDeProprietarios = _helper.ObtemTabelaDeDadosProprietario();
			var proprietario = planilhaDeProprietarios.Rows[0];

			var sut = new UndertakingImportationService(
					_percentageCalculatorMock.Object,
					_directoryHelperMock.Object,
					_spreadSheetValidationsMock.Object,
					_undertakingServiceMock.Object,
					_productServiceMock.Object,
					_periodServiceMock.Object,
					_importationRepository.Object);

			// Act
			var result = sut.CreateUndertakingProductOwner(proprietario, "");

			// Assert
			Assert.That(result != null, Is.True);
		}

		/// <summary>
		/// ExistBusinessPartner answers true for any pair of strings, so whatever partner codes the
		/// beneficiary row carries count as existing.
		/// </summary>
		[Test]
		public void NaoDeveGerarErroAoCriarBeneficiario()
		{
			// Arrange
			_importationRepository.Setup(c => c.ExistBusinessPartner(It.IsAny<string>(), It.IsAny<string>())).Returns(true);
			var planilhaDeBeneficiarios = _helper.ObtemTabelaDeDadosBeneficiario();
			var beneficiario = planilhaDeBeneficiarios.Rows[0];

			var sut = new UndertakingImportationService(
					_percentageCalculatorMock.Object,
					_directoryHelperMock.Object,
					_spreadSheetValidationsMock.Object,
					_undertakingServiceMock.Object,
					_productServiceMock.Object,
					_periodServiceMock.Object,
					_importationRepository.Object);

			/* Action */
			var result = sut.CreateUndertakingProductBeneficiary(beneficiario, "");

			/* Assert */
			Assert.That(result != null, Is.True);
		}

		/// <summary>
		/// GetBankAccount has no setup, so the mock returns null for code 1, and SetBank is
		/// expected to throw.
		/// </summary>
		[Test]
		public void DeveGerarErroSeNaoEncontrarContaBancaria()
		{
			// Arrange
			var numeroDoBanco = "";
			var codigoDaContaBancaria = 1;

			var beneficiario = new UndertakingProductBeneficiary();

			var sut = new UndertakingImportationService(
				_percentageCalculatorMock.Object,
				_directoryHelperMock.Object,
				_spreadSheetValidationsMock.Object,
				_undertakingServiceMock.Object,
				_productServiceMock.Object,
				_periodServiceMock.Object,
				_importationRepository.Object);

			// Act
			// Assert
			Assert.Throws<Exception>(
				() => sut.SetBank(numeroDoBanco, codigoDaContaBancaria, beneficiario),
				$"Conta bancária com código interno [{codigoDaContaBancaria}] não encontrada.");
		}

		/// <summary>
		/// Code 0 must not throw even though the repository is unconfigured. With the test above,
		/// this shows that 0 is accepted without a matching account, while a code such as 1 needs
		/// one.
		/// </summary>
		[Test]
		public void NaoDeveGerarErroSeCodigoDaContaBancariaForZero()
		{
			// Arrange
			var beneficiario = new UndertakingProductBeneficiary();
			var codigoDaContaBancaria = 0;
			var numeroDoBanco = "";

			var sut = new UndertakingImportationService(
				_percentageCalculatorMock.Object,
				_directoryHelperMock.Object,
				_spreadSheetValidationsMock.Object,
				_undertakingServiceMock.Object,
				_productServiceMock.Object,
				_periodServiceMock.Object,
				_importationRepository.Object);

			// Act
			// Assert
			Assert.DoesNotThrow(() => sut.SetBank(numeroDoBanco, codigoDaContaBancaria, beneficiario));
		}

		/// <summary>
		/// The helper's bank account is returned for any bank number and code, and SetBank must
		/// copy five of its fields onto the empty beneficiary.
		/// </summary>
		[Test]
		public void DeveAtribuirContaBancariaAoBeneficiario()
		{
			// Arrange
			var contaBancaria = _helper.ObtemContaBancaria();
			var beneficiario = new UndertakingProductBeneficiary();
			var codigoDaContaBancaria = 1;
			var numeroDoBanco = "";

			_importationRepository
				.Setup(c => c.GetBankAccount(It.IsAny<string>(), It.IsAny<int>()))
				.Returns(contaBancaria);

			var sut = new UndertakingImportationService(
					_percentageCalculatorMock.Object,
					_directoryHelperMock.Object,
					_spreadSheetValidationsMock.Object,
					_undertakingServiceMock.Object,
					_productServiceMock.Object,
					_periodServiceMock.Object,
					_importationRepository.Object);

			// Act
			sut.SetBank(numeroDoBanco, codigoDaContaBancaria, beneficiario);

			// Assert
			Assert.That(contaBancaria.AbsEntry, Is.EqualTo(beneficiario.BankAbsEntry));
			// Together with the line above, these assertions map the fields one to one: AbsEntry
			// to BankAbsEntry, BankCode to BankCode, Account to BankAccount, AcctName to
			// BankAccountName, Branch to BankBranch.
			Assert.That(contaBancaria.BankCode, Is.EqualTo(beneficiario.BankCode));
			Assert.That(contaBancaria.Account, Is.EqualTo(beneficiario.BankAccount));
			Assert.That(contaBancaria.AcctName, Is.EqualTo(beneficiario.BankAccountName));
			Assert.That(contaBancaria.Branch, Is.EqualTo(beneficiario.BankBranch));
		}

		/// <summary>
		/// GetContactPerson has no setup, so code 1 finds no contact person, and SetCntctPrsn is
		/// expected to throw.
		/// </summary>
		[Test]
		public void DeveGerarErroSeNaoEncontrarPessoaDeContato()
		{
			// Arrange
			var numeroDoBanco = "";
			var codigoPessoaDeContato = 1;

			var beneficiario = new UndertakingProductBeneficiary();

			var sut = new UndertakingImportationService(
				_percentageCalculatorMock.Object,
				_directoryHelperMock.Object,
				_spreadSheetValidationsMock.Object,
				_undertakingServiceMock.Object,
				_productServiceMock.Object,
				_periodServiceMock.Object,
				_importationRepository.Object);

			// Act
			// Assert
			Assert.Throws<Exception>(
				() => sut.SetCntctPrsn(numeroDoBanco, codigoPessoaDeContato, beneficiario),
				$"Pessoa de contato com código [{codigoPessoaDeContato}] não encontrada.");
		}

		/// <summary>
		/// The helper's contact person is returned for any arguments, and SetCntctPrsn must copy
		/// its code and name onto the beneficiary.
		/// </summary>
		[Test]
		public void DeveAtribuirPessoaDeContatoAoBeneficiario()
		{
			// Arrange
			var pessoaDeContato = _helper.ObtemPessoaDeContato();
			var beneficiario = new UndertakingProductBeneficiary();
			var codigoPessoaDeContato = 1;
			var numeroDoBanco = "";

			_importationRepository
				.Setup(c => c.GetContactPerson(It.IsAny<string>(), It.IsAny<int>()))
				.Returns(pessoaDeContato);

			var sut = new UndertakingImportationService(
					_percentageCalculatorMock.Object,
					_directoryHelperMock.Object,
					_spreadSheetValidationsMock.Object,
					_undertakingServiceMock.Object,
					_productServiceMock.Object,
					_periodServiceMock.Object,
					_importationRepository.Object);

			// Act
			sut.SetCntctPrsn(numeroDoBanco, codigoPessoaDeContato, beneficiario);

			// Assert
			Assert.That(pessoaDeContato.CntctCode, Is.EqualTo(beneficiario.CntctPrsnCode));
			// Name maps to CntctPrsnName, just as CntctCode maps to CntctPrsnCode on the line
			// above.
			Assert.That(pessoaDeContato.Name, Is.EqualTo(beneficiario.CntctPrsnName));
		}

		/// <summary>
		/// Code 0 with an unconfigured repository must not throw; together with the test above, it
		/// shows that only non-zero codes require a contact person to be found.
		/// </summary>
		[Test]
		public void NaoDeveAtribuirPessoaDeContatoSeCodigoForZero()
		{
			// Arrange
			var beneficiario = new UndertakingProductBeneficiary();
			var codigoPessoaDeContato = 0;
			var numeroDoBanco = "";

			var sut = new UndertakingImportationService(
				_percentageCalculatorMock.Object,
				_directoryHelperMock.Object,
				_spreadSheetValidationsMock.Object,
				_undertakingServiceMock.Object,
				_productServiceMock.Object,
				_periodServiceMock.Object,
				_importationRepository.Object);

			// Act
			// Assert
			Assert.DoesNotThrow(() => sut.SetCntctPrsn(numeroDoBanco, codigoPessoaDeContato, beneficiario));
		}

		/// <summary>
		/// Passes a real SpreadSheetValidations so the required-field checks actually run; the
		/// helper's complete undertaking row must pass them all.
		/// </summary>
		[Test]
		public void NaoDeveRetornarErroSeInformarCamposObrigatoriosDoEmpreendimento()
		{
			// Arrange
			var produto = _helper.ObtemTabelaDeDadosEmpreendimento().Rows[0];

			var sut = new UndertakingImportationService(
					_percentageCalculatorMock.Object,
					_directoryHelperMock.Object,
					new SpreadSheetValidations(),
					_undertakingServiceMock.Object,
					_productServiceMock.Object,
					_periodServiceMock.Object,
					_importationRepository.Object);

			// Act
			// Assert
			Assert.DoesNotThrow(() => sut.ValidFieldsUndertaking(produto));
		}

		/// <summary>
		/// Each case names one required field, but every case uses the same row with no data, and
		/// nomeDoCampo only feeds the failure message, so the three cases run the same code.
		/// </summary>
		[TestCase("Id")]
		[TestCase("Code")]
		[TestCase("Name")]
		public void DeveRetornarErroSeNaoInformarCamposObrigatoriosDoEmpreendimento(string nomeDoCampo)
		{
			// Arrange
			var produto = _helper.ObtemTabelaDeDadosEmpreendimentoSemDados().Rows[0];

			var sut = new UndertakingImportationService(
					_percentageCalculatorMock.Object,
					_directoryHelperMock.Object,
					new SpreadSheetValidations(),
					_undertakingServiceMock.Object,
					_productServiceMock.Object,
					_periodServiceMock.Object,
					_importationRepository.Object);

			// Act
			// Assert
			Assert.Throws<Exception>(
				() => sut.ValidFieldsUndertaking(produto),
				"Campo [" + nomeDoCampo + "] não informado.");
		}

		/// <summary>
		/// The helper's complete business-place row must pass the real required-field checks.
		/// </summary>
		[Test]
		public void NaoDeveRetornarErroSeInformarCamposObrigatoriosDaFilial()
		{
			// Arrange
			var produto = _helper.ObtemTabelaDeDadosFilial().Rows[0];

			var sut = new UndertakingImportationService(
					_percentageCalculatorMock.Object,
					_directoryHelperMock.Object,
					new SpreadSheetValidations(),
					_undertakingServiceMock.Object,
					_productServiceMock.Object,
					_periodServiceMock.Object,
					_importationRepository.Object);

			// Act
			// Assert
			Assert.DoesNotThrow(() => sut.ValidFieldsBusinesPlace(produto));
		}

		/// <summary>
		/// Four field names for business places, all run against the same empty row; as in the
		/// undertaking cases, the parameter shapes only the failure message.
		/// </summary>
		[TestCase("Id")]
		[TestCase("BPLId")]
		[TestCase("BPLName")]
		[TestCase("UndertakingId")]
		public void DeveRetornarErroSeNaoInformarCamposObrigatoriosDaFilial(string nomeDoCampo)
		{
			// Arrange
			var produto = _helper.ObtemTabelaDeDadosFilialSemDados().Rows[0];

			var sut = new UndertakingImportationService(
					_percentageCalculatorMock.Object,
					_directoryHelperMock.Object,
					new SpreadSheetValidations(),
					_undertakingServiceMock.Object,
					_productServiceMock.Object,
					_periodServiceMock.Object,
					_importationRepository.Object);

			// Act
			// Assert
			Assert.Throws<Exception>(
				() => sut.ValidFieldsBusinesPlace(produto),
				"Campo [" + nomeDoCampo + "] não informado.");
		}

		/// <summary>
		/// The helper's first product row, with its project code untouched, must pass the product's
		/// required-field checks.
		/// </summary>
		[Test]
		public void NaoDeveRetornarErroSeInformarCamposObrigatoriosDoProduto()
		{
			// Arrange
			var produto = _helper.ObtemTabelaDeDadosProduto().Rows[0];

			var sut = new UndertakingImportationService(
					_percentageCalculatorMock.Object,
					_directoryHelperMock.Object,
					new SpreadSheetValidations(),
					_undertakingServiceMock.Object,
					_productServiceMock.Object,
					_periodServiceMock.Object,
					_importationRepository.Object);

			// Act
			// Assert
			Assert.DoesNotThrow(() => sut.ValidFieldsUndertakingProduct(produto));
		}

		/// <summary>
		/// Four required product fields are listed; the row is the same empty product row in each
		/// case.
		/// </summary>
		[TestCase("Id")]
		[TestCase("UndertakingId")]
		[TestCase("Code")]
		[TestCase("Name")]
		public void DeveRetornarErroSeNaoInformarCamposObrigatoriosDoProduto(string nomeDoCampo)
		{
			// Arrange
			var produto = _helper.ObtemTabelaDeDadosProdutoSemDados().Rows[0];

			var sut = new UndertakingImportationService(
					_percentageCalculatorMock.Object,
					_directoryHelperMock.Object,
					new SpreadSheetValidations(),
					_undertakingServiceMock.Object,
					_productServiceMock.Object,
					_periodServiceMock.Object,
					_importationRepository.Object);

			// Act
			// Assert
			Assert.Throws<Exception>(
				() => sut.ValidFieldsUndertakingProduct(produto),
				"Campo [" + nomeDoCampo + "] não informado.");
		}

		/// <summary>
		/// The helper's complete owner row must pass the owner's required-field checks.
		/// </summary>
		[Test]
		public void NaoDeveRetornarErroSeInformarCamposObrigatoriosDoProprietario()
		{
			// Arrange
			var proprietario = _helper.ObtemTabelaDeDadosProprietario().Rows[0];

			var sut = new UndertakingImportationService(
					_percentageCalculatorMock.Object,
					_directoryHelperMock.Object,
					new SpreadSheetValidations(),
					_undertakingServiceMock.Object,
					_productServiceMock.Object,
					_periodServiceMock.Object,
					_importationRepository.Object);

			// Act
			// Assert
			Assert.DoesNotThrow(() => sut.ValidFieldsUndertakingProductOwner(proprietario));
		}

		/// <summary>
		/// Six owner fields are listed, including the start date and the participation percentage;
		/// all cases read the same empty owner row.
		/// </summary>
		[TestCase("EffectiveDateInitial")]
		[TestCase("Id")]
		[TestCase("UndertakingProductId")]
		[TestCase("CardCode")]
		[TestCase("CardName")]
		[TestCase("PercentageParticipationProduct")]
		public void DeveRetornarErroSeNaoInformarCamposObrigatoriosDoProprietario(string nomeDoCampo)
		{
			// Arrange
			var proprietario = _helper.ObtemTabelaDeDadosProprietarioSemDados().Rows[0];

			var sut = new UndertakingImportationService(
					_percentageCalculatorMock.Object,
					_directoryHelperMock.Object,
					new SpreadSheetValidations(),
					_undertakingServiceMock.Object,
					_productServiceMock.Object,
					_periodServiceMock.Object,
					_importationRepository.Object);

			// Act
			// Assert
			Assert.Throws<Exception>(
				() => sut.ValidFieldsUndertakingProductOwner(proprietario),
				"Campo [" + nomeDoCampo + "] não informado.");
		}

		/// <summary>
		/// The helper's complete beneficiary row must pass the beneficiary's required-field checks.
		/// </summary>
		[Test]
		public void NaoDeveRetornarErroSeInformarCamposObrigatoriosDoBeneficiario()
		{
			// Arrange
			var beneficiario = _helper.ObtemTabelaDeDadosBeneficiario().Rows[0];

			var sut = new UndertakingImportationService(
					_percentageCalculatorMock.Object,
					_directoryHelperMock.Object,
					new SpreadSheetValidations(),
					_undertakingServiceMock.Object,
					_productServiceMock.Object,
					_periodServiceMock.Object,
					_importationRepository.Object);

			// Act
			// Assert
			Assert.DoesNotThrow(() => sut.ValidFieldsUndertakingProductBeneficiary(beneficiario));
		}

		/// <summary>
		/// Five beneficiary fields are listed, including the rent participation percentage; each
		/// case uses the same empty beneficiary row.
		/// </summary>
		[TestCase("Id")]
		[TestCase("UndertakingProductOwnerId")]
		[TestCase("CardCode")]
		[TestCase("CardName")]
		[TestCase("PercentageParticipationRent")]
		public void DeveRetornarErroSeNaoInformarCamposObrigatoriosDoBeneficiario(string nomeDoCampo)
		{
			// Arrange
			var beneficiario = _helper.ObtemTabelaDeDadosBeneficiarioSemDados().Rows[0];

			var sut = new UndertakingImportationService(
					_percentageCalculatorMock.Object,
					_directoryHelperMock.Object,
					new SpreadSheetValidations(),
					_undertakingServiceMock.Object,
					_productServiceMock.Object,
					_periodServiceMock.Object,
					_importationRepository.Object);

			// Act
			// Assert
			Assert.Throws<Exception>(
				() => sut.ValidFieldsUndertakingProductBeneficiary(beneficiario),
				"Campo [" + nomeDoCampo + "] não informado.");
		}

		/// <summary>
		/// Code 0 with a null result is expected to throw here, while SetCntctPrsn with 0 was
		/// expected not to. The zero shortcut therefore sits in SetCntctPrsn, and GetContactPerson
		/// treats a null result as not found whatever the code.
		/// </summary>
		[Test]
		public void DeveRetornarErroSeNaoEncontrarPessoaDeContato()
		{
			// Arrange
			var codigoPessoaDeContato = 0;
			var pessoaDeContatoEsperada = _helper.ObtemPessoaDeContato();
			// Overwritten with null so the mock returns no contact person; the typed variable lets
			// Returns accept that null.
			pessoaDeContatoEsperada = null;

			_importationRepository
				.Setup(c => c.GetContactPerson(It.IsAny<string>(), It.IsAny<int>()))
				.Returns(pessoaDeContatoEsperada);

			var sut = new UndertakingImportationService(
				_percentageCalculatorMock.Object,
				_directoryHelperMock.Object,
				_spreadSheetValidationsMock.Object,
				_undertakingServiceMock.Object,
				_productServiceMock.Object,
				_periodServiceMock.Object,
				_importationRepository.Object);

			// Act
			// Assert
			Assert.Throws<Exception>(
				() => sut.GetContactPerson("", codigoPessoaDeContato),
				$"Pessoa de contato com código [{codigoPessoaDeContato}] não encontrada.");
		}

		[Test]
		public void NaoDeveRetornarErroSeEncontrarPessoaDeContato()
		{
			// Arrange
			var pessoaDeContatoEsperada = _helper.ObtemPessoaDeContato();
			// The setup matches any code, so this checks that GetContactPerson hands back the
			// repository's object with its code intact.
			var codigoPessoaDeContato = pessoaDeContatoEsperada.CntctCode;

			_importationRepository
				.Setup(c => c.GetContactPerson(It.IsAny<string>(), It.IsAny<int>()))
				.Returns(pessoaDeContatoEsperada);

			var sut = new UndertakingImportationService(
				_percentageCalculatorMock.Object,
				_directoryHelperMock.Object,
				_spreadSheetValidationsMock.Object,
				_undertakingServiceMock.Object,
				_productServiceMock.Object,
				_periodServiceMock.Object,
				_importationRepository.Object);

			// Act
			var result = sut.GetContactPerson("", codigoPessoaDeContato);

			// Assert
			Assert.That(codigoPessoaDeContato, Is.EqualTo(result.CntctCode));
		}

		/// <summary>
		/// The repository returns null for any bank number and code, so GetBankAccount is expected
		/// to throw.
		/// </summary>
		[Test]
		public void DeveRetornarErroSeNaoEncontrarContaBancaria()
		{
			// Arrange
			var contaBancariaEsperada = _helper.ObtemContaBancaria();
			// The code is read from the helper's account before the variable is set to null, so
			// the call and the failure message use a real value.
			var absEntry = contaBancariaEsperada.AbsEntry;
			contaBancariaEsperada = null;

			_importationRepository
				.Setup(c => c.GetBankAccount(It.IsAny<string>(), It.IsAny<int>()))
				.Returns(contaBancariaEsperada);

			var sut = new UndertakingImportationService(
				_percentageCalculatorMock.Object,
				_directoryHelperMock.Object,
				_spreadSheetValidationsMock.Object,
				_undertakingServiceMock.Object,
				_productServiceMock.Object,
				_periodServiceMock.Object,
				_importationRepository.Object);

			// Act
			// Assert
			Assert.Throws<Exception>(
				() => sut.GetBankAccount("", absEntry),
				$"Conta bancária com código interno [{absEntry}] não encontrada.");
		}

		/// <summary>
		/// The helper's account is returned for any arguments, and the returned AbsEntry must equal
		/// the code that was asked for.
		/// </summary>
		[Test]
		public void NaoDeveRetornarErroSeEncontrarContaBancaria()
		{
			// Arrange
			var contaBancariaEsperada = _helper.ObtemContaBancaria();
			var absEntry = contaBancariaEsperada.AbsEntry;

			_importationRepository
				.Setup(c => c.GetBankAccount(It.IsAny<string>(), It.IsAny<int>()))
				.Returns(contaBancariaEsperada);

			var sut = new UndertakingImportationService(
				_percentageCalculatorMock.Object,
				_directoryHelperMock.Object,
				_spreadSheetValidationsMock.Object,
				_undertakingServiceMock.Object,
				_productServiceMock.Object,
				_periodServiceMock.Object,
				_importationRepository.Object);

			// Act
			var result = sut.GetBankAccount("", absEntry);

			// Assert
			Assert.That(absEntry, Is.EqualTo(result.AbsEntry));
		}

		/// <summary>
		/// An empty country code must be accepted without any repository setup.
		/// </summary>
		[Test]
		public void NaoDeveRetornarErroSeNaoInformarCodigoDoPais()
		{
			// Arrange
			var codigoDoPais = "";

			var sut = new UndertakingImportationService(
					_percentageCalculatorMock.Object,
					_directoryHelperMock.Object,
					_spreadSheetValidationsMock.Object,
					_undertakingServiceMock.Object,
					_productServiceMock.Object,
					_periodServiceMock.Object,
					_importationRepository.Object);

			// Act
			// Assert
			Assert.DoesNotThrow(() => sut.ValidCountry("", codigoDoPais));
		}

		/// <summary>
		/// Nothing is set up on the repository for BR, so whatever lookup ValidCountry makes gets
		/// Moq's default and the country counts as not found.
		/// </summary>
		[Test]
		public void DeveRetornarErroSeNaoEncontrarPais()
		{
			// Arrange
			var codigoDoPais = "BR";

			var sut = new UndertakingImportationService(
					_percentageCalculatorMock.Object,
					_directoryHelperMock.Object,
					_spreadSheetValidationsMock.Object,
					_undertakingServiceMock.Object,
					_productServiceMock.Object,
					_periodServiceMock.Object,
					_importationRepository.Object);

			// Act
			// Assert
			Assert.Throws<Exception>(
				() => sut.ValidCountry("", codigoDoPais),
				"País com código [" + codigoDoPais + "] não encontrado.");
		}

		/// <summary>
		/// An empty state code is accepted even with a country given; no repository setup is
		/// needed.
		/// </summary>
		[Test]
		public void NaoDeveRetornarErroSeNaoInformarCodigoDoEstado()
		{
			// Arrange
			var codigoDoPais = "BR";
			var codigoDoEstado = "";

			var sut = new UndertakingImportationService(
					_percentageCalculatorMock.Object,
					_directoryHelperMock.Object,
					_spreadSheetValidationsMock.Object,
					_undertakingServiceMock.Object,
					_productServiceMock.Object,
					_periodServiceMock.Object,
					_importationRepository.Object);

			// Act
			// Assert
			Assert.DoesNotThrow(() => sut.ValidState("", codigoDoEstado, codigoDoPais));
		}

		/// <summary>
		/// GO under BR finds nothing on the unconfigured repository, so ValidState is expected to
		/// throw.
		/// </summary>
		[Test]
		public void DeveRetornarErroSeNaoEncontrarEstado()
		{
			// Arrange
			var codigoDoPais = "BR";
			var codigoDoEstado = "GO";

			var sut = new UndertakingImportationService(
					_percentageCalculatorMock.Object,
					_directoryHelperMock.Object,
					_spreadSheetValidationsMock.Object,
					_undertakingServiceMock.Object,
					_productServiceMock.Object,
					_periodServiceMock.Object,
					_importationRepository.Object);

			// Act
			// Assert
			Assert.Throws<Exception>(
				() => sut.ValidState("", codigoDoEstado, codigoDoPais),
				"Estado com código [" + codigoDoEstado + "] não encontrado.");
		}

		/// <summary>
		/// An empty business partner code is accepted without a lookup answer from the repository.
		/// </summary>
		[Test]
		public void NaoDeveRetornarErroSeNaoInformarCodigoDoParceiro()
		{
			// Arrange
			var codigoParceiro = "";

			var sut = new UndertakingImportationService(
					_percentageCalculatorMock.Object,
					_directoryHelperMock.Object,
					_spreadSheetValidationsMock.Object,
					_undertakingServiceMock.Object,
					_productServiceMock.Object,
					_periodServiceMock.Object,
					_importationRepository.Object);

			// Act
			// Assert
			Assert.DoesNotThrow(() => sut.ValidBusinessPartner("", codigoParceiro));
		}

		/// <summary>
		/// A filled partner code gets the repository's default answer and is expected to count as
		/// not found.
		/// </summary>
		[Test]
		public void DeveRetornarErroSeNaoEncontrarParceiroDeNegocio()
		{
			// Arrange
			var codigoParceiro = "F0001";

			var sut = new UndertakingImportationService(
					_percentageCalculatorMock.Object,
					_directoryHelperMock.Object,
					_spreadSheetValidationsMock.Object,
					_undertakingServiceMock.Object,
					_productServiceMock.Object,
					_periodServiceMock.Object,
					_importationRepository.Object);

			// Act
			// Assert
			Assert.Throws<Exception>(
				() => sut.ValidBusinessPartner("", codigoParceiro),
				"Parceiro de negócio com o código [" + codigoParceiro + "] não encontrado.");
		}

		/// <summary>
		/// A business place id of 0 is accepted, as zero codes are for bank accounts and contact
		/// persons.
		/// </summary>
		[Test]
		public void NaoDeveRetornarErroSeNaoInformarCodigoDaFilial()
		{
			// Arrange
			var codigoDaFilial = 0;

			var sut = new UndertakingImportationService(
					_percentageCalculatorMock.Object,
					_directoryHelperMock.Object,
					_spreadSheetValidationsMock.Object,
					_undertakingServiceMock.Object,
					_productServiceMock.Object,
					_periodServiceMock.Object,
					_importationRepository.Object);

			// Act
			// Assert
			Assert.DoesNotThrow(() => sut.ValidBusinesPlace("", codigoDaFilial));
		}

		/// <summary>
		/// Id 1 with nothing set up on the repository is expected to count as not found.
		/// </summary>
		[Test]
		public void DeveRetornarErroSeNaoEncontrarFilial()
		{
			// Arrange
			var codigoDaFilial = 1;

			var sut = new UndertakingImportationService(
					_percentageCalculatorMock.Object,
					_directoryHelperMock.Object,
					_spreadSheetValidationsMock.Object,
					_undertakingServiceMock.Object,
					_productServiceMock.Object,
					_periodServiceMock.Object,
					_importationRepository.Object);

			// Act
			// Assert
			Assert.Throws<Exception>(
				() => sut.ValidBusinesPlace("", codigoDaFilial),
				$"Filial com o código [{codigoDaFilial}] não encontrada.");
		}

		/// <summary>
		/// An empty project code is accepted with no GetProject setup.
		/// </summary>
		[Test]
		public void NaoDeveRetornarErroSeNaoInformarCodigoDoProjeto()
		{
			// Arrange
			var codigoDoPrjeto = "";

			var sut = new UndertakingImportationService(
					_percentageCalculatorMock.Object,
					_directoryHelperMock.Object,
					_spreadSheetValidationsMock.Object,
					_undertakingServiceMock.Object,
					_productServiceMock.Object,
					_periodServiceMock.Object,
					_importationRepository.Object);

			// Act
			// Assert
			Assert.DoesNotThrow(() => sut.ValidProject("", codigoDoPrjeto));
		}

		/// <summary>
		/// PRJ with no GetProject setup gets null and is expected to count as not found.
		/// </summary>
		[Test]
		public void DeveRetornarErroSeNaoEncontrarProjeto()
		{
			// Arrange
			var codigoDoPrjeto = "PRJ";

			var sut = new UndertakingImportationService(
					_percentageCalculatorMock.Object,
					_directoryHelperMock.Object,
					_spreadSheetValidationsMock.Object,
					_undertakingServiceMock.Object,
					_productServiceMock.Object,
					_periodServiceMock.Object,
					_importationRepository.Object);

			// Act
			// Assert
			Assert.Throws<Exception>(
				() => sut.ValidProject("", codigoDoPrjeto),
				"Projeto com o código [" + codigoDoPrjeto + "] não encontrado.");
		}

		/// <summary>
		/// A default-constructed project, with every field left at its default, is returned for any
		/// code and is expected to be rejected as not active rather than as not found.
		/// </summary>
		[Test]
		public void DeveRetornarErroSeProjetoNaoEstiverAtivo()
		{
			// Arrange
			var codigoDoPrjeto = "PRJ";
			var projeto = new Obberel.DI.B1.Projects.ProjectCode();

			_importationRepository
				.Setup(c => c.GetProject(It.IsAny<string>(), It.IsAny<string>()))
				.Returns(projeto);

			var sut = new UndertakingImportationService(
					_percentageCalculatorMock.Object,
					_directoryHelperMock.Object,
					_spreadSheetValidationsMock.Object,
					_undertakingServiceMock.Object,
					_productServiceMock.Object,
					_periodServiceMock.Object,
					_importationRepository.Object);

			// Act
			// Assert
			Assert.Throws<Exception>(
				() => sut.ValidProject("", codigoDoPrjeto),
				"Projeto com o código [" + codigoDoPrjeto + "] não está ativo.");
		}

		/// <summary>
		/// An empty cost center code is accepted with no GetCenterCost setup.
		/// </summary>
		[Test]
		public void NaoDeveRetornarErroSeNaoInformarCodigoDoCentroDeCusto()
		{
			// Arrange
			var codigoDoCentroDeCusto = "";

			var sut = new UndertakingImportationService(
					_percentageCalculatorMock.Object,
					_directoryHelperMock.Object,
					_spreadSheetValidationsMock.Object,
					_undertakingServiceMock.Object,
					_productServiceMock.Object,
					_periodServiceMock.Object,
					_importationRepository.Object);

			// Act
			// Assert
			Assert.DoesNotThrow(() => sut.ValidCenterCost("", codigoDoCentroDeCusto));
		}

		/// <summary>
		/// Code 001 with no GetCenterCost setup is expected to throw, just as an unknown project
		/// does.
		/// </summary>
		[Test]
		public void DeveRetornarErroSeNaoEncontrarCentroDeCusto()
		{
			// Arrange
			var codigoDoCentroDeCusto = "001";

			var sut = new UndertakingImportationService(
					_percentageCalculatorMock.Object,
					_directoryHelperMock.Object,
					_spreadSheetValidationsMock.Object,
					_undertakingServiceMock.Object,
					_productServiceMock.Object,
					_periodServiceMock.Object,
					_importationRepository.Object);

			// Act
			// Assert
			Assert.Throws<Exception>(
				() => sut.ValidCenterCost("", codigoDoCentroDeCusto),
				"Centro de lucro com código [" + codigoDoCentroDeCusto + "] não encontrado.");
		}

		/// <summary>
		/// A default-constructed center cost object is returned for any code and must be rejected
		/// as not active.
		/// </summary>
		[Test]
		public void DeveRetornarErroSeCentroDeCustoNaoEstiverAtivo()
		{
			// Arrange
			var codigoDoCentroDeCusto = "001";
			var centroDeLucro = new Obberel.DI.B1.CenterCosts.CenterCostsCode();

			_importationRepository
				.Setup(c => c.GetCenterCost(It.IsAny<string>(), It.IsAny<string>()))
				.Returns(centroDeLucro);

			var sut = new UndertakingImportationService(
					_percentageCalculatorMock.Object,
					_directoryHelperMock.Object,
					_spreadSheetValidationsMock.Object,
					_undertakingServiceMock.Object,
					_productServiceMock.Object,
					_periodServiceMock.Object,
					_importationRepository.Object);

			// Act
			// Assert
			Assert.Throws<Exception>(
				() => sut.ValidCenterCost("", codigoDoCentroDeCusto),
				"Centro de lucro com código [" + codigoDoCentroDeCusto + "] não está ativo.");
		}

		/// <summary>
		/// All five dimension codes are blank, and since blank codes are accepted, ValidDimensons
		/// must not throw.
		/// </summary>
		[Test]
		public void NaoDeveRetornarErroSeNaoInformarCodigoDoCentroDeCustoNoProduto()
		{
			// Arrange
			var produto = new UndertakingProduct() { OcrCode = "", OcrCode2 = "", OcrCode3 = "", OcrCode4 = "", OcrCode5 = "" };

			var sut = new UndertakingImportationService(
					_percentageCalculatorMock.Object,
					_directoryHelperMock.Object,
					_spreadSheetValidationsMock.Object,
					_undertakingServiceMock.Object,
					_productServiceMock.Object,
					_periodServiceMock.Object,
					_importationRepository.Object);

			// Act
			// Assert
			Assert.DoesNotThrow(() => sut.ValidDimensons("", produto));
		}

		/// <summary>
		/// Each case blanks one of the five dimension codes and fills the other four. Blanks alone
		/// are accepted, as the previous test shows, and the filled codes have no GetCenterCost
		/// setup behind them, so every case must throw. This method shares its name with the
		/// parameterless test above as a C# overload.
		/// </summary>
		[Test]
		[TestCase("", "002", "003", "004", "005")]
		[TestCase("001", "", "003", "004", "005")]
		[TestCase("001", "002", "", "004", "005")]
		[TestCase("001", "002", "003", "", "005")]
		[TestCase("001", "002", "003", "004", "")]
		public void DeveRetornarErroSeNaoEncontrarCentroDeCusto(
			string centroDeCusto1,
			string centroDeCusto2,
			string centroDeCusto3,
			string centroDeCusto4,
			string centroDeCusto5)
		{
			// Arrange
			var produto = new UndertakingProduct() { OcrCode = centroDeCusto1, OcrCode2 = centroDeCusto2, OcrCode3 = centroDeCusto3, OcrCode4 = centroDeCusto4, OcrCode5 = centroDeCusto5 };

			var sut = new UndertakingImportationService(
					_percentageCalculatorMock.Object,
					_directoryHelperMock.Object,
					_spreadSheetValidationsMock.Object,
					_undertakingServiceMock.Object,
					_productServiceMock.Object,
					_periodServiceMock.Object,
					_importationRepository.Object);

			// Act
			// Assert
			Assert.Throws<Exception>(() => sut.ValidDimensons("", produto));
		}
	}
}
