/*
 * Tests the transfer of parameters between databases. Each test builds in-memory tab dictionaries
 * of field values and writes them to a JSON or XML file with ParameterExportService
 * (ExportSnapshot, Export or Serialize). ParameterImportService.Read loads the file back as
 * JsonElement values, and ParameterImportService.Compare and GetChanges then weigh those against a
 * dictionary of current values. The assertions fix which tabs and fields may travel, which
 * malformed files are refused with InvalidDataException, and how comparison rows flag differences
 * and warnings. They also check that comparing and collecting changes never alter the current
 * dictionaries.
 */
using System.Globalization;
using System.Text.Json;

using ContractOne.Common.Verifications;
using ContractOne.Domain.Settings;
using ContractOne.DI.Settings;
using Setting = ContractOne.DI.Settings.Setting;

using NUnit.Framework;

namespace ContractOne.Tests.Domain.Settings;

/// <summary>
/// NonParallelizable is needed because SetUp switches the culture through static Verify members, so
/// tests running side by side would see each other's culture.
/// </summary>
[TestFixture]
[NonParallelizable]
public class ParameterTransferTests
{
	/// <summary>
	/// Folder unique to the running test; every path from GetFilePath lies inside it. It starts as
	/// an empty string, so TearDown's Directory.Exists check is false if SetUp never assigned it.
	/// </summary>
	private string _directory = string.Empty;
	/// <summary>
	/// Culture captured before the switch to pt-BR and restored in TearDown; null! holds only until
	/// SetUp assigns it.
	/// </summary>
	private CultureInfo _previousCulture = null!;

	[TearDown]
	public void TearDown()
	{
		// The culture is restored before the folder is deleted, so it is reset even if the
		// deletion throws.
		Verify.SetCultureInfo(_previousCulture);

		// The recursive delete also removes subfolders that tests create, such as the directory
		// used as an export destination.
		if (Directory.Exists(_directory))
			Directory.Delete(_directory, true);
	}

	[SetUp]
	public void SetUp()
	{
		// Must be read before the switch below, otherwise TearDown would restore pt-BR instead of
		// the caller's culture.
		_previousCulture = Verify.CultureInfo;
		// Tests that check displayed values, such as "Não" and "Sim" for booleans, run under this
		// culture.
		Verify.SetCultureInfo(CultureInfo.GetCultureInfo("pt-BR"));

		// A GUID in "N" format (32 hex digits, no hyphens) keeps each test's folder distinct
		// inside the NUnit work directory.
		_directory = Path.Combine(
			TestContext.CurrentContext.WorkDirectory,
			"ParameterTransferTests",
			Guid.NewGuid().ToString("N"));

		Directory.CreateDirectory(_directory);
	}
 
	/// <summary>
	/// Tabs that may be transferred, given both as literal names and as ParameterExportTabs
	/// constants; SupportsTab must accept all four.
	/// </summary>
	[TestCase("Geral")]
	[TestCase(ParameterExportTabs.Customer)]
	[TestCase("Fornecedor")]
	[TestCase(ParameterExportTabs.Measurement)]
	public void SupportsTab_DeveAceitarApenasAbasPrevistas(string tab)
	{
		Assert.That(ParameterTransferScope.SupportsTab(tab), Is.True);
	}

	/// <summary>
	/// Tabs that must never be transferred; the same three names are reused in the Compare
	/// exclusion test below.
	/// </summary>
	[TestCase("Empresas")]
	[TestCase("Depósitos")]
	[TestCase("Contract Web")]
	public void SupportsTab_DeveRecusarAbasParticulares(string tab)
	{
		Assert.That(ParameterTransferScope.SupportsTab(tab), Is.False);
	}

	[TestCase("json")]
	[TestCase("xml")]
	public void Export_DeveGravarSomenteAbaSelecionadaComValoresAtuais(string extension)
	{
		// Only the Cliente tab is built, so the file read back must hold exactly one tab, with
		// both booleans intact, including the false one.
		var source = CreateTabs((Setting.FieldsName.BillingSystemCurrency, true),
			(Setting.FieldsName.UseBillingCalculation, false));

		var filePath = GetFilePath(extension);

		ParameterExportService.ExportSnapshot(source, filePath);

		// Read takes only the path, and the same call handles both the json and the xml case.
		var imported = ParameterImportService.Read(filePath);

		Assert.Multiple(() =>
		{
			Assert.That(File.Exists(filePath), Is.True);
			Assert.That(imported.Keys, Is.EquivalentTo([ParameterExportTabs.Customer]));
			// Imported values are JsonElement for both formats, so booleans are read with
			// GetBoolean even after an XML round trip.
			Assert.That(imported[ParameterExportTabs.Customer][Setting.FieldsName.BillingSystemCurrency]
				.GetBoolean(), Is.True);
			Assert.That(imported[ParameterExportTabs.Customer][Setting.FieldsName.UseBillingCalculation]
				.GetBoolean(), Is.False);
		});
	}

	[TestCase("json")]
	[TestCase("xml")]
	public void Export_DeveGravarTodasAsAbasSelecionadas(string extension)
	{
		// CreateSource holds one field in each of the four allowed tabs, and all four tabs must
		// survive export and read.
		var source = CreateSource();
		var filePath = GetFilePath(extension);

		ParameterExportService.ExportSnapshot(source, filePath);

		var imported = ParameterImportService.Read(filePath);

		Assert.That(imported.Keys, Is.EquivalentTo(source.Keys));
	}

	/// <summary>
	/// Null, empty and whitespace-only folder paths all count as missing; the null-forgiving
	/// operator only silences the nullable warning for the null case.
	/// </summary>
	[TestCase(null)]
	[TestCase("")]
	[TestCase(" ")]
	public void ValidateExport_DeveImpedirExportacaoSemPasta(string? folderPath)
	{
		var exception = Assert.Throws<InvalidOperationException>(() =>
			ParameterExportService.ValidateExport([ParameterExportTabs.Customer], folderPath!));

		Assert.That(exception.Message, Is.EqualTo(
			"Informe a pasta de destino para exportar os parâmetros."));
	}

