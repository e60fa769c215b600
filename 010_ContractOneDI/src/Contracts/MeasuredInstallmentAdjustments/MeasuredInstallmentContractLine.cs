/*
 * Represents a contract line that carries a proposed set of values beside its stored ones: price,
 * quantity, totals, balances, base dates and installment count. It also holds a list of
 * installments built from the line's open installments. FillOpenNewInstallments loads the open
 * installments from the database into InstallmentList and builds one new Installment from each
 * into NewInstallments. RefreshNewTotals recalculates the derived New* totals and pushes the new
 * line total onto every entry of NewInstallments. The New* properties are backed by
 * TableAdapterField objects named after NewFieldsName, the same names the query service uses for
 * its virtual columns. A separate small class bundles a contract id, an apportionment flag and
 * comments.
 */
using System;
using System.Collections.Generic;
using System.Data;
using ContractOne.Common.Localizations;
using ContractOne.DI.Contracts.Billings;
using ContractOne.DI.Contracts.Billings.Domain;
using Obberel.DI;

namespace ContractOne.DI.Contracts.MeasuredInstallmentAdjustments;

public class MeasuredInstallmentContractLine : ContractLine
{
	public override void Create()
	{
	}

	public MeasuredInstallmentContractLine()
	{
		// Starts empty so FillOpenNewInstallments can append and RefreshNewTotals can loop without
		// a null check.
		NewInstallments = [];
	}

	#region Campos virtuais

	/// <summary>
	/// Queries installments whose ContractLineId equals this line's Id and whose status is Open,
	/// and keeps them in the inherited InstallmentList. The list is not cleared first, so calling
	/// this twice adds every open installment a second time.
	/// </summary>
	public void FillOpenNewInstallments()
	{
		InstallmentList = Factory.DBContractOne.GetAll<Installment>(
			new KeyValuePair<string, object>(Installment.FieldsName.ContractLineId, Id),
			new KeyValuePair<string, object>(Installment.FieldsName.InstallmentStatusId, InstallmentStatusEnum.Open));

		foreach (Installment installment in InstallmentList)
		{
			Installment newInstallment = new(installment);
			NewInstallments.Add(newInstallment);
		}
	}

	/// <summary>
	/// Filled by FillOpenNewInstallments; RefreshNewTotals overwrites the DocTotal of each entry.
	/// </summary>
	public List<Installment> NewInstallments { get; set; }

	/// <summary>
	/// Set by the query service after loading the open installments; only lines where it is true
	/// are returned from that query.
	/// </summary>
	public bool HasInstallmentOpen { get; set; }

	#endregion

	#region Campos

	/// <summary>
	/// These column names must stay identical to the names the query service gives its virtual
	/// fields, or the New* values are not matched to the query result.
	/// </summary>
	public struct NewFieldsName
	{
		public static readonly string NewDueDateBase = "NewDueDateBase";
		public static readonly string NewBirthdayDate = "NewBirthdayDate";
		public static readonly string NewDateBillingBase = "NewDateBillingBase";
		public static readonly string NewInstallmentTotal = "NewInstallmentTotal";
		public static readonly string NewPriceUnit = "NewPriceUnit";
		public static readonly string NewQuantity = "NewQuantity";
		public static readonly string NewLineTotal = "NewLineTotal";
		public static readonly string NewQuantityBalance = "NewQuantityBalance";
		public static readonly string NewLineTotalBalance = "NewLineTotalBalance";

	}

	/// <summary>
	/// Captions shown for the New* fields, passed through i18n for translation.
	/// </summary>
	public struct NewFieldsDescription
	{
		public static readonly string NewDueDateBase = "Novo Vencimento Base".i18n();
		public static readonly string NewBirthdayDate = "Novo Aniversário".i18n();
		public static readonly string NewDateBillingBase = "Data de faturamento base".i18n();
		public static readonly string NewInstallmentTotal = "Nova Qtd. Parcelas".i18n();
		public static readonly string NewPriceUnit = "Novo Preço Unitário".i18n();
		public static readonly string NewQuantity = "Nova Quantidade".i18n();
		public static readonly string NewLineTotal = "Novo Total da Linha".i18n();
		public static readonly string NewQuantityBalance = "Novo Saldo (Quantidade)".i18n();
		public static readonly string NewLineTotalBalance = "Novo saldo ($)".i18n();
	}

