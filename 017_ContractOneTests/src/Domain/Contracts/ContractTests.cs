/*
 * Unit tests for the Contract domain entity. The constructor must create every collection and tag
 * the document as a contract. Assigning the type and status enums must write through to their
 * integer ids. Each status and SBO document-type predicate must be true only for its own value.
 * CheckIfWasActived must throw for a non-active contract, and GetGroupNumToSalesOrder must pick
 * the measurement group only when it is flagged. Attachment checks depend on a nonzero
 * DocEntrySbo. Contracts come either from object initializers or from
 * ContractProcessHelper.CriaContrato with an id, a type, a status and a flag.
 */
#nullable disable warnings

using ContractOne.Common.Sbo.Documents;
using ContractOne.Domain.Contracts;
using ContractOne.Domain.Contracts.Exceptions;
using ContractOne.Domain.Enums;
using ContractOne.Tests.Domain.Contracts.Helpers;
using NUnit.Framework;
using System.Collections.Generic;

namespace ContractOne.Tests.Domain.Contracts
{
	[TestFixture]
	public class ContractTests
	{
		[Test]
		public void Construtor_DeveInicializarColecoes_QuandoContratoForCriado()
		{
			var contrato = new Contract();

			Assert.Multiple(() =>
			{
				Assert.That(contrato.Lines, Is.Not.Null);
				Assert.That(contrato.Discounts, Is.Not.Null);
				Assert.That(contrato.Deliveries, Is.Not.Null);
				Assert.That(contrato.Undertakings, Is.Not.Null);
				Assert.That(contrato.UserFieldsTemp, Is.Not.Null);
			});
		}

		[Test]
		public void Construtor_DeveDefinirTipoDeDocumentoComoContrato_QuandoContratoForCriado()
		{
			var contrato = new Contract();

			Assert.That(contrato.ObjetcTypeDocumentEnum, Is.EqualTo(ObjectTypeDocumentEnum.Contract));
		}

		/// <summary>
		/// Each case gives the expected results of both predicates. None must answer false to both,
		/// so IsConstumerContract and IsProviderContract cannot be plain negations of each other.
		/// </summary>
		[TestCase(ContractTypeEnum.Customer, true, false)]
		[TestCase(ContractTypeEnum.Provider, false, true)]
		[TestCase(ContractTypeEnum.None, false, false)]
		public void TipoDeContrato_DeveIdentificarClienteOuFornecedor_QuandoTipoForDefinido(
			ContractTypeEnum tipo,
			bool esperadoCliente,
			bool esperadoFornecedor)
		{
			// The first argument is the contract id. Only the type varies across the cases here,
			// and the last flag is true in every call in this fixture.
			var contrato = ContractProcessHelper.CriaContrato(1, tipo, ContractStatusEnum.Active, true);

			var ehCliente = contrato.IsConstumerContract();
			var ehFornecedor = contrato.IsProviderContract();

			Assert.Multiple(() =>
			{
				Assert.That(ehCliente, Is.EqualTo(esperadoCliente));
				Assert.That(ehFornecedor, Is.EqualTo(esperadoFornecedor));
			});
		}

		[Test]
		public void ContractTypeEnum_DeveRefletirNoContractTypeId_QuandoTipoForAtribuido()
		{
			var contrato = new Contract();

			// The test sets only the enum and never ContractTypeId, so the id it checks can only
			// come from the enum setter.
			contrato.ContractTypeEnum = ContractTypeEnum.Provider;

			Assert.That(contrato.ContractTypeId, Is.EqualTo((int)ContractTypeEnum.Provider));
		}

