/*
 * NUnit tests that pin down how ContractAdditive behaves. Each pair of enum-backed properties is
 * checked in both directions: an integer column is read back as its enum, and an enum is written
 * into its integer column. The status predicates, the approval change and the plain storage of the
 * other properties are checked after that. Every test builds its own ContractAdditive, so no state
 * is shared and the tests can run in any order. The status predicate tests set the status through
 * StatusEnum, so they also depend on the StatusEnum-to-StatusId mapping checked in the first two
 * tests.
 */
using ContractOne.Domain.Additivies;
using ContractOne.Domain.Contracts;
using ContractOne.Domain.Enums;
using NUnit.Framework;
using SAPbobsCOM;
using System.Reflection;
using ContractAdditiveTypeEnum = ContractOne.Domain.Additivies.ContractAdditiveTypeEnum;
using ContractAdditiveReadjustTypeEnum = ContractOne.Domain.Additivies.ContractAdditiveReadjustTypeEnum;

namespace ContractOne.Tests.Domain.Additivies
{
    /// <summary>
    /// The fixture has no fields and no setup; each test arranges, acts and asserts on a local sut
    /// only.
    /// </summary>
    [TestFixture]
    public class ContractAdditiveTests
    {
        [Test]
        public void StatusEnum_DeveConverterOStatusIdParaOEnumCorrespondente_QuandoOStatusIdForInformado()
        {
            // Stores the raw integer the way a persisted column would hold it, then expects
            // StatusEnum to cast it back, so the PendingCorrection integer must read as
            // PendingCorrection.
            var sut = new ContractAdditive
            {
                StatusId = (int)ContractStatusEnum.PendingCorrection
            };

            var result = sut.StatusEnum;

            Assert.That(result, Is.EqualTo(ContractStatusEnum.PendingCorrection));
        }

        [Test]
        public void StatusEnum_DeveAtribuirOStatusIdCorrespondente_QuandoOEnumForInformado()
        {
            // Starts from a default-constructed additive, so only the StatusEnum setter can have
            // put the Approved integer into StatusId.
            var sut = new ContractAdditive();

            sut.StatusEnum = ContractStatusEnum.Approved;

            Assert.That(sut.StatusId, Is.EqualTo((int)ContractStatusEnum.Approved));
        }

        [Test]
        public void TypeEnum_DeveConverterOTypeIdParaOEnumCorrespondente_QuandoOTypeIdForInformado()
        {
            // ContractAdditiveTypeEnum here is the one that the file's using alias binds to the
            // Additivies namespace.
            var sut = new ContractAdditive
            {
                TypeId = (int)ContractAdditiveTypeEnum.MultipleAdjustments
            };

            var result = sut.TypeEnum;

            Assert.That(result, Is.EqualTo(ContractAdditiveTypeEnum.MultipleAdjustments));
        }

        [Test]
        public void TypeEnum_DeveAtribuirOTypeIdCorrespondente_QuandoOEnumForInformado()
        {
            var sut = new ContractAdditive();

            // The setter test uses a different member from the getter test, so the two directions
            // are checked with distinct values.
            sut.TypeEnum = ContractAdditiveTypeEnum.BusinessPartnerChange;

            Assert.That(sut.TypeId, Is.EqualTo((int)ContractAdditiveTypeEnum.BusinessPartnerChange));
        }

        [Test]
        public void ObjetcTypeDocumentEnum_DeveConverterOTypeDocumentIdParaOEnumCorrespondente_QuandoOTypeDocumentIdForInformado()
        {
            var sut = new ContractAdditive
            {
                TypeDocumentId = (int)ObjectTypeDocumentEnum.ContractAdditive
            };

            // ObjetcTypeDocumentEnum is the property name as it is spelled in the code; this test
            // reads the getter directly, and the next one writes through reflection.
            var result = sut.ObjetcTypeDocumentEnum;

            Assert.That(result, Is.EqualTo(ObjectTypeDocumentEnum.ContractAdditive));
        }

