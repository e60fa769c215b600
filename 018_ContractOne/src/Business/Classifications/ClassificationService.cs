/*
 * Handles classifications: create, read, update and delete with validation that throws, plus
 * lookups that turn settings and user links into access decisions. Every write first passes
 * Validate, which runs the FluentValidation rule set named after the operation (Post, Put or
 * Delete). Validate then runs one repository-backed check for that operation: a unique name on
 * create, a name not used by another id on update, and no linked contract on delete. Failures
 * throw exceptions, most with text from MessageService, and the repository write happens only
 * after validation passes. Reads by id throw ClassificationNotFoundException instead of returning
 * null.
 */
using ContractOne.Domain;
using ContractOne.Domain.Classifications;
using ContractOne.Domain.Contracts.ProcessExceptions;
using ContractOne.Domain.Enums;
using ContractOne.Domain.Extensions;
using ContractOne.Domain.Security.Settings;
using ContractOne.Domain.Services.Classifications;
using ContractOne.Common.Verifications;
using FluentValidation;
using System;
using System.Collections.Generic;
using System.Linq;

namespace ContractOne.Business.Classifications
{
    public class ClassificationService : IClassificationService
    {
        private readonly IClassificationRepository _classificationRepository;
        private readonly ISettingRepository _settingRepository;
        private readonly IClassificationUserRepository _classificationUserRepository;
        /// <summary>
        /// Validator whose rule sets Validate selects by operation name.
        /// </summary>
        private readonly IValidator<Classification> _classificationValidator;

        public ClassificationService(
            IClassificationRepository classificationRepository,
            ISettingRepository settingRepository,
            IClassificationUserRepository classificationUserRepository,
            IValidator<Classification> classificationValidator)
        {
            _classificationRepository = classificationRepository;
            _settingRepository = settingRepository;
            _classificationUserRepository = classificationUserRepository;
            _classificationValidator = classificationValidator;
        }

        /// <summary>
        /// Returns whatever the repository's Add gives back, after validation and the name
        /// uniqueness check.
        /// </summary>
        public int Add(Classification classification)
        {
            Validate(classification, ApplyTo.Post.ToString());

            return _classificationRepository.Add(classification);
        }

        public List<Classification> GetAll(string name)
        {
            return _classificationRepository.GetAll(name);
        }

        public Classification GetById(int id)
        {
            // Id 0 is rejected without a repository call.
            if (id == 0)
            {
                throw new ClassificationNotFoundException();
            }

            var classification = _classificationRepository.GetById(id);

            if (classification == null)
            {
                throw new ClassificationNotFoundException();
            }

            return classification;
        }

        /// <summary>
        /// Deletion is refused while any contract is linked to the classification.
        /// </summary>
        public void Remove(Classification classification)
        {
            Validate(classification, ApplyTo.Delete.ToString());

            _classificationRepository.Remove(classification);
        }

        public Classification Update(Classification classification)
        {
            Validate(classification, ApplyTo.Put.ToString());

            _classificationRepository.Update(classification);

            // The row is re-read so the caller gets the stored state; GetById throws if the row is
            // gone.
            return GetById(classification.Id);
        }

        /// <summary>
        /// Builds the per-module restriction flags from the single settings record, passing each
        /// value through Verify.IsBool.
        /// </summary>
        public ClassificationUserRestrictAccess GetClassificationUserRestrictAccess()
        {
            ClassificationUserRestrictAccess classificationUserRestrictAccess = new ClassificationUserRestrictAccess();

            Setting setting = _settingRepository.GetSetting();

            classificationUserRestrictAccess.RestrictAccessByClassification = Verify.IsBool(setting.RestrictAccessByClassification);
            classificationUserRestrictAccess.RestrictApprovalByClassification = Verify.IsBool(setting.RestrictApprovalByClassification);
            classificationUserRestrictAccess.RestrictContractByClassification = Verify.IsBool(setting.RestrictContractByClassification);
            classificationUserRestrictAccess.RestrictAdditiveByClassification = Verify.IsBool(setting.RestrictAdditiveByClassification);
            classificationUserRestrictAccess.RestrictDownPaymentByClassification = Verify.IsBool(setting.RestrictDownPaymentByClassification);
            classificationUserRestrictAccess.RestrictMeasurementByClassification = Verify.IsBool(setting.RestrictMeasurementByClassification);
            classificationUserRestrictAccess.RestrictDisagreementByClassification = Verify.IsBool(setting.RestrictDisagreementByClassification);
            classificationUserRestrictAccess.RestrictGuaranteeByClassification = Verify.IsBool(setting.RestrictGuaranteeByClassification);
            classificationUserRestrictAccess.RestrictCntModificationByClassification = Verify.IsBool(setting.RestrictCntModificationByClassification);

            return classificationUserRestrictAccess;
        }
        /// <summary>
        /// Returns only the Id; a contract with no classification throws, with the contract id in
        /// the message.
        /// </summary>
        public int GetClassificationIdByContractId(int contractId)
        {
            var classification = _classificationRepository.GetClassificationIdByContractId(contractId);

            if (classification == null)
            {
                throw new Exception(
                    MessageService.Message(
                        MessageSystem.ClassificationNotFoundContract,
                        contractId.To<string>()));
            }

            return classification.Id;
        }

