/*
 * Keeps cost-center inactivity periods in IV_C1_CenterCostPeriod and matches them against cost
 * centers in OOCR by DimCode and OcrCode. Several queries read the settings on every call to pick
 * a dimension: DimensionForBudgetPlanIntegration, or 1 when that is null or zero. Raw SQL is built
 * with single quotes doubled and passed through ToSQLAnsi, while lookups by key or code use the
 * base repository helpers.
 */
using ContractOne.Domain;
using ContractOne.Domain.Extensions;
using ContractOne.Domain.Security.Settings;
using ContractOne.Domain.Security.Settings.CenterCostPeriods;
using ContractOne.Common.Verifications;
using ContractOne.Infra.BancoDeDados;
using LinqToDB.Data;
using LinqToDB.Mapping;

namespace ContractOne.Infra.Settings.CenterCostPeriods
{
    public class CenterCostPeriodRepository : BaseRepository<CenterCostPeriod>, ICenterCostPeriodRepository
    {
        /// <summary>
        /// Read on each call rather than cached, so a change to the settings shows up on the next
        /// query.
        /// </summary>
        private ISettingRepository _settingsRepository;
        public CenterCostPeriodRepository(IConnectionControl connectionControl, ISettingRepository settingRepository) : base(connectionControl)
        {
            _settingsRepository = settingRepository;
        }
        public void Add(CenterCostPeriod CenterCostPeriod)
        {
            base.Add(CenterCostPeriod);

        }
        public CenterCostPeriod GetByCenterCost(string ocrCode)
        {
            var tecSetting = _settingsRepository.GetSetting();
            // DimCode is compared as a quoted string: a setting of 0 or null gives '1', and 3
            // gives '3'; a null ocrCode gives '' and O'Neil becomes 'O''Neil'.
            var sql = $@"
                SELECT 
                    [T1].[Id], 
	                [T1].[DimCode], 
                    [T1].[OcrCode], 
                    [T1].[DateInactivityInitial],
                    [T1].[DateInactivityFinal]                   

                FROM [IV_C1_CenterCostPeriod] AS [T1] 
		                WHERE 
			                    [T1].[DimCode]='{(tecSetting.DimensionForBudgetPlanIntegration.IsNullOrZero() ? 1 : tecSetting.DimensionForBudgetPlanIntegration)}' 
                            AND [T1].[OcrCode]= '{ocrCode?.Replace("'", "''")}'";
            // FirstOrDefault yields null when no period exists for that dimension and code.
            return Get<CenterCostPeriod>(db => db.Query<CenterCostPeriod>(sql.ToSQLAnsi()).FirstOrDefault());
        }

        public List<CenterCostPeriod> GetAllByUserCode(string PeriodCode)
        {
            var tecSetting = _settingsRepository.GetSetting();
            // Lists OOCR cost centers that have no period row with the same DimCode and OcrCode;
            // Id is not selected, so it is not filled.
            var sql = $@"
                SELECT 
	                [T1].[DimCode], 
                    [T1].[OcrCode], 
                    [T1].[OcrName]                    

                FROM [OOCR] AS [T1]
	                WHERE NOT 
	                EXISTS(
	                SELECT [OcrCode], [DimCode] 
		                FROM 
			                [IV_C1_CenterCostPeriod] AS [T2] 
		                WHERE 
			                    [T2].[DimCode]=[T1].[DimCode] 
                            AND [T2].[OcrCode]=[T1].[OcrCode])";
            // The filter is appended after NOT EXISTS closes, so the AND applies to the outer OOCR
            // rows; it is added only when UseBlockingCenterCost passes IsBool.
            if (tecSetting.UseBlockingCenterCost.IsBool())
            {
                sql += $" AND [T1].[DimCode] = '{(tecSetting.DimensionForBudgetPlanIntegration.IsNullOrZero() ? 1 : tecSetting.DimensionForBudgetPlanIntegration)}'";
            }
            return Get<List<CenterCostPeriod>>(db => db.Query<CenterCostPeriod>(sql.ToSQLAnsi()).ToList());
        }

        public List<CenterCostPeriod> GetAllCenterCostPeriods()
        => GetAll();

        public CenterCostPeriod GetByKey(int centerCostId)
         => GetRecordBy(x => x.Id == centerCostId);

        public List<CenterCostPeriod> GetByCenterCostCode(string ocrCode)
            => GetListBy(x => x.OcrCode == ocrCode);

        public CenterCostPeriod GetByCenterCostAndDimCode(string ocrCode, string dimCode)
         => GetRecordBy(x => x.DimCode == dimCode && x.OcrCode == ocrCode);

        public void Remove(CenterCostPeriod CenterCostPeriod)
        {
            // Deletes by Id alone, so the other fields of the passed object have no effect.
            var sql = $@"
                DELETE FROM [IV_C1_CenterCostPeriod]
		                WHERE   [Id]={CenterCostPeriod.Id} 
            ".ToSQLAnsi();
            Execute((db) =>
            {
                db.Execute(sql);
            });
        }
        public void Update(CenterCostPeriod CenterCostPeriod)
        {
            base.Update(CenterCostPeriod);
        }

        public List<CenterCostPeriod> GetAllNotContainsCenterCostPeriod(string PeriodCode)
        {
            // Lists OOCR cost centers that have a period row whose PeriodName equals PeriodCode,
            // with a null PeriodCode compared as ''.
            var sql = $@"
                SELECT 
                    [T2].[Id], 
	                [T1].[DimCode], 
                    [T1].[OcrCode], 
                    [T1].[OcrName]                    

                FROM [OOCR] AS [T1]
	                WHERE 
	                EXISTS(
	                SELECT [OcrCode], [DimCode] 
		                FROM 
			                [IV_C1_CenterCostPeriod] AS [T2] 
		                WHERE 
			                    [T2].[DimCode]=[T1].[DimCode] 
                            AND [T2].[OcrCode]=[T1].[OcrCode] 
                            AND [T2].[PeriodName] = '{PeriodCode?.Replace("'", "''")}')
            ".ToSQLAnsi();

            return Get<List<CenterCostPeriod>>(db => db.Query<CenterCostPeriod>(sql).ToList());
        }
        public List<CenterCostPeriod> GetAllCenterCostPeriodInnerOcr()
        {
            // The LEFT JOIN keeps every OOCR row: cost centers with no period come back with empty
            // Id and dates, and one with several periods appears once per period.
            var sql = $@"
               SELECT 
                    [T2].[Id], 
	                [T1].[DimCode], 
                    [T1].[OcrCode], 
                    [T1].[OcrName],                    
					[T2].[DateInactivityInitial],
					[T2].[DateInactivityFinal]
                FROM [OOCR] AS [T1]
				LEFT JOIN [IV_C1_CenterCostPeriod] AS [T2] 
				 ON [T1].[DimCode] = [T2].[DimCode]
				AND [T1].[OcrCode] = [T2].[OcrCode]";

            return Get<List<CenterCostPeriod>>(db => db.Query<CenterCostPeriod>(sql.ToSQLAnsi()).ToList());

        }

        protected override void DefineMappingScheme(FluentMappingBuilder fluentMappingBuilder)
        {

        }
    }
}
