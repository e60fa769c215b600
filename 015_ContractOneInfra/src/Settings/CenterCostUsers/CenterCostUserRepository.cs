/*
 * Assigns cost centers to users in IV_C1_CenterCostUser and lists OOCR cost centers against those
 * assignments. When UseBlockingCenterCost passes IsBool, each listing adds a DimCode filter taken
 * from DimensionForBudgetPlanIntegration, or 1 when that is null or zero. Clauses are appended in
 * a fixed order, with the optional filter first and ORDER BY OcrCode last, and the text goes
 * through ToSQLAnsi. Single lookups and writes use the base repository.
 */
using ContractOne.Domain;
using ContractOne.Domain.Extensions;
using ContractOne.Domain.Security.Settings;
using ContractOne.Domain.Security.Settings.CenterCostUsers;
using ContractOne.Common.Verifications;
using ContractOne.Infra.BancoDeDados;
using LinqToDB.Data;
using LinqToDB.Mapping;

namespace ContractOne.Infra.Settings.CenterCostUsers
{
    public class CenterCostUserRepository : BaseRepository<CenterCostUser>, ICenterCostUserRepository
    {
        private ISettingRepository _settingsRepository;
        public CenterCostUserRepository(IConnectionControl connectionControl, ISettingRepository settingRepository) : base(connectionControl)
        {
            _settingsRepository = settingRepository;
        }
        public void Add(CenterCostUser CenterCostUser)
        {
            base.Add(CenterCostUser);
        }

        /// <summary>
        /// Returns the cost centers not yet assigned to userCode; for user A with only center X
        /// assigned, every other OOCR row comes back, with Id not filled.
        /// </summary>
        public List<CenterCostUser> GetAllByNotCenterCostUserCode(string userCode)
        {
            var tecSetting = _settingsRepository.GetSetting();

            var sql = $@"
                SELECT 
	                [T1].[DimCode], 
                    [T1].[OcrCode], 
                    [T1].[OcrName]

                FROM [OOCR] AS [T1]
	                WHERE  NOT
	                EXISTS(
	                SELECT [OcrCode], [DimCode] 
		                FROM 
			                [IV_C1_CenterCostUser] AS [T2] 
		                WHERE 
			                    [T2].[DimCode]=[T1].[DimCode] 
                            AND [T2].[OcrCode]=[T1].[OcrCode] 
                            AND [T2].[UserName] = '{userCode?.Replace("'", "''")}')";
            // Appended after NOT EXISTS closes, so it filters the outer rows, and before ORDER BY
            // so the clauses stay in valid order.
            if (tecSetting.UseBlockingCenterCost.IsBool())
            {
                sql += $" AND [T1].[DimCode] = '{(tecSetting.DimensionForBudgetPlanIntegration.IsNullOrZero() ? 1 : tecSetting.DimensionForBudgetPlanIntegration)}'";
            }
            sql += " ORDER BY [T1].[OcrCode]";

            return Get<List<CenterCostUser>>(db => db.Query<CenterCostUser>(sql.ToSQLAnsi()).ToList());
        }

        public List<CenterCostUser> GetAllByCenterCostUserCode(string userCode)
        {
            var tecSetting = _settingsRepository.GetSetting();

            // The WHERE on T2.UserName drops the unmatched rows the LEFT JOIN keeps, so only cost
            // centers assigned to userCode come back, each with its assignment Id.
            var sql = $@"
               SELECT 

                    [T2].[Id],
	                [T1].[DimCode], 
                    [T1].[OcrCode], 
                    [T1].[OcrName],
                    [T2].[UserName]

                FROM [OOCR] AS [T1] 
				LEFT JOIN [IV_C1_CenterCostUser] AS [T2]
				ON [T1].[DimCode] = [T2].[DimCode]
				AND [T1].[OcrCode] = [T2].[OcrCode]
	                WHERE  [T2].[UserName] = '{userCode?.Replace("'", "''")}'";
            if (tecSetting.UseBlockingCenterCost.IsBool())
            {
                sql += $" AND [T1].[DimCode] = '{(tecSetting.DimensionForBudgetPlanIntegration.IsNullOrZero() ? 1 : tecSetting.DimensionForBudgetPlanIntegration)}'";
            }
            sql += " ORDER BY [T1].[OcrCode]";

            return Get<List<CenterCostUser>>(db => db.Query<CenterCostUser>(sql.ToSQLAnsi()).ToList());
        }

        public List<CenterCostUser> GetAllCenterCostUsers()
        {
            var tecSetting = _settingsRepository.GetSetting();
            // Every OOCR row appears, with Id and UserName empty where no user is assigned and
            // once per user where several are.
            var sql = $@"
                SELECT 

                    [T2].[Id],
	                [T1].[DimCode], 
                    [T1].[OcrCode], 
                    [T1].[OcrName],
                    [T2].[UserName]

                FROM [OOCR] AS [T1] 
				LEFT JOIN [IV_C1_CenterCostUser] AS [T2]
				ON [T1].[DimCode] = [T2].[DimCode]
				AND [T1].[OcrCode] = [T2].[OcrCode]";
            // This query has no WHERE yet, so the filter starts one rather than adding AND.
            if (tecSetting.UseBlockingCenterCost.IsBool())
            {
                sql += $" WHERE [T1].[DimCode] = '{(tecSetting.DimensionForBudgetPlanIntegration.IsNullOrZero() ? 1 : tecSetting.DimensionForBudgetPlanIntegration)}'";
            }

            // Must come after the optional WHERE, because SQL requires ORDER BY to follow it.
            sql += " ORDER BY [T1].[OcrCode]";
            return Get<List<CenterCostUser>>(db => db.Query<CenterCostUser>(sql.ToSQLAnsi()).ToList());
        }

        public CenterCostUser GetByKey(int centerCostId)
            => GetRecordBy(x => x.Id == centerCostId);

        /// <summary>
        /// Filters only on DimCode, returning every assignment in that dimension.
        /// </summary>
        public List<CenterCostUser> GetByDimCodeCenterCostCode(string dimCode)
           => GetListBy(x => x.DimCode == dimCode);


        public void Remove(CenterCostUser CenterCostUser)
        => Remove(null, CenterCostUser);

        public void Update(CenterCostUser CenterCostUser)
        {
            base.Update(CenterCostUser);
        }

        protected override void DefineMappingScheme(FluentMappingBuilder fluentMappingBuilder)
        {

        }
    }
}
