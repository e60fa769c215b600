/*
 * Validates Service records with FluentValidation, grouping rules into named rule sets: the
 * ApplyTo names Post, Put and Delete, plus install, stop, initiate, uninstall and pause. The
 * constructor builds each rule set by calling private helpers that add rules, and the helpers
 * chain: pause pulls in stop's and uninstall's rules, and stop and initiate pull in uninstall's.
 * Callers choose a rule set by name when validating. The name and host/port uniqueness checks open
 * the database through LiteDbHelper and query the Service collection, skipping the record with the
 * same Id.
 */
using System;
using ContractOne.Shared.Web.Admin.Models;
using ContractOne.Shared.Web.Admin.Repositories;
using FluentValidation;
using ContractOne.Domain.Enums;
using System.ServiceProcess;
using System.Text.RegularExpressions;

namespace ContractOne.Shared.Web.Admin.Validations;

public class ServiceValidator : AbstractValidator<Service>
{
    public const string INSTALL_RULE_SET = "install";
    public const string STOP_RULE_SET = "stop";
    public const string INITIATE_RULE_SET = "initiate";
    public const string UNINSTALL_RULE_SET = "uninstall";
    public const string PAUSE_RULE_SET = "pause";

    public ServiceValidator()
    {
        // Rule set names come from the enum member names, so callers select these with strings
        // such as "Post" or "Put".
        RuleSet(ApplyTo.Post.ToString(), () => ValidateOnInsert());
        RuleSet(ApplyTo.Put.ToString(), () => ValidateOnUpdate());
        RuleSet(ApplyTo.Delete.ToString(), () => ValidateOnDelete());
        RuleSet(INSTALL_RULE_SET, () => ValidateOnInstall());
        RuleSet(STOP_RULE_SET, () => ValidateOnStop());
        RuleSet(INITIATE_RULE_SET, () => ValidateOnInitiate());
        RuleSet(UNINSTALL_RULE_SET, () => ValidateOnUninstall());
        RuleSet(PAUSE_RULE_SET, () => ValidateOnPause());
    }

    /// <summary>
    /// Pausing passes only when the service is installed and is neither stopped, stop-pending,
    /// paused nor pause-pending; a Paused service passes the stop check but fails the next rule.
    /// </summary>
    private void ValidateOnPause()
    {
        // Reuses the stop rule with a different message, which is why ValidateOnStop takes a
        // parameter.
        ValidateOnStop("O serviço está parado");

        RuleFor(dto => dto).Must(dto => dto.Status != (int)ServiceControllerStatus.Paused && dto.Status != (int)ServiceControllerStatus.PausePending).WithName("Status").WithMessage("O serviço ja está pausado");

        ValidateOnUninstall();
    }

    private void ValidateOnUninstall()
    {
        ValidateIdNotEmpty();

        // Status holds either ServiceControllerStatus values cast to int or the NOT_INSTALLED
        // value from WindowServiceRepository.
        RuleFor(dto => dto).Must(dto => dto.Status != WindowServiceRepository.NOT_INSTALLED).WithName("Status").WithMessage("O serviço não foi instalado!");
    }

    private void ValidateOnInitiate()
    {
        ValidateIdNotEmpty();

        // Rejects Running and StartPending, so a service that is still starting cannot be started
        // again.
        RuleFor(dto => dto).Must(dto => dto.Status != (int)ServiceControllerStatus.Running && dto.Status != (int)ServiceControllerStatus.StartPending).WithName("Status").WithMessage("O serviço ja foi iniciado");

        ValidateOnUninstall();
    }

    private void ValidateOnStop(string customMessage = "O serviço ja parou!")
    {
        ValidateIdNotEmpty();

        RuleFor(dto => dto).Must(dto => dto.Status != (int)ServiceControllerStatus.Stopped && dto.Status != (int)ServiceControllerStatus.StopPending).WithName("Status").WithMessage(customMessage);

        ValidateOnUninstall();
    }

