/*
 * Validates ServiceConnection records with FluentValidation, in three rule sets named after the
 * ApplyTo values Post, Put and Delete, so callers must pick the rule set by that name. Insert and
 * update share the required-field rules and a name-uniqueness check, and differ only in whether Id
 * must be empty or filled. Delete checks that no Service still points at the connection. The
 * uniqueness and delete checks each open their own database from LiteDbHelper on every evaluation.
 */
using System;
using ContractOne.Shared.Web.Admin.Models;
using ContractOne.Shared.Web.Admin.Repositories;
using FluentValidation;

namespace ContractOne.Shared.Web.Admin.Validations
{
    public class ServiceConnectionValidator : AbstractValidator<ServiceConnection>
    {
        public ServiceConnectionValidator()
        {
            RuleSet(Domain.Enums.ApplyTo.Post.ToString(), () =>
            {
                ValidateOnInsert();
            });
            RuleSet(Domain.Enums.ApplyTo.Put.ToString(), () =>
            {
                ValidateOnUpdate();
            });
            RuleSet(Domain.Enums.ApplyTo.Delete.ToString(), () =>
            {
                ValidateOnDelete();
            });
        }

        private void ValidateOnDelete()
        {
            RuleFor(x => x.Id).NotEmpty().WithMessage("É necessário informar o ID para deletar o registro!");
            // This rule is separate from the Id rule, so it still runs when Id is empty. It fails
            // while any Service has a ServiceConnectionId equal to this Id.
            RuleFor(x => x).Must(x => MustNotExistServices(x)).WithName("Existe serviços vinculados").WithMessage("Existe serviços vinculados a essa conexão, por favor apagar eles primeiro.");

        }

        private bool MustNotExistServices(ServiceConnection x)
        {
            using (var db = LiteDbHelper.GetDatabase())
            {
                return !db.GetCollection<Service>().Exists(c => c.ServiceConnectionId == x.Id);
            }
        }

        private void ValidateOnUpdate()
        {
            RuleFor(x => x.Id).NotEmpty().WithMessage("É necessário informar o ID para atualizar o registro!");
            ValidateFields();
            ValidateIfNameExists();
        }

        private void ValidateOnInsert()
        {
            // An insert must arrive without an Id. A filled Id here means an existing record.
            RuleFor(x => x.Id).Empty().WithMessage("O registro está preenchido, não será possível adicionar um novo registro!");
            ValidateFields();
            ValidateIfNameExists();
        }

        private void ValidateIfNameExists()
        {
            RuleFor(x => x).Must(NotExistsName).WithName("Nome da conexão").WithMessage("O nome da conexão ja existe!");
        }

        /// <summary>
        /// A null Name passes here so that only the NotEmpty rule reports it.
        /// </summary>
        private bool NotExistsName(ServiceConnection arg)
        {
            if (arg.Name == null)
                return true;
            using (var db = LiteDbHelper.GetDatabase())
                return !db.GetCollection<ServiceConnection>().Exists(x => x.Id != arg.Id && x.Name.Trim().Equals(arg.Name.Trim(), StringComparison.InvariantCultureIgnoreCase));
        }

        private void ValidateFields()
        {
            RuleFor(x => x.Name).NotEmpty().WithMessage("É necessário informar o nome da conexão.");
            RuleFor(x => x.DBName).NotEmpty().WithMessage("É necessário informar o banco");
            RuleFor(x => x.DBUser).NotEmpty().WithMessage("É necessário informar o usuário do banco");
            // The password is required only for a new record (null or empty Id) or when
            // ChangePassword is set. An update with ChangePassword false passes without one.
            RuleFor(x => x.DBPassword).NotEmpty().WithMessage("É necessário informar a senha do banco").When(x => x.ChangePassword || string.IsNullOrEmpty(x.Id));
            RuleFor(x => x.DBProvider).NotNull().WithMessage("É necessário informar o provedor da conexão");
            RuleFor(x => x.ServerName).NotEmpty().WithMessage("É necessário informar o servidor da conexão");
            RuleFor(x => x.SAPHost).NotEmpty().WithMessage("É necessário informar o servidor do SAP");
            RuleFor(x => x.SAPUserName).NotEmpty().WithMessage("É necessário informar o usuario do SAP");
            // Uses the same rule as the database password, driven by ChangeSapUserPassword.
            RuleFor(x => x.SAPUserPassword).NotEmpty().WithMessage("É necessário informar a senha do usuario do SAP").When(x => x.ChangeSapUserPassword || string.IsNullOrEmpty(x.Id));
        }
    }
}
