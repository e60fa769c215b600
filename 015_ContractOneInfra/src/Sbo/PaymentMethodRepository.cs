/*
 * Answers whether a payment method exists or is linked to a business partner. The partner check
 * runs the query built by GetPaymentMethodQueryByPartner and then searches its rows in memory.
 */
using Obberel.DI;
using Obberel.DI.B1.BusinessPartners;
using Obberel.DI.B1.PaymentMethods;
using ContractOne.DI.Factory;
using ContractOne.DI.Sbo.Repositories;

namespace ContractOne.Infra.Sbo;

public class PaymentMethodRepository : IPaymentMethodRepository
{
	public bool IsLinkedToPartner(string companyDb, string cardCode, string payMethCod)
	{
		var paymentMethod = new PaymentMethod(companyDb);
		var mainTbQry = GetPaymentMethodQueryByPartner(companyDb, cardCode);
		var result = paymentMethod.FillCollection(mainTbQry);

		// Matching is done in memory with ordinal, case-sensitive string equality over all of the
		// partner's methods.
		return result.Any(c => c.PayMethCod == payMethCod);
	}

	public TableQuery GetPaymentMethodQueryByPartner(string companyDb, string cardCode)
	{
		var paymentMethod = new PaymentMethod(companyDb);
		var businessPartnerPaymentMethod = new BussinessPartnerPaymentMethod(companyDb);
		var mainTbQry = new TableQuery(paymentMethod);
		var bizPartnerMethodPayTblQry = new TableQuery(businessPartnerPaymentMethod, false);
		// Pairs each payment method with the partner assignment rows whose PymCode equals its
		// PayMethCod; the CardCode filter below then keeps only one partner's assignments.
		mainTbQry.Joins.Add(new Join(bizPartnerMethodPayTblQry,
			new WhereCollection
			{
				new(paymentMethod.Collumns[PaymentMethod.FieldsName.PayMethCod])
				{
					Value1Column =
						new QueryParam(businessPartnerPaymentMethod.Collumns[
							BussinessPartnerPaymentMethod.FieldsName.PymCode])
				}
			})
		);
		mainTbQry.Where.Add(new QueryParam(
			businessPartnerPaymentMethod.Collumns[BussinessPartnerPaymentMethod.FieldsName.CardCode], cardCode));
		return mainTbQry;
	}

	public bool ExistPayMethod(string payMethCod)
	{
		var payMeth = DBContractOne.CreateObject<PaymentMethod>();
		var mainTbQry = new TableQuery(payMeth, false);
		mainTbQry.Where.Add(new QueryParam(payMeth.Collumns[PaymentMethod.FieldsName.PayMethCod], payMethCod));

		// Returns true when at least one row has this code.
		return payMeth.FillCollection(mainTbQry).Any();
	}
}
