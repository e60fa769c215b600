/*
 * Reads users from table OUSR, joined to OUDP for the department name, and reads their settings
 * rows. Every query is SQL text built from DefaultQuery and run through the base Get helper.
 * GetByCode chains into GetSettings, and GetById keeps the last user read in instance fields.
 */
using ContractOne.Domain;
using ContractOne.Domain.Extensions;
using ContractOne.Domain.Users;
using ContractOne.Infra.BancoDeDados;
using LinqToDB.Data;
using LinqToDB.Mapping;
using System;
using System.Linq;
using System.Collections.Generic;
using ContractOne.Domain.Sbo;

namespace ContractOne.Infra.Users;

public class UserRepository : BaseRepository<User>, IUserRepository
{
    private User _userSaved;
    private int? _userSavedId;
    private SboCompany _sboCompany;
    /// <summary>
    /// The left join keeps users with no matching department, whose DepartmentName is then null.
    /// Callers append their own WHERE clause.
    /// </summary>
    private string DefaultQuery
    {
        get
        {
            return "SELECT \r\n" +
            "        [OUSR].[INTERNAL_K],\r\n" +
            "\t    [OUSR].[USER_CODE], \r\n" +
            "\t    [OUSR].[USERID], \r\n" +
            "\t    [OUSR].[U_NAME], \r\n" +
            "\t    [dpto].[Name] as [DepartmentName],\r\n" +
            "\t    [OUSR].[Department],\r\n" +
            "\t    [OUSR].[GENDER],\r\n" +
            "\t    [OUSR].[objType],\t    \r\n" +
            "\t    [OUSR].[SUPERUSER],\r\n" +
            "\t    [OUSR].[updateDate]\r\n" +
            "        FROM \r\n" +
            "\t    [OUSR] left join \r\n" +
            "\t    [OUDP] [dpto] on  [dpto].[Code] = [OUSR].[Department]";
        }
    }
    public UserRepository(IConnectionControl connectionControl, SboCompany sboCompany) : base(connectionControl)
    {
        _sboCompany = sboCompany;
    }
    public IEnumerable<User> All()
    {
        return this.Get(db =>
        {
            // Users whose GROUPS value is the string 99 are left out.
            var notInGroups = "99";
            var q = (DefaultQuery + $" WHERE [GROUPS] != '{notInGroups}'").ToSQLAnsi();
            return db.Query<User>(q.ToSQLAnsi()).ToList();
        });
    }

    public void CreateUser(User user)
    {
        throw new NotImplementedException();
    }

    public User GetByCode(string userCode)
    {
        return this.Get(db =>
        {
            // Single quotes are doubled, so ab'c becomes ab''c inside the literal. A null code
            // yields an empty literal.
            var query = (DefaultQuery + $" WHERE [USER_CODE] = '{userCode?.Replace("'", "''")}'").ToSQLAnsi();
            var user = db.Query<User>(query).FirstOrDefault();
            // A missing user raises an exception carrying the requested code instead of returning
            // null.
            if (user == null)
            {
                throw new Exception($"Usuário não encontrado com o código : [{userCode}]");
            }
            user.UserSettings = GetSettings(userCode);
            return user;
        });
    }

    public User GetById(int UserId)
    {
        return this.Get(db =>
        {
            // The last user read is cached for the life of this repository, so later calls with the
            // same id return that same user.
            if (_userSaved == null || _userSavedId != UserId)
            {
                // A user that is not found is queried again on the next call, because a null
                // _userSaved fails the check above.
                var query = $"{DefaultQuery} WHERE [USERID] = {UserId}".ToSQLAnsi();
                _userSaved = db.Query<User>(query).FirstOrDefault();
                _userSavedId = UserId;
            }
            return _userSaved;
        });
    }

    public UserSettings GetSettings(string userCode)
    {
        return this.Get(db =>
        {
            // Any exception from the query gives a new UserSettings instead of reaching the
            // caller.
            try
            {
                // The code is escaped as in GetByCode; with no matching row the result is null.
                var query = $"SELECT * FROM \"{UserSettings.TABLE}\" WHERE [{UserSettings.FieldNames.UserCode}] = '{userCode?.Replace("'", "''")}'".ToSQLAnsi();
                var response = db.Query<UserSettings>(query)
                .FirstOrDefault();
                return response;
            }
            catch (Exception)
            {
                //pra obter os pré-configurados
                return new UserSettings();
            }
        });
    }

    protected override void DefineMappingScheme(FluentMappingBuilder fluentMappingBuilder)
    {
    }
}
