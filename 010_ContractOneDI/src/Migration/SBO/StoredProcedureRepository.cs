/*
 * Installs stored procedures from SQL scripts embedded in this assembly and checks whether they
 * already exist, talking to the database through a SAP recordset. Create validates that a matching
 * resource exists, drops any procedure of that name, and then runs the script. Resource names are
 * matched by substring, with names containing "Hana" kept out when the engine is not HANA.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;

using ContractOne.DI.Sbo;
using ContractOne.DI.Migration.QueriesFormat;
using static ContractOne.Domain.Sbo.SboExtentions;

namespace ContractOne.DI.Migration.SBO
{
    public class StoredProcedureRepository : IStoredProcedureRepository
    {
        private Sbo.Interfaces.ISboRepository _sboRepository;

        public StoredProcedureRepository()
        {
            this.Assembly = Assembly.GetExecutingAssembly();
            this._sboRepository = new SboRepository();
        }

        public Assembly Assembly { get; private set; }

        /// <summary>
        /// The order matters: the resource is checked before anything is dropped, so a missing
        /// script leaves the existing procedure in place.
        /// </summary>
        public void Create(StoredProcedureInfo spInfo)
        {
            if (spInfo == null)
                throw new Exception("Informações da stored procedure não passadas");

            CheckRessourName(spInfo);
            DropProcedureIfExists(spInfo);
            CreateProcedure(spInfo);
        }

        /// <summary>
        /// Passes if any resource name contains the file name; on SQL Server, names containing
        /// "Hana" do not count.
        /// </summary>
        private void CheckRessourName(StoredProcedureInfo spInfo)
        {
            string[] resourcesFileName = Assembly.GetExecutingAssembly().GetManifestResourceNames();

            // For example, with resources ending in Sp.sql and Hana.Sp.sql, SQL Server can match
            // only the first, while HANA accepts either.
            if (!resourcesFileName.ToList().Exists(c => c.Contains(spInfo.StoredProcedureFileName) && (SqlFormat.IsHana() || !c.Contains("Hana"))))
                throw new Exception("Arquivo não encontrado na solution, verifique se o mesmo está incorporado ao projeto (Embedded)");
        }

        private void CreateProcedure(StoredProcedureInfo spInfo)
        {
            string[] resourcesFileName = Assembly.GetExecutingAssembly().GetManifestResourceNames();
            // On HANA the last name containing the file name is taken whether or not it contains
            // "Hana"; on SQL Server, the last one without "Hana".
            string resourceName = SqlFormat.IsHana() ? resourcesFileName.LastOrDefault(c => c.Contains(spInfo.StoredProcedureFileName)) : resourcesFileName.LastOrDefault(c => c.Contains(spInfo.StoredProcedureFileName) && !c.Contains("Hana"));
           
            if (resourceName == null)
                throw new Exception("Recurso de arquivo " + spInfo.StoredProcedureFileName + " não encontrado");

            System.IO.Stream stream = Assembly.GetManifestResourceStream(resourceName);

            if (stream == null)
                throw new Exception("Recurso de arquivo " + spInfo.StoredProcedureFileName + " não encontrado");

            using (var reader = new StreamReader(stream))
            {
                // The whole script is read and sent as a single statement to the SAP company.
                var procedure = reader.ReadToEnd();
                ExtensionsForIMigrationInfoSbo.SqlExecute(_sboRepository.Company, procedure);
            }
        }

        /// <summary>
        /// Drops the procedure by its quoted name; embedded double quotes are doubled.
        /// </summary>
        private void DropProcedureIfExists(StoredProcedureInfo spInfo)
        {
            if (ExistProcedure(spInfo))
            {
                var recordset = this._sboRepository.CreateDocument<SAPbobsCOM.Recordset>(SAPbobsCOM.BoObjectTypes.BoRecordset);
                try
                {
                    recordset.DoQuery("DROP PROCEDURE \"" + spInfo.StoredProcedureName?.Replace("\"", "\"\"") + "\";");
                }
                finally
                {
                    // The COM recordset is released even when the drop fails.
                    recordset.ReleaseCom();
                }
            }
        }

        /// <summary>
        /// Runs the existence query SqlFormat builds for the company database and treats any
        /// returned row as the procedure existing.
        /// </summary>
        public bool ExistProcedure(StoredProcedureInfo spInfo)
        {
            var companyDb = this._sboRepository.Company.CompanyDB;
            var query = SqlFormat.ExistProcedureQuery(companyDb, spInfo.StoredProcedureName);
            var recordset = this._sboRepository.CreateDocument<SAPbobsCOM.Recordset>(SAPbobsCOM.BoObjectTypes.BoRecordset);
            try
            {
                recordset.DoQuery(query);
                return recordset.RecordCount > 0;
            }
            finally
            {
                recordset.ReleaseCom();
            }
        }
    }
}
