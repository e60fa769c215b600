/*
 * Builds the list of company sources from the company rows stored in the ContractOne database and
 * checks a source's multi-branch setup. GetList hands off to the private builder, which reads the
 * rows through GetCompanies and takes each company's display name from its SBO administration
 * record; ValidMultiFilial works on its own.
 */
using ContractOne.DI.Factory;
using Obberel.DI.B1;
using Obberel.DI.B1.Administrations;
using Obberel.DI.B1.Helpers;
using Obberel.Framework;
using System;
using System.Collections.Generic;
using System.Linq;

namespace ContractOne.DI.Settings
{
    public class CompanySourceService
    {
        public List<CompanySource> GetList()
        {
            return this.GetAllFromSboCompany();
        }

        private List<CompanySource> GetAllFromSboCompany()
        {
            List<CompanySource> lista = new List<CompanySource>();

            List<CompanyDb> companiesDb = this.GetCompanies();

            foreach (CompanyDb company in companiesDb)
            {
                CompanySource item = new CompanySource();

                Administration administrationSBO = B1Helper.GetAdministration(company.dbName);
                AdministrationExtension administrationExtension = B1Helper.GetAdministrationExtension(company.dbName);

                item.CompanyName = administrationSBO.CompnyName;
                item.CompanyDb = company.dbName;
                // Every source gets the same fixed user name; only the company and database names
                // change per row.
                item.UserName = "manager";

                lista.Add(item);
            }

            // Sorting by Id runs only when at least one company was found; an empty list comes
            // back as is.
            var retorno = lista.IsEmpty() ? lista : lista.OrderBy(c => c.Id).ToList();

            return retorno;
        }

        public List<CompanyDb> GetCompanies()
        {
            return DBContractOne.GetAll<CompanyDb>();
        }

        public void ValidMultiFilial(CompanySource companySource)
        {
            // When multi-branch mode is on, a business place id of zero counts as unset and raises
            // a generic Exception.
            if (Setting.IsMultiBranch() && companySource.BusinessPlaceId == 0)
                throw new Exception("Não foi definida empresa Multi Filial SAP\nVerifique cadastro de empresas fiscais");
        }
    }
}
