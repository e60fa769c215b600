/*
 * Builds a filtered query over the company's projects, then runs it to return the matching
 * projects either as a list or as a code-to-name map. GetProjectQuey holds all the filter logic
 * and the other two methods only execute the query it returns. The filters are the active flag
 * and, optionally, whether the server's current date falls within each project's validity range.
 */
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Obberel.DI;

using Obberel.DI.B1; 
using Obberel.DI.B1.Projects;
using Obberel.Framework;

namespace ContractOne.DI.Sbo
{
    public class ProjectService
    {
        #region Funções Públicas
        public TableQuery GetProjectQuey(eYesNo active, bool validDate)
        {
            // The date comes from the database server rather than the client clock, and is passed
            // through FirstHour before being compared with the validity fields.
            var today   = DataBaseAdapter.GetServerDate().FirstHour();
            var project = new ProjectCode(Connection.Instance.ConnectionParameter.CompanyDb);
            var query   = new TableQuery(project);
            // Both date fields carry the query's table alias so their conditions point at the
            // queried project table.
            var veriFrom = new TableAdapterField(Settings.Projects.ProjectAdapter.FieldsName.ValidFrom, Settings.Projects.ProjectAdapter.FieldsDescription.ValidFrom, DbType.DateTime) { TableAlias = query.Alias };
            var veriTo = new TableAdapterField(Settings.Projects.ProjectAdapter.FieldsName.ValidTo, Settings.Projects.ProjectAdapter.FieldsDescription.ValidTo, DbType.DateTime) { TableAlias = query.Alias };

            // Passing eYesNo.All adds no active filter; any other value filters the Active column
            // by its yes/no string.
            if (!eYesNo.All.Equals(active)) query.Where.Add(new QueryParam(project.Collumns[ProjectCode.FieldsName.Active], active.ToYesNoString()));

            if (validDate)
            {
                // This is added as its own WhereCollection: the first two params require today to
                // lie between ValidFrom and ValidTo, and the two IsNull params are marked Or so a
                // project with an empty bound can also match.
                query.Wheres.Add(new WhereCollection
                {
                    new QueryParam(veriFrom, eCondition.LessOrEqualsThan, today),
                    new QueryParam(veriTo, eCondition.GreaterOrEqualsThan, today),
                    new QueryParam(veriFrom, eCondition.IsNull)     { Relationship = eRelationship.Or },
                    new QueryParam(veriTo, eCondition.IsNull)       { Relationship = eRelationship.Or }
                });
            }

            return query;
        }

        public Dictionary<object, string> GetProjectsDictionary(eYesNo active, bool validDate)
        {
            var project = new ProjectCode(Connection.Instance.ConnectionParameter.CompanyDb);
            // The query is built separately from the ProjectCode instance that executes it here.
            var query   = GetProjectQuey(active, validDate);

            var response = project.FillCollection<ProjectCode>(query);
            // Enumerable.ToDictionary throws if two projects share a PrjCode.
            return response.ToDictionary<ProjectCode, object, string>(c => c.PrjCode, c => c.PrjName); ;
        }

        public List<ProjectCode> GetProjects(eYesNo active, bool validDate)
        {
            var project = new ProjectCode(Connection.Instance.ConnectionParameter.CompanyDb);
            var query = GetProjectQuey(active, validDate);

            return project.FillCollection<ProjectCode>(query);
        }
        #endregion
    }
}
