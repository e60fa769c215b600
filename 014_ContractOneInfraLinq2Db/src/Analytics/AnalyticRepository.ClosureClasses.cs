/*
 * Totals the DocTotal of approved allocation measurements on eligible rent contracts per calendar
 * month, returning a dictionary keyed by month and year. ack builds one query whose grouping runs
 * before ToDictionary reads the rows. hy only declares fields: a repository, user names, a filter
 * and two type codes.
 */
using LinqToDB;
using ContractOne.Common.Exceptionss;
using ContractOne.Common.Utils;
using ContractOne.Domain;
using ContractOne.Domain.Analytics;
using ContractOne.Domain.BPAccount;
using ContractOne.Domain.Contracts;
using ContractOne.Domain.Measurements;
using ContractOne.Infra.Linq2Db.Databases;
using MeldeVel.Infra.Tipos.Extensoes;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;

namespace ContractOne.Infra.Linq2Db.Analytics
{
    public partial class AnalyticRepository : BaseRepository<Contract>, IAnalyticRepository
    {
        private partial class hw
        {
            internal Dictionary<string, decimal> ack(DataConnection db)
            {
                ITable<Measurement> measurementQuery = acj.GetTable<Measurement>(db);
                IQueryable<Contract> contractsQuery = acj.GetEligibleContractsQuery(db, filter, ContractTypeEnum.Rent, unlimitedContracts: false);
                // The join drops measurements whose contract is not eligible. A measurement is
                // kept only if it has a positive purchase order and is approved, sourced from
                // allocation and not created by integration. A DateTime.MinValue bound means no
                // limit on that side. Comparing DateAdd.Date makes each bound cover its whole day.
                IQueryable<Measurement> query = (from measurement in measurementQuery
                                                 join contract in contractsQuery on measurement.ContractId equals contract.Id
                                                 where measurement.PurchaseOrderId > 0
                                                    && measurement.StatusId == MeasurementStatusEnum.Approved.Code()
                                                    && measurement.SourceId == MeasurementSourceEnum.Alocacao.Code()
                                                    && measurement.CreatedBy != SourceApplicationEnum.Integracao.Code()
                                                 select new { Measurement = measurement, Contract = contract })
                    .WhereIf(filter.DateBegin != DateTime.MinValue, x => x.Measurement.DateAdd.Date >= filter.DateBegin)
                    .WhereIf(filter.DateEnd != DateTime.MinValue, x => x.Measurement.DateAdd.Date <= filter.DateEnd)
                    .Select(m => m.Measurement);
                // Grouping by year and month makes each Period unique, so ToDictionary meets no
                // duplicate key. Month 3 gives "03/" followed by the year. No matching rows yield
                // an empty dictionary.
                return query.GroupBy(x => new { x.DateAdd.Year, x.DateAdd.Month })
                    .Select(x => new
                    {
                        Period = x.Key.Month.ToString("00") + "/" + x.Key.Year,
                        Value = x.Sum(y => y.DocTotal)
                    })
                    .ToDictionary(x => x.Period, x => x.Value);
            }
        }

        private partial class hy
        {
            public AnalyticRepository acl;
            public List<string> userNames;
            public AnalyticsFilter filter;
            public int customerType;
            public int providerType;
        }
    }
}
