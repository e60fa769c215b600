/*
 * Unit tests for UserFieldD covering how its classification methods read the pair of document type
 * and line type, and how each enum-typed property stays in step with its integer counterpart. The
 * classification tests run six combinations, Contract or Measurement with None, Header or Line,
 * through one shape: build the object with both enum properties set, call one method, and compare
 * the result with the expected flag. The conversion tests write one side of each pair
 * (TypeEnum/Type, DocumentTypeEnum/DocumentType, DocumentLineTypeEnm/DocumentLineType,
 * ValidationEnum/Validation) and read the other side back. A final test checks that the plain
 * properties keep what the object initializer assigned.
 */
using ContractOne.Domain.Approvals;
using ContractOne.Domain.UserFieldsDoc;
using Moq;
using NUnit.Framework;
using System.Data;

namespace ContractOne.Tests.Domain.UserFieldsDoc;

[TestFixture]
public class UserFieldDTests
{
    /// <summary>
    /// The six cases form a truth table in which ContractHeader is expected to be true only for
    /// Contract with Header. Contract with None or Line, and every Measurement row, must give
    /// false.
    /// </summary>
    [TestCase(ApprovalPlaceEnum.Contract, UserFieldDocumentLineTypeEnum.None, false)]
    [TestCase(ApprovalPlaceEnum.Contract, UserFieldDocumentLineTypeEnum.Header, true)]
    [TestCase(ApprovalPlaceEnum.Contract, UserFieldDocumentLineTypeEnum.Line, false)]
    [TestCase(ApprovalPlaceEnum.Measurement, UserFieldDocumentLineTypeEnum.None, false)]
    [TestCase(ApprovalPlaceEnum.Measurement, UserFieldDocumentLineTypeEnum.Header, false)]
    [TestCase(ApprovalPlaceEnum.Measurement, UserFieldDocumentLineTypeEnum.Line, false)]
    public void ContractHeader_DeveClassificarCampo_QuandoCombinarTipoDocumentoELinha(
        ApprovalPlaceEnum place,
        UserFieldDocumentLineTypeEnum lineType,
        bool expected)
    {
        // The pair is set only through the enum-typed properties. The conversion tests further
        // down check that these setters are also visible through DocumentType and
        // DocumentLineType.
        var userFieldD = new UserFieldD
        {
            DocumentTypeEnum = place,
            DocumentLineTypeEnm = lineType
        };

        var result = userFieldD.ContractHeader();

        Assert.That(result, Is.EqualTo(expected));
    }

    /// <summary>
    /// This mirrors the header table: only Contract with Line is expected to be true. In these
    /// cases ContractHeader and ContractLine never both hold for the same pair.
    /// </summary>
    [TestCase(ApprovalPlaceEnum.Contract, UserFieldDocumentLineTypeEnum.None, false)]
    [TestCase(ApprovalPlaceEnum.Contract, UserFieldDocumentLineTypeEnum.Header, false)]
    [TestCase(ApprovalPlaceEnum.Contract, UserFieldDocumentLineTypeEnum.Line, true)]
    [TestCase(ApprovalPlaceEnum.Measurement, UserFieldDocumentLineTypeEnum.None, false)]
    [TestCase(ApprovalPlaceEnum.Measurement, UserFieldDocumentLineTypeEnum.Header, false)]
    [TestCase(ApprovalPlaceEnum.Measurement, UserFieldDocumentLineTypeEnum.Line, false)]
    public void ContractLine_DeveClassificarCampo_QuandoCombinarTipoDocumentoELinha(
        ApprovalPlaceEnum place,
        UserFieldDocumentLineTypeEnum lineType,
        bool expected)
    {
        var userFieldD = new UserFieldD
        {
            DocumentTypeEnum = place,
            DocumentLineTypeEnm = lineType
        };

        var result = userFieldD.ContractLine();

        Assert.That(result, Is.EqualTo(expected));
    }

    /// <summary>
    /// IsMeasurement is expected to be true only for Measurement with Header, so it singles out the
    /// measurement header. Measurement with None or Line gives false here, and IsFieldMeasurement
    /// below covers the whole measurement document.
    /// </summary>
    [TestCase(ApprovalPlaceEnum.Contract, UserFieldDocumentLineTypeEnum.None, false)]
    [TestCase(ApprovalPlaceEnum.Contract, UserFieldDocumentLineTypeEnum.Header, false)]
    [TestCase(ApprovalPlaceEnum.Contract, UserFieldDocumentLineTypeEnum.Line, false)]
    [TestCase(ApprovalPlaceEnum.Measurement, UserFieldDocumentLineTypeEnum.None, false)]
    [TestCase(ApprovalPlaceEnum.Measurement, UserFieldDocumentLineTypeEnum.Header, true)]
    [TestCase(ApprovalPlaceEnum.Measurement, UserFieldDocumentLineTypeEnum.Line, false)]
    public void IsMeasurement_DeveClassificarCampo_QuandoCombinarTipoDocumentoELinha(
        ApprovalPlaceEnum place,
        UserFieldDocumentLineTypeEnum lineType,
        bool expected)
    {
        var userFieldD = new UserFieldD
        {
            DocumentTypeEnum = place,
            DocumentLineTypeEnm = lineType
        };

        var result = userFieldD.IsMeasurement();

        Assert.That(result, Is.EqualTo(expected));
    }

