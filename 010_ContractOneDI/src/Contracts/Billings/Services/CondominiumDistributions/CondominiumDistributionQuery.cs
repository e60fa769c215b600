/*
 * Builds and runs the database queries that turn a contract into CondominiumDistribution rows,
 * drawing on one of three sources: the contract's own undertakings and products, a closed product
 * extra cost, or an existing condominium measurement whose owners await release. GetDistributions
 * is the entry point. The filter's partial flag and its classification provision type pick one of
 * the private query builders, the chosen inner query is wrapped in an outer select, and extra-cost
 * rows may be appended afterwards. Each builder renames its columns to CondominiumDistribution
 * field names and fills any gaps with constant fields, so every source yields rows of the same
 * shape. Missing release dates throw an exception, while a missing provision type is only recorded
 * as a notification for the caller to read.
 */
using ContractOne.Common.Localizations;
using ContractOne.Common.Notifications;
using ContractOne.DI.Factory;
using ContractOne.DI.Helpers.AdapterHelper;
using ContractOne.DI.Settings;
using System;
using System.Collections.Generic;
using System.Linq;
using Obberel.DI;
using Obberel.DI.B1;
using Obberel.DI.B1.BusinessPartners;
using Obberel.DI.B1.BusinessPlaces;
using System.Data;
using ContractOne.DI.Contracts.ContractProducts;
using ContractOne.DI.Migration.QueriesFormat;
using ContractOne.DI.ProductExtraCosts;
using ContractOne.DI.Undertakings.Products.UndertakingProducts;
using ContractOne.DI.Undertakings;
using ContractOne.DI.Contracts.Billings.Domain.CondominiumDistributions;
using ContractOne.DI.Contracts.Billings.Domain.CondominiumMeasurements;