	[Test]
	public void ValidateExport_DeveImpedirExportacaoSemAbas()
	{
		// An empty tab list is refused even though the folder exists, since SetUp creates
		// _directory.
		var exception = Assert.Throws<InvalidOperationException>(() =>
			ParameterExportService.ValidateExport([], _directory));

		Assert.That(exception.Message, Is.EqualTo("Selecione ao menos uma aba para exportar."));
	}

	[Test]
	public void ValidateExport_DeveImpedirExportacaoParaPastaInexistente()
	{
		// Only the exception type is checked here; the message for a missing folder is not pinned
		// down.
		Assert.Throws<InvalidOperationException>(() =>
			ParameterExportService.ValidateExport([ParameterExportTabs.Customer],
				Path.Combine(_directory, "inexistente")));
	}

	[TestCase("json")]
	[TestCase("xml")]
	public void ReadCompare_DeveCarregarValoresAtuaisEValoresDoArquivo(string extension)
	{
		// Current false against a file value of true: the row shows both values as words, is
		// marked different and carries no warning.
		var current = CreateTabs(("Flag", false));
		var filePath = WriteFile(CreateTabs(("Flag", true)), extension);
		var imported = ParameterImportService.Read(filePath);
		// Single also asserts that exactly one comparison row is produced for the one field.
		var comparison = Compare(imported, current).Single();

		Assert.Multiple(() =>
		{
			Assert.That(comparison.CurrentValue, Is.EqualTo("Não"));
			Assert.That(comparison.IncomingValue, Is.EqualTo("Sim"));
			Assert.That(comparison.IsDifferent, Is.True);
			Assert.That(comparison.HasWarning, Is.False);
		});
	}

	[Test]
	public void GetChanges_DeveRetornarValoresTipadosSemAlterarOrigem()
	{
		// One field of each kind (bool, decimal and a null that the Compare helper declares as
		// string) to check the runtime type of each change.
		var current = CreateTabs(
			("Flag", false),
			("Amount", 1.5m),
			("Text", null));
		// ReadTabs round-trips through a JSON file, so the imported values are the JsonElements
		// that Read really produces.
		var imported = ReadTabs(CreateTabs(
			("Flag", true),
			("Amount", 9.25m),
			("Text", "novo")));

		// The declared types come from the current values, so Flag converts to bool and Amount to
		// decimal, and Text, whose current value is null, converts to string.
		var changes = ParameterImportService.GetChanges(Compare(imported, current));

		Assert.Multiple(() =>
		{
			Assert.That(changes["Flag"],
				Is.TypeOf<bool>().And.EqualTo(true));
			Assert.That(changes["Amount"],
				Is.TypeOf<decimal>().And.EqualTo(9.25m));
			Assert.That(changes["Text"],
				Is.TypeOf<string>().And.EqualTo("novo"));
			// The current dictionary must keep its original values, because comparing and
			// collecting changes only return data.
			Assert.That(current[ParameterExportTabs.Customer]["Flag"],
				Is.False);
			Assert.That(current[ParameterExportTabs.Customer]["Amount"],
				Is.EqualTo(1.5m));
			Assert.That(current[ParameterExportTabs.Customer]["Text"],
				Is.Null);
		});
	}

	[Test]
	public void Compare_DevePreservarValoresQuandoImportacaoNaoForConfirmada()
	{
		// Compare runs without GetChanges being applied, and the current value must stay false.
		var current = CreateTabs(("Flag", false));

		// arrange
		var imported = ReadTabs(CreateTabs(("Flag", true)));

		// act
		Compare(imported, current);

		// assert
		Assert.That(current[ParameterExportTabs.Customer]["Flag"],
			Is.False);
	}

	[Test]
	public void Compare_DeveAvisarCampoDesconhecidoSemInterromperDemaisCampos()
	{
		// Unknown exists only in the file: its row carries a warning, while Flag in the same file
		// still yields a change.
		var imported = ReadTabs(CreateTabs(
			("Flag", true),
			("Unknown", true)));
		var current = CreateTabs(("Flag", false));

		var comparisons = Compare(imported, current);

		Assert.Multiple(() =>
		{
			// Rows are located by FieldName; with no description supplied, the displayed Parameter
			// would match as well.
			Assert.That(comparisons.Single(row => row.FieldName == "Unknown").HasWarning,
				Is.True);
			Assert.That(ParameterImportService.GetChanges(comparisons).Keys,
				Is.EquivalentTo(new[] { "Flag" }));
		});
	}

	[Test]
	public void Compare_DeveAvisarCampoAusenteEManteloInalterado()
	{
		// Missing exists only in the current values: it gets a warning row, is left out of the
		// changes and keeps its value true.
		var current = CreateTabs(
			("Flag", false),
			("Missing", true));
		var imported =
			ReadTabs(CreateTabs(("Flag", true)));

		var comparisons = Compare(imported, current);

		Assert.Multiple(() =>
		{
			// No description is supplied here, so Parameter equals the field name and the row can
			// be found by it.
			Assert.That(comparisons
					.Single(row => row.Parameter == "Missing")
					.HasWarning,
				Is.True);
			Assert.That(ParameterImportService.GetChanges(comparisons)
					.ContainsKey("Missing"),
				Is.False);
			Assert.That(current[ParameterExportTabs.Customer]["Missing"],
				Is.True);
		});
	}
	