    /// <summary>
    /// Only Measurement with Line is expected to be true, making this the line counterpart of
    /// IsMeasurement.
    /// </summary>
    [TestCase(ApprovalPlaceEnum.Contract, UserFieldDocumentLineTypeEnum.None, false)]
    [TestCase(ApprovalPlaceEnum.Contract, UserFieldDocumentLineTypeEnum.Header, false)]
    [TestCase(ApprovalPlaceEnum.Contract, UserFieldDocumentLineTypeEnum.Line, false)]
    [TestCase(ApprovalPlaceEnum.Measurement, UserFieldDocumentLineTypeEnum.None, false)]
    [TestCase(ApprovalPlaceEnum.Measurement, UserFieldDocumentLineTypeEnum.Header, false)]
    [TestCase(ApprovalPlaceEnum.Measurement, UserFieldDocumentLineTypeEnum.Line, true)]
    public void IsMeasurementLine_DeveClassificarCampo_QuandoCombinarTipoDocumentoELinha(
        ApprovalPlaceEnum place,
        UserFieldDocumentLineTypeEnum lineType,
        bool expected)
    {
        var userFieldD = new UserFieldD
        {
            DocumentTypeEnum = place,
            DocumentLineTypeEnm = lineType
        };

        var result = userFieldD.IsMeasurementLine();

        Assert.That(result, Is.EqualTo(expected));
    }
    
    /// <summary>
    /// Unlike the methods above, IsFieldMeasurement ignores the line type in these cases. All three
    /// Measurement rows, None included, are expected to be true, and all Contract rows false.
    /// </summary>
    [TestCase(ApprovalPlaceEnum.Contract, UserFieldDocumentLineTypeEnum.None, false)]
    [TestCase(ApprovalPlaceEnum.Contract, UserFieldDocumentLineTypeEnum.Header, false)]
    [TestCase(ApprovalPlaceEnum.Contract, UserFieldDocumentLineTypeEnum.Line, false)]
    [TestCase(ApprovalPlaceEnum.Measurement, UserFieldDocumentLineTypeEnum.None, true)]
    [TestCase(ApprovalPlaceEnum.Measurement, UserFieldDocumentLineTypeEnum.Header, true)]
    [TestCase(ApprovalPlaceEnum.Measurement, UserFieldDocumentLineTypeEnum.Line, true)]
    public void IsFieldMeasurement_DeveClassificarCampo_QuandoCombinarTipoDocumentoELinha(
        ApprovalPlaceEnum place,
        UserFieldDocumentLineTypeEnum lineType,
        bool expected)
    {
        var userFieldD = new UserFieldD
        {
            DocumentTypeEnum = place,
            DocumentLineTypeEnm = lineType
        };

        var result = userFieldD.IsFieldMeasurement();

        Assert.That(result, Is.EqualTo(expected));
    }
    
    /// <summary>
    /// For these six cases this is the complement of IsFieldMeasurement: every Contract row is true
    /// whatever the line type, and every Measurement row is false.
    /// </summary>
    [TestCase(ApprovalPlaceEnum.Contract, UserFieldDocumentLineTypeEnum.None, true)]
    [TestCase(ApprovalPlaceEnum.Contract, UserFieldDocumentLineTypeEnum.Header, true)]
    [TestCase(ApprovalPlaceEnum.Contract, UserFieldDocumentLineTypeEnum.Line, true)]
    [TestCase(ApprovalPlaceEnum.Measurement, UserFieldDocumentLineTypeEnum.None, false)]
    [TestCase(ApprovalPlaceEnum.Measurement, UserFieldDocumentLineTypeEnum.Header, false)]
    [TestCase(ApprovalPlaceEnum.Measurement, UserFieldDocumentLineTypeEnum.Line, false)]
    public void IsFieldContract_DeveClassificarCampo_QuandoCombinarTipoDocumentoELinha(
        ApprovalPlaceEnum place,
        UserFieldDocumentLineTypeEnum lineType,
        bool expected)
    {
        var userFieldD = new UserFieldD
        {
            DocumentTypeEnum = place,
            DocumentLineTypeEnm = lineType
        };

        var result = userFieldD.IsFieldContract();

        Assert.That(result, Is.EqualTo(expected));
    }

    /// <summary>
    /// Each of the four conversion pairs gets two tests, one for each direction, so a write to
    /// either side must be readable through the other. For example, TypeEnum = DbType.Int32 must
    /// leave Type equal to (int)DbType.Int32.
    /// </summary>
    [Test]
    public void TypeEnum_DeveAtualizarValorInteiro_QuandoAtribuirEnumeracao()
    {
        var userFieldD = new UserFieldD();

        userFieldD.TypeEnum = DbType.Int32;

        var result = userFieldD.Type;

        Assert.That(result, Is.EqualTo((int)DbType.Int32));
    }

