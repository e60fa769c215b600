/*
 * Wraps the classification and classification-user repositories. It turns missing lookups into
 * exceptions with localized messages and passes the other calls straight through. Lookups by
 * contract id throw when no classification is linked to the contract. Reading the restrict-access
 * settings throws when none are configured. ValidateClassificationUser throws when the user has no
 * link to the classification. GetClassificationsDictionariesBy builds on GetClassificationsBy to
 * turn the list into id-to-name pairs.
 */
using ContractOne.Common.Localizations;
using ContractOne.DI.Contracts.Repositories;
using ContractOne.DI.Settings.ClassificationsUsers;
using Obberel.DI;
using System;
using System.Collections.Generic;
using System.Linq;

namespace ContractOne.DI.Contracts.Services
{
    public class ClassificationService : IClassificationService
    {
        private IClassificationRepository _classificationRepository;
        private IClassificationUserRepository _classificationUserRepository;

        public ClassificationService(IClassificationRepository classificationRepository, IClassificationUserRepository classificationUserRepository)
        {
            _classificationRepository = classificationRepository;
            _classificationUserRepository = classificationUserRepository;
        }

        public ClassificationUserRestrictAccess GetClassificationUserRestrictAccess()
        {
            // A null result means the general parameters were never configured, so callers get an
            // exception telling them which screen to set up instead of a null.
            var restricts = _classificationUserRepository.GetClassificationUserRestrictAccess();
            if (restricts == null)
                throw new Exception(LanguageExtension.i18n("Parâmetros gerais não configurado.{0} Necessário acessar a tela de [Parâmetros Gerais] e realizar configuração", Environment.NewLine));

            return restricts;
        }

        public Classification GetClassificationByContractId(int contractId)
        {
            var classificaction = _classificationRepository.GetClassificationByContractId(contractId);
            if (classificaction == null)
                throw new Exception(LanguageExtension.i18n("Não encontrada classificação vinculada ao contrato {0}", contractId));

            return classificaction;
        }

        public int GetClassificationIdByContractId(int contractId)
        {
            // Only the Id of the row found is returned; a null row throws with the contract id in
            // the message, so callers never receive a default 0.
            var idTable = _classificationRepository.GetClassificationIdByContractId(contractId);
            if (idTable == null)
                throw new Exception(LanguageExtension.i18n("Não encontrada classificação vinculada ao contrato {0}", contractId));

            return idTable.Id;
        }

        public List<Classification> GetClassificationsBy(ContractTypeEnum contractType, String userCode, bool restrictContractByClassification)
        {
            return _classificationRepository.GetClassificationsBy(contractType, userCode, restrictContractByClassification);
        }

        public Dictionary<object, string> GetClassificationsDictionariesBy(ContractTypeEnum contractType, String userCode, bool restrictContractByClassification)
        {
            var classifications = GetClassificationsBy(contractType, userCode, restrictContractByClassification);
            // Ids are boxed to object to fit the dictionary key type; two classifications with the
            // same Id in the list would make ToDictionary throw ArgumentException.
            return classifications.ToDictionary(c => (object)c.Id, c => c.Name);
        }

        public void ValidateClassificationUser(int classificationId, String userCode, string moduleName)
        {
            // Any link between this classification and user grants access; an empty list throws.
            var list = _classificationUserRepository.GetClassificationUsers(classificationId, userCode);
            if (!list.Any())
            {
                // The classification is read only to put its name in the error message.
                var cla = _classificationRepository.Get(classificationId);
                throw new Exception(LanguageExtension.i18n("Usuário não tem permissão para criar, atualizar ou visualizar {0} com a classificação [{1}] vinculada ao contrato", moduleName, cla.Name));
            }
        }

        public void AddJoinRestrictAccessByClassification(TableQuery tableQuery, Contract contract, string userCode)
        {
            _classificationUserRepository.AddJoinRestrictAccessByClassification(tableQuery, contract, userCode);
        }

        public bool ExistContractLinkedAtClassification(int classificationId)
        {
            return _classificationRepository.ExistContractLinkedAtClassification(classificationId);
        }

        /// <summary>
        /// Unlike GetClassificationByContractId, this returns the repository result as is, without
        /// a null check.
        /// </summary>
        public Classification GetClassificationById(int id)
        {
            return _classificationRepository.GetClassificationById(id);
        }
    }
}
