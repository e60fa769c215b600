/*
 * Reads and maintains SAP Business One projects. Writes go through the DI API projects service,
 * which the constructor obtains from the SBO company. Add and update copy a ProjectAdapter's name,
 * validity dates and active flag onto a service project object, while delete and lookup pass the
 * code in a params object. Lists and single records are read by querying the OPRJ table through
 * Connection and mapping rows to a DataTable or ProjectAdapter, with the 'Y'/'N' active column
 * turned into a boolean.
 */
using ContractOne.DI.Contracts;
using Obberel.DI;
using SAPbobsCOM;
using System;
using System.Data;
using System.Text;
using Project = SAPbobsCOM.Project;

namespace ContractOne.DI.Settings.Projects
{
    public class ProjectRepository : IProjectRepository
    {
        private readonly Company _company;
        private readonly CompanyService _companyService;
        private readonly IProjectsService _projectsService;
        /// <summary>
        /// These two fields are overwritten by every call and hold only the last request's object.
        /// </summary>
        private ProjectParams _projectParams;
        private Project _project;

        public ProjectRepository()
        {
            _company = ContractSboService.GetSboCompany();
            _companyService = _company.GetCompanyService();
            // The company, company service and projects service are fetched once here and reused
            // by every method.
            _projectsService = (IProjectsService)_companyService.GetBusinessService(ServiceTypes.ProjectsService);
        }

        public Project GetProject(string projectCode)
        {
            // A fresh params object is requested from the service on each lookup, and only its
            // Code is set.
            _projectParams = (ProjectParams)_projectsService.GetDataInterface(ProjectsServiceDataInterfaces.psProjectParams);
            _projectParams.Code = projectCode;

            return _projectsService.GetProject(_projectParams);
        }

        public void Add(ProjectAdapter project)
        {
            // A new, empty project object comes from the service; the code is set only here, on
            // creation.
            _project = (Project)_projectsService.GetDataInterface(ProjectsServiceDataInterfaces.psProject);

            _project.Code = project.PrjCode;
            _project.Name = project.PrjName;
            _project.ValidFrom = project.ValidFrom;
            _project.ValidTo = project.ValidTo;
            _project.Active = project.Active ? BoYesNoEnum.tYES : BoYesNoEnum.tNO;

            _projectsService.AddProject(_project);
        }

        public void Update(ProjectAdapter project)
        {
            // Update loads the stored project first, so its code stays the same and any field not
            // set below keeps its stored value.
            _project = GetProject(project.PrjCode);
            _project.Name = project.PrjName;
            _project.ValidFrom = project.ValidFrom;
            _project.ValidTo = project.ValidTo;
            _project.Active = project.Active ? BoYesNoEnum.tYES : BoYesNoEnum.tNO;

            _projectsService.UpdateProject(_project);
        }

        public void Delete(string projectCode)
        {
            _projectParams = (ProjectParams)_projectsService.GetDataInterface(ProjectsServiceDataInterfaces.psProjectParams);
            _projectParams.Code = projectCode;

            _projectsService.DeleteProject(_projectParams);
        }

        private DataTable GetProjectsDb()
        {
            var sqlCommand = new StringBuilder();
            sqlCommand.Append("SELECT");
            sqlCommand.Append($"\"{ProjectAdapter.FieldsName.PrjCode}\",");
            sqlCommand.Append($"\"{ProjectAdapter.FieldsName.PrjName}\",");
            sqlCommand.Append($"\"{ProjectAdapter.FieldsName.ValidFrom}\",");
            sqlCommand.Append($"\"{ProjectAdapter.FieldsName.ValidTo}\",");
            // The real active column is returned as ATIVO. A constant 0 column takes the Active
            // name so GetAll can put a boolean in its place.
            sqlCommand.Append($"\"{ProjectAdapter.FieldsName.Active}\" AS \"ATIVO\",");
            sqlCommand.Append($"0 AS \"{ProjectAdapter.FieldsName.Active}\"");
            sqlCommand.Append("FROM \"OPRJ\"");

            return Connection.Instance.SqlServerQuery(sqlCommand.ToString());
        }

