/*
 * Checks payment terms by group number and returns a DataTable of group numbers and group names
 * for a company database.
 */
using ContractOne.DI.Factory;
using ContractOne.DI.Migration.QueriesFormat;
using Obberel.DI;
using Obberel.DI.B1.PaymentTerms;
using ContractOne.DI.Sbo.Repositories;
using System;
using System.Data;

namespace ContractOne.Infra.Sbo;

public class PaymentTermRepository : IPaymentTermRepository
{
	public bool ExistGroupNum(int groupNum)
	{
		var itens = DBContractOne.CreateObject<PaymentTerm>();
		var mainTbQry = new TableQuery(itens, false);
		mainTbQry.Where.Add(new QueryParam(itens.Collumns[PaymentTerm.FieldsName.GroupNum], groupNum));

		// Returns true when any row has this group number.
		return itens.FillCollection(mainTbQry).Any();
	}

	public DataTable GetPaymentTermsByGroupNumInt(string companyDb)
	{
		var paymentTerm = new PaymentTerm(companyDb);
		var mainTbQry = new TableQuery(paymentTerm, false);
		// GroupNum is emitted as a SQL CAST to int over this query's own alias, rather than as the
		// plain column, under the same field name.
		var groupNumField = new TableAdapterField(PaymentTerm.FieldsName.GroupNum, PaymentTerm.Description.GroupNum,
			DbType.Int32)
		{
			FieldType = eFieldType.Command,
			Value = SqlFormat.FormatQuery($"CAST([{mainTbQry.Alias}].[{PaymentTerm.FieldsName.GroupNum}] AS int)")
		};
		mainTbQry.Fields.Add(groupNumField);
		mainTbQry.Fields.Add(paymentTerm.Collumns[PaymentTerm.FieldsName.PymntGroup]);

		// GetData returns a DataTable rather than adapter objects.
		return paymentTerm.GetData(mainTbQry);
	}
}