	/// <summary>
	/// Each payload breaks one rule: an empty object, truncated text, an array root, and a tab
	/// whose value is not an object. The others are a blank tab name, a tab listed twice, and the
	/// accented and unaccented spellings of one tab name. Then come another tipo, versaoArquivo 2,
	/// a file with no tabs and a field listed twice in one tab.
	/// </summary>
	[TestCase("{}")]
	[TestCase("{")]
	[TestCase("[]")]
	[TestCase(@"{""tipo"":""ContractPlus.ParametrosGerais"",""versaoArquivo"":1,""abas"":{""Cliente"":true}}")]
	[TestCase(@"{""tipo"":""ContractPlus.ParametrosGerais"",""versaoArquivo"":1,""abas"":{"" "":{""Flag"":true}}}")]
	[TestCase(
		@"{""tipo"":""ContractPlus.ParametrosGerais"",""versaoArquivo"":1,""abas"":{""Cliente"":{""Flag"":true},""Cliente"":{""Flag"":false}}}")]
	[TestCase(
		@"{""tipo"":""ContractPlus.ParametrosGerais"",""versaoArquivo"":1,""abas"":{""Medições"":{""Flag"":true},""Medicoes"":{""Flag"":false}}}")]
	[TestCase(@"{""tipo"":""OutroProduto"",""versaoArquivo"":1,""abas"":{}}")]
	[TestCase(@"{""tipo"":""ContractPlus.ParametrosGerais"",""versaoArquivo"":2,""abas"":{}}")]
	[TestCase(@"{""tipo"":""ContractPlus.ParametrosGerais"",""versaoArquivo"":1,""abas"":{}}")]
	[TestCase(
		@"{""tipo"":""ContractPlus.ParametrosGerais"",""versaoArquivo"":1,""abas"":{""Cliente"":{""Flag"":true,""Flag"":false}}}")]
	public void Read_DeveRecusarJsonInvalido(string content)
	{
		// The content is written raw, bypassing Serialize, so malformed text reaches Read
		// unchanged.
		var filePath = GetFilePath("json");

		File.WriteAllText(filePath, content);

		Assert.Throws<InvalidDataException>(() => ParameterImportService.Read(filePath));
	}

	/// <summary>
	/// The cases are an unclosed root, another root element, a parametro without tipo and one
	/// without campo. Then come the same campo twice in one tab, an aba without nome, and a
	/// document with a DTD declaring an entity; all must be refused.
	/// </summary>
	[TestCase("<ParametrosGerais>")]
	[TestCase("<OutroProduto />")]
	[TestCase(
		"<ParametrosGerais tipo=\"ContractPlus.ParametrosGerais\" versaoArquivo=\"1\"><abas><aba nome=\"Cliente\"><parametro campo=\"Flag\">true</parametro></aba></abas></ParametrosGerais>")]
	[TestCase(
		"<ParametrosGerais tipo=\"ContractPlus.ParametrosGerais\" versaoArquivo=\"1\"><abas><aba nome=\"Cliente\"><parametro tipo=\"True\">true</parametro></aba></abas></ParametrosGerais>")]
	[TestCase(
		"<ParametrosGerais tipo=\"ContractPlus.ParametrosGerais\" versaoArquivo=\"1\"><abas><aba nome=\"Cliente\"><parametro campo=\"Flag\" tipo=\"True\">true</parametro><parametro campo=\"Flag\" tipo=\"False\">false</parametro></aba></abas></ParametrosGerais>")]
	[TestCase(
		"<ParametrosGerais tipo=\"ContractPlus.ParametrosGerais\" versaoArquivo=\"1\"><abas><aba><parametro campo=\"Flag\" tipo=\"True\">true</parametro></aba></abas></ParametrosGerais>")]
	[TestCase("<!DOCTYPE root [<!ENTITY value 'teste'>]><root>&value;</root>")]
	public void Read_DeveRecusarXmlInvalido(string content)
	{
		// The XML is written raw so Read sees exactly the malformed text of each case.
		var filePath = GetFilePath("xml");

		File.WriteAllText(filePath, content);

		Assert.Throws<InvalidDataException>(() => ParameterImportService.Read(filePath));
	}

	[TestCase("Empresas")]
	[TestCase("Depósitos")]
	[TestCase("Contract Web")]
	public void Compare_DeveIgnorarAbasParticularesMesmoQuandoExistiremNoDestino(string tab)
	{
		var current = CreateTabs(("Flag", false));

		// The private tab is added to both sides with differing values (false here, true in the
		// file), so it would yield a change if it were compared.
		current[tab] = new Dictionary<string, object?> { ["Private"] = false };

		var imported = CreateTabs(("Flag", true));

		imported[tab] = new Dictionary<string, object?> { ["Private"] = true };

		// act
		var changes = ParameterImportService.GetChanges(Compare(ReadTabs(imported), current));

		// assert
		Assert.Multiple(() =>
		{
			// Only Flag may change; the private tab's Private field is not reported.
			Assert.That(changes.Keys, Is.EquivalentTo(new[] { "Flag" }));
			// The current private value stays false, so the private tab is left alone on the
			// destination side as well.
			Assert.That(current[tab]["Private"], Is.False);
		});
	}

	[TestCase("json")]
	[TestCase("xml")]
	public void ExportReadGetChanges_DeveReproduzirValoresEntreBasesSemPersistir(string extension)
	{
		var source = CreateSource();

		// Current mirrors the source's tabs and fields, but every value is false, so every
		// exported true must come back as a change.
		var current = source.ToDictionary(tab => tab.Key,
			tab => tab.Value.ToDictionary(field => field.Key, _ => (object?)false));
		var filePath = GetFilePath(extension);

		// act
		ParameterExportService.ExportSnapshot(source, filePath);

		var changes = ParameterImportService.GetChanges(Compare(ParameterImportService.Read(filePath), current));

		// assert
		Assert.Multiple(() =>
		{
			// Changes are keyed by field name alone, without the tab, so the expected keys are all
			// source fields flattened across the four tabs.
			Assert.That(changes.Keys, Is.EquivalentTo(source.Values.SelectMany(values => values.Keys)));
			Assert.That(changes.Values, Is.All.EqualTo(true));
			// After the whole export, read and GetChanges chain, nothing has been written back to
			// current.
			Assert.That(current.Values.SelectMany(values => values.Values), Is.All.EqualTo(false));
		});
	}

