/*
 * Reads and writes the approval step rows of disagreement contracts in the add-on's prefixed
 * DisagreementContractApproval table through the shared BaseRepository. Add, Update and Remove
 * pass the entity straight to the base class. Lookups filter by row Id or by disagreement
 * contract, and GetByDisagreementContractId builds on the list lookup to pick the earliest step.
 */
using ContractOne.Domain;
using ContractOne.Domain.Approvals;
using ContractOne.Domain.Helper;
using ContractOne.Infra.BancoDeDados;
using LinqToDB.Mapping;
using System.Collections.Generic;
using System.Linq;

namespace ContractOne.Infra.Contracts.Disagreements
{
	/// <summary>
	/// Approval sequence rows of a disagreement contract, one per approval step.
	/// </summary>
	public class DisagreementContractApprovalRepository : BaseRepository<DisagreementContractApproval>, IDisagreementContractApprovalRepository
	{
		public DisagreementContractApprovalRepository(IConnectionControl connectionControl) : base(connectionControl)
		{
		}

		public void Add(DisagreementContractApproval disagreementContractApproval)
		{
			base.Add(disagreementContractApproval);
		}

		public void Remove(DisagreementContractApproval disagreementContractApproval)
		{
			// The base Remove takes a first argument, passed here as null, and the entity second.
			base.Remove(null, disagreementContractApproval);
		}

		public void Update(DisagreementContractApproval disagreementContractApproval)
		{
			base.Update(disagreementContractApproval);
		}

		public DisagreementContractApproval GetById(int id)
		{
			return GetRecordBy(x => x.Id == id);
		}

		public List<DisagreementContractApproval> GetAll()
		{
			return base.GetAll();
		}

		public List<DisagreementContractApproval> GetByListDisagreementContractId(int disagreementContractId)
		{
			return GetListBy(x => x.DisagreementContractId == disagreementContractId);
		}

		/// <summary>
		/// The first step (lowest SeqId) of the disagreement contract, or null when it has none.
		/// </summary>
		public DisagreementContractApproval GetByDisagreementContractId(int disagreementContractId)
		{
			// All of the contract's steps are loaded and then ordered in memory. With steps at
			// SeqId 3, 1 and 2, the row with SeqId 1 is returned.
			return GetByListDisagreementContractId(disagreementContractId).OrderBy(x => x.SeqId).FirstOrDefault();
		}

		protected override void DefineMappingScheme(FluentMappingBuilder fluentMappingBuilder)
		{
			string tableName = AddonHelper.AddonPrefix("DisagreementContractApproval");
			// StatusEnum is left out of the mapping, so no column is read into it or written from
			// it.
			fluentMappingBuilder
				.Entity<DisagreementContractApproval>()
				.HasTableName(tableName)
				.HasPrimaryKey(x => x.Id)
				.HasIdentity(x => x.Id)
				.Ignore(x => x.StatusEnum);
		}
	}
}