namespace ContractOne.DI.Contracts.Billings.Services.CondominiumDistributions
{
	/// <summary>
	/// Inherits its notification list from NotificationContext and re-exposes it publicly. The only
	/// per-instance state is the branch-mode flag read at construction. Every other object is
	/// created inside the method that uses it, so each query is built from fresh column
	/// definitions.
	/// </summary>
	public class CondominiumDistributionQuery
		: NotificationContext
		, Interfaces.CondominiumDistributions.ICondominiumDistributionQuery
	{
		#region Constants
		private const string ALLOWED_OR_PROVISIONED = "ALLOWED_OR_PROVISIONED";
		/// <summary>
		/// Full share, in percent, written as a constant into PercentageParticipation on every
		/// non-partial row, and into DistributionPrct on extra-cost rows. Extra-cost rows are not
		/// split between undertakings, so they get 100 in both columns.
		/// </summary>
		private const int ONE_HUNDRED = 100;
		#endregion

		#region Fieds
		/// <summary>
		/// Set once in the constructor. AddBusinessPlaceFields reads it to decide whether business
		/// place data comes from a join through the contract's company source or from a table-wide
		/// subquery. A change to the setting after construction is not seen by an existing
		/// instance.
		/// </summary>
		private readonly bool IsMultiBranch;
		/// <summary>
		/// These members pass through the notification state inherited from NotificationContext,
		/// which GetAndValidClassificationProvisionType appends to. Notifications accumulate across
		/// calls on the same instance until ClearAllNotifications empties them, so a reused
		/// instance can report notifications from an earlier contract.
		/// </summary>
		public IReadOnlyCollection<Notification> NotificationsCtx { get => Notifications; }
		public bool HasCtxNotifications { get => HasNotifications; }
		public void ClearAllNotifications() => ClearNotifications();
		#endregion

		#region Constructors
		public CondominiumDistributionQuery()
		{
			// The setting is read here rather than per query, so every query this instance builds
			// uses the same branch mode.
			IsMultiBranch = Setting.IsMultiBranch();
		}
		#endregion

		#region Methods
		/// <summary>
		/// Builds a filter for a single contract line, passing the billing start and end dates from
		/// billingFilters. The provision type and measurement status are passed as None and the
		/// remaining numeric arguments as zero. With None, GetDistributionsQuery and
		/// GetDistributionsPartialQuery take the non-Sprayed branch. If these dates end up as
		/// DateTime.MinValue in the filter's effective dates, the later ValidDates check makes
		/// GetDistributions throw.
		/// </summary>
		public CondominiumDistributionFilter GetDistributionFilterByBillingFilters(BillingFilters billingFilters, string companyDb, int contractLineId)
		{
			var distFilter = new CondominiumDistributionFilter(contractLineId, companyDb, ClassificationProvisionTypeEnum.None, 0, 
				billingFilters.StartDate, billingFilters.EndDate, 0, 0, CondominiumMeasurementStatusEnum.None);

			return distFilter;
		}

		/// <summary>
		/// Looks up the provision type stored on the classification. When the type is None, the
		/// method records a notification that names the contract instead of throwing. None also
		/// comes back when no classification row has that id, because
		/// GetClassificationProvisionType maps an empty result to None. The value is returned
		/// either way, so the caller must check HasCtxNotifications or the result before building
		/// distributions with it.
		/// </summary>
		public ClassificationProvisionTypeEnum GetAndValidClassificationProvisionType(int contractId, int classificationId)
		{
			var classificationProvisionType = GetClassificationProvisionType(classificationId);
			// The notification key is the local variable's name, so notifications raised here are
			// keyed "classificationProvisionType".
			if (ClassificationProvisionTypeEnum.None.Equals(classificationProvisionType))
				AddNotification(nameof(classificationProvisionType), $"Não foi definido tipo de faturamento (Distribuição) na classificação do contrato {contractId}");

			return classificationProvisionType;
		}

		/// <summary>
		/// Returns every distribution row for the filter. There are two stages: the main query,
		/// chosen by the partial flag and the provision type, and then the optional extra-cost rows
		/// appended by AddDistributionsByExtraCost. ValidDates runs inside both query selectors, so
		/// a filter without release dates throws before any database access. The returned list
		/// holds the main rows first and any extra-cost rows after them.
		/// </summary>
		public List<CondominiumDistribution> GetDistributions(CondominiumDistributionFilter distFilter)
		{
			var dist = DBContractOne.CreateObject<CondominiumDistribution>();
			var select = new TableQuery();
			TableQuery distSelect;
			// Partial filters read from the rows already saved for a condominium measurement,
			// while other filters read from the contract's undertakings and products. For example,
			// a non-partial filter whose provision type is Sprayed goes to
			// GetDistributionsProductsOwners and produces one row per product owner. The same
			// filter with any other type gets one row per product.
			if (distFilter.IsMsrPartialAllowedProvisioned())
				distSelect = GetDistributionsPartialQuery(distFilter);
			else
				distSelect = GetDistributionsQuery(distFilter);
			// The outer select lists every CondominiumDistribution column and reads them from the
			// inner query, which is attached as a derived table named DISTRIBUTION. Each inner
			// builder must therefore expose a column for each of those names, either by aliasing a
			// real column or by adding a constant field. Otherwise the outer select would name a
			// column the inner query does not provide.
			select.Fields.AddRange(dist.Collumns);
			select.InternalQuery.Add(distSelect);
			select.Alias = "DISTRIBUTION";

			// FillCollection maps each result row onto a new CondominiumDistribution by column
			// name. This is why every builder aliases its source columns to
			// CondominiumDistribution.FieldsName values.
			var distributions = dist.FillCollection<CondominiumDistribution>(select);
			
			// The list is passed in and extended in place. Nothing is added for partial filters,
			// nor when the filter's extra-cost id equals zero.
			AddDistributionsByExtraCost(distributions, distFilter);
			
			return distributions;
		}

		/// <summary>
		/// Selects the builder for rows taken directly from contract data. The date check comes
		/// first, so it applies to both branches. The Sprayed type leads to the owner-level
		/// builder, which joins product periods and owners. Every other type, including None, leads
		/// to the product-level builder, which gives one owner-less row per product.
		/// </summary>
		private TableQuery GetDistributionsQuery(CondominiumDistributionFilter distFilter)
		{
			ValidDates(distFilter.EffDateInitial, distFilter.EffDateFinal);
			if (ClassificationProvisionTypeEnum.Sprayed.Equals(distFilter.ClassificationProvisionTypeEnum))
				return GetDistributionsProductsOwners(distFilter);
			else
				return GetDistributionsProducts(distFilter);
		}

		/// <summary>
		/// Mirror of GetDistributionsQuery for partial filters. It validates the same dates and
		/// uses the Sprayed type to choose between the two builders that read an existing
		/// condominium measurement. Both of those builders keep only owners whose status is
		/// WaitingRelease.
		/// </summary>
		private TableQuery GetDistributionsPartialQuery(CondominiumDistributionFilter distFilter)
		{
			ValidDates(distFilter.EffDateInitial, distFilter.EffDateFinal);
			if (ClassificationProvisionTypeEnum.Sprayed.Equals(distFilter.ClassificationProvisionTypeEnum))
				return GetDistributionsProductsOwnerPartial(distFilter);
			else
				return GetDistributionsProductsPartial(distFilter);
		}

		/// <summary>
		/// Runs only when the filter is not partial and its ProductExtraCostId does not compare
		/// equal to decimal zero. The Sprayed type again picks the owner-level variant. Because the
		/// rows are added to the caller's list, a second call with the same list would add
		/// duplicate extra-cost rows.
		/// </summary>
		private void AddDistributionsByExtraCost(List<CondominiumDistribution> dists, CondominiumDistributionFilter distFilter)
		{
			if (!distFilter.IsMsrPartialAllowedProvisioned() && !0M.Equals(distFilter.ProductExtraCostId))
			{
				var dist = DBContractOne.CreateObject<CondominiumDistribution>();
				var select = new TableQuery();
				// The extra-cost builders use the same Sprayed split as the main query, so
				// extra-cost rows arrive at the same granularity as the rows they join: per owner
				// for Sprayed, per product otherwise.
				if (ClassificationProvisionTypeEnum.Sprayed.Equals(distFilter.ClassificationProvisionTypeEnum))
					select = GetDistributionsProductsOwnersExtraCost(distFilter);
				else
					select = GetDistributionsProductsExtraCost(distFilter);

				// This query is filled directly, without the DISTRIBUTION wrapper used in
				// GetDistributions, so the columns it yields come straight from the aliases and
				// constant fields that the builder sets.
				var distributions = dist.FillCollection<CondominiumDistribution>(select);
				dists.AddRange(distributions);
			}
		}

		/// <summary>
		/// Builds one row per available, postable undertaking product that is the target of the
		/// given closed extra cost on the contract. The row carries a full 100 percent share, the
		/// ExtraCost source, and zeros for every computed value, ready for later calculation. The
		/// owner is the contract's own card holder. Business place data is added according to the
		/// branch mode.
		/// </summary>
		private TableQuery GetDistributionsProductsExtraCost(CondominiumDistributionFilter distFilter)
		{
			var dist = DBContractOne.CreateObject<CondominiumDistribution>();
			var cont = DBContractOne.CreateObject<Contract>();
			var extraCost = DBContractOne.CreateObject<ProductExtraCosts.ProductExtraCost>();
			var classf = DBContractOne.CreateObject<Classification>();
			var bplSrc = DBContractOne.CreateObject<CompanySource>();
			var contProd = DBContractOne.CreateObject<ContractUndertaking>();
			var undert = DBContractOne.CreateObject<Undertaking>();
			var undProd = DBContractOne.CreateObject<UndertakingProduct>();

			// The table aliases T0 to T6 are plain text. The contract's card-code expressions
			// below are written against selectCont.Alias, so renaming T0 requires no other change.
			// Any hand-written reference to another alias would need to follow such a rename.
			var selectCont = new TableQuery(cont, false, "T0");
			var selectExtraCost = new TableQuery(extraCost, false, "T1");
			var selectClassf = new TableQuery(classf, false, "T2");
			var selectBusPl = new TableQuery(bplSrc, false, "T3");
			var selectContProd = new TableQuery(contProd, false, "T4");
			var selectUndert = new TableQuery(undert, false, "T5");
			var selectUndProd = new TableQuery(undProd, false, "T6");

			// Renaming the column to the CondominiumDistribution field name is what lets
			// FillCollection put the contract id into ContractId. The same applies to each alias
			// assignment below.
			cont.Collumns[Contract.FieldsName.Id].Alias = CondominiumDistribution.FieldsName.ContractId;

			undert.Collumns[Undertaking.FieldsName.Id].Alias = CondominiumDistribution.FieldsName.UndertakingId;
			undert.Collumns[Undertaking.FieldsName.Code].Alias = CondominiumDistribution.FieldsName.UndertakingCode;
			undert.Collumns[Undertaking.FieldsName.Name].Alias = CondominiumDistribution.FieldsName.UndertakingName;

			undProd.Collumns[UndertakingProduct.FieldsName.Id].Alias = CondominiumDistribution.FieldsName.ProductId;
			undProd.Collumns[UndertakingProduct.FieldsName.Code].Alias = CondominiumDistribution.FieldsName.ProductCode;
			undProd.Collumns[UndertakingProduct.FieldsName.Name].Alias = CondominiumDistribution.FieldsName.ProductName;

			selectCont.Fields.Add(cont.Collumns[Contract.FieldsName.Id]);
			selectCont.Fields.Add(cont.Collumns[Contract.FieldsName.ClassificationId]);
			// The provision type and the distribution tax code and name come from the contract's
			// classification through the T2 join. This makes each row carry the settings that the
			// classification defines.
			selectCont.Fields.Add(classf.Collumns[Classification.FieldsName.ClassificationProvisionType]);
			selectCont.Fields.Add(classf.Collumns[Classification.FieldsName.DistributionTaxWtCode]);
			selectCont.Fields.Add(classf.Collumns[Classification.FieldsName.DistributionTaxWtName]);

			selectCont.Fields.Add(undert.Collumns[Undertaking.FieldsName.Id]);
			selectCont.Fields.Add(undert.Collumns[Undertaking.FieldsName.Code]);
			selectCont.Fields.Add(undert.Collumns[Undertaking.FieldsName.Name]);

			selectCont.Fields.Add(undProd.Collumns[UndertakingProduct.FieldsName.Id]);
			selectCont.Fields.Add(undProd.Collumns[UndertakingProduct.FieldsName.Code]);
			selectCont.Fields.Add(undProd.Collumns[UndertakingProduct.FieldsName.Name]);
			selectCont.Fields.Add(undProd.Collumns[UndertakingProduct.FieldsName.Weight]);
			selectCont.Fields.Add(undProd.Collumns[UndertakingProduct.FieldsName.CommonCharges]);
			selectCont.Fields.Add(undProd.Collumns[UndertakingProduct.FieldsName.CondominiumFee]);

			// Constant fields stand in for values that have no source in these tables: a
			// DistributionPrct of 100, the ExtraCost source id, index type 0, and zero for every
			// monetary and period value. The owner and measurement-link ids are also zero. The
			// measurement id comes from the filter, so rows can be tied to a measurement that does
			// not exist yet in these tables.
			selectCont.Fields.Add(new TableAdapterField(dist.Collumns[CondominiumDistribution.FieldsName.DistributionPrct]) { FieldType = eFieldType.Int, Value = ONE_HUNDRED });
			selectCont.Fields.Add(new TableAdapterField(dist.Collumns[CondominiumDistribution.FieldsName.SourceId]) { FieldType = eFieldType.Int, Value = Convert.ToInt32(CondominiumMeasurementLineSourceEnum.ExtraCost) });
			selectCont.Fields.Add(new TableAdapterField(dist.Collumns[CondominiumDistribution.FieldsName.CondominiumIndexTypeId]) { FieldType = eFieldType.Int, Value = 0 });
			selectCont.Fields.Add(new TableAdapterField(dist.Collumns[CondominiumDistribution.FieldsName.DistributionValue]) { FieldType = eFieldType.Int, Value = 0M });
			selectCont.Fields.Add(new TableAdapterField(dist.Collumns[CondominiumDistribution.FieldsName.BaseValue]) { FieldType = eFieldType.Int, Value = 0M });
			selectCont.Fields.Add(new TableAdapterField(dist.Collumns[CondominiumDistribution.FieldsName.CalculationIndex]) { FieldType = eFieldType.Int, Value = 0M });
			selectCont.Fields.Add(new TableAdapterField(dist.Collumns[CondominiumDistribution.FieldsName.TransferValue]) { FieldType = eFieldType.Int, Value = 0M });
			selectCont.Fields.Add(new TableAdapterField(dist.Collumns[CondominiumDistribution.FieldsName.DocTotal]) { FieldType = eFieldType.Int, Value = 0M });
			selectCont.Fields.Add(new TableAdapterField(dist.Collumns[CondominiumDistribution.FieldsName.PeriodId]) { FieldType = eFieldType.Int, Value = 0M });
			// Both effective dates are set to the database's current date, not to the filter's
			// release dates. Every row from this query therefore shows the day it was run.
			selectCont.Fields.Add(SqlFormat.GetCurrentDateField(CondominiumDistribution.FieldsName.EffectiveDateInitial));
			selectCont.Fields.Add(SqlFormat.GetCurrentDateField(CondominiumDistribution.FieldsName.EffectiveDateFinal));
			selectCont.Fields.Add(new TableAdapterField(dist.Collumns[CondominiumDistribution.FieldsName.OwnerId]) { FieldType = eFieldType.Int, Value = 0M });
			// The value is the text of a column reference rather than a literal. For example, it
			// becomes T0."CardCode", so each row takes the contract's card code as its OwnerCode.
			selectCont.Fields.Add(new TableAdapterField(dist.Collumns[CondominiumDistribution.FieldsName.OwnerCode]) { FieldType = eFieldType.Int, Value = $"{selectCont.Alias}.\"{Contract.FieldsName.CardCode}\"" });
			// Adds OwnerName as a correlated subquery on the same contract card code that was just
			// used for OwnerCode. The code and the name therefore always refer to the same
			// business partner.
			AddCardNameByBusinessPartner(selectCont, $"{selectCont.Alias}.\"{Contract.FieldsName.CardCode}\"");
			selectCont.Fields.Add(new TableAdapterField(dist.Collumns[CondominiumDistribution.FieldsName.PercentageParticipation]) { FieldType = eFieldType.Int, Value = ONE_HUNDRED });
			selectCont.Fields.Add(new TableAdapterField(dist.Collumns[CondominiumDistribution.FieldsName.CondominiumMeasurementId]) { FieldType = eFieldType.Int, Value = distFilter.CondominiumMeasurementId });
			selectCont.Fields.Add(new TableAdapterField(dist.Collumns[CondominiumDistribution.FieldsName.CondominiumMeasurementProductId]) { FieldType = eFieldType.Int, Value = 0M });
			selectCont.Fields.Add(new TableAdapterField(dist.Collumns[CondominiumDistribution.FieldsName.CondominiumMeasurementOwnerId]) { FieldType = eFieldType.Int, Value = 0M });
			selectCont.Fields.Add(new TableAdapterField(dist.Collumns[CondominiumDistribution.FieldsName.CondominiumMeasurementOwnerStatus]) { FieldType = eFieldType.Int, Value = 0M });

			// Join chain: the extra cost on the contract's id, the classification, the company
			// source, the contract's undertakings, then the undertaking and its products. Each
			// step narrows the previous one, so a contract without any of these links yields no
			// rows.
			selectCont.Joins.Add(new Join(selectExtraCost, new WhereCollection(new QueryParam(cont.Collumns[Contract.FieldsName.Id]) { Value1Column = new QueryParam(extraCost.Collumns[ProductExtraCosts.ProductExtraCost.FieldsName.ContractId]) })));
			selectCont.Joins.Add(new Join(selectClassf, new WhereCollection(new QueryParam(cont.Collumns[Contract.FieldsName.ClassificationId]) { Value1Column = new QueryParam(classf.Collumns[Classification.FieldsName.Id]) })));
			selectCont.Joins.Add(new Join(selectBusPl, new WhereCollection(new QueryParam(cont.Collumns[Contract.FieldsName.CompanyId]) { Value1Column = new QueryParam(bplSrc.Collumns[CompanySource.FieldsName.Id]) })));
			selectCont.Joins.Add(new Join(selectContProd, new WhereCollection(new QueryParam(cont.Collumns[Contract.FieldsName.Id]) { Value1Column = new QueryParam(contProd.Collumns[ContractUndertaking.FieldsName.ContractId]) })));
			// The undertaking join has two column pairs. The undertaking must belong to the
			// contract and must also be the undertaking named on the extra cost. Contract
			// undertakings other than the extra cost's undertaking therefore produce no row.
			selectCont.Joins.Add(new Join(selectUndert, new WhereCollection(new QueryParam(contProd.Collumns[ContractUndertaking.FieldsName.UndertakingId]) { Value1Column = new QueryParam(undert.Collumns[Undertaking.FieldsName.Id]) }, new QueryParam(extraCost.Collumns[ProductExtraCosts.ProductExtraCost.FieldsName.UndertakingId]) { Value1Column = new QueryParam(undert.Collumns[Undertaking.FieldsName.Id]) })));
			// In the same way, only the product named on the extra cost survives this join. A
			// single extra cost thus gives at most one product per matching contract undertaking.
			selectCont.Joins.Add(new Join(selectUndProd, new WhereCollection(new QueryParam(undert.Collumns[Undertaking.FieldsName.Id]) { Value1Column = new QueryParam(undProd.Collumns[UndertakingProduct.FieldsName.UndertakingId]) }, new QueryParam(extraCost.Collumns[ProductExtraCosts.ProductExtraCost.FieldsName.ProductId]) { Value1Column = new QueryParam(undProd.Collumns[UndertakingProduct.FieldsName.Id]) })));

			// Business place fields and any extra join are added after the main joins. In
			// multi-branch mode that extra join hangs off the company source table joined above as
			// T3.
			AddBusinessPlaceFields(selectCont, bplSrc, distFilter.CompanyDb);

			selectCont.Where.Add(new QueryParam(cont.Collumns[Contract.FieldsName.Id], distFilter.ContractId));
			// Together with the contract id, the extra-cost id keeps the query to the one extra
			// cost named in the filter. Only a Closed extra cost qualifies, so an open one returns
			// no rows.
			selectCont.Where.Add(new QueryParam(extraCost.Collumns[ProductExtraCosts.ProductExtraCost.FieldsName.Id], distFilter.ProductExtraCostId));
			selectCont.Where.Add(new QueryParam(extraCost.Collumns[ProductExtraCosts.ProductExtraCost.FieldsName.Status], ProductExtraCostStatusEnum.Closed));
			// Only products marked postable and in the Available status produce distribution rows,
			// here and in every non-partial builder.
			selectCont.Where.Add(new QueryParam(undProd.Collumns[UndertakingProduct.FieldsName.Postable], true));
			selectCont.Where.Add(new QueryParam(undProd.Collumns[UndertakingProduct.FieldsName.Status], UndertakingProductStatusEnum.Available));

			return selectCont;
		}

		/// <summary>
		/// Builds one row per available, postable product of every undertaking linked to the
		/// contract, limited to the filter's contract line. Each row uses the contract's card
		/// holder as its owner with a participation of 100. Unlike the extra-cost rows, it takes
		/// the undertaking's distribution percent from the contract.
		/// </summary>
		private TableQuery GetDistributionsProducts(CondominiumDistributionFilter distFilter)
		{
			var dist = DBContractOne.CreateObject<CondominiumDistribution>();
			var cont = DBContractOne.CreateObject<Contract>();
			var contLine = DBContractOne.CreateObject<ContractLine>();
			var classf = DBContractOne.CreateObject<Classification>();
			var bplSrc = DBContractOne.CreateObject<CompanySource>();
			var contProd = DBContractOne.CreateObject<ContractUndertaking>();
			var undert = DBContractOne.CreateObject<Undertaking>();
			var undProd = DBContractOne.CreateObject<UndertakingProduct>();

			var selectCont = new TableQuery(cont, false, "T0");
			// Joining the contract line supplies the CondominiumIndexTypeId. The where clause
			// keeps only the filter's line, so any product is repeated only if the contract line
			// join itself matches more than once.
			var selectContLine = new TableQuery(contLine, false, "T1");
			var selectClassf = new TableQuery(classf, false, "T2");
			var selectBusPl = new TableQuery(bplSrc, false, "T3");
			var selectContProd = new TableQuery(contProd, false, "T4");
			var selectUndert = new TableQuery(undert, false, "T5");
			var selectUndProd = new TableQuery(undProd, false, "T6");

			cont.Collumns[Contract.FieldsName.Id].Alias = CondominiumDistribution.FieldsName.ContractId;

			undert.Collumns[Undertaking.FieldsName.Id].Alias = CondominiumDistribution.FieldsName.UndertakingId;
			undert.Collumns[Undertaking.FieldsName.Code].Alias = CondominiumDistribution.FieldsName.UndertakingCode;
			undert.Collumns[Undertaking.FieldsName.Name].Alias = CondominiumDistribution.FieldsName.UndertakingName;

			undProd.Collumns[UndertakingProduct.FieldsName.Id].Alias = CondominiumDistribution.FieldsName.ProductId;
			undProd.Collumns[UndertakingProduct.FieldsName.Code].Alias = CondominiumDistribution.FieldsName.ProductCode;
			undProd.Collumns[UndertakingProduct.FieldsName.Name].Alias = CondominiumDistribution.FieldsName.ProductName;

			selectCont.Fields.Add(cont.Collumns[Contract.FieldsName.Id]);
			selectCont.Fields.Add(cont.Collumns[Contract.FieldsName.ClassificationId]);
			selectCont.Fields.Add(contLine.Collumns[ContractLine.FieldsName.CondominiumIndexTypeId]);
			selectCont.Fields.Add(classf.Collumns[Classification.FieldsName.ClassificationProvisionType]);
			selectCont.Fields.Add(classf.Collumns[Classification.FieldsName.DistributionTaxWtCode]);
			selectCont.Fields.Add(classf.Collumns[Classification.FieldsName.DistributionTaxWtName]);

			selectCont.Fields.Add(undert.Collumns[Undertaking.FieldsName.Id]);
			selectCont.Fields.Add(undert.Collumns[Undertaking.FieldsName.Code]);
			selectCont.Fields.Add(undert.Collumns[Undertaking.FieldsName.Name]);
			// DistributionPrct comes from the contract-to-undertaking link rather than a constant.
			// A contract split 60/40 across two undertakings gives products of the first
			// undertaking 60 and products of the second 40.
			selectCont.Fields.Add(contProd.Collumns[ContractUndertaking.FieldsName.DistributionPrct]);

			selectCont.Fields.Add(undProd.Collumns[UndertakingProduct.FieldsName.Id]);
			selectCont.Fields.Add(undProd.Collumns[UndertakingProduct.FieldsName.Code]);
			selectCont.Fields.Add(undProd.Collumns[UndertakingProduct.FieldsName.Name]);
			selectCont.Fields.Add(undProd.Collumns[UndertakingProduct.FieldsName.Weight]);
			selectCont.Fields.Add(undProd.Collumns[UndertakingProduct.FieldsName.CommonCharges]);
			selectCont.Fields.Add(undProd.Collumns[UndertakingProduct.FieldsName.CondominiumFee]);

			// These rows are marked as coming from the contract line, which sets them apart from
			// the ExtraCost rows appended later. As in the extra-cost query, all computed values
			// are written as zero.
			selectCont.Fields.Add(new TableAdapterField(dist.Collumns[CondominiumDistribution.FieldsName.SourceId]) { FieldType = eFieldType.Int, Value = Convert.ToInt32(CondominiumMeasurementLineSourceEnum.ContractLine) });
			selectCont.Fields.Add(new TableAdapterField(dist.Collumns[CondominiumDistribution.FieldsName.DistributionValue]) { FieldType = eFieldType.Int, Value = 0M });
			selectCont.Fields.Add(new TableAdapterField(dist.Collumns[CondominiumDistribution.FieldsName.BaseValue]) { FieldType = eFieldType.Int, Value = 0M });
			selectCont.Fields.Add(new TableAdapterField(dist.Collumns[CondominiumDistribution.FieldsName.CalculationIndex]) { FieldType = eFieldType.Int, Value = 0M });
			selectCont.Fields.Add(new TableAdapterField(dist.Collumns[CondominiumDistribution.FieldsName.TransferValue]) { FieldType = eFieldType.Int, Value = 0M });
			selectCont.Fields.Add(new TableAdapterField(dist.Collumns[CondominiumDistribution.FieldsName.DocTotal]) { FieldType = eFieldType.Int, Value = 0M });
			selectCont.Fields.Add(new TableAdapterField(dist.Collumns[CondominiumDistribution.FieldsName.PeriodId]) { FieldType = eFieldType.Int, Value = 0M });
			selectCont.Fields.Add(SqlFormat.GetCurrentDateField(CondominiumDistribution.FieldsName.EffectiveDateInitial));
			selectCont.Fields.Add(SqlFormat.GetCurrentDateField(CondominiumDistribution.FieldsName.EffectiveDateFinal));
			selectCont.Fields.Add(new TableAdapterField(dist.Collumns[CondominiumDistribution.FieldsName.OwnerId]) { FieldType = eFieldType.Int, Value = 0M });
			selectCont.Fields.Add(new TableAdapterField(dist.Collumns[CondominiumDistribution.FieldsName.OwnerCode]) { FieldType = eFieldType.Int, Value = $"{selectCont.Alias}.\"{Contract.FieldsName.CardCode}\"" });
			AddCardNameByBusinessPartner(selectCont, $"{selectCont.Alias}.\"{Contract.FieldsName.CardCode}\"");
			// With no owner table joined, each product row carries a full 100 percent
			// participation for the contract's single card holder.
			selectCont.Fields.Add(new TableAdapterField(dist.Collumns[CondominiumDistribution.FieldsName.PercentageParticipation]) { FieldType = eFieldType.Int, Value = ONE_HUNDRED });
			selectCont.Fields.Add(new TableAdapterField(dist.Collumns[CondominiumDistribution.FieldsName.CondominiumMeasurementId]) { FieldType = eFieldType.Int, Value = distFilter.CondominiumMeasurementId });
			selectCont.Fields.Add(new TableAdapterField(dist.Collumns[CondominiumDistribution.FieldsName.CondominiumMeasurementProductId]) { FieldType = eFieldType.Int, Value = 0M });
			selectCont.Fields.Add(new TableAdapterField(dist.Collumns[CondominiumDistribution.FieldsName.CondominiumMeasurementOwnerId]) { FieldType = eFieldType.Int, Value = 0M });
			selectCont.Fields.Add(new TableAdapterField(dist.Collumns[CondominiumDistribution.FieldsName.CondominiumMeasurementOwnerStatus]) { FieldType = eFieldType.Int, Value = 0M });

			selectCont.Joins.Add(new Join(selectContLine, new WhereCollection(new QueryParam(cont.Collumns[Contract.FieldsName.Id]) { Value1Column = new QueryParam(contLine.Collumns[ContractLine.FieldsName.ContractId]) })));
			selectCont.Joins.Add(new Join(selectClassf, new WhereCollection(new QueryParam(cont.Collumns[Contract.FieldsName.ClassificationId]) { Value1Column = new QueryParam(classf.Collumns[Classification.FieldsName.Id]) })));
			selectCont.Joins.Add(new Join(selectBusPl, new WhereCollection(new QueryParam(cont.Collumns[Contract.FieldsName.CompanyId]) { Value1Column = new QueryParam(bplSrc.Collumns[CompanySource.FieldsName.Id]) })));
			selectCont.Joins.Add(new Join(selectContProd, new WhereCollection(new QueryParam(cont.Collumns[Contract.FieldsName.Id]) { Value1Column = new QueryParam(contProd.Collumns[ContractUndertaking.FieldsName.ContractId]) })));
			selectCont.Joins.Add(new Join(selectUndert, new WhereCollection(new QueryParam(contProd.Collumns[ContractUndertaking.FieldsName.UndertakingId]) { Value1Column = new QueryParam(undert.Collumns[Undertaking.FieldsName.Id]) })));
			selectCont.Joins.Add(new Join(selectUndProd, new WhereCollection(new QueryParam(undert.Collumns[Undertaking.FieldsName.Id]) { Value1Column = new QueryParam(undProd.Collumns[UndertakingProduct.FieldsName.UndertakingId]) })));

			AddBusinessPlaceFields(selectCont, bplSrc, distFilter.CompanyDb);

			selectCont.Where.Add(new QueryParam(cont.Collumns[Contract.FieldsName.Id], distFilter.ContractId));
			// Restricts to one contract line. A filter whose ContractLineId is zero matches no
			// line unless a line actually has id zero.
			selectCont.Where.Add(new QueryParam(contLine.Collumns[ContractLine.FieldsName.Id], distFilter.ContractLineId));
			selectCont.Where.Add(new QueryParam(undProd.Collumns[UndertakingProduct.FieldsName.Postable], true));
			selectCont.Where.Add(new QueryParam(undProd.Collumns[UndertakingProduct.FieldsName.Status], UndertakingProductStatusEnum.Available));

			return selectCont;
		}

		/// <summary>
		/// Reads a saved condominium measurement instead of contract data. It follows the
		/// measurement's lines, undertakings, products and owners, and keeps owners still awaiting
		/// release. The measurement already holds computed values, so the charges, index, transfer
		/// value, distribution percent and value, and participation are all read from its tables
		/// rather than set to zero.
		/// </summary>
		private TableQuery GetDistributionsProductsPartial(CondominiumDistributionFilter distFilter)
		{
			var dist = DBContractOne.CreateObject<CondominiumDistribution>();
			var cont = DBContractOne.CreateObject<Contract>();
			var condMsr = DBContractOne.CreateObject<CondominiumMeasurement>();
			var condMsrLine = DBContractOne.CreateObject<CondominiumMeasurementLine>();
			var condMsrUnders = DBContractOne.CreateObject<CondominiumMeasurementUndertaking>();
			var condMsrProd = DBContractOne.CreateObject<CondominiumMeasurementProduct>();
			var condMsrOwner = DBContractOne.CreateObject<CondominiumMeasurementOwner>();

			var selectCont = new TableQuery(cont, false, "T0");
			var selectCondMsr = new TableQuery(condMsr, false, "T1");
			var selectCondMsrLine = new TableQuery(condMsrLine, false, "T2");
			var selectCondMsrUndert = new TableQuery(condMsrUnders, false, "T3");
			var selectCondMsrProduct = new TableQuery(condMsrProd, false, "T4");
			var selectCondMsrOwner = new TableQuery(condMsrOwner, false, "T5");

			cont.Collumns[Contract.FieldsName.Id].Alias = CondominiumDistribution.FieldsName.ContractId;

			// The measurement product's ProductId becomes the distribution ProductId, while its
			// own row id becomes CondominiumMeasurementProductId below. This keeps a link back to
			// the measurement row for later updates.
			condMsrProd.Collumns[CondominiumMeasurementProduct.FieldsName.ProductId].Alias = CondominiumDistribution.FieldsName.ProductId;
			condMsrProd.Collumns[CondominiumMeasurementProduct.FieldsName.Code].Alias = CondominiumDistribution.FieldsName.ProductCode;
			condMsrProd.Collumns[CondominiumMeasurementProduct.FieldsName.Name].Alias = CondominiumDistribution.FieldsName.ProductName;

			condMsrOwner.Collumns[CondominiumMeasurementOwner.FieldsName.OwnerId].Alias = CondominiumDistribution.FieldsName.OwnerId;

			condMsrProd.Collumns[CondominiumMeasurementProduct.FieldsName.Id].Alias = CondominiumDistribution.FieldsName.CondominiumMeasurementProductId;
			
			condMsr.Collumns[CondominiumMeasurement.FieldsName.Id].Alias = CondominiumDistribution.FieldsName.CondominiumMeasurementId;
			// The measurement's document total is exposed as the row's BaseValue, so every owner
			// row of one measurement shares the same base.
			condMsr.Collumns[CondominiumMeasurement.FieldsName.DocTotal].Alias = CondominiumDistribution.FieldsName.BaseValue;

			condMsrOwner.Collumns[CondominiumMeasurementOwner.FieldsName.Id].Alias = CondominiumDistribution.FieldsName.CondominiumMeasurementOwnerId;
			condMsrOwner.Collumns[CondominiumMeasurementOwner.FieldsName.Status].Alias = CondominiumDistribution.FieldsName.CondominiumMeasurementOwnerStatus;
			condMsrOwner.Collumns[CondominiumMeasurementOwner.FieldsName.PercentageParticipation].Alias = CondominiumDistribution.FieldsName.PercentageParticipation;

			selectCont.Fields.Add(cont.Collumns[Contract.FieldsName.Id]);
			selectCont.Fields.Add(cont.Collumns[Contract.FieldsName.ClassificationId]);

			selectCont.Fields.Add(condMsrUnders.Collumns[CondominiumMeasurementUndertaking.FieldsName.UndertakingId]);
			selectCont.Fields.Add(condMsrUnders.Collumns[CondominiumMeasurementUndertaking.FieldsName.UndertakingCode]);
			selectCont.Fields.Add(condMsrUnders.Collumns[CondominiumMeasurementUndertaking.FieldsName.UndertakingName]);

			selectCont.Fields.Add(condMsrProd.Collumns[CondominiumMeasurementProduct.FieldsName.ProductId]);
			selectCont.Fields.Add(condMsrProd.Collumns[CondominiumMeasurementProduct.FieldsName.Code]);
			selectCont.Fields.Add(condMsrProd.Collumns[CondominiumMeasurementProduct.FieldsName.Name]);

			selectCont.Fields.Add(condMsrOwner.Collumns[CondominiumMeasurementOwner.FieldsName.OwnerId]);
			// The owner code still comes from the contract's card code, even though the owner id
			// comes from the measurement owner. In this non-Sprayed variant, code and name
			// therefore describe the contract's card holder.
			selectCont.Fields.Add(new TableAdapterField(dist.Collumns[CondominiumDistribution.FieldsName.OwnerCode]) { FieldType = eFieldType.Int, Value = $"{selectCont.Alias}.\"{Contract.FieldsName.CardCode}\"" });
			AddCardNameByBusinessPartner(selectCont, $"{selectCont.Alias}.\"{Contract.FieldsName.CardCode}\"");

			selectCont.Fields.Add(condMsrProd.Collumns[CondominiumMeasurementProduct.FieldsName.Id]);
			selectCont.Fields.Add(condMsrProd.Collumns[CondominiumMeasurementProduct.FieldsName.CommonCharges]);
			selectCont.Fields.Add(condMsrProd.Collumns[CondominiumMeasurementProduct.FieldsName.CondominiumFee]);
			selectCont.Fields.Add(condMsrProd.Collumns[CondominiumMeasurementProduct.FieldsName.CalculationIndex]);
			selectCont.Fields.Add(condMsrProd.Collumns[CondominiumMeasurementProduct.FieldsName.TransferValue]);

			selectCont.Fields.Add(condMsrUnders.Collumns[CondominiumMeasurementUndertaking.FieldsName.DistributionPrct]);
			selectCont.Fields.Add(condMsrUnders.Collumns[CondominiumMeasurementUndertaking.FieldsName.DistributionValue]);

			selectCont.Fields.Add(condMsrLine.Collumns[CondominiumMeasurementLine.FieldsName.CondominiumIndexTypeId]);
			selectCont.Fields.Add(condMsrLine.Collumns[CondominiumMeasurementLine.FieldsName.SourceId]);

			selectCont.Fields.Add(condMsr.Collumns[CondominiumMeasurement.FieldsName.Id]);
			// The business place is read from the measurement itself, so AddBusinessPlaceFields is
			// not called and the branch-mode setting does not affect this query.
			selectCont.Fields.Add(condMsr.Collumns[CondominiumMeasurement.FieldsName.BusinessPlaceId]);
			selectCont.Fields.Add(condMsr.Collumns[CondominiumMeasurement.FieldsName.BusinessPlaceName]);
			selectCont.Fields.Add(condMsr.Collumns[CondominiumMeasurement.FieldsName.DocTotal]);
			selectCont.Fields.Add(condMsr.Collumns[CondominiumMeasurement.FieldsName.ClassificationProvisionType]);

			selectCont.Fields.Add(condMsrOwner.Collumns[CondominiumMeasurementOwner.FieldsName.Id]);
			selectCont.Fields.Add(condMsrOwner.Collumns[CondominiumMeasurementOwner.FieldsName.Status]);
			selectCont.Fields.Add(condMsrOwner.Collumns[CondominiumMeasurementOwner.FieldsName.PercentageParticipation]);
			// The owner's document total is added without an alias, so it fills the DocTotal
			// column directly. The measurement's own total was already aliased to BaseValue.
			selectCont.Fields.Add(condMsrOwner.Collumns[CondominiumMeasurementOwner.FieldsName.DocTotal]);

			selectCont.Fields.Add(new TableAdapterField(dist.Collumns[CondominiumDistribution.FieldsName.PeriodId]) { FieldType = eFieldType.Int, Value = 0M });
			selectCont.Fields.Add(SqlFormat.GetCurrentDateField(CondominiumDistribution.FieldsName.EffectiveDateInitial));
			selectCont.Fields.Add(SqlFormat.GetCurrentDateField(CondominiumDistribution.FieldsName.EffectiveDateFinal));

			// Join chain: measurement on the contract, then its lines, then the undertakings per
			// line, the products per undertaking and the owners per product. Each owner gives one
			// row, so a product with three owners yields three rows.
			selectCont.Joins.Add(new Join(selectCondMsr, new WhereCollection(new QueryParam(cont.Collumns[Contract.FieldsName.Id]) { Value1Column = new QueryParam(condMsr.Collumns[CondominiumMeasurement.FieldsName.ContractId]) })));
			selectCont.Joins.Add(new Join(selectCondMsrLine, new WhereCollection(new QueryParam(condMsr.Collumns[CondominiumMeasurement.FieldsName.Id]) { Value1Column = new QueryParam(condMsrLine.Collumns[CondominiumMeasurementLine.FieldsName.CondominiumMeasurementId]) })));
			selectCont.Joins.Add(new Join(selectCondMsrUndert, new WhereCollection(new QueryParam(condMsrLine.Collumns[CondominiumMeasurementLine.FieldsName.Id]) { Value1Column = new QueryParam(condMsrUnders.Collumns[CondominiumMeasurementUndertaking.FieldsName.CondominiumMeasurementLineId]) })));
			selectCont.Joins.Add(new Join(selectCondMsrProduct, new WhereCollection(new QueryParam(condMsrUnders.Collumns[CondominiumMeasurementUndertaking.FieldsName.Id]) { Value1Column = new QueryParam(condMsrProd.Collumns[CondominiumMeasurementProduct.FieldsName.CondominiumMeasurementUndertakingId]) })));
			selectCont.Joins.Add(new Join(selectCondMsrOwner, new WhereCollection(new QueryParam(condMsrProd.Collumns[CondominiumMeasurementProduct.FieldsName.Id]) { Value1Column = new QueryParam(condMsrOwner.Collumns[CondominiumMeasurementOwner.FieldsName.CondominiumMeasurementProductId]) })));

			selectCont.Where.Add(new QueryParam(cont.Collumns[Contract.FieldsName.Id], distFilter.ContractId));
			selectCont.Where.Add(new QueryParam(condMsr.Collumns[CondominiumMeasurement.FieldsName.Id], distFilter.CondominiumMeasurementId));
			// Only owners in WaitingRelease are returned. Owners already allowed or provisioned
			// are left out, so a measurement whose owners are all processed gives an empty result.
			selectCont.Where.Add(new QueryParam(condMsrOwner.Collumns[CondominiumMeasurementOwner.FieldsName.Status], CondominiumMeasurementOwnerStatusEnum.WaitingRelease));

			return selectCont;
		}

		/// <summary>
		/// Same as GetDistributionsProductsExtraCost, but it goes down to owners: for the targeted
		/// product it joins the product periods and their owners. This gives one row per owner of
		/// each active period, each carrying that owner's share of the product. The constants are
		/// unchanged except that owner fields now come from the owner table.
		/// </summary>
		private TableQuery GetDistributionsProductsOwnersExtraCost(CondominiumDistributionFilter distFilter)
		{
			var dist = DBContractOne.CreateObject<CondominiumDistribution>();
			var cont = DBContractOne.CreateObject<Contract>();
			var extraCost = DBContractOne.CreateObject<ProductExtraCosts.ProductExtraCost>();
			var classf = DBContractOne.CreateObject<Classification>();
			var bplSrc = DBContractOne.CreateObject<CompanySource>();
			var contProd = DBContractOne.CreateObject<ContractUndertaking>();
			var undert = DBContractOne.CreateObject<Undertaking>();
			var undProd = DBContractOne.CreateObject<UndertakingProduct>();
			var undProdPer = DBContractOne.CreateObject<UndertakingProductPeriod>();
			var undProdOwner = DBContractOne.CreateObject<UndertakingProductOwner>();

			var selectCont = new TableQuery(cont, false, "T0");
			var selectExtraCost = new TableQuery(extraCost, false, "T1");
			var selectClassf = new TableQuery(classf, false, "T2");
			var selectBusPl = new TableQuery(bplSrc, false, "T3");
			var selectContProd = new TableQuery(contProd, false, "T4");
			var selectUndert = new TableQuery(undert, false, "T5");
			var selectUndProd = new TableQuery(undProd, false, "T6");
			// T7 and T8 are the period and owner tables. The owner-name subquery below is written
			// against selectUndProdOwner.Alias, so the two must stay in step.
			var selectUndProdPer = new TableQuery(undProdPer, false, "T7");
			var selectUndProdOwner = new TableQuery(undProdOwner, false, "T8");

			cont.Collumns[Contract.FieldsName.Id].Alias = CondominiumDistribution.FieldsName.ContractId;

			undert.Collumns[Undertaking.FieldsName.Id].Alias = CondominiumDistribution.FieldsName.UndertakingId;
			undert.Collumns[Undertaking.FieldsName.Code].Alias = CondominiumDistribution.FieldsName.UndertakingCode;
			undert.Collumns[Undertaking.FieldsName.Name].Alias = CondominiumDistribution.FieldsName.UndertakingName;

			undProd.Collumns[UndertakingProduct.FieldsName.Id].Alias = CondominiumDistribution.FieldsName.ProductId;
			undProd.Collumns[UndertakingProduct.FieldsName.Code].Alias = CondominiumDistribution.FieldsName.ProductCode;
			undProd.Collumns[UndertakingProduct.FieldsName.Name].Alias = CondominiumDistribution.FieldsName.ProductName;

			// The period id fills PeriodId, which the product-level queries set to zero.
			undProdPer.Collumns[UndertakingProductPeriod.FieldsName.Id].Alias = CondominiumDistribution.FieldsName.PeriodId;

			undProdOwner.Collumns[UndertakingProductOwner.FieldsName.Id].Alias = CondominiumDistribution.FieldsName.OwnerId;
			undProdOwner.Collumns[UndertakingProductOwner.FieldsName.CardCode].Alias = CondominiumDistribution.FieldsName.OwnerCode;
			// The CardName column is aliased but not added to the field list. OwnerName is
			// produced by AddCardNameByBusinessPartner instead, so the name comes from the
			// business partner table matched on the owner's card code.
			undProdOwner.Collumns[UndertakingProductOwner.FieldsName.CardName].Alias = CondominiumDistribution.FieldsName.OwnerName;
			// The owner's share of the product becomes PercentageParticipation. For example, two
			// owners holding 70 and 30 give two rows with those values, while DistributionPrct
			// stays at 100 on both.
			undProdOwner.Collumns[UndertakingProductOwner.FieldsName.PercentageParticipationProduct].Alias = CondominiumDistribution.FieldsName.PercentageParticipation;

			selectCont.Fields.Add(cont.Collumns[Contract.FieldsName.Id]);
			selectCont.Fields.Add(cont.Collumns[Contract.FieldsName.ClassificationId]);
			selectCont.Fields.Add(classf.Collumns[Classification.FieldsName.ClassificationProvisionType]);
			selectCont.Fields.Add(classf.Collumns[Classification.FieldsName.DistributionTaxWtCode]);
			selectCont.Fields.Add(classf.Collumns[Classification.FieldsName.DistributionTaxWtName]);

			selectCont.Fields.Add(undert.Collumns[Undertaking.FieldsName.Id]);
			selectCont.Fields.Add(undert.Collumns[Undertaking.FieldsName.Code]);
			selectCont.Fields.Add(undert.Collumns[Undertaking.FieldsName.Name]);

			selectCont.Fields.Add(undProd.Collumns[UndertakingProduct.FieldsName.Id]);
			selectCont.Fields.Add(undProd.Collumns[UndertakingProduct.FieldsName.Code]);
			selectCont.Fields.Add(undProd.Collumns[UndertakingProduct.FieldsName.Name]);
			selectCont.Fields.Add(undProd.Collumns[UndertakingProduct.FieldsName.Weight]);
			selectCont.Fields.Add(undProd.Collumns[UndertakingProduct.FieldsName.CommonCharges]);
			selectCont.Fields.Add(undProd.Collumns[UndertakingProduct.FieldsName.CondominiumFee]);

			selectCont.Fields.Add(undProdPer.Collumns[UndertakingProductPeriod.FieldsName.Id]);
			selectCont.Fields.Add(undProdPer.Collumns[UndertakingProductPeriod.FieldsName.EffectiveDateInitial]);
			selectCont.Fields.Add(undProdPer.Collumns[UndertakingProductPeriod.FieldsName.EffectiveDateFinal]);

			selectCont.Fields.Add(undProdOwner.Collumns[UndertakingProductOwner.FieldsName.Id]);
			selectCont.Fields.Add(undProdOwner.Collumns[UndertakingProductOwner.FieldsName.CardCode]);
			// The card-code expression points at the owner table (T8) rather than the contract.
			// Each row's name therefore matches its own owner.
			AddCardNameByBusinessPartner(selectCont, $"{selectUndProdOwner.Alias}.\"{UndertakingProductOwner.FieldsName.CardCode}\"");
			selectCont.Fields.Add(undProdOwner.Collumns[UndertakingProductOwner.FieldsName.PercentageParticipationProduct]);

			selectCont.Fields.Add(new TableAdapterField(dist.Collumns[CondominiumDistribution.FieldsName.DistributionPrct]) { FieldType = eFieldType.Int, Value = ONE_HUNDRED });
			selectCont.Fields.Add(new TableAdapterField(dist.Collumns[CondominiumDistribution.FieldsName.SourceId]) { FieldType = eFieldType.Int, Value = Convert.ToInt32(CondominiumMeasurementLineSourceEnum.ExtraCost) });
			selectCont.Fields.Add(new TableAdapterField(dist.Collumns[CondominiumDistribution.FieldsName.CondominiumIndexTypeId]) { FieldType = eFieldType.Int, Value = 0 });
			selectCont.Fields.Add(new TableAdapterField(dist.Collumns[CondominiumDistribution.FieldsName.DistributionValue]) { FieldType = eFieldType.Int, Value = 0M });
			selectCont.Fields.Add(new TableAdapterField(dist.Collumns[CondominiumDistribution.FieldsName.BaseValue]) { FieldType = eFieldType.Int, Value = 0M });
			selectCont.Fields.Add(new TableAdapterField(dist.Collumns[CondominiumDistribution.FieldsName.CalculationIndex]) { FieldType = eFieldType.Int, Value = 0M });
			selectCont.Fields.Add(new TableAdapterField(dist.Collumns[CondominiumDistribution.FieldsName.TransferValue]) { FieldType = eFieldType.Int, Value = 0M });
			selectCont.Fields.Add(new TableAdapterField(dist.Collumns[CondominiumDistribution.FieldsName.DocTotal]) { FieldType = eFieldType.Int, Value = 0M });
			selectCont.Fields.Add(new TableAdapterField(dist.Collumns[CondominiumDistribution.FieldsName.CondominiumMeasurementId]) { FieldType = eFieldType.Int, Value = distFilter.CondominiumMeasurementId });
			selectCont.Fields.Add(new TableAdapterField(dist.Collumns[CondominiumDistribution.FieldsName.CondominiumMeasurementProductId]) { FieldType = eFieldType.Int, Value = 0M });
			selectCont.Fields.Add(new TableAdapterField(dist.Collumns[CondominiumDistribution.FieldsName.CondominiumMeasurementOwnerId]) { FieldType = eFieldType.Int, Value = 0M });
			selectCont.Fields.Add(new TableAdapterField(dist.Collumns[CondominiumDistribution.FieldsName.CondominiumMeasurementOwnerStatus]) { FieldType = eFieldType.Int, Value = 0M });

			selectCont.Joins.Add(new Join(selectExtraCost, new WhereCollection(new QueryParam(cont.Collumns[Contract.FieldsName.Id]) { Value1Column = new QueryParam(extraCost.Collumns[ProductExtraCosts.ProductExtraCost.FieldsName.ContractId]) })));
			selectCont.Joins.Add(new Join(selectClassf, new WhereCollection(new QueryParam(cont.Collumns[Contract.FieldsName.ClassificationId]) { Value1Column = new QueryParam(classf.Collumns[Classification.FieldsName.Id]) })));
			selectCont.Joins.Add(new Join(selectBusPl, new WhereCollection(new QueryParam(cont.Collumns[Contract.FieldsName.CompanyId]) { Value1Column = new QueryParam(bplSrc.Collumns[CompanySource.FieldsName.Id]) })));
			selectCont.Joins.Add(new Join(selectContProd, new WhereCollection(new QueryParam(cont.Collumns[Contract.FieldsName.Id]) { Value1Column = new QueryParam(contProd.Collumns[ContractUndertaking.FieldsName.ContractId]) })));
			selectCont.Joins.Add(new Join(selectUndert, new WhereCollection(new QueryParam(contProd.Collumns[ContractUndertaking.FieldsName.UndertakingId]) { Value1Column = new QueryParam(undert.Collumns[Undertaking.FieldsName.Id]) }, new QueryParam(extraCost.Collumns[ProductExtraCosts.ProductExtraCost.FieldsName.UndertakingId]) { Value1Column = new QueryParam(undert.Collumns[Undertaking.FieldsName.Id]) })));
			selectCont.Joins.Add(new Join(selectUndProd, new WhereCollection(new QueryParam(undert.Collumns[Undertaking.FieldsName.Id]) { Value1Column = new QueryParam(undProd.Collumns[UndertakingProduct.FieldsName.UndertakingId]) }, new QueryParam(extraCost.Collumns[ProductExtraCosts.ProductExtraCost.FieldsName.ProductId]) { Value1Column = new QueryParam(undProd.Collumns[UndertakingProduct.FieldsName.Id]) })));
			// Each product joins to all of its periods. The where clause then keeps only Active
			// periods, so a product with no active period gives no rows.
			selectCont.Joins.Add(new Join(selectUndProdPer, new WhereCollection(new QueryParam(undProd.Collumns[UndertakingProduct.FieldsName.Id]) { Value1Column = new QueryParam(undProdPer.Collumns[UndertakingProductPeriod.FieldsName.ProductId]) })));
			// Owners attach to a period, not directly to a product, so owner shares apply per
			// period.
			selectCont.Joins.Add(new Join(selectUndProdOwner, new WhereCollection(new QueryParam(undProdPer.Collumns[UndertakingProductPeriod.FieldsName.Id]) { Value1Column = new QueryParam(undProdOwner.Collumns[UndertakingProductOwner.FieldsName.UndertakingProductPeriodId]) })));

			AddBusinessPlaceFields(selectCont, bplSrc, distFilter.CompanyDb);

			selectCont.Where.Add(new QueryParam(cont.Collumns[Contract.FieldsName.Id], distFilter.ContractId));
			selectCont.Where.Add(new QueryParam(extraCost.Collumns[ProductExtraCosts.ProductExtraCost.FieldsName.Id], distFilter.ProductExtraCostId));
			selectCont.Where.Add(new QueryParam(extraCost.Collumns[ProductExtraCosts.ProductExtraCost.FieldsName.Status], ProductExtraCostStatusEnum.Closed));
			selectCont.Where.Add(new QueryParam(undProd.Collumns[UndertakingProduct.FieldsName.Postable], true));
			selectCont.Where.Add(new QueryParam(undProd.Collumns[UndertakingProduct.FieldsName.Status], UndertakingProductStatusEnum.Available));
			// Only Active periods qualify. If several periods of one product were active, each
			// would contribute its own set of owner rows.
			selectCont.Where.Add(new QueryParam(undProdPer.Collumns[UndertakingProductPeriod.FieldsName.Status], UndertakingProductPeriodStatusEnum.Active));

			return selectCont;
		}

		/// <summary>
		/// Contract-line version of the owner-level query. It gives one row per owner of each
		/// active period of every available, postable product of the contract's undertakings,
		/// limited to the filter's contract line. DistributionPrct comes from the
		/// contract-to-undertaking link, and participation comes from each owner's share of the
		/// product.
		/// </summary>
		private TableQuery GetDistributionsProductsOwners(CondominiumDistributionFilter distFilter)
		{
			var dist = DBContractOne.CreateObject<CondominiumDistribution>();
			var cont = DBContractOne.CreateObject<Contract>();
			var contLine = DBContractOne.CreateObject<ContractLine>();
			var classf = DBContractOne.CreateObject<Classification>();
			var bplSrc = DBContractOne.CreateObject<CompanySource>();
			var contProd = DBContractOne.CreateObject<ContractUndertaking>();
			var undert = DBContractOne.CreateObject<Undertaking>();
			var undProd = DBContractOne.CreateObject<UndertakingProduct>();
			var undProdPer = DBContractOne.CreateObject<UndertakingProductPeriod>();
			var undProdOwner = DBContractOne.CreateObject<UndertakingProductOwner>();

			var selectCont = new TableQuery(cont, false, "T0");
			var selectContLine = new TableQuery(contLine, false, "T1");
			var selectClassf = new TableQuery(classf, false, "T2");
			var selectBusPl = new TableQuery(bplSrc, false, "T3");
			var selectContProd = new TableQuery(contProd, false, "T4");
			var selectUndert = new TableQuery(undert, false, "T5");
			var selectUndProd = new TableQuery(undProd, false, "T6");
			var selectUndProdPer = new TableQuery(undProdPer, false, "T7");
			var selectUndProdOwner = new TableQuery(undProdOwner, false, "T8");

			cont.Collumns[Contract.FieldsName.Id].Alias = CondominiumDistribution.FieldsName.ContractId;

			undert.Collumns[Undertaking.FieldsName.Id].Alias = CondominiumDistribution.FieldsName.UndertakingId;
			undert.Collumns[Undertaking.FieldsName.Code].Alias = CondominiumDistribution.FieldsName.UndertakingCode;
			undert.Collumns[Undertaking.FieldsName.Name].Alias = CondominiumDistribution.FieldsName.UndertakingName;

			undProd.Collumns[UndertakingProduct.FieldsName.Id].Alias = CondominiumDistribution.FieldsName.ProductId;
			undProd.Collumns[UndertakingProduct.FieldsName.Code].Alias = CondominiumDistribution.FieldsName.ProductCode;
			undProd.Collumns[UndertakingProduct.FieldsName.Name].Alias = CondominiumDistribution.FieldsName.ProductName;

			undProdPer.Collumns[UndertakingProductPeriod.FieldsName.Id].Alias = CondominiumDistribution.FieldsName.PeriodId;

			undProdOwner.Collumns[UndertakingProductOwner.FieldsName.Id].Alias = CondominiumDistribution.FieldsName.OwnerId;
			undProdOwner.Collumns[UndertakingProductOwner.FieldsName.CardCode].Alias = CondominiumDistribution.FieldsName.OwnerCode;
			undProdOwner.Collumns[UndertakingProductOwner.FieldsName.CardName].Alias = CondominiumDistribution.FieldsName.OwnerName;
			undProdOwner.Collumns[UndertakingProductOwner.FieldsName.PercentageParticipationProduct].Alias = CondominiumDistribution.FieldsName.PercentageParticipation;

			selectCont.Fields.Add(cont.Collumns[Contract.FieldsName.Id]);
			// The index type comes from the contract line, as in the product-level query. Here the
			// line is joined only to supply this column and to enforce the line filter.
			selectCont.Fields.Add(contLine.Collumns[ContractLine.FieldsName.CondominiumIndexTypeId]);
			selectCont.Fields.Add(cont.Collumns[Contract.FieldsName.ClassificationId]);
			selectCont.Fields.Add(classf.Collumns[Classification.FieldsName.ClassificationProvisionType]);
			selectCont.Fields.Add(classf.Collumns[Classification.FieldsName.DistributionTaxWtCode]);
			selectCont.Fields.Add(classf.Collumns[Classification.FieldsName.DistributionTaxWtName]);

			selectCont.Fields.Add(undert.Collumns[Undertaking.FieldsName.Id]);
			selectCont.Fields.Add(undert.Collumns[Undertaking.FieldsName.Code]);
			selectCont.Fields.Add(undert.Collumns[Undertaking.FieldsName.Name]);
			// The undertaking's percent from the contract applies to every owner row of its
			// products. For example, 60 percent on an undertaking with two owners gives both rows
			// 60.
			selectCont.Fields.Add(contProd.Collumns[ContractUndertaking.FieldsName.DistributionPrct]);

			selectCont.Fields.Add(undProd.Collumns[UndertakingProduct.FieldsName.Id]);
			selectCont.Fields.Add(undProd.Collumns[UndertakingProduct.FieldsName.Code]);
			selectCont.Fields.Add(undProd.Collumns[UndertakingProduct.FieldsName.Name]);
			selectCont.Fields.Add(undProd.Collumns[UndertakingProduct.FieldsName.Weight]);
			selectCont.Fields.Add(undProd.Collumns[UndertakingProduct.FieldsName.CommonCharges]);
			selectCont.Fields.Add(undProd.Collumns[UndertakingProduct.FieldsName.CondominiumFee]);

			selectCont.Fields.Add(undProdPer.Collumns[UndertakingProductPeriod.FieldsName.Id]);
			selectCont.Fields.Add(undProdPer.Collumns[UndertakingProductPeriod.FieldsName.EffectiveDateInitial]);
			// Unlike the product-level queries, the effective dates come from the period's own
			// dates rather than the current date.
			selectCont.Fields.Add(undProdPer.Collumns[UndertakingProductPeriod.FieldsName.EffectiveDateFinal]);

			selectCont.Fields.Add(undProdOwner.Collumns[UndertakingProductOwner.FieldsName.Id]);
			selectCont.Fields.Add(undProdOwner.Collumns[UndertakingProductOwner.FieldsName.CardCode]);
			AddCardNameByBusinessPartner(selectCont, $"{selectUndProdOwner.Alias}.\"{UndertakingProductOwner.FieldsName.CardCode}\"");
			selectCont.Fields.Add(undProdOwner.Collumns[UndertakingProductOwner.FieldsName.PercentageParticipationProduct]);

			selectCont.Fields.Add(new TableAdapterField(dist.Collumns[CondominiumDistribution.FieldsName.SourceId]) { FieldType = eFieldType.Int, Value = Convert.ToInt32(CondominiumMeasurementLineSourceEnum.ContractLine) });
			selectCont.Fields.Add(new TableAdapterField(dist.Collumns[CondominiumDistribution.FieldsName.DistributionValue]) { FieldType = eFieldType.Int, Value = 0M });
			selectCont.Fields.Add(new TableAdapterField(dist.Collumns[CondominiumDistribution.FieldsName.BaseValue]) { FieldType = eFieldType.Int, Value = 0M });
			selectCont.Fields.Add(new TableAdapterField(dist.Collumns[CondominiumDistribution.FieldsName.CalculationIndex]) { FieldType = eFieldType.Int, Value = 0M });
			selectCont.Fields.Add(new TableAdapterField(dist.Collumns[CondominiumDistribution.FieldsName.TransferValue]) { FieldType = eFieldType.Int, Value = 0M });
			selectCont.Fields.Add(new TableAdapterField(dist.Collumns[CondominiumDistribution.FieldsName.DocTotal]) { FieldType = eFieldType.Int, Value = 0M });
			selectCont.Fields.Add(new TableAdapterField(dist.Collumns[CondominiumDistribution.FieldsName.CondominiumMeasurementId]) { FieldType = eFieldType.Int, Value = distFilter.CondominiumMeasurementId });
			selectCont.Fields.Add(new TableAdapterField(dist.Collumns[CondominiumDistribution.FieldsName.CondominiumMeasurementProductId]) { FieldType = eFieldType.Int, Value = 0M });
			selectCont.Fields.Add(new TableAdapterField(dist.Collumns[CondominiumDistribution.FieldsName.CondominiumMeasurementOwnerId]) { FieldType = eFieldType.Int, Value = 0M });
			selectCont.Fields.Add(new TableAdapterField(dist.Collumns[CondominiumDistribution.FieldsName.CondominiumMeasurementOwnerStatus]) { FieldType = eFieldType.Int, Value = 0M });

			selectCont.Joins.Add(new Join(selectContLine, new WhereCollection(new QueryParam(cont.Collumns[Contract.FieldsName.Id]) { Value1Column = new QueryParam(contLine.Collumns[ContractLine.FieldsName.ContractId]) })));
			selectCont.Joins.Add(new Join(selectClassf, new WhereCollection(new QueryParam(cont.Collumns[Contract.FieldsName.ClassificationId]) { Value1Column = new QueryParam(classf.Collumns[Classification.FieldsName.Id]) })));
			selectCont.Joins.Add(new Join(selectBusPl, new WhereCollection(new QueryParam(cont.Collumns[Contract.FieldsName.CompanyId]) { Value1Column = new QueryParam(bplSrc.Collumns[CompanySource.FieldsName.Id]) })));
			selectCont.Joins.Add(new Join(selectContProd, new WhereCollection(new QueryParam(cont.Collumns[Contract.FieldsName.Id]) { Value1Column = new QueryParam(contProd.Collumns[ContractUndertaking.FieldsName.ContractId]) })));
			selectCont.Joins.Add(new Join(selectUndert, new WhereCollection(new QueryParam(contProd.Collumns[ContractUndertaking.FieldsName.UndertakingId]) { Value1Column = new QueryParam(undert.Collumns[Undertaking.FieldsName.Id]) })));
			selectCont.Joins.Add(new Join(selectUndProd, new WhereCollection(new QueryParam(undert.Collumns[Undertaking.FieldsName.Id]) { Value1Column = new QueryParam(undProd.Collumns[UndertakingProduct.FieldsName.UndertakingId]) })));
			selectCont.Joins.Add(new Join(selectUndProdPer, new WhereCollection(new QueryParam(undProd.Collumns[UndertakingProduct.FieldsName.Id]) { Value1Column = new QueryParam(undProdPer.Collumns[UndertakingProductPeriod.FieldsName.ProductId]) })));
			selectCont.Joins.Add(new Join(selectUndProdOwner, new WhereCollection(new QueryParam(undProdPer.Collumns[UndertakingProductPeriod.FieldsName.Id]) { Value1Column = new QueryParam(undProdOwner.Collumns[UndertakingProductOwner.FieldsName.UndertakingProductPeriodId]) })));

			AddBusinessPlaceFields(selectCont, bplSrc, distFilter.CompanyDb);

			selectCont.Where.Add(new QueryParam(cont.Collumns[Contract.FieldsName.Id], distFilter.ContractId));
			// Restricts to the filter's contract line. Combined with the active-period filter
			// below, the rows are the owners of active periods under that one line.
			selectCont.Where.Add(new QueryParam(contLine.Collumns[ContractLine.FieldsName.Id], distFilter.ContractLineId));
			selectCont.Where.Add(new QueryParam(undProd.Collumns[UndertakingProduct.FieldsName.Postable], true));
			selectCont.Where.Add(new QueryParam(undProd.Collumns[UndertakingProduct.FieldsName.Status], UndertakingProductStatusEnum.Available));
			selectCont.Where.Add(new QueryParam(undProdPer.Collumns[UndertakingProductPeriod.FieldsName.Status], UndertakingProductPeriodStatusEnum.Active));

			return selectCont;
		}

		/// <summary>
		/// Sprayed counterpart of GetDistributionsProductsPartial. The joins and filters are the
		/// same, but owner code and name come from the measurement owner rather than the contract.
		/// Each WaitingRelease owner of the measurement therefore appears under its own card code.
		/// </summary>
		private TableQuery GetDistributionsProductsOwnerPartial(CondominiumDistributionFilter distFilter)
		{
			var dist = DBContractOne.CreateObject<CondominiumDistribution>();
			var cont = DBContractOne.CreateObject<Contract>();
			var condMsr = DBContractOne.CreateObject<CondominiumMeasurement>();
			var condMsrLine = DBContractOne.CreateObject<CondominiumMeasurementLine>();
			var condMsrUnders = DBContractOne.CreateObject<CondominiumMeasurementUndertaking>();
			var condMsrProd = DBContractOne.CreateObject<CondominiumMeasurementProduct>();
			var condMsrOwner = DBContractOne.CreateObject<CondominiumMeasurementOwner>();

			var selectCont = new TableQuery(cont, false, "T0");
			var selectCondMsr = new TableQuery(condMsr, false, "T1");
			var selectCondMsrLine = new TableQuery(condMsrLine, false, "T2");
			var selectCondMsrUndert = new TableQuery(condMsrUnders, false, "T3");
			var selectCondMsrProduct = new TableQuery(condMsrProd, false, "T4");
			var selectCondMsrOwner = new TableQuery(condMsrOwner, false, "T5");

			cont.Collumns[Contract.FieldsName.Id].Alias = CondominiumDistribution.FieldsName.ContractId;

			condMsrProd.Collumns[CondominiumMeasurementProduct.FieldsName.ProductId].Alias = CondominiumDistribution.FieldsName.ProductId;
			condMsrProd.Collumns[CondominiumMeasurementProduct.FieldsName.Code].Alias = CondominiumDistribution.FieldsName.ProductCode;
			condMsrProd.Collumns[CondominiumMeasurementProduct.FieldsName.Name].Alias = CondominiumDistribution.FieldsName.ProductName;

			condMsrOwner.Collumns[CondominiumMeasurementOwner.FieldsName.OwnerId].Alias = CondominiumDistribution.FieldsName.OwnerId;
			// Owner code is read from the measurement owner's card code. The CardName alias is
			// left unused because OwnerName is added by the business-partner subquery below.
			condMsrOwner.Collumns[CondominiumMeasurementOwner.FieldsName.CardCode].Alias = CondominiumDistribution.FieldsName.OwnerCode;
			condMsrOwner.Collumns[CondominiumMeasurementOwner.FieldsName.CardName].Alias = CondominiumDistribution.FieldsName.OwnerName;

			condMsrProd.Collumns[CondominiumMeasurementProduct.FieldsName.Id].Alias = CondominiumDistribution.FieldsName.CondominiumMeasurementProductId;

			condMsr.Collumns[CondominiumMeasurement.FieldsName.Id].Alias = CondominiumDistribution.FieldsName.CondominiumMeasurementId;
			condMsr.Collumns[CondominiumMeasurement.FieldsName.DocTotal].Alias = CondominiumDistribution.FieldsName.BaseValue;

			condMsrOwner.Collumns[CondominiumMeasurementOwner.FieldsName.Id].Alias = CondominiumDistribution.FieldsName.CondominiumMeasurementOwnerId;
			condMsrOwner.Collumns[CondominiumMeasurementOwner.FieldsName.Status].Alias = CondominiumDistribution.FieldsName.CondominiumMeasurementOwnerStatus;
			condMsrOwner.Collumns[CondominiumMeasurementOwner.FieldsName.PercentageParticipation].Alias = CondominiumDistribution.FieldsName.PercentageParticipation;

			selectCont.Fields.Add(cont.Collumns[Contract.FieldsName.Id]);
			selectCont.Fields.Add(cont.Collumns[Contract.FieldsName.ClassificationId]);

			selectCont.Fields.Add(condMsrUnders.Collumns[CondominiumMeasurementUndertaking.FieldsName.UndertakingId]);
			selectCont.Fields.Add(condMsrUnders.Collumns[CondominiumMeasurementUndertaking.FieldsName.UndertakingCode]);
			selectCont.Fields.Add(condMsrUnders.Collumns[CondominiumMeasurementUndertaking.FieldsName.UndertakingName]);

			selectCont.Fields.Add(condMsrProd.Collumns[CondominiumMeasurementProduct.FieldsName.ProductId]);
			selectCont.Fields.Add(condMsrProd.Collumns[CondominiumMeasurementProduct.FieldsName.Code]);
			selectCont.Fields.Add(condMsrProd.Collumns[CondominiumMeasurementProduct.FieldsName.Name]);

			selectCont.Fields.Add(condMsrOwner.Collumns[CondominiumMeasurementOwner.FieldsName.OwnerId]);
			selectCont.Fields.Add(condMsrOwner.Collumns[CondominiumMeasurementOwner.FieldsName.CardCode]);
			// The subquery is written against selectCondMsrOwner.Alias (T5), so the name is looked
			// up for each row's own owner card code.
			AddCardNameByBusinessPartner(selectCont, $"{selectCondMsrOwner.Alias}.\"{CondominiumMeasurementOwner.FieldsName.CardCode}\"");

			selectCont.Fields.Add(condMsrProd.Collumns[CondominiumMeasurementProduct.FieldsName.Id]);
			selectCont.Fields.Add(condMsrProd.Collumns[CondominiumMeasurementProduct.FieldsName.CommonCharges]);
			selectCont.Fields.Add(condMsrProd.Collumns[CondominiumMeasurementProduct.FieldsName.CondominiumFee]);
			selectCont.Fields.Add(condMsrProd.Collumns[CondominiumMeasurementProduct.FieldsName.CalculationIndex]);
			selectCont.Fields.Add(condMsrProd.Collumns[CondominiumMeasurementProduct.FieldsName.TransferValue]);

			selectCont.Fields.Add(condMsrUnders.Collumns[CondominiumMeasurementUndertaking.FieldsName.DistributionPrct]);
			selectCont.Fields.Add(condMsrUnders.Collumns[CondominiumMeasurementUndertaking.FieldsName.DistributionValue]);

			selectCont.Fields.Add(condMsrLine.Collumns[CondominiumMeasurementLine.FieldsName.CondominiumIndexTypeId]);
			selectCont.Fields.Add(condMsrLine.Collumns[CondominiumMeasurementLine.FieldsName.SourceId]);

			selectCont.Fields.Add(condMsr.Collumns[CondominiumMeasurement.FieldsName.Id]);
			selectCont.Fields.Add(condMsr.Collumns[CondominiumMeasurement.FieldsName.BusinessPlaceId]);
			selectCont.Fields.Add(condMsr.Collumns[CondominiumMeasurement.FieldsName.BusinessPlaceName]);
			selectCont.Fields.Add(condMsr.Collumns[CondominiumMeasurement.FieldsName.DocTotal]);
			selectCont.Fields.Add(condMsr.Collumns[CondominiumMeasurement.FieldsName.ClassificationProvisionType]);

			selectCont.Fields.Add(condMsrOwner.Collumns[CondominiumMeasurementOwner.FieldsName.Id]);
			selectCont.Fields.Add(condMsrOwner.Collumns[CondominiumMeasurementOwner.FieldsName.Status]);
			selectCont.Fields.Add(condMsrOwner.Collumns[CondominiumMeasurementOwner.FieldsName.PercentageParticipation]);
			selectCont.Fields.Add(condMsrOwner.Collumns[CondominiumMeasurementOwner.FieldsName.DocTotal]);
			
			selectCont.Fields.Add(new TableAdapterField(dist.Collumns[CondominiumDistribution.FieldsName.PeriodId]) { FieldType = eFieldType.Int, Value = 0M });
			selectCont.Fields.Add(SqlFormat.GetCurrentDateField(CondominiumDistribution.FieldsName.EffectiveDateInitial));
			selectCont.Fields.Add(SqlFormat.GetCurrentDateField(CondominiumDistribution.FieldsName.EffectiveDateFinal));

			selectCont.Joins.Add(new Join(selectCondMsr, new WhereCollection(new QueryParam(cont.Collumns[Contract.FieldsName.Id]) { Value1Column = new QueryParam(condMsr.Collumns[CondominiumMeasurement.FieldsName.ContractId]) })));
			selectCont.Joins.Add(new Join(selectCondMsrLine, new WhereCollection(new QueryParam(condMsr.Collumns[CondominiumMeasurement.FieldsName.Id]) { Value1Column = new QueryParam(condMsrLine.Collumns[CondominiumMeasurementLine.FieldsName.CondominiumMeasurementId]) })));
			selectCont.Joins.Add(new Join(selectCondMsrUndert, new WhereCollection(new QueryParam(condMsrLine.Collumns[CondominiumMeasurementLine.FieldsName.Id]) { Value1Column = new QueryParam(condMsrUnders.Collumns[CondominiumMeasurementUndertaking.FieldsName.CondominiumMeasurementLineId]) })));
			selectCont.Joins.Add(new Join(selectCondMsrProduct, new WhereCollection(new QueryParam(condMsrUnders.Collumns[CondominiumMeasurementUndertaking.FieldsName.Id]) { Value1Column = new QueryParam(condMsrProd.Collumns[CondominiumMeasurementProduct.FieldsName.CondominiumMeasurementUndertakingId]) })));
			selectCont.Joins.Add(new Join(selectCondMsrOwner, new WhereCollection(new QueryParam(condMsrProd.Collumns[CondominiumMeasurementProduct.FieldsName.Id]) { Value1Column = new QueryParam(condMsrOwner.Collumns[CondominiumMeasurementOwner.FieldsName.CondominiumMeasurementProductId]) })));

			selectCont.Where.Add(new QueryParam(cont.Collumns[Contract.FieldsName.Id], distFilter.ContractId));
			selectCont.Where.Add(new QueryParam(condMsr.Collumns[CondominiumMeasurement.FieldsName.Id], distFilter.CondominiumMeasurementId));
			selectCont.Where.Add(new QueryParam(condMsrOwner.Collumns[CondominiumMeasurementOwner.FieldsName.Status], CondominiumMeasurementOwnerStatusEnum.WaitingRelease));

			return selectCont;
		}

		/// <summary>
		/// Returns a parenthesized SQL expression that counts the owners of measurement condMsrId
		/// whose status is Allowed or Provisioned, matched by product and by owner. The two alias
		/// arguments must name tables that expose UndertakingProduct and UndertakingProductOwner id
		/// columns in the enclosing query. The count is zero when nothing matches.
		/// SqlFormat.FormatQuery converts the bracketed text before it is returned.
		/// </summary>
		private string GetOwnerAllowedProvisionedSprayedQuery(string condMsrProductAlias, string condMsrOwnerAlias, int condMsrId)
		{
			var allowedOrProvisioned = SqlFormat.FormatQuery($@"(
				            SELECT COUNT(*)  
                            FROM [{CondominiumMeasurementProduct.Definition.TableName}] PRODUCT
				            INNER JOIN [{CondominiumMeasurementOwner.Definition.TableName}] BENEF ON PRODUCT.[{CondominiumMeasurementProduct.FieldsName.Id}] = BENEF.[{CondominiumMeasurementOwner.FieldsName.CondominiumMeasurementProductId}]
				            WHERE PRODUCT.[{CondominiumMeasurementProduct.FieldsName.CondominiumMeasurementId}] = {condMsrId}
				            AND PRODUCT.[{CondominiumMeasurementProduct.FieldsName.ProductId}] = {condMsrProductAlias}.[{UndertakingProduct.FieldsName.Id}]
				            AND BENEF.[{CondominiumMeasurementOwner.FieldsName.OwnerId}] = {condMsrOwnerAlias}.[{UndertakingProductOwner.FieldsName.Id}]
                            AND (BENEF.[{CondominiumMeasurementOwner.FieldsName.Status}] = {Convert.ToInt32(CondominiumMeasurementOwnerStatusEnum.Allowed)}
                            OR BENEF.[{CondominiumMeasurementOwner.FieldsName.Status}] = {Convert.ToInt32(CondominiumMeasurementOwnerStatusEnum.Provisioned)})
			               )");

			return allowedOrProvisioned;
		}
     

        /// <summary>
        /// Same count as the Sprayed version, but it matches only on product, not on owner. For
        /// example, a product with two allowed owners and one provisioned owner gives 3. Only the
        /// product alias must be supplied by the enclosing query.
        /// </summary>
        private string GetOwnerAllowedProvisionedCentralizedQuery(string condMsrProductAlias, int condMsrId)
        {
            var allowedOrProvisioned = SqlFormat.FormatQuery($@"(
				            SELECT COUNT(*) 
                            FROM [{CondominiumMeasurementProduct.Definition.TableName}] PRODUCT
				            INNER JOIN [{CondominiumMeasurementOwner.Definition.TableName}] BENEF ON PRODUCT.[{CondominiumMeasurementProduct.FieldsName.Id}] = BENEF.[{CondominiumMeasurementOwner.FieldsName.CondominiumMeasurementProductId}]
				            WHERE PRODUCT.[{CondominiumMeasurementProduct.FieldsName.CondominiumMeasurementId}] = {condMsrId}
				            AND PRODUCT.[{CondominiumMeasurementProduct.FieldsName.ProductId}] = {condMsrProductAlias}.[{UndertakingProduct.FieldsName.Id}]
                            AND (BENEF.[{CondominiumMeasurementOwner.FieldsName.Status}] = {Convert.ToInt32(CondominiumMeasurementOwnerStatusEnum.Allowed)}
                            OR BENEF.[{CondominiumMeasurementOwner.FieldsName.Status}] = {Convert.ToInt32(CondominiumMeasurementOwnerStatusEnum.Provisioned)})
			               )");

            return allowedOrProvisioned;
        }

        /// <summary>
        /// Adds BusinessPlaceId and BusinessPlaceName to the query. In multi-branch mode they come
        /// from the contract's company source. Otherwise they come from a subquery that ignores the
        /// contract. The caller must already have joined companySrc for the multi-branch branch to
        /// work.
        /// </summary>
        private void AddBusinessPlaceFields(TableQuery mainTbQry, CompanySource companySrc, string companyDb)
		{
			if (IsMultiBranch)
			{
				// The BusinessPlace object is built for the filter's company database, so the join
				// reads that company's business places.
				var busPl = new BusinessPlace(companyDb);
				var selectBusPl = new TableQuery(busPl, false, "BUS_PLACE");

				mainTbQry.Fields.Add(companySrc.Collumns[CompanySource.FieldsName.BusinessPlaceId]);
				mainTbQry.Fields.Add(companySrc.Collumns[CompanySource.FieldsName.BusinessPlaceName]);

				// The joined business place table adds no columns of its own. It requires the
				// company source's business place to exist, so in multi-branch mode a contract
				// whose company source points at a missing business place yields no rows.
				mainTbQry.Joins.Add(new Join(selectBusPl, new WhereCollection(new QueryParam(companySrc.Collumns[CompanySource.FieldsName.BusinessPlaceId]) { Value1Column = new QueryParam(busPl.Collumns[BusinessPlace.FieldsName.BPLId]) })));
			}
			else
			{
				// In single-branch mode every row gets the largest BPLId and the largest BPLName
				// in the table. Each is computed on its own, which gives the same pair for every
				// contract.
				var fieldBPId = new TableAdapterField(CondominiumDistribution.FieldsName.BusinessPlaceId, CondominiumDistribution.FieldsDescription.BusinessPlaceId, DbType.String) { FieldType = eFieldType.Int, Value = $"(SELECT MAX(\"{BusinessPlace.FieldsName.BPLId}\") FROM \"{BusinessPlace.Definition.TableName}\")" };
				var fieldBPName = new TableAdapterField(CondominiumDistribution.FieldsName.BusinessPlaceName, CondominiumDistribution.FieldsDescription.BusinessPlaceName, DbType.String) { FieldType = eFieldType.Int, Value = $"(SELECT MAX(\"{BusinessPlace.FieldsName.BPLName}\") FROM \"{BusinessPlace.Definition.TableName}\")" };

				mainTbQry.Fields.Add(fieldBPId);
				mainTbQry.Fields.Add(fieldBPName);
			}
		}

		/// <summary>
		/// Adds OwnerName as a scalar subquery on the business partner table, matched to whatever
		/// SQL expression fieldCardCode holds. MAX collapses duplicates to one value and yields
		/// NULL when no partner has that card code. The expression is inserted as text, so it must
		/// be a valid column reference in the enclosing query, such as T0."CardCode".
		/// </summary>
		private void AddCardNameByBusinessPartner(TableQuery mainTbQry, string fieldCardCode)
		{
			var query = $"(SELECT MAX(BUSPARTNER.\"{BusinessPartner.FieldsName.CardName}\") FROM \"{BusinessPartner.Definition.TableName}\" BUSPARTNER WHERE BUSPARTNER.\"{BusinessPartner.FieldsName.CardCode}\" = {fieldCardCode})";
			var fieldOwnerName = new TableAdapterField(CondominiumDistribution.FieldsName.OwnerName, CondominiumDistribution.FieldsDescription.OwnerName, DbType.String) { FieldType = eFieldType.Int, Value = query };

			mainTbQry.Fields.Add(fieldOwnerName);
		}

		/// <summary>
		/// DateTime.MinValue stands for a date that was never set. The checks run from most to
		/// least specific, so when both dates are missing the combined message is thrown instead of
		/// either single-date message. For example, a filter built from billing filters with no
		/// start date but an end date throws the initial-date message.
		/// </summary>
		private void ValidDates(DateTime effDateInitial, DateTime effDateFinal)
		{
			if (DateTime.MinValue.Equals(effDateInitial) && DateTime.MinValue.Equals(effDateFinal))
				throw new Exception("Datas para liberação não informadas. É necessário informar datas para liberação em processo de distribuição.".i18n());
			else if (DateTime.MinValue.Equals(effDateInitial))
				throw new Exception("Data inicial para liberação não informada. É necessário informar datas para liberação em processo de distribuição.".i18n());
			else if (DateTime.MinValue.Equals(effDateFinal))
				throw new Exception("Data final para liberação não informada. É necessário informar datas para liberação em processo de distribuição.");
		}

		/// <summary>
		/// Reads the provision type of one classification as an integer column and casts it to the
		/// enum. The column is aliased to TableAdapterInt's IntColumn so that FillCollection can
		/// map it into that small holder type.
		/// </summary>
		private ClassificationProvisionTypeEnum GetClassificationProvisionType(int classificationId)
		{
			var classification = DBContractOne.CreateObject<Classification>();
			var select = new TableQuery(classification, false, "T0");
			select.Fields.Add(classification.Collumns[Classification.FieldsName.ClassificationProvisionType]);
			classification.Collumns[Classification.FieldsName.ClassificationProvisionType].Alias = TableAdapterInt.FieldsName.IntColumn;

			select.Where.Add(new QueryParam(classification.Collumns[Classification.FieldsName.Id], classificationId));

			// FirstOrDefault returns null when no classification has this id, and that case is
			// reported as None, the same value a classification without a set type would give.
			var obj = classification.FillCollection<TableAdapterInt>(select).FirstOrDefault();
			if (obj != null)
				return (ClassificationProvisionTypeEnum)obj.IntColumn;
			else
				return ClassificationProvisionTypeEnum.None;
		}
        #endregion
    }
}