	[TestCase("ProductSaleReportType")]
	[TestCase("RevenueTypeDefault")]
	[TestCase("CustomerUsageId")]
	[TestCase("AdditionalExpCodeFreight")]
	[TestCase("SupplierUsageId")]
	[TestCase("UsageOfFreight")]
	[TestCase("FreightItem")]
	[TestCase("GuaranteeTaxDefault")]
	[TestCase("WhsCodeDefault")]
	public void Transfer_DeveExcluirReferenciasEspecificasDaBase(string field)
	{
		// The reference field differs (1 against 2) next to Flag; SupportsField must reject it,
		// only Flag may change, and the current 1 stays untouched.
		var current = CreateTabs((field, 1), ("Flag", false));
		var imported = ReadTabs(CreateTabs((field, 2), ("Flag", true)));

		var changes = ParameterImportService.GetChanges(Compare(imported, current));

		Assert.Multiple(() =>
		{
			Assert.That(ParameterTransferScope.SupportsField(field), Is.False);
			Assert.That(changes.Keys,
				Is.EquivalentTo(new[] { "Flag" }));
			Assert.That(current[ParameterExportTabs.Customer][field], Is.EqualTo(1));
		});
	}

	[Test]
	public void GetChanges_DeveIgnorarValoresIguaisEIncompativeis()
	{
		// Equal has the same value on both sides, so it yields no change. Invalid holds the text
		// "true" against a bool current value, so it gets a warning instead of being converted.
		var imported = ReadTabs(CreateTabs(("Equal", true),
			("Invalid", "true")));
		var current = CreateTabs(("Equal", true),
			("Invalid", false));

		var comparisons = Compare(imported, current);

		Assert.Multiple(() =>
		{
			Assert.That(ParameterImportService.GetChanges(comparisons), Is.Empty);
			Assert.That(comparisons.Single(row => row.FieldName == "Invalid")
				.HasWarning, Is.True);
		});
	}

	[TestCase("json")]
	[TestCase("xml")]
	public void Export_DeveExcluirAbasEReferenciasParticulares(string extension)
	{
		// The allowed BillingSystemCurrency is mixed with every database-specific reference field,
		// plus a private Empresas tab; only the first field may reach the file.
		var source = CreateTabs((Setting.FieldsName.BillingSystemCurrency, true),
			(Setting.FieldsName.ProductSaleReportType, 1),
			(Setting.FieldsName.RevenueTypeDefault, 1),
			(Setting.FieldsName.CustomerUsageId, 1),
			(Setting.FieldsName.AdditionalExpCodeFreight, 1),
			(Setting.FieldsName.SupplierUsageId, 1),
			(Setting.FieldsName.UsageOfFreight, 1),
			(Setting.FieldsName.FreightItem, "ITEM"),
			(Setting.FieldsName.GuaranteeTaxDefault, "TAX"),
			(Setting.FieldsName.WhsCodeDefault, "DEPOSITO"));

		source["Empresas"] =
			new Dictionary<string, object?> { ["Private"] = true };

		var filePath = GetFilePath(extension);

		// act
		ParameterExportService.ExportSnapshot(source, filePath);

		var imported = ParameterImportService.Read(filePath);

		// assert
		Assert.Multiple(() =>
		{
			// The private tab is dropped on export, so only the Cliente tab is read back.
			Assert.That(imported.Keys, Is.EquivalentTo(new[] { ParameterExportTabs.Customer }));
			Assert.That(imported[ParameterExportTabs.Customer].Keys,
				Is.EquivalentTo(new[] { Setting.FieldsName.BillingSystemCurrency }));
		});
	}

	[TestCase("json")]
	[TestCase("xml")]
	public void Export_DeveSubstituirArquivoSemDeixarTemporarios(string extension)
	{
		var filePath = GetFilePath(extension);

		// Two exports go to the same path. The second must replace the first, so Flag ends true,
		// and no .tmp file may remain in the folder.
		ParameterExportService.ExportSnapshot(CreateTabs(("Flag", false)),
			filePath);
		ParameterExportService.ExportSnapshot(CreateTabs(("Flag", true)),
			filePath);

		Assert.Multiple(() =>
		{
			Assert.That(
				ParameterImportService.Read(filePath)[ParameterExportTabs.Customer]
					["Flag"].GetBoolean(), Is.True);
			Assert.That(Directory.GetFiles(_directory, "*.tmp"), Is.Empty);
		});
	}

	[TestCase("json")]
	[TestCase("xml")]
	public void Read_DevePreservarDecimaisTextosEspeciaisENulos(string extension)
	{
		// Covers a decimal with fraction digits, text with an accented letter and markup
		// characters that XML needs escaped, and a null value.
		var filePath = WriteFile(CreateTabs(("Amount", 12.34m),
			("Text", "Medição <A> & B"), ("Empty", null)), extension);

		var imported = ParameterImportService.Read(filePath)[ParameterExportTabs.Customer];

		Assert.Multiple(() =>
		{
			Assert.That(imported["Amount"].GetDecimal(),
				Is.EqualTo(12.34m));
			Assert.That(imported["Text"].GetString(),
				Is.EqualTo("Medição <A> & B"));
			// A null comes back as an element of kind Null under its key, not as a missing field.
			Assert.That(imported["Empty"].ValueKind, Is.EqualTo(JsonValueKind.Null));
		});
	}

