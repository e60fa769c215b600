/*
 * Builds and runs project queries on the company database of the shared Connection.Instance.
 * GetProjectQuey assembles the filtered query. GetProjectsDictionary and GetProjects each run it,
 * returning either a code-to-name map or the project objects.
 */
using ContractOne.Common.Localizations;
using ContractOne.DI.Settings.Projects;
using Obberel.DI;
using Obberel.DI.B1;
using Obberel.DI.B1.Projects;
using Obberel.Framework;
using System.Data;

namespace ContractOne.DI.Sbo
{
    public class ProjectSboService
    {
        public TableQuery GetProjectQuey(eYesNo active, bool validDate)
        {
            // The server date, passed through FirstHour, is the value both validity comparisons
            // use.
            var date = DataBaseAdapter.GetServerDate().FirstHour();

            var projectCode = new ProjectCode(Connection.Instance.ConnectionParameter.CompanyDb);
            // These i18n descriptions are set on this query's own ProjectCode instance.
            projectCode.Collumns[ProjectCode.FieldsName.PrjCode].Description = "Cód. Projeto".i18n();
            projectCode.Collumns[ProjectCode.FieldsName.PrjName].Description = "Nome projeto".i18n();
            projectCode.Collumns[ProjectCode.FieldsName.Locked].Description = "Bloqueado".i18n();

            var projectQuery = new TableQuery(projectCode, true, "T0");

            // ValidFrom and ValidTo are declared as separate fields with TableAlias set to the
            // query's alias, T0, so they bind to the project table in the SQL.
            var validDateFrom = new TableAdapterField(ProjectAdapter.FieldsName.ValidFrom, ProjectAdapter.FieldsDescription.ValidFrom, DbType.DateTime) { TableAlias = projectQuery.Alias };
            var validDateTo = new TableAdapterField(ProjectAdapter.FieldsName.ValidTo, ProjectAdapter.FieldsDescription.ValidTo, DbType.DateTime) { TableAlias = projectQuery.Alias };

            // Only yInactive skips this filter; yYes and yNo both restrict results to Active = Y.
            // Example: active = eYesNo.yNo still returns only active projects.
            if (eYesNo.yInactive != active)
                projectQuery.Where.Add(new QueryParam(projectCode.Collumns[ProjectCode.FieldsName.Active], eYesNo.yYes.ToYesNoString()));

            if (validDate)
            {
                // The conditions are added as a separate where group. Their combined meaning
                // depends on how TableQuery chains AND with the trailing ORs. The comparisons read
                // ValidFrom <= date and ValidTo >= date.
                projectQuery.Wheres.Add(new WhereCollection
                {
                    new QueryParam(validDateFrom, eCondition.LessEqual, date),
                    new QueryParam(validDateTo, eCondition.MoreEqual, date),
                    new QueryParam(validDateFrom, eCondition.IsNull){Relationship = eRelationship.Or},
                    new QueryParam(validDateTo, eCondition.IsNull){Relationship = eRelationship.Or},
                });
            }

            return projectQuery;
        }
        public Dictionary<object, string> GetProjectsDictionary(eYesNo active, bool validDate)
        {
            var projectCode = new ProjectCode(Connection.Instance.ConnectionParameter.CompanyDb);
            // The query is built on a separate ProjectCode instance; this one only runs it.
            var projectQuery = GetProjectQuey(active, validDate);

            var projectCodes = projectCode.FillCollection<ProjectCode>(projectQuery);
            // ToDictionary throws ArgumentException if two rows share a PrjCode.
            return projectCodes.ToDictionary<ProjectCode, object, string>(c => c.PrjCode, c => c.PrjName);
        }

        public List<ProjectCode> GetProjects(eYesNo active, bool validDate)
        {
            var projectCode = new ProjectCode(Connection.Instance.ConnectionParameter.CompanyDb);
            var projectQuery = GetProjectQuey(active, validDate);

            return projectCode.FillCollection<ProjectCode>(projectQuery);
        }
    }
}