    /// <summary>
    /// This is the reverse direction: only the integer Type is written, and TypeEnum is expected to
    /// turn it back into DbType.Int32.
    /// </summary>
    [Test]
    public void TypeEnum_DeveRetornarEnumeracao_QuandoAtribuirValorInteiro()
    {
        var userFieldD = new UserFieldD
        {
            Type = (int)DbType.Int32
        };

        var result = userFieldD.TypeEnum;

        Assert.That(result, Is.EqualTo(DbType.Int32));
    }

    [Test]
    public void DocumentTypeEnum_DeveAtualizarValorInteiro_QuandoAtribuirEnumeracao()
    {
        var userFieldD = new UserFieldD();

        userFieldD.DocumentTypeEnum = ApprovalPlaceEnum.Measurement;

        var result = userFieldD.DocumentType;

        Assert.That(result, Is.EqualTo((int)ApprovalPlaceEnum.Measurement));
    }

    [Test]
    public void DocumentTypeEnum_DeveRetornarEnumeracao_QuandoAtribuirValorInteiro()
    {
        var userFieldD = new UserFieldD
        {
            DocumentType = (int)ApprovalPlaceEnum.Measurement
        };

        var result = userFieldD.DocumentTypeEnum;

        Assert.That(result, Is.EqualTo(ApprovalPlaceEnum.Measurement));
    }

    [Test]
    public void DocumentLineTypeEnm_DeveAtualizarValorInteiro_QuandoAtribuirEnumeracao()
    {
        var userFieldD = new UserFieldD();

        // The line-type pair uses the spelling DocumentLineTypeEnm for its enum side and
        // DocumentLineType for its integer side.
        userFieldD.DocumentLineTypeEnm = UserFieldDocumentLineTypeEnum.Line;

        var result = userFieldD.DocumentLineType;

        Assert.That(result, Is.EqualTo((int)UserFieldDocumentLineTypeEnum.Line));
    }

    [Test]
    public void DocumentLineTypeEnm_DeveRetornarEnumeracao_QuandoAtribuirValorInteiro()
    {
        var userFieldD = new UserFieldD
        {
            DocumentLineType = (int)UserFieldDocumentLineTypeEnum.Line
        };

        var result = userFieldD.DocumentLineTypeEnm;

        Assert.That(result, Is.EqualTo(UserFieldDocumentLineTypeEnum.Line));
    }

    [Test]
    public void ValidationEnum_DeveAtualizarValorInteiro_QuandoAtribuirEnumeracao()
    {
        var userFieldD = new UserFieldD();

        // Validation is held as an integer, and SqlCommand is expected to survive the round trip
        // through its (int) value.
        userFieldD.ValidationEnum = UserFieldValidationEnum.SqlCommand;

        var result = userFieldD.Validation;

        Assert.That(result, Is.EqualTo((int)UserFieldValidationEnum.SqlCommand));
    }

    [Test]
    public void ValidationEnum_DeveRetornarEnumeracao_QuandoAtribuirValorInteiro()
    {
        var userFieldD = new UserFieldD
        {
            Validation = (int)UserFieldValidationEnum.SqlCommand
        };

        var result = userFieldD.ValidationEnum;

        Assert.That(result, Is.EqualTo(UserFieldValidationEnum.SqlCommand));
    }

    [Test]
    public void UserFieldD_DeveManterOsValoresAtribuidos_QuandoAsPropriedadesForemPreenchidas()
    {
        // The numeric values differ from one another, and so do the string values. A property
        // wired to the wrong member would therefore show up as a mismatch rather than passing by
        // coincidence.
        var sut = new UserFieldD
        {
            FieldDescription = "Descrição do campo",
            UFDocLineId = 10,
            Mandatory = true,
            EditSize = 50,
            DefaultVal = "valor padrão",
            ValidValues = "A;B;C",
            Required = true,
            LinkedTable = "OITM",
            CopyToMeasurement = true,
            FieldBaseId = 7,
            UserFieldQueryId = 3
        };

        // Assert.Multiple reports every failing property in one run instead of stopping at the
        // first mismatch.
        Assert.Multiple(() =>
        {
            Assert.That(sut.FieldDescription, Is.EqualTo("Descrição do campo"));
            Assert.That(sut.UFDocLineId, Is.EqualTo(10));
            Assert.That(sut.Mandatory, Is.True);
            Assert.That(sut.EditSize, Is.EqualTo(50));
            Assert.That(sut.DefaultVal, Is.EqualTo("valor padrão"));
            Assert.That(sut.ValidValues, Is.EqualTo("A;B;C"));
            Assert.That(sut.Required, Is.True);
            Assert.That(sut.LinkedTable, Is.EqualTo("OITM"));
            Assert.That(sut.CopyToMeasurement, Is.True);
            Assert.That(sut.FieldBaseId, Is.EqualTo(7));
            Assert.That(sut.UserFieldQueryId, Is.EqualTo(3));
        });
    }
}