	[Test]
	public void Compare_DeveExibirDescricaoSemUsalaComoIdentificador()
	{
		var imported = ReadTabs(CreateTabs(("Flag", true)));
		var descriptions = new Dictionary<string, string>
			{ ["Flag"] = "Descrição do parâmetro" };

		// The description changes only the displayed Parameter; GetChanges still keys the change
		// by the field name Flag.
		var comparisons = Compare(imported, CreateTabs(("Flag", false)),
			descriptions);

		Assert.Multiple(() =>
		{
			Assert.That(comparisons.Single().Parameter, Is.EqualTo("Descrição do parâmetro"));
			Assert.That(ParameterImportService.GetChanges(comparisons).Keys,
				Is.EquivalentTo(new[] { "Flag" }));
		});
	}

	[Test]
	public void GetChanges_DeveConsiderarValoresJaAlteradosNaTela()
	{
		var imported = ReadTabs(CreateTabs(("Flag", true)));
		// Current already holds the file's value, so there is no difference and GetChanges returns
		// nothing.
		var current = CreateTabs(("Flag", true));

		var changes = ParameterImportService.GetChanges(Compare(imported, current));

		Assert.That(changes, Is.Empty);
	}

	[Test]
	public void GetChanges_DeveRetornarVazioSemComparativo()
	{
		// An empty comparison list gives an empty result rather than an exception.
		Assert.That(ParameterImportService.GetChanges([]), Is.Empty);
	}

	[Test]
	public void Read_DeveRecusarXmlComTipoDiferenteDoValor()
	{
		var filePath = WriteFile(CreateTabs(("Flag", true)), "xml");

		// A valid XML file is serialized first, then the tipo of the true value is swapped to
		// Number, so the declared kind no longer matches the content.
		File.WriteAllText(filePath, File.ReadAllText(filePath).Replace("tipo=\"True\"",
			"tipo=\"Number\""));

		Assert.Throws<InvalidDataException>(() => ParameterImportService.Read(filePath));
	}

	[TestCase("json")]
	[TestCase("xml")]
	public void Read_DeveAceitarNomeAntigoDaAbaMedicoes(string extension)
	{
		// The accented tab name is accepted and reported under ParameterExportTabs.Measurement, in
		// both formats.
		var values = new Dictionary<string, Dictionary<string, object?>>
		{
			["Medições"] = new() { ["Flag"] = true }
		};
		var imported = ParameterImportService.Read(WriteFile(values, extension));

		Assert.That(imported.Keys, Is.EquivalentTo(new[] { ParameterExportTabs.Measurement }));
	}

	[TestCase("json")]
	[TestCase("xml")]
	[TestCase("JSON")]
	[TestCase("XML")]
	public void GetDropFilePath_DeveAceitarArquivoSuportado(string extension)
	{
		var filePath = WriteFile(CreateTabs(("Flag", true)), extension);

		Assert.That(ParameterImportService.GetDropFilePath([filePath]), Is.EqualTo(filePath));
	}

	[Test]
	public void GetDropFilePath_DeveRecusarMultiplosArquivos()
	{
		// Two valid files, one JSON and one XML, are still refused, because a drop must contain
		// exactly one file.
		var jsonPath = WriteFile(CreateTabs(("Flag", true)), "json");
		var xmlPath = WriteFile(CreateTabs(("Flag", true)), "xml");

		Assert.That(ParameterImportService.GetDropFilePath([jsonPath, xmlPath]), Is.Null);
	}

	[Test]
	public void GetDropFilePath_DeveRecusarDiretoriosArquivosAusentesEFormatosNaoSuportados()
	{
		// The cases are a null list, an empty list, a directory, a .json path never written, and
		// an existing .txt file; each must give null.
		var textPath = GetFilePath("txt");

		File.WriteAllText(textPath, "texto");

		Assert.Multiple(() =>
		{
			Assert.That(ParameterImportService.GetDropFilePath(null), Is.Null);
			Assert.That(ParameterImportService.GetDropFilePath([]), Is.Null);
			Assert.That(ParameterImportService.GetDropFilePath([_directory]), Is.Null);
			Assert.That(ParameterImportService.GetDropFilePath([GetFilePath("json")]), Is.Null);
			Assert.That(ParameterImportService.GetDropFilePath([textPath]), Is.Null);
		});
	}

	[TestCase("json")]
	[TestCase("xml")]
	public void Export_DeveMapearCamposDoObjetoDeConfiguracao(string extension)
	{
		// The true property value on the Setting object must reach the file under the Cliente tab
		// through the property map.
		var setting = new Setting { BillingSystemCurrency = true };

		var fields = new Dictionary<string, string[]>
		{
			["Cliente"] = [Setting.FieldsName.BillingSystemCurrency]
		};
		var filePath = GetFilePath(extension);

		ParameterExportService.Export(setting, fields, filePath, ParameterFieldMap.GetProperties());

		Assert.That(ParameterImportService.Read(filePath)[ParameterExportTabs.Customer]
			[Setting.FieldsName.BillingSystemCurrency].GetBoolean(), Is.True);
	}

	[Test]
	public void GetTabValues_DeveIgnorarAbasECamposExcluidosAntesDeLerPropriedades()
	{
		// Passing null as the setting shows that nothing is read from it. The excluded
		// CustomerUsageId and the private Empresas tab must be dropped first, which leaves an
		// empty Cliente tab.
		var fields = new Dictionary<string, string[]>
		{
			["Cliente"] = [Setting.FieldsName.CustomerUsageId],
			["Empresas"] = ["Unknown"]
		};

		var values = ParameterExportService.GetTabValues(null, fields, ParameterFieldMap.GetProperties());

		Assert.Multiple(() =>
		{
			Assert.That(values.Keys, Is.EquivalentTo(new[] { ParameterExportTabs.Customer }));
			Assert.That(values[ParameterExportTabs.Customer], Is.Empty);
		});
	}