        [Test]
        public void ObjetcTypeDocumentEnum_DeveAtribuirOTypeDocumentIdCorrespondente_QuandoOEnumForAtribuidoPeloSetterPrivado()
        {
            var sut = new ContractAdditive();

            // GetProperty finds the property by this exact string, so if ObjetcTypeDocumentEnum is
            // renamed, propertyInfo is null and SetValue throws a NullReferenceException instead
            // of failing the assertion.
            var propertyInfo = typeof(ContractAdditive).GetProperty("ObjetcTypeDocumentEnum");
            // PropertyInfo.SetValue also invokes a non-public setter, so this works whatever
            // access the setter has; the assertion then checks that writing the enum filled
            // TypeDocumentId.
            propertyInfo.SetValue(sut, ObjectTypeDocumentEnum.ContractAdditive);

            Assert.That(sut.TypeDocumentId, Is.EqualTo((int)ObjectTypeDocumentEnum.ContractAdditive));
        }


        [Test]
        public void ContractAdditiveReadjustTypeEnum_DeveConverterOTipoDeReajusteParaOEnumCorrespondente_QuandoOTipoForInformado()
        {
            // Unlike the other integer properties, ContractAdditiveReadjustType has no Id suffix,
            // and its enum property has the same name as the enum type, which the alias at the top
            // resolves.
            var sut = new ContractAdditive
            {
                ContractAdditiveReadjustType = (int)ContractAdditiveReadjustTypeEnum.PriceGuarantee
            };

            var result = sut.ContractAdditiveReadjustTypeEnum;

            Assert.That(result, Is.EqualTo(ContractAdditiveReadjustTypeEnum.PriceGuarantee));
        }

        [Test]
        public void ContractAdditiveReadjustTypeEnum_DeveAtribuirOTipoDeReajusteCorrespondente_QuandoOEnumForInformado()
        {
            var sut = new ContractAdditive();

            sut.ContractAdditiveReadjustTypeEnum = ContractAdditiveReadjustTypeEnum.PriceGuarantee;

            Assert.That(sut.ContractAdditiveReadjustType, Is.EqualTo((int)ContractAdditiveReadjustTypeEnum.PriceGuarantee));
        }

        [Test]
        public void ObjTypeSboEnum_DeveConverterOObjTypeSboParaOEnumCorrespondente_QuandoOObjTypeSboForInformado()
        {
            // ObjTypeSbo holds the integer value of a SAPbobsCOM BoObjectTypes member, and the
            // getter must turn the integer for oPurchaseOrders back into that member.
            var sut = new ContractAdditive
            {
                ObjTypeSbo = (int)BoObjectTypes.oPurchaseOrders
            };

            var result = sut.ObjTypeSboEnum;

            Assert.That(result, Is.EqualTo(SAPbobsCOM.BoObjectTypes.oPurchaseOrders));
        }

        [Test]
        public void ObjTypeSboEnum_DeveAtribuirOObjTypeSboCorrespondente_QuandoOEnumForInformado()
        {
            var sut = new ContractAdditive();

            sut.ObjTypeSboEnum = BoObjectTypes.oPurchaseOrders;

            Assert.That(sut.ObjTypeSbo, Is.EqualTo((int)SAPbobsCOM.BoObjectTypes.oPurchaseOrders));
        }

        [Test]
        public void CreatedByEnum_DeveConverterOCreatedByParaOEnumCorrespondente_QuandoOCreatedByForInformado()
        {
            // CreatedBy and ApprovalBy both map to SourceApplicationEnum; for each of them the
            // getter test uses ContractWeb and the setter test uses ContractPlus.
            var sut = new ContractAdditive
            {
                CreatedBy = (int)SourceApplicationEnum.ContractWeb
            };

            var result = sut.CreatedByEnum;

            Assert.That(result, Is.EqualTo(SourceApplicationEnum.ContractWeb));
        }

        [Test]
        public void CreatedByEnum_DeveAtribuirOCreatedByCorrespondente_QuandoOEnumForInformado()
        {
            var sut = new ContractAdditive();

            sut.CreatedByEnum = SourceApplicationEnum.ContractPlus;

            Assert.That(sut.CreatedBy, Is.EqualTo((int)SourceApplicationEnum.ContractPlus));
        }

        [Test]
        public void ApprovalByEnum_DeveConverterOApprovalByParaOEnumCorrespondente_QuandoOApprovalByForInformado()
        {
            var sut = new ContractAdditive
            {
                ApprovalBy = (int)SourceApplicationEnum.ContractWeb
            };

            var result = sut.ApprovalByEnum;

            Assert.That(result, Is.EqualTo(SourceApplicationEnum.ContractWeb));
        }

