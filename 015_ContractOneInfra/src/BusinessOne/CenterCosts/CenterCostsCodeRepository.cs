/*
 * Reads cost-center codes from OOCR, where each row carries a DimCode and an OcrCode. Simple
 * lookups go through the inherited GetListBy and GetRecordBy with expressions. The per-user list
 * and the name-filter list are built as raw SQL strings and run inside Get. GetBySettings and
 * GetAllByUserCode first read the settings from the injected ISettingRepository, because the
 * dimension to use comes from there.
 */
using ContractOne.Domain;
using ContractOne.Domain.BusinessOne.CenterCosts.Distribuitions;
using ContractOne.Domain.Extensions;
using ContractOne.Domain.Security.Settings;
using ContractOne.Infra.BancoDeDados;
using ContractOne.Common.Verifications;
using LinqToDB;
using LinqToDB.Mapping;
using System.Collections.Generic;
using System.Linq;
using LinqToDB.Data;


namespace ContractOne.Infra.BusinessOne.CenterCosts
{
    public class CenterCostsCodeRepository : BaseRepository<CenterCostsCode>, ICenterCostsCodeRepository
    {
        private ISettingRepository _settingsRepository;
        public CenterCostsCodeRepository(ISettingRepository settingRepository, IConnectionControl connectionControl) : base(connectionControl)
        {
            _settingsRepository = settingRepository;
        }


        public List<CenterCostsCode> All()
        {
            return GetAll();
        }

        public List<CenterCostsCode> GetByDimCode(short dimcode)
        {
            return GetListBy(x => x.DimCode == dimcode);
        }
        public CenterCostsCode GetByOcrCode(string ocrCode)
        {
            return GetRecordBy(x => x.OcrCode == ocrCode);
        }
        public CenterCostsCode GetByOcrCodeDimCode(string OcrCode, short dimcode)
        {
            return GetRecordBy(x => x.DimCode == dimcode && x.OcrCode == OcrCode);

        }

        /// <summary>
        /// Returns the cost centers of the dimension named by DimensionProject in the current
        /// settings.
        /// </summary>
        public List<CenterCostsCode> GetBySettings()
        {
            var setting = _settingsRepository.GetSetting();
            return GetListBy(x => x.DimCode == setting.DimensionProject);
        }
        public List<CenterCostsCode> GetAllByUserCode(string userCode)
        {
            
            var setting = _settingsRepository.GetSetting();

            // Keeps only OOCR rows that have a matching row in IV_C1_CenterCostUser with the same
            // DimCode and OcrCode under this user name. Single quotes in userCode are doubled, and
            // a null userCode compares against an empty name.
            var query = @"
                SELECT 
	                [T1].[DimCode], 
                    [T1].[OcrCode], 
                    [T1].[OcrName]                    

                FROM [OOCR] AS [T1]
	                WHERE  
	                EXISTS(
	                SELECT [OcrCode], [DimCode] 
		                FROM 
			                [IV_C1_CenterCostUser] AS [T2] 
		                WHERE 
			                    [T2].[DimCode]=[T1].[DimCode] 
                            AND [T2].[OcrCode]=[T1].[OcrCode] 
                            AND [T2].[UserName] = '" + userCode?.Replace("'", "''") + "')";

            // The extra condition is appended after the EXISTS closes, so it filters OOCR itself.
            // Dimension 1 is used when DimensionForBudgetPlanIntegration is null or zero: a value
            // of 0 adds [DimCode] = '1', and a value of 3 adds [DimCode] = '3'.
            if ( Verify.IsBool(setting.UseBlockingCenterCost))
            {
                query += $" AND [T1].[DimCode] = '{(Verify.IsNullOrZero(setting.DimensionForBudgetPlanIntegration) ? 1 : setting.DimensionForBudgetPlanIntegration)}'";
            }



            return Get<List<CenterCostsCode>>(db =>
            {

                return db.Query<CenterCostsCode>(query.ToSQLAnsi()).ToList();

            });

        }
        public List<CenterCostsCode> GetAllByFilterOcrName(string filterOcrName)
        {
            var setting = _settingsRepository.GetSetting();

            var query = @"
                SELECT 
	                [T1].[DimCode], 
                    [T1].[OcrCode], 
                    [T1].[OcrName],                    
                    [T1].[Locked],                    
                    [T1].[Active]                  

                FROM [OOCR] AS [T1] ";

            // An empty filter or the marker "@@@@@" leaves off the WHERE clause and returns every
            // OOCR row. Otherwise OcrName must contain the text, with single quotes doubled; for
            // example, "Sales" matches "North Sales".
            if (!Verify.IsNullOrEmpty(filterOcrName) && filterOcrName != "@@@@@")
            {

                query += " WHERE [T1].[OcrName] LIKE '%" + filterOcrName.Replace("'", "''") + "%'";

            }

            return Get<List<CenterCostsCode>>(db =>
            {
                return db.Query<CenterCostsCode>(query.ToSQLAnsi()).ToList();

            });

        }


        protected override void DefineMappingScheme(FluentMappingBuilder fluentMappingBuilder)
        {
            string tableName = $"OOCR";
            fluentMappingBuilder.Entity<CenterCostsCode>()
                .HasTableName(tableName)
                .HasPrimaryKey(x => x.OcrCode);
        }

        /// <summary>
        /// Matches on OcrCode only, like GetByOcrCode; use GetByOcrCodeDimCode when the same code
        /// may exist in several dimensions.
        /// </summary>
        public CenterCostsCode GetByKey(string id)
        {
            return GetRecordBy(x => x.OcrCode == id);
        }
    }
}