	[Test]
	public void GetTabValues_DeveInformarCampoSemPropriedadeCorrespondente()
	{
		// A field with no matching property in the map must raise InvalidOperationException, and
		// its message must name the field.
		const string unknownField = "Unknown";
		var fields = new Dictionary<string, string[]> { ["Cliente"] = [unknownField] };

		var exception = Assert.Throws<InvalidOperationException>(() =>
			ParameterExportService.GetTabValues(null, fields, ParameterFieldMap.GetProperties()));

		Assert.That(exception.Message, Does.Contain(unknownField));
	}



	[Test]
	public void ExportSnapshot_DeveLimparTemporarioQuandoDestinoForDiretorio()
	{
		var destination = GetFilePath("json");

		// A directory takes the destination path, so the export cannot write its file. Either
		// exception type is accepted, the directory must remain, and no .tmp file may be left.
		Directory.CreateDirectory(destination);

		var exception = Assert.Catch(() => ParameterExportService.ExportSnapshot(
			CreateTabs(("Flag", true)), destination));

		Assert.Multiple(() =>
		{
			Assert.That(exception, Is.InstanceOf<IOException>().Or.InstanceOf<UnauthorizedAccessException>());
			Assert.That(Directory.Exists(destination), Is.True);
			Assert.That(Directory.GetFiles(_directory, "*.tmp"), Is.Empty);
		});
	}

	[Test]
	public void Read_DeveRecusarExtensaoNaoSuportada()
	{
		// An existing .txt file with content is still refused because of its extension alone.
		var filePath = GetFilePath("txt");

		File.WriteAllText(filePath, "conteúdo");

		Assert.Throws<InvalidDataException>(() => ParameterImportService.Read(filePath));
	}

	[Test]
	public void Read_DevePropagarErroDeArquivoInexistenteSemCriarArquivo()
	{
		// The file is never written. The exact FileNotFoundException must come through rather than
		// InvalidDataException, and Read must not create the file.
		var filePath = GetFilePath("json");
		
		Assert.Multiple(() =>
		{
			Assert.Throws<FileNotFoundException>(() => ParameterImportService.Read(filePath));
			Assert.That(File.Exists(filePath), Is.False);
		});
	}

	[Test]
	public void Compare_DevePreservarNuloQuandoArquivoTambemForNulo()
	{
		// arrange
		var comparisons = Compare(ReadTabs(CreateTabs(("Text", null))),
			CreateTabs(("Text", null)));
		
		// Null on both sides: IncomingValue is displayed as an empty string, with no warning and
		// no change.
		Assert.Multiple(() =>
		{
			Assert.That(comparisons.Single().IncomingValue, Is.Empty);
			Assert.That(comparisons.Single().HasWarning, Is.False);
			Assert.That(ParameterImportService.GetChanges(comparisons), Is.Empty);
		});
	}

	[Test]
	public void Compare_DevePrepararLimpezaDeCampoTexto()
	{
		// A null in the file against current text prepares a change whose value is null, so the
		// text field can be cleared.
		var comparisons = Compare(ReadTabs(CreateTabs(("Text", null))),
			CreateTabs(("Text", "anterior")));
		var changes = ParameterImportService.GetChanges(comparisons);
		Assert.Multiple(() =>
		{
			// ContainsKey tells a null change apart from no change, since the value itself is null
			// in both views.
			Assert.That(changes.ContainsKey("Text"), Is.True);
			Assert.That(changes["Text"], Is.Null);
		});
	}

	[TestCase("123")]
	[TestCase("true")]
	[TestCase("[]")]
	[TestCase("{}")]
	public void Compare_DeveRecusarValorNaoTextualQuandoValorAtualForNulo(string incoming)
	{
		// The JsonElement is built directly from raw JSON to feed non-text kinds. The current
		// value is null, so the helper declares string, and 123, true, [] and {} each get a
		// warning and no change.
		var imported = new Dictionary<string, Dictionary<string, JsonElement>>
		{
			["Cliente"] = new() { ["Text"] = JsonSerializer.Deserialize<JsonElement>(incoming) }
		};

		var comparisons = Compare(imported, CreateTabs(("Text", null)));
		
		Assert.Multiple(() =>
		{
			Assert.That(comparisons.Single().HasWarning, Is.True);
			Assert.That(ParameterImportService.GetChanges(comparisons), Is.Empty);
		});
	}
	
	[Test]
	public void Compare_DeveConverterBooleanoFalsoParaAplicacao()
	{
		// False from the file against current true is shown as "Não" and applied as a bool false,
		// not skipped.
		var imported = ReadTabs(CreateTabs(("Flag", false)));
		
		var comparisons = Compare(imported, CreateTabs(("Flag", true)));
		
		Assert.Multiple(() =>
		{
			Assert.That(comparisons.Single().IncomingValue, Is.EqualTo("Não"));
			Assert.That(ParameterImportService.GetChanges(comparisons)["Flag"],
				Is.False);
		});
	}
	
	[Test]
	public void Compare_DeveExibirNumeroForaDoIntervaloDecimalSemInterromperDemaisCampos()
	{
		// 1e100 is a valid JSON number but far beyond decimal's range (about 7.9e28). Its row
		// shows the raw text and a warning, while Flag in the same tab still produces a change.
		var imported = new Dictionary<string, Dictionary<string, JsonElement>>
		{
			["Cliente"] = new()
			{
				["Huge"] = JsonSerializer.Deserialize<JsonElement>("1e100"),
				["Flag"] = JsonSerializer.SerializeToElement(true)
			}
		};

		var comparisons = Compare(imported, CreateTabs(("Huge", decimal.Zero),
			("Flag", false)));

		Assert.Multiple(() =>
		{
			Assert.That(comparisons.Single(row => row.FieldName == "Huge")
				.IncomingValue, Is.EqualTo("1e100"));
			Assert.That(comparisons.Single(row => row.FieldName == "Huge")
				.HasWarning, Is.True);
			Assert.That(ParameterImportService.GetChanges(comparisons).Keys,
				Is.EquivalentTo(new[] { "Flag" }));
		});
	}
	
