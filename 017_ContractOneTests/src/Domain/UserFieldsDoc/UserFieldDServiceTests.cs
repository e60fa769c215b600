/*
 * Unit tests for UserFieldDService, run against a strict Moq mock of IUserFieldDRepository. Along
 * the read path the service gets field definitions from the repository and builds one SELECT over
 * their "U_"-prefixed columns. It sends that query back through GetUserFieldColumns and copies the
 * returned values onto the fields by name. Along the write path the tests expect only SAP fields
 * with a real value to be copied into a marketing document's or line's UserFields list. Create,
 * Update and Get are expected to do nothing but delegate to the repository.
 */
using System.Data;
using ContractOne.Common.Sbo;
using ContractOne.Common.Sbo.MarketingDocuments;
using ContractOne.Domain.Approvals;
using ContractOne.Domain.UserFieldsDoc;
using Moq;
using NUnit.Framework;

namespace ContractOne.Tests.Domain.UserFieldsDoc;

[TestFixture]
public class UserFieldDServiceTests
{
    /// <summary>
    /// Strict behaviour makes any repository call without a matching Setup throw, so each test's
    /// setups list every call the service is allowed to make.
    /// </summary>
    private Mock<IUserFieldDRepository> _repository;
    private UserFieldDService _sut;

    [SetUp]
    public void Setup()
    {
        // NUnit runs SetUp before every test, so each test gets a new mock and service and no
        // calls or setups carry over between tests.
        _repository = new Mock<IUserFieldDRepository>(MockBehavior.Strict);
        _sut = new UserFieldDService(_repository.Object);
    }

    [Test]
    public void GetUserFieldD_DeveRetornarCampoDoRepositorio_QuandoInformadoIdentificador()
    {
        var field = new UserFieldD { Id = 42 };
        _repository
            .Setup(r => r.Get(42))
            .Returns(field);

        var result = _sut.GetUserFieldD(42);

        // SameAs checks that the service returns the repository's instance itself, not a copy.
        Assert.That(result, Is.SameAs(field));
        _repository.Verify(r => r.Get(42), Times.Once);
    }

    [Test]
    public void CreateUserFieldD_DeveAdicionarCampo_QuandoReceberCampo()
    {
        var field = new UserFieldD();
        _repository.Setup(r => r.Add(field));

        _sut.CreateUserFieldD(field);

        _repository.Verify(r => r.Add(field), Times.Once);
        // VerifyNoOtherCalls proves creation touches the repository only through Add.
        _repository.VerifyNoOtherCalls();
    }

    [Test]
    public void UpdateUserFieldD_DeveAtualizarCampo_QuandoReceberCampo()
    {
        var field = new UserFieldD();
        _repository.Setup(r => r.Update(field));

        _sut.UpdateUserFieldD(field);

        _repository.Verify(r => r.Update(field), Times.Once);
        _repository.VerifyNoOtherCalls();
    }

    /// <summary>
    /// In the expected query, each FieldName gets a "U_" prefix and double quotes, and the columns
    /// are joined by commas with no space. The table and key column are quoted too, and the key
    /// value is written inline: "Codigo" becomes "U_Codigo", and 42 ends the WHERE clause.
    /// </summary>
    [TestCase(false, "SELECT \"U_Codigo\" FROM \"ORDR\" WHERE \"DocEntry\" = 42;")]
    [TestCase(true, "SELECT \"U_Codigo\",\"U_Descricao\" FROM \"ORDR\" WHERE \"DocEntry\" = 42;")]
    public void BuildSelectQuery_DeveMontarConsulta_QuandoReceberUmaOuMultiplasColunas(bool multiple, string expected)
    {
        var fields = new List<UserFieldD> { new() { FieldName = "Codigo" } };
        if (multiple)
            fields.Add(new UserFieldD { FieldName = "Descricao" });

        // Arguments are the table name, the key column and the key value, in that order.
        var result = _sut.BuildSelectQuery(fields, "ORDR", "DocEntry", 42);

        Assert.That(result, Is.EqualTo(expected));
    }

    [Test]
    public void GetUserFieldColumns_DeveConsultarRepositorio_QuandoReceberCampos()
    {
        var fields = new List<UserFieldD> { new() { FieldName = "Codigo" } };
        var columns = new Dictionary<string, object?>
        {
            ["U_Codigo"] = 123
        };
        _repository
            .Setup(r => r.GetUserFieldColumns("SELECT \"U_Codigo\" FROM \"ORDR\" WHERE \"DocEntry\" = 42;"))
            .Returns(columns);

        var result = _sut.GetUserFieldColumns(fields, "ORDR", "DocEntry", 42);

        Assert.That(result, Is.SameAs(columns));
        _repository.Verify(
            r => r.GetUserFieldColumns("SELECT \"U_Codigo\" FROM \"ORDR\" WHERE \"DocEntry\" = 42;"),
            Times.Once);
    }

