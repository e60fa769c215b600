/*
 * Gives storage operations for contract additive multiple-adjustment records by passing each call
 * to the inherited repository overloads with a null extra argument, using the connection control
 * handed to the base constructor.
 */
using ContractOne.Domain;
using ContractOne.Domain.Contracts.ContractAdditives;
using ContractOne.Infra.BancoDeDados;
using System.Linq.Expressions;
using LinqToDB.Mapping;

namespace ContractOne.Infra.Contracts.ContractAdditives
{
    public class ContractAdditiveMultipleAdjustmentRepository : BaseRepository<ContractAdditiveMultipleAdjustment>, IContractAdditiveMultipleAdjustmentRepository
    {
        public ContractAdditiveMultipleAdjustmentRepository (IConnectionControl connectionControl) : base (connectionControl) { }

        public void Add (ContractAdditiveMultipleAdjustment contractAdditiveHist)
        {
            Add (contractAdditiveHist, null);
        }


        public ContractAdditiveMultipleAdjustment GetAllContractAdditiveMultipleAdjustment (int ContractAdditiveId)
        {
            // Returns a single record, the one GetRecordBy finds whose ContractAdditiveId equals
            // the argument.
            return GetRecordBy ((e => e.ContractAdditiveId == ContractAdditiveId), null);
        }

        public void Remove (ContractAdditiveMultipleAdjustment contractAdditiveHist)
        {
            // Unlike Add and Update, the base overload takes null first and the entity second.
            Remove (null!, contractAdditiveHist);
        }

        public void Update (ContractAdditiveMultipleAdjustment contractAdditiveHist)
        {
            Update (contractAdditiveHist, null);
        }

        /// <summary>
        /// Registers no fluent mapping rules for this entity.
        /// </summary>
        protected override void DefineMappingScheme (FluentMappingBuilder fluentMappingBuilder)
        {

        }
    }
}