	[Test]
	public void Compare_DeveUsarDescricaoDeParametroAusenteNoArquivo()
	{
		// A field missing from the file still gets its description as the displayed Parameter on
		// its warning row.
		var descriptions = new Dictionary<string, string>
			{ ["Missing"] = "Parâmetro preservado" };
		var current = CreateTabs(("Flag", false),
			("Missing", true));
		var comparisons = Compare(ReadTabs(CreateTabs(("Flag", true))),
			current, descriptions);

		Assert.That(
			comparisons.Single(row => row.HasWarning).Parameter,
			Is.EqualTo("Parâmetro preservado"));
	}

	[Test]
	public void GetChanges_DeveIgnorarDiferencaMarcadaComAviso()
	{
		// Built directly so IsDifferent and HasWarning can both be true; the warning must block
		// the change even though the values differ.
		var comparison = new ParameterComparison
		{
			FieldName = "Invalid",
			ValueToApply = true,
			IsDifferent = true,
			HasWarning = true
		};

		Assert.That(ParameterImportService.GetChanges([comparison]), Is.Empty);
	}

	/// <summary>
	/// A truth table: only a row that is different and has no warning may apply, and CanApply and
	/// GetChanges must agree on every combination.
	/// </summary>
	[TestCase(false, false, false)]
	[TestCase(false, true, false)]
	[TestCase(true, false, true)]
	[TestCase(true, true, false)]
	public void CanApply_DeveUsarMesmaRegraDasAlteracoesImportadas(bool isDifferent, bool hasWarning, bool expected)
	{
		// arrange
		var comparison = new ParameterComparison
		{
			FieldName = "Flag",
			ValueToApply = true,
			IsDifferent = isDifferent,
			HasWarning = hasWarning
		};

		// act
		var changes = ParameterImportService.GetChanges([comparison]);

		// assert
		Assert.Multiple(() =>
		{
			Assert.That(comparison.CanApply, Is.EqualTo(expected));
			Assert.That(changes.ContainsKey(comparison.FieldName), Is.EqualTo(expected));
		});
	}
	
	[Test]
	public void Compare_DeveIdentificarCampoAusenteSemPrepararAlteracao()
	{
		// arrange
		var comparisons = Compare(ReadTabs(CreateTabs(("Flag", true))),
			CreateTabs(("Flag", false), ("Missing", true)));
		var missing = comparisons.Single(comparison => comparison.FieldName == "Missing");
		
		// assert
		Assert.Multiple(() =>
		{
			Assert.That(missing.HasWarning, Is.True);
			Assert.That(missing.CanApply, Is.False);
			Assert.That(ParameterImportService.GetChanges(comparisons).ContainsKey(missing.FieldName),
				Is.False);
		});
	}

	/// <summary>
	/// The current value is null, so its type says nothing; the declared nullable type drives the
	/// conversion. For example, "42" declared as long? must come out as a long 42, not an int.
	/// </summary>
	[TestCase("true", typeof(bool?), true)]
	[TestCase("false", typeof(bool?), false)]
	[TestCase("42", typeof(int?), 42)]
	[TestCase("42", typeof(long?), 42L)]
	[TestCase("9.25", typeof(decimal?), 9.25)]
	[TestCase("9.25", typeof(double?), 9.25)]
	public void Compare_DeveImportarCampoNuloUsandoTipoDeclarado(string json, Type parameterType, object expected)
	{
		var current = CreateTabs(("Value", null));

		var comparisons = CompareValueWithType(json, current, parameterType);

		var changes = ParameterImportService.GetChanges(comparisons);
		// A boxed nullable holds its underlying value, so the change's runtime type must be bool,
		// int, long, decimal or double.
		var underlyingType = Nullable.GetUnderlyingType(parameterType);

		Assert.Multiple(() =>
		{
			Assert.That(comparisons.Single().HasWarning, Is.False);
			Assert.That(changes["Value"], Is.TypeOf(underlyingType));
			// The expected values from the attributes are int or double, so ChangeType converts
			// them first. For example, 9.25 becomes the decimal 9.25m before the comparison.
			Assert.That(changes["Value"], Is.EqualTo(Convert.ChangeType(expected, underlyingType,
				CultureInfo.InvariantCulture)));
			Assert.That(current[ParameterExportTabs.Customer]["Value"], Is.Null);
		});
	}

	/// <summary>
	/// The cases are a bool into int?, a number into bool?, 2147483648 (int.MaxValue + 1), null
	/// into non-nullable int and bool, a string into decimal?, and a null declared type.
	/// </summary>
	[TestCase("true", typeof(int?))]
	[TestCase("42", typeof(bool?))]
	[TestCase("2147483648", typeof(int?))]
	[TestCase("null", typeof(int))]
	[TestCase("null", typeof(bool))]
	[TestCase("\"texto\"", typeof(decimal?))]
	[TestCase("42", null)]
	public void Compare_DeveRecusarValorIncompativelComTipoDeclarado(string json, Type parameterType)
	{
		var comparisons = CompareValueWithType(json,
			CreateTabs(("Value", null)), parameterType);
		
		Assert.Multiple(() =>
		{
			Assert.That(comparisons.Single().HasWarning, Is.True);
			Assert.That(ParameterImportService.GetChanges(comparisons), Is.Empty);
		});
	}

	[TestCase(typeof(bool?))]
	[TestCase(typeof(int?))]
	[TestCase(typeof(decimal?))]
	[TestCase(typeof(string))]
	public void Compare_DevePreservarNuloPermitidoPeloTipoDeclarado(Type parameterType)
	{
		// A JSON null fits a nullable or reference declared type and matches the null current
		// value, so there is no warning and no difference.
		var comparisons = CompareValueWithType("null", CreateTabs(("Value", null)), parameterType);
		
		Assert.Multiple(() =>
		{
			Assert.That(comparisons.Single().HasWarning, Is.False);
			Assert.That(comparisons.Single().IsDifferent, Is.False);
			Assert.That(ParameterImportService.GetChanges(comparisons), Is.Empty);
		});
	}

