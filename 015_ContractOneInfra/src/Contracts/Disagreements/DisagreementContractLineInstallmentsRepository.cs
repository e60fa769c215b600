/*
 * Reads installments of disagreement contract lines through the base repository's query helpers,
 * either one installment by key or every installment of a given line, from a table whose name and
 * identity key are set in the mapping scheme.
 */
using ContractOne.Domain;
using ContractOne.Domain.Contracts;
using ContractOne.Domain.Contracts.Disagreement;
using ContractOne.Domain.Helper;
using ContractOne.Infra.BancoDeDados;
using LinqToDB.Mapping;
using System.Collections.Generic;

namespace ContractOne.Infra.Contracts.Disagreements
{
	public class DisagreementContractLineInstallmentsRepository : BaseRepository<DisagreementContractLineInstallment>, IDisagreementContractLineInstallmentsRepository
	{
		public DisagreementContractLineInstallmentsRepository( IConnectionControl connectionControl ) : base( connectionControl )
		{
		}

		public void Add( DisagreementContractLineInstallment disagreementContract )
		{
			throw new System.NotImplementedException();
		}

		public List<DisagreementContractLineInstallment> GetAll()
		{
			throw new System.NotImplementedException();
		}

		public List<DisagreementContractLineInstallment> GetAllByDisagreementContractLineId( int lineId )
		{
			return GetListBy( x => x.DisagreementContractLineId == lineId );
		}

		public DisagreementContractLineInstallment GetByKey( int id )
		{
			return GetRecordBy( x => x.Id == id );
		}

		public void Remove( DisagreementContractLineInstallment disagreementContract )
		{
			throw new System.NotImplementedException();
		}

		public void Update( DisagreementContractLineInstallment disagreementContract )
		{
			throw new System.NotImplementedException();
		}

		protected override void DefineMappingScheme( FluentMappingBuilder fluentMappingBuilder )
		{
			// The table name is the entity name run through AddonHelper.AddonPrefix, so the
			// physical table carries the addon's prefix instead of the bare class name.
			string tableName = AddonHelper.AddonPrefix( "DisagreementContractLineInstallment" );
			// Id is both primary key and identity, so the database assigns it on insert, and
			// GetByKey looks rows up by that same column.
			fluentMappingBuilder
				.Entity<DisagreementContractLineInstallment>()
				.HasTableName( tableName )
				.HasPrimaryKey( x => x.Id )
				.HasIdentity( x => x.Id );
		}
	}
}
