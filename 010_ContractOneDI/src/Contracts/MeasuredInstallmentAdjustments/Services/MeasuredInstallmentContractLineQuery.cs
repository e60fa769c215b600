/*
 * Loads a contract's measured-installment lines for adjustment and prepares their proposed values.
 * GetMsrInstContractLines builds a TableQuery over ContractLine and adds virtual New* columns
 * through AddQueryFields. It then filters and fills the lines, and runs SetFieldsOfLine on each
 * one. SetFieldsOfLine loads the line's open installments, sets HasInstallmentOpen, and seeds the
 * New* fields from the line's current values and its installment due dates. The caller receives
 * only lines that still have open installments, so SetFieldsOfLine must run before that filter.
 */
using ContractOne.DI.Contracts.Billings;
using ContractOne.DI.Contracts.Billings.Domain;
using ContractOne.DI.Factory;
using ContractOne.DI.Migration.QueriesFormat;
using Obberel.DI;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace ContractOne.DI.Contracts.MeasuredInstallmentAdjustments.Services
{
	public class MeasuredInstallmentContractLineQuery : IMeasuredInstallmentContractLineQuery
	{
		/// <summary>
		/// Keeps lines of the given contract that are billed as measured installments and have a
		/// LineTotalBalance above zero. For example, a fully settled line with balance 0 is not
		/// returned.
		/// </summary>
		public List<MeasuredInstallmentContractLine> GetMsrInstContractLines(int contractId)
		{
			ContractLine contractLine = DBContractOne.CreateObject<ContractLine>();
			TableQuery tbQry = new TableQuery(contractLine);
			AddQueryFields(tbQry);

			tbQry.Where.Add(new QueryParam(contractLine.Collumns[ContractLine.FieldsName.ContractId], contractId));
			tbQry.Where.Add(new QueryParam(contractLine.Collumns[ContractLine.FieldsName.BillingType], BillingTypeEnum.MeasuredInstallment));
			tbQry.Where.Add(new QueryParam(contractLine.Collumns[ContractLine.FieldsName.LineTotalBalance], eCondition.Greater, decimal.Zero));

			// These alternatives are joined with Or, so a line passes when its disagreement status
			// is None, Parcial, or not recorded at all.
			tbQry.Wheres.Add(
			[
				 new QueryParam(contractLine.Collumns[ContractLine.FieldsName.DisagreedStatusId], DisagreementContractTypeEnum.None),

				 new QueryParam(contractLine.Collumns[ContractLine.FieldsName.DisagreedStatusId], DisagreementContractTypeEnum.Parcial)
				 {
					 Relationship = eRelationship.Or
				 },

				 new QueryParam(contractLine.Collumns[ContractLine.FieldsName.DisagreedStatusId], eCondition.IsNull)
				 {
					 Relationship = eRelationship.Or
				 },
			]);

			List<MeasuredInstallmentContractLine> contractLineList = contractLine.FillCollection<MeasuredInstallmentContractLine>(tbQry);

			// This must run before the filter below, because it is what sets HasInstallmentOpen.
			foreach(var line in contractLineList)
				SetFieldsOfLine(line);

			// Drops lines that have a balance but no open installment; the result is empty when no
			// line qualifies.
			List<MeasuredInstallmentContractLine> installmentOpenList = contractLineList.Where(c => c.HasInstallmentOpen).ToList();

			return installmentOpenList;
		}

		private void AddQueryFields(TableQuery tbQry)
		{
			// Chooses the current-date SQL expression for the database in use; it becomes the
			// value of the virtual date columns.
			string sqlGetDate = SqlFormat.IsHana() ? "(SELECT CURRENT_DATE FROM DUMMY)" : "GetDate()";

			// The virtual fields add New* columns to the result. Dates default to the current date
			// and numbers to zero until SetFieldsOfLine replaces them.
			tbQry.Fields.Add(new TableAdapterField(MeasuredInstallmentContractLine.NewFieldsName.NewDueDateBase, MeasuredInstallmentContractLine.NewFieldsDescription.NewDueDateBase, DbType.DateTime) { FieldType = eFieldType.Virtual, Value = sqlGetDate });
			tbQry.Fields.Add(new TableAdapterField(MeasuredInstallmentContractLine.NewFieldsName.NewBirthdayDate, MeasuredInstallmentContractLine.NewFieldsDescription.NewBirthdayDate, DbType.DateTime) { FieldType = eFieldType.Virtual, Value = sqlGetDate });
			tbQry.Fields.Add(new TableAdapterField(MeasuredInstallmentContractLine.NewFieldsName.NewDateBillingBase, MeasuredInstallmentContractLine.NewFieldsDescription.NewDateBillingBase, DbType.DateTime) { FieldType = eFieldType.Virtual, Value = sqlGetDate });
			tbQry.Fields.Add(new TableAdapterField(MeasuredInstallmentContractLine.NewFieldsName.NewInstallmentTotal, MeasuredInstallmentContractLine.NewFieldsDescription.NewInstallmentTotal, DbType.Int32) { FieldType = eFieldType.Virtual, Value = 0d });
			tbQry.Fields.Add(new TableAdapterField(MeasuredInstallmentContractLine.NewFieldsName.NewPriceUnit, MeasuredInstallmentContractLine.NewFieldsDescription.NewPriceUnit, DbType.Decimal) { FieldType = eFieldType.Virtual, Value = 0d });
			tbQry.Fields.Add(new TableAdapterField(MeasuredInstallmentContractLine.NewFieldsName.NewQuantity, MeasuredInstallmentContractLine.NewFieldsDescription.NewQuantity, DbType.Decimal) { FieldType = eFieldType.Virtual, Value = 0d });
			tbQry.Fields.Add(new TableAdapterField(MeasuredInstallmentContractLine.NewFieldsName.NewLineTotal, MeasuredInstallmentContractLine.NewFieldsDescription.NewLineTotal, DbType.Decimal) { FieldType = eFieldType.Virtual, Value = 0d });
			tbQry.Fields.Add(new TableAdapterField(MeasuredInstallmentContractLine.NewFieldsName.NewQuantityBalance, MeasuredInstallmentContractLine.NewFieldsDescription.NewQuantityBalance, DbType.Decimal) { FieldType = eFieldType.Virtual, Value = 0d });
			tbQry.Fields.Add(new TableAdapterField(MeasuredInstallmentContractLine.NewFieldsName.NewLineTotalBalance, MeasuredInstallmentContractLine.NewFieldsDescription.NewLineTotalBalance, DbType.Decimal) { FieldType = eFieldType.Virtual, Value = 0d });
		}

		private void SetFieldsOfLine(MeasuredInstallmentContractLine line)
		{
			line.FillOpenNewInstallments(); //carregado as parcelas em aberto.
			// Sorting by due date makes First the earliest open installment and Last the latest
			// one.
			var newInstallments = line.NewInstallments.OrderBy(c => c.DueDate).ToList();

			line.HasInstallmentOpen = newInstallments.Any();

			// A line without open installments keeps the query defaults and is removed by the
			// caller's filter.
			if (!line.HasInstallmentOpen)
				return;

			// The proposed values start equal to the current ones, so an untouched line proposes
			// no change.
			line.NewPriceUnit = line.PriceUnit;
			line.NewQuantity = line.Quantity;
			line.NewLineTotal = line.LineTotal;
			// Example: with three open installments, both base dates take the earliest due date
			// without its time part, the birthday date takes the latest one, and
			// NewInstallmentTotal becomes 3.
			line.NewDueDateBase = line.NewDateBillingBase = newInstallments.First().DueDate.Date;
			line.NewBirthdayDate = newInstallments.Last().DueDate.Date;
			line.NewInstallmentTotal = newInstallments.Count;
			line.NewQuantityBalance = line.QuantityBalance;
			line.NewLineTotalBalance = line.LineTotalBalance;
		}
	}
}