    [TestCase(eYesNo.None)]
    [TestCase(eYesNo.Yes)]
    [TestCase(eYesNo.No)]
    public void GetUserFieldsWithValue_DevePreencherValoresPeloNome_QuandoReceberBuilderEFiltroSap(eYesNo onSap)
    {
        // The builder mock hands back prebuilt parameters, so the key "DocEntry" and value 42 in
        // the WHERE clause come from CreateParameters.
        UserFieldDWithValueParams parameters = CreateParameters();
        var builder = new Mock<IUserFieldDWithValueParamsBuilder>(MockBehavior.Strict);
        builder.Setup(b => b.Build()).Returns(parameters);
        var field = new UserFieldD
        {
            FieldName = "Codigo",
            SboTableName = "ORDR"
        };
        // Its previous Value "anterior" must end up null, because no column comes back for
        // "U_Ausente", so missing columns clear the value rather than keep it.
        var missingField = new UserFieldD
        {
            FieldName = "Ausente",
            Value = "anterior"
        };
        var fields = new List<UserFieldD>
        {
            field,
            new UserFieldD
            {
                FieldName = "Descricao",
                SboTableName = "IGNORADA"
            },
            missingField
        };

        // None picks the overload without a bool, and Yes or No pass true or false to the filtered
        // overload.
        if (onSap == eYesNo.None)
            _repository.Setup(r => r.GetUserFieldsDBy(parameters.Place, parameters.LineType)).Returns(fields);
        else
            _repository.Setup(r => r.GetUserFieldsDBy(parameters.Place, parameters.LineType, onSap == eYesNo.Yes)).Returns(fields);
        // The query takes its table "ORDR" from the first field, so the second field's "IGNORADA"
        // table is not used. The returned dictionary is in a different order and holds an extra
        // "U_Outro", so values must be matched by column name and unknown keys skipped.
        _repository
            .Setup(r => r.GetUserFieldColumns("SELECT \"U_Codigo\",\"U_Descricao\",\"U_Ausente\" FROM \"ORDR\" WHERE \"DocEntry\" = 42;"))
            .Returns(new Dictionary<string, object?>
            {
                ["U_Descricao"] = "descricao",
                ["U_Outro"] = "ignorado",
                ["U_Codigo"] = 123
            });

        List<UserFieldD> result = _sut.GetUserFieldsWithValue(builder.Object, onSap);

        Assert.That(result, Is.SameAs(fields));
        // Tracing by name gives Codigo=123, Descricao="descricao" and Ausente=null, in the order
        // of the original list.
        Assert.That(result.ConvertAll(f => f.Value), Is.EqualTo(new object?[] { 123, "descricao", null }));
        builder.Verify(b => b.Build(), Times.Once);
        // VerifyAll fails if the overload chosen above was never called.
        _repository.VerifyAll();
        _repository.Verify(
            r => r.GetUserFieldColumns("SELECT \"U_Codigo\",\"U_Descricao\",\"U_Ausente\" FROM \"ORDR\" WHERE \"DocEntry\" = 42;"),
            Times.Once);
        if (onSap == eYesNo.None)
            _repository.Verify(r => r.GetUserFieldsDBy(parameters.Place, parameters.LineType), Times.Once);
        else
            _repository.Verify(r => r.GetUserFieldsDBy(parameters.Place, parameters.LineType, onSap == eYesNo.Yes), Times.Once);
        _repository.VerifyNoOtherCalls();
    }

    [Test]
    public void GetUserFieldsWithValue_DeveRetornarRespostaVazia_QuandoListaForVaziaSemFiltroSap()
    {
        // Passes the parameters object directly instead of a builder, which exercises the other
        // GetUserFieldsWithValue entry point.
        UserFieldDWithValueParams parameters = CreateParameters();
        _repository.Setup(r => r.GetUserFieldsDBy(parameters.Place, parameters.LineType))
            .Returns(new List<UserFieldD>());

        // Without an OnSap filter an empty definition list gives an empty list, as the filtered
        // overload in the next test does.
        List<UserFieldD> result = _sut.GetUserFieldsWithValue(parameters);

        Assert.That(result, Is.Empty);
        _repository.Verify(r => r.GetUserFieldsDBy(parameters.Place, parameters.LineType), Times.Once);
        // No GetUserFieldColumns call is allowed here, so an empty definition list must skip
        // building and running the query.
        _repository.VerifyNoOtherCalls();
    }

