/*
 * Tests that the expression from UserFieldDFilter.GetByPlaceAndDocLineType, once compiled to a
 * delegate, accepts a UserFieldD only when its DocumentTypeEnum and DocumentLineTypeEnm match the
 * requested pair, and, when the optional third argument is given, also when OnSap equals that
 * argument. The first test covers the two-argument overload with four explicit cases. The second
 * computes its expected result instead of listing cases.
 */
using ContractOne.Domain.Approvals;
using ContractOne.Domain.UserFieldsDoc;
using NUnit.Framework;

namespace ContractOne.Tests.Domain.UserFieldsDoc;

[TestFixture]
public class UserFieldDFilterTests
{
    [TestCase(ApprovalPlaceEnum.Measurement, UserFieldDocumentLineTypeEnum.Header, true)]
    [TestCase(ApprovalPlaceEnum.Measurement, UserFieldDocumentLineTypeEnum.Line, false)]
    [TestCase(ApprovalPlaceEnum.Contract, UserFieldDocumentLineTypeEnum.Header, false)]
    [TestCase(ApprovalPlaceEnum.Contract, UserFieldDocumentLineTypeEnum.Line, false)]
    public void GetByPlaceAndDocLineType_DeveFiltrarTipoELinha_QuandoNaoInformarFiltroSap(
        ApprovalPlaceEnum place, UserFieldDocumentLineTypeEnum lineType, bool expected)
    {
        // The filter is fixed to Measurement and Header; only the document's values vary, so just
        // the matching pair passes.
        var sut = UserFieldDFilter
            .GetByPlaceAndDocLineType(ApprovalPlaceEnum.Measurement, UserFieldDocumentLineTypeEnum.Header)
            .Compile();

        var doc = new UserFieldD
        {
            DocumentTypeEnum = place,
            DocumentLineTypeEnm = lineType
        };

        var result = sut(doc);

        Assert.That(result, Is.EqualTo(expected));
    }

    /// <summary>
    /// Values on all four parameters makes NUnit run every combination, 2×2×2×2 = 16 cases.
    /// </summary>
    [Test]
    public void GetByPlaceAndDocLineType_DeveFiltrarTipoLinhaESap_QuandoInformarFiltroSap(
        [Values(ApprovalPlaceEnum.Measurement, ApprovalPlaceEnum.Contract)] ApprovalPlaceEnum place,
        [Values(UserFieldDocumentLineTypeEnum.Header, UserFieldDocumentLineTypeEnum.Line)] UserFieldDocumentLineTypeEnum lineType,
        [Values(true, false)] bool onSap,
        [Values(true, false)] bool requestedOnSap)
    {
        var sut = UserFieldDFilter
            .GetByPlaceAndDocLineType(ApprovalPlaceEnum.Measurement, UserFieldDocumentLineTypeEnum.Header, requestedOnSap)
            .Compile();

        var doc = new UserFieldD
        {
            DocumentTypeEnum = place,
            DocumentLineTypeEnm = lineType,
            OnSap = onSap
        };

        // The SAP flag must equal the requested value, not merely be true: Measurement, Header,
        // onSap false and requestedOnSap false gives true, while onSap true with requestedOnSap
        // false gives false.
        var expected =
            place == ApprovalPlaceEnum.Measurement &&
            lineType == UserFieldDocumentLineTypeEnum.Header &&
            onSap == requestedOnSap;

        var result = sut(doc);

        Assert.That(result, Is.EqualTo(expected));
    }
}
