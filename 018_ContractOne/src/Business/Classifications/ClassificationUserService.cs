/*
 * Manages which users are linked to which classification. Add and Remove throw on null input or
 * failed checks. SaveFromList compares a full list with the stored rows by Id, then applies the
 * removals and the additions inside one TransactionScope, so the batch is committed only when
 * every call succeeds.
 */
using ContractOne.Domain;
using ContractOne.Domain.Classifications;
using ContractOne.Domain.Contracts.ProcessExceptions;
using ContractOne.Domain.Services.Classifications;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Transactions;

namespace ContractOne.Business.Classifications
{
    public class ClassificationUserService : IClassificationUserService
    {
        private IClassificationUserRepository _classificationUserRepository;

        public ClassificationUserService(IClassificationUserRepository classificationUserRepository)
        {
            _classificationUserRepository = classificationUserRepository;
        }

        public void Add(ClassificationUser classificationUser)
        {
            // Null is rejected with a message before Validate is called on the object.
            if (classificationUser == null)
            {
                throw new Exception(MessageService.Message(MessageSystem.NullClassificationUser));
            }
            // Domain validation; the repository write happens only if this returns without
            // throwing.
            classificationUser.Validate();
            _classificationUserRepository.Add(classificationUser);
        }

        public void Remove(ClassificationUser classificationUser)
        {
            if (classificationUser == null)
            {
                throw new Exception(MessageService.Message(MessageSystem.NullClassificationUser));
            }
            // Existence is checked by Id against all stored rows, which are loaded again on each
            // call.
            var classificationUsers = GetAll();

            if (!classificationUsers.Any(c => c.Id == classificationUser.Id))
            {
                throw new Exception(MessageService.Message(MessageSystem.NoClassificationUser));
            }
            _classificationUserRepository.Delete(classificationUser);

        }

        public List<ClassificationUser> GetAll()
        {
            return _classificationUserRepository.GetAll();
        }

        public ClassificationUser GetByClassification(int id)
        {
            // Id 0 throws without a repository call.
            if (id == 0)
            {
                throw new ClassificationNotFoundException();
            }

            var classificationUser = _classificationUserRepository.GetByClassification(id);

            if (classificationUser == null)
            {
                throw new ClassificationNotFoundException();
            }

            return classificationUser;
        }

        /// <summary>
        /// Example: stored Ids {1, 2} and incoming Ids {2, 0}: Id 1 is removed, the item with Id 0
        /// is added, and Id 2 is unchanged.
        /// </summary>
        public void SaveFromList(List<ClassificationUser> classificationUsers)
        {
            List<ClassificationUser> classificationUsersInDataBase = GetAll();

            List<ClassificationUser> usersToRemove = classificationUsersInDataBase
                                                     .Where(classification => !classificationUsers
                                                     .Any(u => u.Id.Equals(classification.Id))).ToList();

            List<ClassificationUser> usersToAdd = classificationUsers.Where(classification => !classificationUsersInDataBase
                                                     .Any(u => u.Id.Equals(classification.Id))).ToList();

            // Complete is reached only if no Remove or Add throws. If the scope is disposed
            // without Complete, nothing enlisted in the ambient transaction is committed.
            using (var scope = new TransactionScope(TransactionScopeOption.Required))
            {
                foreach (var classificationUser in usersToRemove)
                {
                    Remove(classificationUser);
                }

                foreach (var classificationUur in usersToAdd)
                {
                    Add(classificationUur);
                }

                scope.Complete();
            }
        }


        public void ValidateClassificationUser(int classificationId, string userCode)
        {
            var classificationUsers = _classificationUserRepository
                .GetClassificationUsers(classificationId, userCode);
        }
    }
}