    [TestCase(true)]
    [TestCase(false)]
    public void GetUserFieldsWithValue_DeveRetornarRespostaVazia_QuandoListaForVaziaComFiltroSap(bool onSap)
    {
        UserFieldDWithValueParams parameters = CreateParameters();
        _repository.Setup(r => r.GetUserFieldsDBy(parameters.Place, parameters.LineType, onSap))
            .Returns(new List<UserFieldD>());

        List<UserFieldD> result = _sut.GetUserFieldsWithValue(parameters, onSap);

        Assert.That(result, Is.Empty);
        _repository.Verify(r => r.GetUserFieldsDBy(parameters.Place, parameters.LineType, onSap), Times.Once);
        _repository.VerifyNoOtherCalls();
    }

    [Test]
    public void FillDocumentField_DeveMapearNomeTipoEValor_QuandoReceberCampo()
    {
        var field = new UserFieldD
        {
            FieldName = "Codigo",
            TypeEnum = DbType.Int32,
            Value = 42
        };

        // The mapping carries FieldName to FieldName, TypeEnum to FieldType and Value to
        // FieldValue.
        IMarketingDocumentUserField result = _sut.FillDocumentField(field);

        Assert.That(result.FieldName, Is.EqualTo("Codigo"));
        Assert.That(result.FieldType, Is.EqualTo(DbType.Int32));
        Assert.That(result.FieldValue, Is.EqualTo(42));
    }

    [Test]
    public void FillDocumentByUserFields_DeveAdicionarSomenteCamposSapComValor_QuandoExistiremCamposIgnorados()
    {
        // An entry already in the list must stay at index 0, so new fields are appended rather
        // than replacing the list.
        var existing = new MarketingDocumentUserField { FieldName = "Existente" };
        var userFields = new List<IMarketingDocumentUserField> { existing };
        // A loose mock is enough because only the UserFields getter is read, and the service is
        // expected to add to that same list instance.
        var marketingDocument = new Mock<IMarketingDocument>();
        marketingDocument.SetupGet(d => d.UserFields).Returns(userFields);
        List<UserFieldD> fields = CreateDocumentFields();

        _sut.FillDocumentByUserFields(marketingDocument.Object, fields);

        AssertDocumentFields(userFields, existing);
    }

    [Test]
    public void FillDocumentLineByUserFields_DeveAdicionarSomenteCamposSapComValor_QuandoExistiremCamposIgnorados()
    {
        var existing = new MarketingDocumentUserField { FieldName = "Existente" };
        var userFields = new List<IMarketingDocumentUserField> { existing };
        var marketingDocumentLine = new Mock<IMarketingDocumentLine>();
        marketingDocumentLine.SetupGet(d => d.UserFields).Returns(userFields);
        List<UserFieldD> fields = CreateDocumentFields();

        _sut.FillDocumentLineByUserFields(marketingDocumentLine.Object, fields);

        AssertDocumentFields(userFields, existing);
    }

    /// <summary>
    /// Measurement and Header select the definitions, while DocEntry and 42 form the key of the
    /// generated WHERE clause.
    /// </summary>
    private static UserFieldDWithValueParams CreateParameters()
        => new UserFieldDWithValueParams.UserFieldDWithValueParamsBuilder()
            .SetPlace(ApprovalPlaceEnum.Measurement)
            .SetLineType(UserFieldDocumentLineTypeEnum.Header)
            .SetKeyFieldName("DocEntry")
            .SetKeyValue(42)
            .Build();

    /// <summary>
    /// Five cases: an off-SAP field, a null value and DBNull.Value must be skipped. Zero and an
    /// empty string must be kept, which shows the filter tests for null or DBNull and not for falsy
    /// values.
    /// </summary>
    private static List<UserFieldD> CreateDocumentFields()
        => new()
        {
            new UserFieldD { FieldName = "ForaSap", OnSap = false, Value = "ignorado" },
            new UserFieldD { FieldName = "Nulo", OnSap = true, Value = null },
            new UserFieldD { FieldName = "DbNull", OnSap = true, Value = DBNull.Value },
            new UserFieldD { FieldName = "Zero", OnSap = true, TypeEnum = DbType.Int32, Value = 0 },
            new UserFieldD { FieldName = "TextoVazio", OnSap = true, TypeEnum = DbType.String, Value = "" }
        };

    private static void AssertDocumentFields(
        List<IMarketingDocumentUserField> result,
        IMarketingDocumentUserField existing)
    {
        // Three entries are expected: the existing one plus "Zero" and "TextoVazio", in input
        // order, each with its type and value carried over.
        Assert.That(result, Has.Count.EqualTo(3));
        Assert.That(result[0], Is.SameAs(existing));
        Assert.That(result[1].FieldName, Is.EqualTo("Zero"));
        Assert.That(result[1].FieldType, Is.EqualTo(DbType.Int32));
        Assert.That(result[1].FieldValue, Is.EqualTo(0));
        Assert.That(result[2].FieldName, Is.EqualTo("TextoVazio"));
        Assert.That(result[2].FieldType, Is.EqualTo(DbType.String));
        Assert.That(result[2].FieldValue, Is.EqualTo(""));
    }
}