        private DataTable GetPorjectDb(string prjCode)
        {
            // Single quotes in the code are doubled before concatenation, so a code containing one
            // stays inside the string literal. A null code becomes an empty literal.
            string sqlCommand = "SELECT * FROM \"OPRJ\" WHERE \"PrjCode\" = '" + prjCode?.Replace("'", "''") + "'";

            return Connection.Instance.SqlServerQuery(sqlCommand);
        }

        public DataTable GetAll()
        {
            var dataTable = GetProjectsDb();

            // Clone copies only the schema, and the Active column's type can be changed to Boolean
            // because the clone has no rows yet.
            var newDataColumn = dataTable.Clone();
            newDataColumn.Columns[ProjectAdapter.FieldsName.Active].DataType = typeof(Boolean);

            foreach (DataRow row in dataTable.Rows)
            {
                // Only 'Y' counts as active; 'N', null or any other value gives false.
                bool activeBoolean = (row.Field<string>("ATIVO") == "Y");

                row[ProjectAdapter.FieldsName.Active] = activeBoolean;
                // ImportRow copies the updated row into the boolean-typed table.
                newDataColumn.ImportRow(row);
            }

            return newDataColumn;
        }

        public ProjectAdapter GetProjectAdapter(string projectCode)
        {
            var dataTable = GetPorjectDb(projectCode);

            // The first row is read without checking the count, so the code must exist.
            // ExistProject is the variant that returns null when no row matches.
            var row = dataTable.Rows[0];
            ProjectAdapter projectAdapter = Factory.DBContractOne.CreateObject<ProjectAdapter>();
            projectAdapter.PrjCode = row.Field<string>(ProjectAdapter.FieldsName.PrjCode);
            projectAdapter.PrjName = row.Field<string>(ProjectAdapter.FieldsName.PrjName);

            // Null validity dates are left unset on the adapter.
            if (!DBNull.Value.Equals(row[ProjectAdapter.FieldsName.ValidFrom]))
                projectAdapter.ValidFrom = row.Field<DateTime>(ProjectAdapter.FieldsName.ValidFrom);

            if (!DBNull.Value.Equals(row[ProjectAdapter.FieldsName.ValidTo]))
                projectAdapter.ValidTo = row.Field<DateTime>(ProjectAdapter.FieldsName.ValidTo);

            projectAdapter.Active = row.Field<string>(ProjectAdapter.FieldsName.Active) == "Y";
            projectAdapter.StateRecord = eState.None;

            return projectAdapter;
        }

        public ProjectAdapter ExistProject(string prjCode)
        {
            var dataTable = GetPorjectDb(prjCode);

            // No matching project returns null. Otherwise the mapping is the same as in
            // GetProjectAdapter.
            if (dataTable.Rows.Count == 0)
                return null;

            var row = dataTable.Rows[0];
            ProjectAdapter projectAdapter = Factory.DBContractOne.CreateObject<ProjectAdapter>();
            projectAdapter.PrjCode = row.Field<string>(ProjectAdapter.FieldsName.PrjCode);
            projectAdapter.PrjName = row.Field<string>(ProjectAdapter.FieldsName.PrjName);

            if (!DBNull.Value.Equals(row[ProjectAdapter.FieldsName.ValidFrom]))
                projectAdapter.ValidFrom = row.Field<DateTime>(ProjectAdapter.FieldsName.ValidFrom);

            if (!DBNull.Value.Equals(row[ProjectAdapter.FieldsName.ValidTo]))
                projectAdapter.ValidTo = row.Field<DateTime>(ProjectAdapter.FieldsName.ValidTo);

            projectAdapter.Active = row.Field<string>(ProjectAdapter.FieldsName.Active) == "Y";
            projectAdapter.StateRecord = eState.None;

            return projectAdapter;
        }
    }
}
