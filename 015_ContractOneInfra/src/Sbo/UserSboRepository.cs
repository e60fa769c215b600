/*
 * Reads users from the company database's user table: by exact code, by partial code, by group and
 * e-mail, or as the signers of one contract document attachment. Each method builds a fresh User
 * adapter from the current connection's CompanyDb, adds conditions to a TableQuery and fills a
 * UserSbo collection. Only the signer lookup also reaches a ContractOne table, which it builds
 * through the factory and joins to the users.
 */
using ContractOne.DI.Contracts;
using ContractOne.DI.Factory;
using ContractOne.DI.Sbo.Repositories;
using ContractOne.DI.Sbo.UsersSbo;
using Obberel.DI;
using System;
using System.Collections.Generic;
using System.Linq;
// The users are read from the ERP's user table through its table adapter and handed out as the domain's UserSbo the interface names.
using User = Obberel.DI.B1.Users.User;
using UserSbo = ContractOne.Domain.Sbo.Users.UserSbo;

namespace ContractOne.Infra.Sbo;

/// <summary>
/// Classe que representa os recursos para buscar informações relacionadas a usuários da SBO
/// </summary>
public class UserSboRepository : IUserSboRepository
{
    /// <summary>
    /// Pesquisa os dados do usuário sbo indicado
    /// </summary>
    public UserSbo? Get(string userCode)
    {
        var userSbo = new User(Connection.Instance.ConnectionParameter.CompanyDb);
        TableQuery tqUserSbo = new TableQuery(userSbo);
        tqUserSbo.Where.Add(new QueryParam(userSbo.Collumns[User.FieldsName.USER_CODE], userCode));
        
        // If several rows share the code, the first one is returned; if none match, the result is
        // null.
        return userSbo.FillCollection<UserSbo>(tqUserSbo).FirstOrDefault();
    }

    public List<UserSbo> GetAllBySearchCode(string userCode)
    {
        var userSbo = new User(Connection.Instance.ConnectionParameter.CompanyDb);
        TableQuery tqUserSbo = new TableQuery(userSbo);
        // Contains makes this a partial match, so a search for "adm" also returns a code such as
        // "sysadm".
        tqUserSbo.Where.Add(new QueryParam(userSbo.Collumns[User.FieldsName.USER_CODE], eCondition.Contains, userCode));

        return userSbo.FillCollection<UserSbo>(tqUserSbo).ToList();
    }

    public  List<UserSbo> GetAllUsersWhoHaveEmail()
    {
        var userSbo = new User(Connection.Instance.ConnectionParameter.CompanyDb);
        TableQuery tqUserSbo = new TableQuery(userSbo);
        // Besides requiring an e-mail, this also leaves out users whose GROUPS value is 0, so the
        // result is narrower than the method name alone suggests.
        tqUserSbo.Where.Add(new QueryParam(userSbo.Collumns[User.FieldsName.GROUPS], eCondition.NotEqual, 0));
        tqUserSbo.Where.Add(new QueryParam(userSbo.Collumns[User.FieldsName.E_Mail], eCondition.NotNull));

        return userSbo.FillCollection<UserSbo>(tqUserSbo).ToList();
    }


    /// <summary>
    /// Buscar os usuários assinantes de um documento
    /// </summary>
    public List<UserSbo> GetSignUsers(int docId)
    {
        var usrSbo = new User(Connection.Instance.ConnectionParameter.CompanyDb);
        var docSigner = DBContractOne.CreateObject<ContractDocumentAttachSigner>();

        TableQuery tqUserSbo = new TableQuery(usrSbo, true, "T0");
        TableQuery tqDocSinger = new TableQuery(docSigner, false, "T1");      
        // Signer rows are linked to users by equal USER_CODE values, with T1 matched against T0.
        tqUserSbo.Joins.Add(new Join(tqDocSinger, new WhereCollection(new QueryParam(docSigner.Collumns[ContractDocumentAttachSigner.FieldsName.USER_CODE])
                                                                            { 
                                                                                Value1Column = new QueryParam(usrSbo.Collumns[User.FieldsName.USER_CODE])
                                                                            })));
        
        // The filter is on the joined signer column, so only users registered as signers of
        // attachment docId are returned.
        tqUserSbo.Where.Add(new QueryParam(docSigner.Collumns[ContractDocumentAttachSigner.FieldsName.ContractDocumentAttachId], docId));
               
        return usrSbo.FillCollection<UserSbo>(tqUserSbo).ToList();
    }
}