		/// <summary>
		/// Each case expects exactly one of the four predicates to be true and the other three
		/// false. Blocked is left out because none of these predicates is read for it.
		/// </summary>
		[TestCase(ContractStatusEnum.Active)]
		[TestCase(ContractStatusEnum.PendingApproval)]
		[TestCase(ContractStatusEnum.Approved)]
		[TestCase(ContractStatusEnum.Closed)]
		public void Status_DeveIdentificarApenasOProprioStatus_QuandoStatusForDefinido(ContractStatusEnum status)
		{
			var contrato = ContractProcessHelper.CriaContrato(1, ContractTypeEnum.Customer, status, true);
			// Mapping each status to its predicate lets one loop compare every result with Key ==
			// status. Inside Assert.Multiple, all mismatches are reported, each labelled with its
			// status, instead of stopping at the first.
			var resultados = new Dictionary<ContractStatusEnum, bool>
			{
				[ContractStatusEnum.Active] = contrato.IsActived(),
				[ContractStatusEnum.PendingApproval] = contrato.IsPendingApproval(),
				[ContractStatusEnum.Approved] = contrato.IsApproved(),
				[ContractStatusEnum.Closed] = contrato.IsClosed()
			};

			Assert.Multiple(() =>
			{
				foreach (var resultado in resultados)
				{
					Assert.That(resultado.Value, Is.EqualTo(resultado.Key == status), $"Status {resultado.Key}");
				}
			});
		}

		[Test]
		public void ContractStatusEnum_DeveRefletirNoContractStatusId_QuandoStatusForAtribuido()
		{
			var contrato = new Contract();

			// Blocked is used here, so the write-through check also covers a status that has no
			// IsX predicate in this fixture.
			contrato.ContractStatusEnum = ContractStatusEnum.Blocked;

			Assert.That(contrato.ContractStatusId, Is.EqualTo((int)ContractStatusEnum.Blocked));
		}

		[Test]
		public void CheckIfWasActived_NaoDeveLancarExcecao_QuandoContratoEstiverAtivo()
		{
			var contrato = ContractProcessHelper.CriaContrato(1, ContractTypeEnum.Customer, ContractStatusEnum.Active, true);

			Assert.DoesNotThrow(() => contrato.CheckIfWasActived());
		}

		[Test]
		public void CheckIfWasActived_DeveLancarExcecao_QuandoContratoNaoEstiverAtivo()
		{
			// Id 12 is chosen so the message check can find it, and Blocked serves as a non-Active
			// status.
			var contrato = ContractProcessHelper.CriaContrato(12, ContractTypeEnum.Customer, ContractStatusEnum.Blocked, true);

			var ex = Assert.Throws<ContractNotActivedException>(() => contrato.CheckIfWasActived());

			// Only a substring is checked, so the exception text must contain the contract id but
			// its wording is free.
			Assert.That(ex.Message, Does.Contain("12"));
		}

		[Test]
		public void GetGroupNumToSalesOrder_DeveRetornarGroupNumDoContrato_QuandoMeasurementGroupNumNaoEstiverDefinido()
		{
			// The bool key of MeasurementGroupNum works as a "defined" flag. With false, the value
			// 9 is ignored and GroupNum 3 comes back.
			var contrato = new Contract { GroupNum = 3, MeasurementGroupNum = new KeyValuePair<bool, int>(false, 9) };

			var resultado = contrato.GetGroupNumToSalesOrder();

			Assert.That(resultado, Is.EqualTo(3));
		}

		[Test]
		public void GetGroupNumToSalesOrder_DeveRetornarGroupNumDaMedicao_QuandoMeasurementGroupNumEstiverDefinido()
		{
			// With the key true, the measurement value 9 takes precedence over GroupNum 3.
			var contrato = new Contract { GroupNum = 3, MeasurementGroupNum = new KeyValuePair<bool, int>(true, 9) };

			var resultado = contrato.GetGroupNumToSalesOrder();

			Assert.That(resultado, Is.EqualTo(9));
		}

		[TestCase(eDocObjectType.PurchaseRequest)]
		[TestCase(eDocObjectType.PurchaseQuotation)]
		[TestCase(eDocObjectType.PurchaseOrder)]
		[TestCase(eDocObjectType.SalesOrder)]
		[TestCase(eDocObjectType.SalesQuotation)]
		public void TipoDeDocumentoSbo_DeveIdentificarApenasOProprioTipo_QuandoObjTypeSboForDefinido(eDocObjectType tipo)
		{
			var contrato = new Contract { ObjTypeSboEnum = tipo };
			// Same pattern as the status test: every document-type predicate is read and only the
			// one matching ObjTypeSboEnum may be true.
			var resultados = new Dictionary<eDocObjectType, bool>
			{
				[eDocObjectType.PurchaseRequest] = contrato.IsPurchaseRequest(),
				[eDocObjectType.PurchaseQuotation] = contrato.IsPurchaseQuotations(),
				[eDocObjectType.PurchaseOrder] = contrato.IsPurchaseOrder(),
				[eDocObjectType.SalesOrder] = contrato.IsSalesOrder(),
				[eDocObjectType.SalesQuotation] = contrato.IsSalesQuotation()
			};

			Assert.Multiple(() =>
			{
				foreach (var resultado in resultados)
				{
					Assert.That(resultado.Value, Is.EqualTo(resultado.Key == tipo), $"Tipo {resultado.Key}");
				}
			});
		}

