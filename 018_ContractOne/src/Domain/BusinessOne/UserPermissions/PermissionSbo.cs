/*
 * Decides whether a user holds a permission, and registers permission-tree nodes through the SAP
 * Business One DI API. A permission check resolves the user through the user service and lets
 * super users through at once. Otherwise it looks at the user's own authorization row and, when
 * the server-info version check passes, at each group the user belongs to. The ResultResponse
 * overload runs the throwing check and turns any exception into an error response.
 * CheckForNewPermission walks a node tree depth-first, adding missing nodes and renaming changed
 * ones through the DI Company held by the injected SboCompany.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ContractOne.Domain.BusinessOne.Version;
using ContractOne.Domain.Enums;
using ContractOne.Domain.Exeptions;
using ContractOne.Domain.Extensions;
using ContractOne.Domain.Sbo;
using ContractOne.Domain.Services;
using ContractOne.Domain.Services.Users;
using ContractOne.Domain.Sbo.SboDiApi;
using ContractOne.Domain.Users;

namespace ContractOne.Domain.BusinessOne.UserPermissions
{
    public class PermissionSbo: IPermissionSbo
    {
        private readonly SboCompany _sboCompany;
        private readonly UserSession _userSession;
        private readonly IDbConnectionString _dbConnectionString;
        private readonly IUserAuthorizationRepository _userAuthorizationRepository;
        private readonly IServerInfoRepository _serverInfoRepository;
        private readonly IGroupUserAssociationRepository _groupUserAssociationRepository;
        private readonly IGroupAuthorizationRepository _groupAuthorizationRepository;
        private readonly IUserAuthorizationTreeRepository _userAuthorizationTreeRepository;
        private readonly IUserService _userService;
        private readonly ISboDiService _sboDiService;

        public PermissionSbo(
            SboCompany sboCompany,
            UserSession userSession,
             IDbConnectionString dbConnectionString,
             IUserAuthorizationRepository userAuthorizationRepository,
             IServerInfoRepository serverInfoRepository,
             IGroupUserAssociationRepository groupUserAssociationRepository,
             IGroupAuthorizationRepository groupAuthorizationRepository,
             IUserAuthorizationTreeRepository userAuthorizationTreeRepository,
             IUserService userService,
             ISboDiService sboDiService
        )
        {
            _sboCompany = sboCompany;
            _userSession = userSession;
            _dbConnectionString = dbConnectionString;
            _userAuthorizationRepository = userAuthorizationRepository;
            _serverInfoRepository = serverInfoRepository;
            _groupUserAssociationRepository = groupUserAssociationRepository;
            _groupAuthorizationRepository = groupAuthorizationRepository;
            _userAuthorizationTreeRepository = userAuthorizationTreeRepository;
            _userService = userService;
            _sboDiService = sboDiService;
        }

        /// <summary>
        /// Runs the check with throwException true, so a denial arrives here as an exception. Any
        /// exception, including one from the user lookup, becomes an Error response carrying its
        /// message; otherwise a Success response is returned.
        /// </summary>
        public Domain.Exeptions.ResultResponse HasPermission(string permId, PermissionType accessRequest)
        {
            MessageType msgTypeEnum;
            try
            {
                HasPermission(permId, accessRequest, true);
                msgTypeEnum = MessageType.Success;
                return new Domain.Exeptions.ResultResponse(msgTypeEnum.ToString(), MessageService.Message(MessageSystem.SuccessMessage), string.Empty);
            }
            catch (Exception ex)
            {
                msgTypeEnum = MessageType.Error;
                return new Domain.Exeptions.ResultResponse(msgTypeEnum.ToString(), ex.Message, string.Empty);
            }
        }

        /// <summary>
        /// Checks the current session user against the common database name taken from the
        /// connection-string settings.
        /// </summary>
        public bool HasPermission(string permId, PermissionType accessRequest, bool throwException = true)
        {
            string userName = _userSession.GetUserClaims().UserName;
            string commonDb = _dbConnectionString.CommonDb;
            return HasPermission(permId, accessRequest, userName, commonDb, throwException);
        }

        /// <summary>
        /// Grants access in this order: super user first, then the user's own row, then group rows,
        /// and the first grant wins. Example: asking for ReadOnly when the user row holds Full
        /// passes at once, while asking for Full with a row that is not Full falls through to the
        /// groups. A requested type other than Full or ReadOnly never grants access outside the
        /// super-user path.
        /// </summary>
        public bool HasPermission(string permId, PermissionType accessRequest, string userName, string companyDb, bool throwException = true)
        {
            Domain.Users.User usuario = _userService.GetByKey(userName);

            // Super users pass without any row lookups, even when they have no authorization row.
            if (usuario.SuperUserEnum == eYesNo.Yes)
                return true;

            var usrAuth = _userAuthorizationRepository.GetByKey(usuario.INTERNAL_K, permId);
            bool access = false;

            if (usrAuth != null)
            {
                switch (accessRequest)
                {
                    // Full access needs a Full row; ReadOnly is met by any row whose permission is
                    // not None.
                    case PermissionType.Full:
                        access = (usrAuth.PermissionEnum == PermissionType.Full);
                        break;
                    case PermissionType.ReadOnly:
                        access = (usrAuth.PermissionEnum != PermissionType.None);
                        break;
                }
            }

            // Groups are consulted only when the user's own row did not grant access and the
            // server-info version check returns true.
            if (!access && _serverInfoRepository.EqualOrMoreThenSap91Pl04())
            {
                // USERID is converted to short before the user's group associations are looked up.
                var userGroup = _groupUserAssociationRepository.GetGroupUserAssociation(usuario.USERID.To<short>());
                if (userGroup.Any())
                {
                    foreach (var item in userGroup)
                    {
                        // Stops at the first granting group, because a later group's assignment
                        // would otherwise overwrite the grant with false.
                        if (access)
                            break;
                        var grpAuth = _groupAuthorizationRepository.GetByKey(item.GroupId, permId);
                        if (grpAuth != null)
                        {
                            switch (accessRequest)
                            {
                                case PermissionType.Full:
                                    access = (grpAuth.PermissionEnum == PermissionType.Full);
                                    break;
                                case PermissionType.ReadOnly:
                                    access = (grpAuth.PermissionEnum != PermissionType.None);
                                    break;
                            }
                        }
                    }
                }
            }

            // With throwException false a denial is returned as false; otherwise it raises an
            // exception whose message the ResultResponse overload reports.
            if (!access && throwException)
                throw new Exception("Usuário não tem permissão para acessar esse recurso!");

            return access;
        }

        /// <summary>
        /// Wraps a single node in a list so that the recursive list walk handles it.
        /// </summary>
        public void CheckForNewPermission(UserAuthorizationTree authorizationTree)
        {
            CheckForNewPermission(new List<UserAuthorizationTree> { authorizationTree });
        }

        /// <summary>
        /// Works depth-first, so each node is added or renamed before its children and a child's
        /// ParentID refers to a node already processed. An exception from Add or UpdateName stops
        /// the walk, and nodes handled earlier stay in place.
        /// </summary>
        public void CheckForNewPermission(List<UserAuthorizationTree> pAutorizations)
        {
            string commonDb = _dbConnectionString.CommonDb;

            foreach (var autorizarion in pAutorizations)
            {
                var autorizacaoExistente = _userAuthorizationTreeRepository.GetByKey(autorizarion.AbsId);
                var existente = (autorizacaoExistente != null);

                // A missing node is added whole; existente stays false, so no rename follows.
                if (autorizacaoExistente == null)
                {
                    Add(autorizarion);
                }

                // An existing node is renamed only when its stored Name differs, and its other
                // fields are left as they are.
                if (existente && autorizacaoExistente.Name != autorizarion.Name)
                {
                    UpdateName(autorizarion);
                }

                if (!autorizarion.Children.IsEmpty())
                {
                    // Each child takes this node's AbsId as its FathId before recursion, replacing
                    // whatever the caller set, so Add writes the right ParentID. Only top-level
                    // nodes keep the FathId the caller gave.
                    autorizarion.Children.ForEach(a => { a.FathId = autorizarion.AbsId; });
                    CheckForNewPermission(autorizarion.Children);
                }
            }
        }

        /// <summary>
        /// Loads the node by AbsId through a DI object created by the DI service; a node that
        /// cannot be loaded is skipped silently instead of raising an error.
        /// </summary>
        public void UpdateName(UserAuthorizationTree authorizarion)
        {
            SAPbobsCOM.Company company = _sboCompany.Company;
            SAPbobsCOM.UserPermissionTree userPermissionTree = (SAPbobsCOM.UserPermissionTree)_sboDiService.CreateDocument(company, SAPbobsCOM.BoObjectTypes.oUserPermissionTree);

            if (!userPermissionTree.GetByKey(authorizarion.AbsId))
                return;

            userPermissionTree.Name = authorizarion.Name;


            // A non-zero Update result throws a message built from the node's id and name and the
            // company's last DI error code and description.
            if (userPermissionTree.Update() != 0)
                throw new Exception(
                    MessageService.Message(
                        MessageSystem.ErrorWhileUpdateAuthorization,
                        authorizarion.AbsId,
                        authorizarion.Name,
                        _sboDiService.GetLastErrorCode(company).ToString(),
                        _sboDiService.GetLastErrorDescription(company)));
        }

        /// <summary>
        /// Creates a new DI permission-tree node from the given values; CheckForNewPermission's
        /// ordering adds parents before their children.
        /// </summary>
        public void Add(UserAuthorizationTree authorizarion)
        {
            SAPbobsCOM.Company company = _sboCompany.Company;

            // Names longer than 64 characters are rejected before any DI object is created; a name
            // of exactly 64 is accepted.
            if (authorizarion.Name.Length > 64)
                throw new Exception(MessageService.Message(MessageSystem.AuthorizationSizeExeced, authorizarion.AbsId, authorizarion.Name));

            SAPbobsCOM.UserPermissionTree novoUserPermissionTree = company.GetBusinessObject(SAPbobsCOM.BoObjectTypes.oUserPermissionTree) as SAPbobsCOM.UserPermissionTree;
            novoUserPermissionTree.PermissionID = authorizarion.AbsId;
            novoUserPermissionTree.ParentID = authorizarion.FathId;
            novoUserPermissionTree.Name = authorizarion.Name;
            // Only Yes maps to tYES; any other IsItemEnum value becomes tNO.
            novoUserPermissionTree.IsItem = authorizarion.IsItemEnum == eYesNo.Yes ? SAPbobsCOM.BoYesNoEnum.tYES : SAPbobsCOM.BoYesNoEnum.tNO;
            // Options is converted to int and cast straight to the DI option enum, so the stored
            // number is passed through as it is.
            novoUserPermissionTree.Options = (SAPbobsCOM.BoUPTOptions)authorizarion.Options.To<int>();

            // A non-zero Add result throws with the DI error code and description, which also
            // stops the tree walk.
            if (novoUserPermissionTree.Add() != 0)
            {
                throw new Exception(
                    MessageService.Message(
                        MessageSystem.ErrorWhileAddAuthorization,
                        authorizarion.AbsId,
                        authorizarion.Name,
                        _sboDiService.GetLastErrorCode(company).ToString(),
                        _sboDiService.GetLastErrorDescription(company)));
            }
        }
    }
}