	[Test]
	public void Compare_DeveUsarTipoDeclaradoEmVezDoTipoDoValorAtual()
	{
		// Current holds the int 1, but the declared decimal? wins, so the change is the decimal
		// 9.25m.
		var comparisons = CompareValueWithType("9.25", CreateTabs(("Value", 1)), typeof(decimal?));
		
		Assert.That(ParameterImportService.GetChanges(comparisons)["Value"],
			Is.EqualTo(9.25m).And.TypeOf<decimal>());
	}

	[TestCase("json")]
	[TestCase("xml")]
	public void Compare_DeveImportarCampoVazioComMetadadosDaClasseSetting(string extension)
	{
		var field = Setting.FieldsName.BillingSystemCurrency;

		var imported = ParameterImportService.Read(WriteFile(CreateTabs((field, true)), extension));

		// Declared types come from the real Setting properties in ParameterFieldMap, skipping
		// entries without a property.
		var comparisons = ParameterImportService.Compare(imported,
			CreateTabs((field, null)), new Dictionary<string, string>(),
			ParameterFieldMap.GetProperties()
				.Where(field => field.Value != null)
				.ToDictionary(field => field.Key, field => field.Value!.PropertyType));
		var changes = ParameterImportService.GetChanges(comparisons);
		var setting = new Setting();
		// PropertyInfo.SetValue throws if the change's runtime type does not fit the property, so
		// reaching the assertions proves the conversion matches the property type.
		typeof(Setting).GetProperty(nameof(Setting.BillingSystemCurrency))!.SetValue(setting, changes[field]);

		Assert.Multiple(() =>
		{
			Assert.That(comparisons.Single().HasWarning, Is.False);
			Assert.That(setting.BillingSystemCurrency, Is.True);
		});
	}

	/// <summary>
	/// Compares one Cliente/Value element parsed from raw JSON against the given declared type; a
	/// null type is passed into the map as it stands.
	/// </summary>
	private static List<ParameterComparison> CompareValueWithType(string json,
		Dictionary<string, Dictionary<string, object?>> current,
		Type? parameterType)
	{
		var imported = new Dictionary<string, Dictionary<string, JsonElement>>
		{
			["Cliente"] = new() { ["Value"] = JsonSerializer.Deserialize<JsonElement>(json) }
		};

		return ParameterImportService.Compare(imported, current, new Dictionary<string, string>(),
			new Dictionary<string, Type> { ["Value"] = parameterType! });
	}

	/// <summary>
	/// The name is fixed per extension, so a second write with the same extension in one test
	/// replaces the first file.
	/// </summary>
	private string GetFilePath(string extension)
	{
		return Path.Combine(_directory, $"parametros.{extension}");
	}

	/// <summary>
	/// Serialize builds the file text in memory and WriteAllText writes it directly, without
	/// ExportSnapshot; Enum.Parse with ignoreCase maps "JSON" and "json" to the same format.
	/// </summary>
	private string WriteFile(Dictionary<string, Dictionary<string, object?>> tabs, string extension)
	{
		var format = Enum.Parse<ParameterExportFormat>(extension, true);
		var filePath = GetFilePath(extension);

		File.WriteAllText(filePath, ParameterExportService.Serialize(tabs, format));

		return filePath;
	}

	/// <summary>
	/// Always round-trips through JSON, so the elements passed to Compare are exactly what Read
	/// returns for a real file.
	/// </summary>
	private Dictionary<string, Dictionary<string, JsonElement>> ReadTabs(
		Dictionary<string, Dictionary<string, object?>> tabs)
	{
		var filePath = WriteFile(tabs, "json");

		return ParameterImportService.Read(filePath);
	}

	/// <summary>
	/// Declared types come from each current value's runtime type, with null falling back to
	/// string; for example, false gives bool and 1.5m gives decimal. ToDictionary throws if a field
	/// name repeats across tabs.
	/// </summary>
	private static List<ParameterComparison> Compare(Dictionary<string, Dictionary<string, JsonElement>> imported,
		Dictionary<string, Dictionary<string, object?>> current,
		IReadOnlyDictionary<string, string>? descriptions = null)
	{
		var types = current.Values.SelectMany(fields => fields)
			.ToDictionary(field => field.Key, field => field.Value?.GetType() ?? typeof(string));

		return ParameterImportService.Compare(imported, current, descriptions ?? new Dictionary<string, string>(), types);
	}

	/// <summary>
	/// Puts every given field in the single Cliente tab; a repeated field name makes ToDictionary
	/// throw.
	/// </summary>
	private static Dictionary<string, Dictionary<string, object?>> CreateTabs(
		params (string Field, object? Value)[] fields)
	{
		return new Dictionary<string, Dictionary<string, object?>>
		{
			["Cliente"] = fields.ToDictionary(field => field.Field, field => field.Value)
		};
	}

	/// <summary>
	/// One field in each of the four tabs that SupportsTab accepts, naming them with the same mix
	/// of literals and constants as the SupportsTab cases.
	/// </summary>
	private static Dictionary<string, Dictionary<string, object?>> CreateSource()
	{
		return new Dictionary<string, Dictionary<string, object?>>
		{
			["Geral"] = new()
			{
				[Setting.FieldsName.CloseContractsWithBalance] = true
			},
			[ParameterExportTabs.Customer] = new()
			{
				[Setting.FieldsName.BillingSystemCurrency] = true
			},
			["Fornecedor"] = new()
			{
				[Setting.FieldsName.CashFlowIncludeSupplierContract] = true
			},
			[ParameterExportTabs.Measurement] = new()
			{
				[Setting.FieldsName.UseGroupNumFromMeasurement] = true
			}
		};
	}
}