	private readonly TableAdapterField m_NewDueDateBase = new(NewFieldsName.NewDueDateBase, NewFieldsDescription.NewDueDateBase, DbType.DateTime);
	private readonly TableAdapterField m_NewBirthdayDate = new(NewFieldsName.NewBirthdayDate, NewFieldsDescription.NewBirthdayDate, DbType.DateTime);
	private readonly TableAdapterField m_NewDateBillingBase = new(NewFieldsName.NewDateBillingBase, NewFieldsDescription.NewDateBillingBase, DbType.DateTime);
	private readonly TableAdapterField m_NewInstallmentTotal = new(NewFieldsName.NewInstallmentTotal, NewFieldsDescription.NewInstallmentTotal, DbType.Int32);
	private readonly TableAdapterField m_NewPriceUnit = new(NewFieldsName.NewPriceUnit, NewFieldsDescription.NewPriceUnit, DbType.Decimal, 18, 6);
	private readonly TableAdapterField m_NewQuantity = new(NewFieldsName.NewQuantity, NewFieldsDescription.NewQuantity, DbType.Decimal, 18, 6);
	private readonly TableAdapterField m_NewLineTotal = new(NewFieldsName.NewLineTotal, NewFieldsDescription.NewLineTotal, DbType.Decimal, 18, 6);
	private readonly TableAdapterField m_NewQuantityBalance = new(NewFieldsName.NewQuantityBalance, NewFieldsDescription.NewQuantityBalance, DbType.Decimal, 18, 6);
	private readonly TableAdapterField m_NewLineTotalBalance = new(NewFieldsName.NewLineTotalBalance, NewFieldsDescription.NewLineTotalBalance, DbType.Decimal, 18, 6);

	/// <summary>
	/// Each getter reads through the field's typed accessor, and each setter stores the raw value
	/// on the backing field.
	/// </summary>
	public DateTime NewDueDateBase
	{
		get { return m_NewDueDateBase.GetDateTime(); }
		set { m_NewDueDateBase.Value = value; }
	}

	public DateTime NewBirthdayDate
	{
		get { return m_NewBirthdayDate.GetDateTime(); }
		set { m_NewBirthdayDate.Value = value; }
	}

	public DateTime NewDateBillingBase
	{
		get { return m_NewDateBillingBase.GetDateTime(); }
		set { m_NewDateBillingBase.Value = value; }
	}

	public int NewInstallmentTotal
	{
		get { return m_NewInstallmentTotal.GetInt32(); }
		set { m_NewInstallmentTotal.Value = value; }
	}

	public decimal NewPriceUnit
	{
		get { return m_NewPriceUnit.GetDecimal(); }
		set { m_NewPriceUnit.Value = value; }
	}

	public decimal NewQuantity
	{
		get { return m_NewQuantity.GetDecimal(); }
		set { m_NewQuantity.Value = value; }
	}

	public decimal NewLineTotal
	{
		get { return m_NewLineTotal.GetDecimal(); }
		set { m_NewLineTotal.Value = value; }
	}

	public decimal NewQuantityBalance
	{
		get { return m_NewQuantityBalance.GetDecimal(); }
		set { m_NewQuantityBalance.Value = value; }
	}

	public decimal NewLineTotalBalance
	{
		get { return m_NewLineTotalBalance.GetDecimal(); }
		set { m_NewLineTotalBalance.Value = value; }
	}

	#endregion

	#region Métodos

	/// <summary>
	/// NewLineTotal is computed first because NewLineTotalBalance depends on it. Example:
	/// NewQuantity 2, NewPriceUnit 10.5 and NewInstallmentTotal 12 give NewLineTotal 21,
	/// NewQuantityBalance 24 and NewLineTotalBalance 252, and every new installment gets DocTotal
	/// 21.
	/// </summary>
	public void RefreshNewTotals()
	{
		NewLineTotal = NewQuantity * NewPriceUnit;
		NewQuantityBalance = NewQuantity * NewInstallmentTotal;
		NewLineTotalBalance = NewLineTotal * NewInstallmentTotal;
		foreach (Installment newInstallment in NewInstallments) newInstallment.DocTotal = NewLineTotal;
	}

	#endregion
}

/// <summary>
/// A property bag whose values come straight from the primary constructor parameters.
/// </summary>
public class MeasuredInstallmentContractLineParam(int contractId, bool keepApportionmentConfig, string comments)
{
	public int ContractId { get; set; } = contractId;

	public bool KeepApportionmentConfig { get; set; } = keepApportionmentConfig;

	public string Comments { get; set; } = comments;
}
