using ContractOne.DI.Factory;
using ContractOne.DI.Settings.Repositories;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using ContractOne.Common.Localizations;
using ContractOne.Common.Verifications;
using Obberel.DI.B1.Helpers;
using Obberel.DI.B1.Administrations;
using Obberel.DI.B1;
using Obberel.Framework;
using Obberel.DI.SboLogin;
using Obberel.DI;
using Obberel.DI.B1.DAL;

namespace ContractOne.DI.Settings.Services
{
    /// <summary>
    /// Serviço das empresas fiscais do complemento.
    /// </summary>
    public class CompanySourceService: ICompanySourceService
    {
        /// <summary>
        /// Repositório das empresas das filiais do complemento.
        /// </summary>
        private readonly ICompanySourceRepository _companySourceRepository;

        /// <summary>
        /// Construtor.
        /// </summary>
        /// <param name="companySourceRepository"> Repositório das empresas das filiais do complemento. </param>
        public CompanySourceService(ICompanySourceRepository companySourceRepository)
        {
            _companySourceRepository = companySourceRepository;
        }

        /// <summary>
        /// Metodo responsável por adicionar uma lista de empresas
        /// </summary>
        /// <param name="newCompanySources"> Lista de novas empresas </param>
        /// <param name="companySources"> Lista de empresas que já existem no DB </param>
        public void AddList(List<CompanySource> newCompanySources, List<CompanySource> companySources)
        {
            // Each new company is checked against the existing list before being added, so a
            // repeated Id stops the loop with an error.
            foreach (var companySource in newCompanySources)
            {
                var newCompanySource = DBContractOne.CreateObject<CompanySource>();
                // Validation runs before the duplicate check, so invalid data is reported first.
                companySource.ValidateData();

                bool existCompanySource = companySources.Exists(c => c.Id == companySource.Id);
                // Companies added earlier in the same loop are not in this list, so duplicates
                // within the new list are not caught here.
                if (existCompanySource) throw new Exception(LanguageExtension.i18n("Já existe uma empresa com o código informado"));

                newCompanySource.Id = companySource.Id;
                newCompanySource.CompanyName = companySource.CompanyName;
                newCompanySource.BusinessPlaceId = companySource.BusinessPlaceId;
                newCompanySource.BusinessPlaceName = companySource.BusinessPlaceName;
                newCompanySource.CompanyDb = companySource.CompanyDb;
                newCompanySource.UserName = companySource.UserName;
                newCompanySource.Password = companySource.Password;
                newCompanySource.ServerType = companySource.ServerType;
                newCompanySource.ShopToken = companySource.ShopToken;
                newCompanySource.LogPath = companySource.LogPath;
                // Each company is saved as soon as it is built; an error on a later item leaves
                // the earlier ones already added.
                newCompanySource.Add();
            }
        }

        /// <summary>
        /// Metodo responsável por trazer todas as empresas
        /// </summary>
        /// <returns> Lista das empresas </returns>
        public List<CompanySource> GetAll()
        {
            return _companySourceRepository.GetAll();
        }

        /// <summary>
        /// Metodo responsável por trazer as informações da primeira empresa cadastrada.
        /// </summary>
        /// <returns></returns>
        /// <exception cref="Exception"></exception>
        public CompanySourceInfo GetFirstCompanySourceInfo()
        {
            // A missing first company is turned into an exception, so callers never receive null.
            var info = _companySourceRepository.GetFirstCompanySourceInfo();
            if (info is null)
                throw new Exception("Não foi encontrada empresa cadastrada");

            return info;
        }


        /// <summary>
        /// Metodo responsável por trazer as informações da empresa do complemento.
        /// </summary>
        /// <param name="companySourceId"> Identificador da empresa do complemento. </param>
        /// <returns> Informações da empresa do complemento. </returns>
        public CompanySourceInfo GetCompanySourceInfo(int companySourceId)
        {
            // Throws with the requested code when no company matches, instead of returning null.
            CompanySourceInfo info = _companySourceRepository.GetCompanySourceInfo(companySourceId);
            if (info is null)
                throw new Exception($"Empresa com código {companySourceId} não encontrada");

            return info;
        }

        /// <summary>
        /// Metodo responsável por trazer as informações da empresa do complemento a partir do id da filial/empresa do SAP.
        /// </summary>
        /// <param name="bplId"> Identificador da filial/empresa do SAP. </param>
        /// <returns> </returns>
        /// <exception cref="Exception"></exception>
        public CompanySourceInfo GetCompanySourceInfoByBplId(int bplId)
        {
            // The lookup is by SAP branch id; an unlinked branch raises an error naming that
            // branch.
            CompanySourceInfo info = _companySourceRepository.GetCompanySourceInfoByBplId(bplId);
            if (info is null)
                throw new Exception($"Empresa vinculada a filial [{bplId}] não encontrada.");

            return info;
        }

        public List<CompanySource> GetList()
        {
            return GetAllFromSboCompany();
        }
        /// <summary>
        /// Builds the list from the company databases, reading each one's name through the
        /// administration data.
        /// </summary>
        private List<CompanySource> GetAllFromSboCompany()
        {
            List<CompanySource> companySources = new List<CompanySource>();
            var companies = GetCompanies();

            foreach (var company in companies)
            {
                CompanySource comp = new CompanySource();

                Administration administration = B1Helper.GetAdministration(company.dbName);
                AdministrationExtension administrationExtension = B1Helper.GetAdministrationExtension(company.dbName);

                comp.CompanyName = administration.CompnyName;
                comp.CompanyDb = company.dbName;
                // Every listed company starts with the user name "manager"; the password is left
                // empty.
                comp.UserName = "manager";
                companySources.Add(comp);

            }

            // An empty list is returned as it is; otherwise it is ordered by Id.
            return companySources.IsEmpty() ? companySources : companySources.OrderBy(c => c.Id).ToList();
        }

        private List<CompanyDb> GetCompanies()
        {
            return DBContractOne.GetAll<CompanyDb>();
        }

        public int GetCompanySourceByTaxIdNum(string companyDb, string taxIdNum)
        {
            return _companySourceRepository.GetCompanySourceByTaxIdNum(companyDb, taxIdNum);
        }

        /// <summary>
        /// Metodo para validar se a empresa complemento usa a multi filial SAP e se for está preenchida.
        /// </summary>
        /// <param name="companySource">Empresa Complemento</param>
        /// <param name="companyDb">Empresa SAP SBO</param>
        public void ValidMultiFilial(CompanySource companySource, string companyDb)
        {
            // Only multi-branch companies need a branch; zero means none was chosen.
            if (Verify.IsMultiBranch() && companySource.BusinessPlaceId == 0)//MultiFilial SBO
                throw new Exception("Não foi definida empresa Multi Filial SAP\nVerifique cadastro de empresas fiscais");
        }

        /// <summary>
        /// Método responsável por verificar se existe a empresa
        /// </summary>
        /// <param name="companyId"> Código da empresa </param>
        /// <returns> CompanySource da empresa ou null, caso não exista </returns>
        public CompanySource ExistCompanySource(int companyId)
        {
            return _companySourceRepository.ExistCompanySource(companyId);
        }

    }
}
