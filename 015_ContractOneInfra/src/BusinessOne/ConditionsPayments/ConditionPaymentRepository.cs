/*
 * Reads payment-condition records from the OCTG table through the base repository; lookups match
 * on GroupNum.
 */
using ContractOne.Domain;
using ContractOne.Domain.BusinessOne.CoditionPayments;
using ContractOne.Infra.BancoDeDados;
using LinqToDB.Mapping;
using System.Collections.Generic;

namespace ContractOne.Infra.BusinessOne.ConditionsPayments
{
  public class ConditionPaymentRepository : BaseRepository<ConditionPayment>, IConditionPaymentRepository
  {
    public ConditionPaymentRepository(IConnectionControl connectionControl) : base(connectionControl)
    {
    }
    public List<ConditionPayment> GetAll()
    {
      // The base prefix is required, because an unqualified GetAll() would call this method
      // itself.
      return base.GetAll();
    }

    public ConditionPayment GetById(int? id)
    {
      return GetRecordBy(x => x.GroupNum == id);
    }

    public bool ExistConditionPaymentById(int id)
    {
      // With no match, null?.GroupNum is null, which never equals id, so the result is false.
      return GetRecordBy(x => x.GroupNum == id)?.GroupNum == id;
    }

    protected override void DefineMappingScheme(FluentMappingBuilder fluentMappingBuilder)
    {
      var tableName = "OCTG";

      fluentMappingBuilder
       .Entity<ConditionPayment>()
       .HasTableName(tableName);
    }
  }
}
