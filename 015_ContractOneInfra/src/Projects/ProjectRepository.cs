/*
 * Links contract projects to the business system in two ways. Add, update and remove go through
 * the SAPbobsCOM ProjectsService inside a connection transaction, while reads run hand-written SQL
 * against the project, budget, cost-center and journal tables through the base Get helper. The
 * rubrica queries depend on the project dimension, read lazily from settings through
 * DIMENSION_RUBRICAS, and throw when it is below 1. GetWorkPlan and GetExtractProject build domain
 * objects from these reads and throw NOT_FOUND when a read comes back empty. String parameters are
 * embedded in the SQL after EscapeSqlValue doubles their single quotes.
 */
using ContractOne.Domain.BusinessOne.CenterCosts.Distribuitions;
using ContractOne.Domain.BusinessOne.Projects;
using ContractOne.Domain.Company;
using ContractOne.Domain.Exeptions;
using ContractOne.Domain.Extensions;
using ContractOne.Domain.Helper;
using ContractOne.Domain.Measurements;
using ContractOne.Domain.Security.Settings;
using ContractOne.Domain.Settings;
using SAPbobsCOM;
using System;
using System.Collections.Generic;
using System.Linq;
using LinqToDB.Common;
using ContractOne.Infra.BancoDeDados;
using LinqToDB;
using LinqToDB.Data;
using LinqToDB.Mapping;
using ContractOne.Domain;
using ContractOne.Domain.Sbo;
using Project = ContractOne.Domain.BusinessOne.Projects.Project;
using ISettingRepository = ContractOne.Domain.Security.Settings.ISettingRepository;