        [Test]
        public void ApprovalByEnum_DeveAtribuirOApprovalByCorrespondente_QuandoOEnumForInformado()
        {
            var sut = new ContractAdditive();

            sut.ApprovalByEnum = SourceApplicationEnum.ContractPlus;

            Assert.That(sut.ApprovalBy, Is.EqualTo((int)SourceApplicationEnum.ContractPlus));
        }

        [Test]
        public void ContractAdditiveProcessEnum_DeveConverterOProcessIdParaOEnumCorrespondente_QuandoOProcessIdForInformado()
        {
            // ContractAdditiveProcessId round-trips through ContractAdditiveProcessEnum, and again
            // the getter and setter tests use different members.
            var sut = new ContractAdditive
            {
                ContractAdditiveProcessId = (int)ContractAdditiveProcessEnum.AdditiveDifference
            };

            var result = sut.ContractAdditiveProcessEnum;

            Assert.That(result, Is.EqualTo(ContractAdditiveProcessEnum.AdditiveDifference));
        }

        [Test]
        public void ContractAdditiveProcessEnum_DeveAtribuirOProcessIdCorrespondente_QuandoOEnumForInformado()
        {
            var sut = new ContractAdditive();

            sut.ContractAdditiveProcessEnum = ContractAdditiveProcessEnum.DistributionValueReadjustment;

            Assert.That(sut.ContractAdditiveProcessId, Is.EqualTo((int)ContractAdditiveProcessEnum.DistributionValueReadjustment));
        }

        [Test]
        public void ContractTypeEnum_DeveConverterOContractTypeIdParaOEnumCorrespondente_QuandoOContractTypeIdForInformado()
        {
            // ContractTypeId is checked with the customer case here and with the provider case in
            // the setter test.
            var sut = new ContractAdditive
            {
                ContractTypeId = (int)ContractTypeEnum.Customer
            };

            var result = sut.ContractTypeEnum;

            Assert.That(result, Is.EqualTo(ContractTypeEnum.Customer));
        }

        [Test]
        public void ContractTypeEnum_DeveAtribuirOContractTypeIdCorrespondente_QuandoOEnumForInformado()
        {
            var sut = new ContractAdditive();

            sut.ContractTypeEnum = ContractTypeEnum.Provider;

            Assert.That(sut.ContractTypeId, Is.EqualTo((int)ContractTypeEnum.Provider));
        }


        [Test]
        public void IsPendingCorrection_DeveRetornarVerdadeiro_QuandoOStatusForPendenteDeCorrecao()
        {
            // The status is set through the StatusEnum setter rather than StatusId, so a broken
            // StatusEnum mapping would show up here as well as in the first two tests.
            var sut = new ContractAdditive
            {
                StatusEnum = ContractStatusEnum.PendingCorrection
            };

            var result = sut.IsPendingCorrection();

            Assert.That(result, Is.True);
        }

        [Test]
        public void IsPendingCorrection_DeveRetornarFalso_QuandoOStatusForDiferenteDePendenteDeCorrecao()
        {
            // Approved is the only non-matching status tried, so this proves a false result for
            // that one value and not for every other status.
            var sut = new ContractAdditive
            {
                StatusEnum = ContractStatusEnum.Approved
            };

            var result = sut.IsPendingCorrection();

            Assert.That(result, Is.False);
        }

        [Test]
        public void IsPendingApprovation_DeveRetornarVerdadeiro_QuandoOStatusForPendenteDeAprovacao()
        {
            var sut = new ContractAdditive
            {
                StatusEnum = ContractStatusEnum.PendingApproval
            };

            var result = sut.IsPendingApprovation();

            Assert.That(result, Is.True);
        }

        [Test]
        public void IsPendingApprovation_DeveRetornarFalso_QuandoOStatusForDiferenteDePendenteDeAprovacao()
        {
            // Canceled is the single non-matching status tried for IsPendingApprovation.
            var sut = new ContractAdditive
            {
                StatusEnum = ContractStatusEnum.Canceled
            };

            var result = sut.IsPendingApprovation();

            Assert.That(result, Is.False);
        }