        /// <summary>
        /// Throws when the user has no link row for the classification. The classification's name
        /// is looked up only on that path, for the message, and GetById can throw not-found first.
        /// </summary>
        public void ValidateClassificationUser(int classificationId, string userCode, string moduleName)
        {
            var loggedUserClassificationUsers = _classificationUserRepository.GetClassificationUsers(
                    classificationId, userCode);

            if (!loggedUserClassificationUsers.Any())
            {
                var classification = GetById(classificationId);

                throw new UserDoesNotHavePermissionClassificationException(moduleName, classification.Name);
            }

        }

        public ClassificationAllowFutureDeliveyInvoiceDTO GetClassificationFutureDeliveyInvoiceDTO(int contractId)
        {
            return _classificationRepository.GetClassificationFutureDeliveyInvoiceDTO(contractId);
        }
        /// <summary>
        /// ToList builds a new list of the static template pairs, so adding or removing items does
        /// not change the source.
        /// </summary>
        public List<KeyValuePair<string, object>> GetClassificationAccountTemplateFields()
        {
            return ClassificationAccountTemplateFields.FieldsAndValuesTemplate.ToList();
        }

        public bool ExistContractLinkedAtClassification(int classificationId)
        {
            return _classificationRepository.ExistContractLinkedAtClassification(classificationId);
        }

        /// <summary>
        /// The rule set name and the extra checks use the same string, so metod must be exactly one
        /// of the ApplyTo names for the matching check to run.
        /// </summary>
        private void Validate(Classification classification, string metod)
        {
            var resultValidation = _classificationValidator.Validate(classification, options =>
            {
                options.IncludeRuleSets(metod);
            });

            if (!resultValidation.IsValid)
            {
                // All rule failures are joined, one per line, into a single ValidationException;
                // the name and contract checks run only when the rules pass.
                throw new ValidationException(
                            string.Join(
                                Environment.NewLine,
                                resultValidation.Errors.Select(e => e.ErrorMessage)));
            }
            if (metod == ApplyTo.Post.ToString())
            {
                ValidateNameWasExist(classification.Name);
            }
            if (metod == ApplyTo.Put.ToString())
            {
                ValidateNameWasExistInAnotherClassification(classification.Name, classification.Id);
            }

            if (metod == ApplyTo.Delete.ToString())
            {
                ValidateExistContractLinkedAtClassification(classification.Id);
            }

        }

        private void ValidateNameWasExist(string name)
        {
            // Loads all classifications, passing a null name to GetAll, and compares names with
            // ==, which is exact and case-sensitive.
            var classifications = _classificationRepository.GetAll(null);

            if (classifications.Exists(c =>
                c.Name == name))
            {
                throw new Exception(
                    MessageService.Message(
                        MessageSystem.ClassificationNameWasExist,
                        name));
            }
        }

        private void ValidateNameWasExistInAnotherClassification(string name, int id)
        {
            var classifications = _classificationRepository.GetAll(null);

            // The classification's own Id is excluded. Example: renaming id 5 to "Obras" passes if
            // only id 5 has that name and fails if id 7 has it.
            if (classifications.Exists(c =>
                c.Name == name
                 &&
                 c.Id != id))
            {
                throw new Exception(
                    MessageService.Message(
                        MessageSystem.ClassificationNameWasExist,
                        name));
            }
        }

        /// <summary>
        /// Used only for Delete.
        /// </summary>
        private void ValidateExistContractLinkedAtClassification(int id)
        {
            if (ExistContractLinkedAtClassification(id))
            {
                throw new Exception(MessageService.Message(MessageSystem.ClassificationCanNotBeRemove));
            }
        }
    }
}