namespace ContractOne.Infra.Projects
{
    public class ProjectRepository(IConnectionControl connectionControl,
                                ICompanySourceRepository companySourceRepository,
                                ISettingRepository settingRepository,
                                SboCompany sboCompany) : BaseRepository<Project>(connectionControl), IProjectRepository
    {
        private ICompanySourceRepository _companySourceRepository = companySourceRepository;
        private ISettingRepository _settingRepository = settingRepository;
        private int? _dimensionRubricas;
        /// <summary>
        /// Read once, on first use (not at construction: the web API builds every repository before
        /// the mappings exist), so a later change to the project dimension setting only takes
        /// effect for new repository instances.
        /// </summary>
        public int DIMENSION_RUBRICAS => _dimensionRubricas ??= _settingRepository.GetSetting().DimensionProject;
        private readonly SboCompany _sboCompany = sboCompany;

        /// <summary>
        /// Fills a new ProjectsService data interface from the domain project and adds it.
        /// trans.Complete runs only if AddProject returns without throwing, so a failure leaves the
        /// transaction uncompleted when it is disposed.
        /// </summary>
        public void Add(Project project)
        {
            using (var trans = connectionControl.StartTrans())
            {
                ProjectsService sboService = GetProjectService(_sboCompany);
                SAPbobsCOM.Project interFace = GetInterFaceProject(ProjectsServiceDataInterfaces.psProject, _sboCompany);
                SAPbobsCOM.Project fillObject = FillObjectProject(interFace, project);
                sboService.AddProject(fillObject);
                trans.Complete();
            }
        }

        private SAPbobsCOM.Project GetInterFaceProject(ProjectsServiceDataInterfaces psProject, SboCompany sboCompany)
        {
            var proj = GetProjectService(sboCompany).GetDataInterface(psProject);
            return proj as SAPbobsCOM.Project;
        }

        private ProjectsService GetProjectService(SboCompany sboCompany)
        {
            SAPbobsCOM.Company sboObjectCompany = sboCompany.Company;
            CompanyService sboCompanyService = sboObjectCompany.GetCompanyService();
            var projectService = (ProjectsService)sboCompanyService.GetBusinessService(ServiceTypes.ProjectsService);
            return projectService;
        }

        /// <summary>
        /// Copies the code, name and validity dates, and maps IsActive to tYES or tNO; the same
        /// filled object serves both AddProject and UpdateProject.
        /// </summary>
        private SAPbobsCOM.Project FillObjectProject(SAPbobsCOM.Project sboProject, Project project)
        {
            sboProject.Code = project.PrjCode;
            sboProject.Name = project.PrjName;
            sboProject.ValidFrom = project.ValidFrom;
            sboProject.ValidTo = project.ValidTo;
            sboProject.Active = project.IsActive ? BoYesNoEnum.tYES : BoYesNoEnum.tNO;
            return sboProject;
        }

        public void Remove(Project project)
        {

            // Only the project code is sent: a ProjectParams interface gets PrjCode and is passed
            // to DeleteProject, with the same complete-on-success pattern as Add.
            using (var trans = connectionControl.StartTrans())
            {
                SAPbobsCOM.Company sboObjectCompany = _sboCompany.Company;
                var projectService = sboObjectCompany.GetCompanyService().GetBusinessService(ServiceTypes.ProjectsService) as ProjectsService;
                var parameters = projectService.GetDataInterface(ProjectsServiceDataInterfaces.psProjectParams) as ProjectParams;
                parameters.Code = project.PrjCode;
                projectService.DeleteProject(parameters);
                trans.Complete();
            }
        }

        /// <summary>
        /// Sends a fresh data interface filled from the argument rather than one loaded from the
        /// service, so every field FillObjectProject sets takes the argument's value.
        /// </summary>
        public void Update(Project project)
        {
            using (var trans = connectionControl.StartTrans())
            {
                ProjectsService sboService = GetProjectService(_sboCompany);
                SAPbobsCOM.Project interFace = GetInterFaceProject(ProjectsServiceDataInterfaces.psProject, _sboCompany);
                SAPbobsCOM.Project fillObject = FillObjectProject(interFace, project);
                sboService.UpdateProject(fillObject);
                trans.Complete();
            }
        }

        public List<Project> All()
        {
            string stringQuery = @"SELECT [OPRJ].[PrjName], [OPRJ].[PrjCode], [OPRJ].[Active] FROM [OPRJ]".ToSQLAnsi();
            return Get(db => db.Query<Project>(stringQuery).ToList());
        }

        public List<Project> GetActiveProjects()
        {
            string stringQuery = @"SELECT [OPRJ].[PrjName], [OPRJ].[PrjCode], [OPRJ].[Active] FROM [OPRJ] Where [Active] ='Y' ".ToSQLAnsi();
            return Get(db => db.Query<Project>(stringQuery).ToList());
        }

        /// <summary>
        /// Wraps the budgeted rubricas of the project in a WorkPlan. An empty list, which an
        /// unknown project code also produces, ends in a NOT_FOUND exception.
        /// </summary>
        public WorkPlan GetWorkPlan(string projectCode)
        {
            var rubricas = GetRubricas(projectCode);
            if (!rubricas.Any())
                throw new ContractOneException(MessageService.Message(MessageSystem.NOT_FOUND));

            return new WorkPlan(rubricas);
        }

        /// <summary>
        /// Busca a as rubricas cadastrada no plano de trabalho de uma obra
        /// </summary>
        /// <param name="projectCode">Codigo da obra</param>
        /// <returns></returns>
        public List<Rubricas> GetRubricas(string projectCode)
        {
            var result = Get(db => db.Query<Rubricas>(GetRubricasQuery(projectCode)).ToList());
            return result;
        }

        /// <summary>
        /// Numbers every OPRJ row by ascending PrjCode as ROWNUM for the row-number paging methods.
        /// A WHERE clause appended after it makes ROW_NUMBER count only the matching rows.
        /// </summary>
        private string GetDefaultQuery()
        {
            return @"SELECT 
                            ROW_NUMBER() OVER (ORDER BY [OPRJ].[PrjCode] ASC) AS [ROWNUM],
                            [OPRJ].* FROM [OPRJ]".ToSQLAnsi();
        }

        /// <summary>
        /// Doubles each single quote, so it's becomes it''s inside a literal; null stays null and
        /// interpolates as empty text.
        /// </summary>
        private static string EscapeSqlValue(string value)
        {
            return value?.Replace("'", "''");
        }

        /// <summary>
        /// Busca as rubricas da obra de acordo com a dimenção das rubrica definiada no cadastro de configuração
        /// </summary>
        /// <param name="projectCode">Codigo da obra</param>
        /// <returns></returns>
        /// <exception cref="ContractOneException"></exception>
        private string GetQueryRubricaByProjctBudget(string projectCode)
        {
            // Reading DIMENSION_RUBRICAS here loads the setting on first use. A value of 0 or less
            // raises RubricaDimensionNotFound before any SQL is built.
            if (DIMENSION_RUBRICAS < 1)
                throw new ContractOneException(MessageSystem.RubricaDimensionNotFound);


            // Lists the active OOCR rows of the configured dimension that appear on BGT2 lines of
            // the project's OBGS budgets. A row referenced by several budget lines appears once
            // per line. The caller applies ToSQLAnsi.
            return @$"
                SELECT
                 [T4].[DimCode],
                 [T4].[OcrCode],
                 [T4].[OcrName],
                 [T4].[Locked],
                 [T4].[Active]
                FROM [OBGS] [T0]
                     INNER JOIN
	                 [BGT2] [T2] ON 
                            [T2].[Instance]=[T0].[AbsId]	
	                 INNER JOIN
	                 [OOCR] [T4] ON 
                            [T2].[DimCode]=[T4].[DimCode] AND 
                            [T2].[OcrCode]=[T4].[OcrCode] AND 
                            [T4].[Active] = 'Y'	 
                WHERE 
                    [T0].[PrjCode]='{EscapeSqlValue(projectCode)}' AND 
                    [T2].[DimCode]={DIMENSION_RUBRICAS}";
        }

        private string GetRubricasQuery(string projectCode)
        {
            if (DIMENSION_RUBRICAS < 1)
                throw new ContractOneException(MessageSystem.RubricaDimensionNotFound);

            // Each budget line of the project's IV_C1_BudgetWork yields one row, with its approved
            // value as BGTValue. Realized is the sum of Debit minus Credit over JDT1 lines that
            // have the same project and an OcrCode2 equal to the line's cost center: debits of 500
            // and 200 and a credit of 100 give 600, and no journal lines give NULL. OPRC is
            // left-joined, yet the DimCode filter drops lines whose cost center has no OPRC row or
            // belongs to another dimension.
            return @$"SELECT
            [T0].[Id],
            [T0].[PrjCode],
            [T3].[PrjName],
            [T5].[CctName],
            [T4].[DimCode],
            [T4].[PrcCode],
            [T4].[PrcName],
            [T2].[ApprovedValue] as [BGTValue],
            (Select
            SUM([T9].[Debit]-[T9].[Credit])
            From [JDT1] [T9]
            Where [T9].[Project]=[T0].[PrjCode]
                AND [T9].[OcrCode2]=[T2].[CostCenter]
            )  as [Realized]
                FROM [IV_C1_BudgetWork] [T0]
                INNER JOIN
                [IV_C1_BudgetWorkLine] [T2] ON [T2].[BudgetId]=[T0].[Id]
                LEFT JOIN
        [OPRJ] [T3]
                ON [T0].[PrjCode]=[T3].[PrjCode]
                LEFT JOIN
        [OPRC] [T4]
                ON  
                 [T2].[CostCenter]=[T4].[PrcCode]
                LEFT JOIN
        [OCCT] [T5]
                ON [T4].[CCTypeCode] = [T5].[CctCode]
                WHERE 
                    [T0].[PrjCode] = '{EscapeSqlValue(projectCode)}'
                    AND [T4].[DimCode]={DIMENSION_RUBRICAS}

        ".ToSQLAnsi();
        }

        /// <summary>
        /// Builds the journal-line extract of one project. It keeps only lines with a cost center
        /// in OcrCode2 whose cost-center type resolves (CctCode not null), optionally bounded by
        /// RefDate inclusive at both ends.
        /// </summary>
        private string GetExtractProjectQuery(string prjCode, DateTime dateStart, DateTime dateEnd)
        {
            // On SQL Server, SET DATEFORMAT DMY makes the server read the date literals added below as
            // day-month-year; HANA has no such statement.
            var sql = (Runtime.IsHana ? string.Empty : "SET DATEFORMAT DMY") + @$"
                        Select 
                        [T9].[TransId],
                        [T9].[RefDate],
	                    [T9].[LineMemo],
	                    [T3].[PrjCode],
	                    [T3].[PrjName],
	                    [T5].[CctName],
                        [T4].[PrcCode],
	                    [T4].[PrcName],
                        [T9].[Debit],
	                    [T9].[Credit]
                            From[JDT1][T9]
                        INNER JOIN
                        [OPRJ][T3] ON[T9].[Project]=[T3].[PrjCode]
                            LEFT JOIN
                        [OPRC] [T4]
                            ON[T9].[OcrCode2]=[T4].[PrcCode]
                            LEFT JOIN
                        [OCCT] [T5]
                            ON[T4].[CCTypeCode]=[T5].[CctCode]
                         
                        Where [T9].[Project]='{EscapeSqlValue(prjCode)}'
                        AND [CctCode] is not null 
                        AND[T9].[OcrCode2]
                            IS NOT NULL";

            if (AreFill(dateStart, dateEnd))
            {
                // The dates are inserted as day/month/year text on SQL Server, matching the DMY
                // setting above, and in HANA's year-month-day form on HANA.
                var format = Runtime.IsHana ? "yyyy-MM-dd HH:mm:ss" : "dd/MM/yyyy HH:mm:ss";
                sql += $" AND[T9].[RefDate]>='{dateStart.ToString(format, System.Globalization.CultureInfo.InvariantCulture)}'\r\n                        AND[T9].[RefDate]<='{dateEnd.ToString(format, System.Globalization.CultureInfo.InvariantCulture)}'";
            }

            return sql.ToSQLAnsi();
        }

        /// <summary>
        /// Runs the extract query and, only when it returns lines, loads the project's rubricas
        /// with GetRubricas and pairs both in an Extract. No journal lines raises NOT_FOUND even if
        /// the project has a budget.
        /// </summary>
        public Extract GetExtractProject(string prjCode, DateTime dateStart, DateTime dateEnd)
        {
            var query = GetExtractProjectQuery(prjCode, dateStart, dateEnd);
            return Get(db =>
            {
                var lines = db.Query<ExtractLine>(query).ToList();

                if (!lines.Any())
                    throw new ContractOneException(MessageService.Message(MessageSystem.NOT_FOUND));

                var rubricas = GetRubricas(prjCode);
                return new Extract(lines, rubricas);
            });


        }

        /// <summary>
        /// A date whose day part is DateTime.MinValue, such as default(DateTime), counts as not
        /// given. If either date is missing, neither bound is applied and the extract covers every
        /// date.
        /// </summary>
        private bool AreFill(DateTime dateStart, DateTime dateEnd)
        {
            if (dateStart.Date == DateTime.MinValue || dateEnd.Date == DateTime.MinValue)
                return false;
            return true;
        }

        /// <summary>
        /// Applies ToSQLAnsi here because GetQueryRubricaByProjctBudget returns its text
        /// unconverted, then maps each row to CenterCostsCode.
        /// </summary>
        public List<CenterCostsCode> GetRubricaByProjctBudget(string projectCode)
        {
            var sql = GetQueryRubricaByProjctBudget(projectCode).ToSQLAnsi();
            return Get(db =>
            {
                return db.Query<CenterCostsCode>(sql).ToList();
            });
        }


        /// <summary>
        /// Busca uma obra por codigo
        /// </summary>
        /// <param name="PrjCode">Codigo da Obra</param>
        /// <returns></returns>
        public Project GetByKey(string PrjCode)
        {
            return GetRecordBy(x => x.PrjCode == PrjCode);
        }

        public List<Project> GetAllWithWorkPlan()
        {
            // Keeps only projects that have at least one IV_C1_WorkPlan row with the same PrjCode.
            string sqlString = @"
            SELECT 
            [PRJ].[PrjName], 
            [PRJ].[PrjCode] FROM 
            [OPRJ] as [PRJ] WHERE 
            EXISTS (SELECT * FROM 
            [IV_C1_WorkPlan] as [WPN] 
            WHERE [WPN].[PrjCode] 
            = [PRJ].[PrjCode]) ".ToSQLAnsi();
            return Get(db => db.Query<Project>(sqlString).ToList());

        }

        public List<Project> GetPaginateProjects(int skip, int take)
        {
            // SQLHelper applies skip and take on top of the ROWNUM query, so the page is a window
            // over projects ordered by PrjCode.
            string sql = SQLHelper.BuildSkipTakeClausuleWthiRowNumber(GetDefaultQuery(), skip, take).ToSQLAnsi();
            return Get(db =>
            {
                return db.Query<Project>(sql).ToList();
            });

        }

        public List<Project> GetPaginateProjectsByLike(string Like, int skip, int take)
        {
            // The filter goes after the default query's FROM, so ROWNUM counts only matching names
            // and paging works within the matches. A null Like becomes '%%' and matches every
            // project with a non-null name.
            string filter = @$" WHERE [OPRJ].[PrjName] LIKE '%{EscapeSqlValue(Like)}%'".ToSQLAnsi();
            string sql = SQLHelper.BuildSkipTakeClausuleWthiRowNumber($"{GetDefaultQuery() + filter}", skip, take);
            return Get(db =>
            {
                return db.Query<Project>(sql).ToList();
            });
        }




        public List<Project> GetAllNotContainsUndertakingUser(string userCode)
        {
            // Returns the projects for which IV_C1_UndertakingUser holds no row pairing that
            // project with userCode.
            string query = @$"
                SELECT 
	                [T1].[PrjCode], 
	                [T1].[PrjName] 
                FROM [OPRJ] AS [T1]
	                WHERE NOT 
	                EXISTS(
	                SELECT [PrjCode] 
		                FROM 
			                [IV_C1_UndertakingUser] AS [T2] 
		                WHERE 
			                [T2].[PrjCode]=[T1].[PrjCode] 
                    AND [T2].[UserName] = '{EscapeSqlValue(userCode)}')
            ".ToSQLAnsi();


            return Get(db => db.Query<Project>(query).ToList());
        }

        /// <summary>
        /// Maps Project to OPRJ keyed on PrjCode and ignores Description and IsActive, so neither
        /// is read or written through this mapping.
        /// </summary>
        protected override void DefineMappingScheme(FluentMappingBuilder fluentMappingBuilder)
        {
            string tableName = "OPRJ";
            fluentMappingBuilder.Entity<Project>()
                .HasTableName(tableName)
                .HasPrimaryKey(x => x.PrjCode)
                .Ignore(x => x.Description)
                .Ignore(x => x.IsActive);
        }
    }
}