		/// <summary>
		/// Sales quotation and sales order count as sale, while purchase request, quotation and
		/// order count as purchase, so each listed type falls in exactly one group.
		/// </summary>
		[TestCase(eDocObjectType.SalesOrder, true, false)]
		[TestCase(eDocObjectType.SalesQuotation, true, false)]
		[TestCase(eDocObjectType.PurchaseOrder, false, true)]
		[TestCase(eDocObjectType.PurchaseQuotation, false, true)]
		[TestCase(eDocObjectType.PurchaseRequest, false, true)]
		public void IsDocumentSaleOuPurchase_DeveClassificarDocumento_QuandoObjTypeSboForDefinido(
			eDocObjectType tipo,
			bool esperadoVenda,
			bool esperadoCompra)
		{
			var contrato = new Contract { ObjTypeSboEnum = tipo };

			var ehVenda = contrato.IsDocumentSale();
			var ehCompra = contrato.IsDocumentPurchase();

			Assert.Multiple(() =>
			{
				Assert.That(ehVenda, Is.EqualTo(esperadoVenda));
				Assert.That(ehCompra, Is.EqualTo(esperadoCompra));
			});
		}

		[Test]
		public void HasDocumentAtached_DeveRetornarFalso_QuandoDocEntrySboForZero()
		{
			// The default for DocEntrySbo is zero, which must count as no attached document.
			var contrato = new Contract { DocEntrySbo = default };

			var resultado = contrato.HasDocumentAtached();

			Assert.That(resultado, Is.False);
		}

		[Test]
		public void HasDocumentAtached_DeveRetornarVerdadeiro_QuandoDocEntrySboForDiferenteDeZero()
		{
			var contrato = new Contract { DocEntrySbo = 100 };

			var resultado = contrato.HasDocumentAtached();

			Assert.That(resultado, Is.True);
		}

		[TestCase(eDocObjectType.SalesQuotation)]
		[TestCase(eDocObjectType.SalesOrder)]
		[TestCase(eDocObjectType.PurchaseQuotation)]
		[TestCase(eDocObjectType.PurchaseOrder)]
		[TestCase(eDocObjectType.PurchaseRequest)]
		public void HasDocumentoAnexado_DeveIdentificarApenasOProprioTipo_QuandoExistirDocEntrySbo(eDocObjectType tipo)
		{
			// A nonzero DocEntrySbo is set in every case, so each result depends only on whether
			// the object type matches.
			var contrato = new Contract { DocEntrySbo = 100, ObjTypeSboEnum = tipo };
			var resultados = new Dictionary<eDocObjectType, bool>
			{
				[eDocObjectType.SalesQuotation] = contrato.HasSalesQuotationAtached(),
				[eDocObjectType.SalesOrder] = contrato.HasSalesOrderAtached(),
				[eDocObjectType.PurchaseQuotation] = contrato.HasPurchaseQuotationAtached(),
				[eDocObjectType.PurchaseOrder] = contrato.HasPurchaseOrderAtached(),
				[eDocObjectType.PurchaseRequest] = contrato.HasPurchaseRequestAtached()
			};

			Assert.Multiple(() =>
			{
				foreach (var resultado in resultados)
				{
					Assert.That(resultado.Value, Is.EqualTo(resultado.Key == tipo), $"Tipo {resultado.Key}");
				}
			});
		}

		[Test]
		public void HasSalesOrderAtached_DeveRetornarFalso_QuandoNaoHouverDocumentoAnexado()
		{
			// The type matches here but DocEntrySbo is zero, so HasSalesOrderAtached must require
			// both a matching type and an attached entry.
			var contrato = new Contract { DocEntrySbo = default, ObjTypeSboEnum = eDocObjectType.SalesOrder };

			var resultado = contrato.HasSalesOrderAtached();

			Assert.That(resultado, Is.False);
		}
	}
}