        [Test]
        public void IsAproved_DeveRetornarVerdadeiro_QuandoOStatusForAprovado()
        {
            var sut = new ContractAdditive
            {
                StatusEnum = ContractStatusEnum.Approved
            };

            var result = sut.IsAproved();

            Assert.That(result, Is.True);
        }

        [Test]
        public void IsAproved_DeveRetornarFalso_QuandoOStatusForDiferenteDeAprovado()
        {
            // PendingApproval, the starting status in the SetAproved test, is the value expected
            // to make IsAproved return false.
            var sut = new ContractAdditive
            {
                StatusEnum = ContractStatusEnum.PendingApproval
            };

            var result = sut.IsAproved();

            Assert.That(result, Is.False);
        }

        [Test]
        public void SetAproved_DeveAlterarOStatusParaAprovado_QuandoForChamado()
        {
            // Starting from PendingApproval means the assertion shows that SetAproved changed the
            // status, rather than finding it already Approved.
            var sut = new ContractAdditive
            {
                StatusEnum = ContractStatusEnum.PendingApproval
            };

            sut.SetAproved();

            Assert.That(sut.StatusEnum, Is.EqualTo(ContractStatusEnum.Approved));
        }

        [Test]
        public void ContractAdditive_DeveManterOsValoresAtribuidos_QuandoAsPropriedadesForemPreenchidas()
        {
            // The two dates are different, so a mix-up between DateAdd and CreateDate would be
            // caught.
            var dataAdicao = new DateTime(2026, 3, 10);
            var dataCriacao = new DateTime(2026, 3, 11);
            var dataConclusao = new ContractAdditiveDateConclusion();
            var ajusteMultiplo = new ContractAdditiveMultipleAdjustment();
            // Every scalar gets a distinct non-default value: the booleans are true and the
            // integers 1 through 7 go to different ids. A property wired to the wrong backing
            // field would therefore fail.
            var sut = new ContractAdditive
            {
                Id = 1,
                ContractId = 2,
                CompanyId = 3,
                CardCode = "F0001",
                CardName = "Fornecedor Teste",
                SequenceNumber = 4,
                DateAdd = dataAdicao,
                UserName = "usuario",
                Comments = "observacao",
                DocTotal = 150.75m,
                QuotationId = 5,
                OrderId = 6,
                AdditiveByParticipation = true,
                DocEntrySbo = 7,
                NotCopyUserFieldsToNewItem = true,
                CreateDate = dataCriacao,
                CreatedByContractModification = true,
                NotGenerateApprovalSequence = true,
                DateConclusion = dataConclusao,
                MultipleAdjustments = ajusteMultiplo
            };

            // Assert.Multiple gathers every failing check and reports them together instead of
            // stopping at the first mismatch.
            Assert.Multiple(() =>
            {
                Assert.That(sut.Id, Is.EqualTo(1));
                Assert.That(sut.ContractId, Is.EqualTo(2));
                Assert.That(sut.CompanyId, Is.EqualTo(3));
                Assert.That(sut.CardCode, Is.EqualTo("F0001"));
                Assert.That(sut.CardName, Is.EqualTo("Fornecedor Teste"));
                Assert.That(sut.SequenceNumber, Is.EqualTo(4));
                Assert.That(sut.DateAdd, Is.EqualTo(dataAdicao));
                Assert.That(sut.UserName, Is.EqualTo("usuario"));
                Assert.That(sut.Comments, Is.EqualTo("observacao"));
                Assert.That(sut.DocTotal, Is.EqualTo(150.75m));
                Assert.That(sut.QuotationId, Is.EqualTo(5));
                Assert.That(sut.OrderId, Is.EqualTo(6));
                Assert.That(sut.AdditiveByParticipation, Is.True);
                Assert.That(sut.DocEntrySbo, Is.EqualTo(7));
                Assert.That(sut.NotCopyUserFieldsToNewItem, Is.True);
                Assert.That(sut.CreateDate, Is.EqualTo(dataCriacao));
                Assert.That(sut.CreatedByContractModification, Is.True);
                Assert.That(sut.NotGenerateApprovalSequence, Is.True);
                // Is.SameAs compares references, so the two nested objects must be stored exactly
                // as given, not copied.
                Assert.That(sut.DateConclusion, Is.SameAs(dataConclusao));
                Assert.That(sut.MultipleAdjustments, Is.SameAs(ajusteMultiplo));
            });
        }
    }
}