    private void ValidateOnInstall()
    {
        ValidateIdNotEmpty();

        // This is the inverse of the uninstall check: only a status equal to NOT_INSTALLED passes.
        RuleFor(dto => dto).Must(dto => dto.Status == WindowServiceRepository.NOT_INSTALLED).WithName("Status").WithMessage("O serviço ja está instalado!");
    }

    private void ValidateOnDelete()
    {
        ValidateIdNotEmpty();
    }

    private void ValidateOnUpdate()
    {
        ValidateIdNotEmpty();

        ValidateFields();

        ValidateIfHostPortExists();

        ValidateIfNameExists();
    }

    private void ValidateIdNotEmpty()
    {
        RuleFor(x => x.Id).NotEmpty().WithMessage("É necessário informar o Id!");
    }

    private void ValidateOnInsert()
    {
        // Insert requires an empty Id, while every other rule set requires one to be present.
        RuleFor(x => x.Id).Empty().WithMessage("O id precisa estar vazio para nova inserção.");

        ValidateFields();

        ValidateIfHostPortExists();

        ValidateIfNameExists();

        // The password is required only on insert, and only when logon with credentials is
        // enabled.
        RuleFor(x => x.Password).NotEmpty().WithMessage("É necessário informar a senha").When(c => c.EnableLogonWithCredentials);
    }

    private void ValidateIfNameExists()
    {
        RuleFor(x => x).Must(NotExistsName).WithName("Nome do serviço").WithMessage($"O nome do serviço ja existe!");
    }

    private bool NotExistsName(Service arg)
    {
        using var db = LiteDbHelper.GetDatabase();
        var services = db.GetCollection<Service>();

        // The names are trimmed and compared without regard to case, so " Foo" collides with
        // "foo". Excluding the same Id lets an update keep its own name.
        bool existsChanel = services.Exists(x => x.Id != arg.Id && x.Name.Trim().Equals(arg.Name.Trim(), StringComparison.InvariantCultureIgnoreCase));
        return !existsChanel;
    }

    private void ValidateIfHostPortExists()
    {
        RuleFor(x => x).Must(NotExistHostAndPort).WithName("Host/Porta").WithMessage($"O host e a porta ja existe!");
    }

    private bool NotExistHostAndPort(Service arg)
    {
        using var db = LiteDbHelper.GetDatabase();
        var services = db.GetCollection<Service>();

        // A duplicate requires both a matching host, trimmed and compared without regard to case,
        // and an equal port, so the same host on another port passes.
        bool existsChanel = services.Exists(x => x.Id != arg.Id && x.Host.Trim().Equals(arg.Host.Trim(), StringComparison.InvariantCultureIgnoreCase) && x.Port == arg.Port);
        return !existsChanel;
    }

    private void ValidateFields()
    {
        RuleFor(x => x.ServiceConnectionId).NotEmpty().WithMessage($"É necessário informar a conexão");
        RuleFor(x => x.Host).NotEmpty().WithMessage($"É necessário informar o host");
        // This runs only for a non-empty host, so an empty host reports only the missing-host
        // message.
        RuleFor(x => x).Must(dto => BeValidHost(dto.Host)).WithName("Host").WithMessage($"O host precisa iniciar com http:// ou https://").When(x => !string.IsNullOrEmpty(x.Host));
        RuleFor(x => x.Port).NotEmpty().WithMessage($"É necessário informar a porta");
        RuleFor(x => x.Name).NotEmpty().WithMessage($"É necessário informar o nome");
        RuleFor(x => x.Username).NotEmpty().WithMessage($"É necessário informar o usuário").When(x => x.EnableLogonWithCredentials);
        // Applies to both insert and update, blocking saves while Status equals Running.
        RuleFor(x => x.Status).Must(x => x != (int)ServiceControllerStatus.Running).WithMessage("Não é possível salvar um serviço que está em execução.").WithName("Status");
    }

    private bool BeValidHost(string host)
    {
        Regex regex = new Regex(@"^(https://|http://)");
        return regex.IsMatch(host);
    }
}
