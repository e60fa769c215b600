/*
 * Looks up SAP Business One users through the injected repository. Get turns a missing user into
 * an exception, while the three list queries pass the repository's result straight back.
 */
using ContractOne.DI.Sbo.Interfaces;
using ContractOne.DI.Sbo.Repositories;
using ContractOne.Common.Extentions;

namespace ContractOne.DI.Sbo.UsersSbo
{
    public class UserSboService : IUserSboService
    {
        #region [ Atributos ] 

        public readonly IUserSboRepository _userSboRepository;

        #endregion

        public UserSboService(IUserSboRepository userSboRepository)
        {
            _userSboRepository = userSboRepository;
        }

        #region [ Métodos ]

        /// <summary>
        /// A null from the repository means no user matches the code. The message template's {0}
        /// slot is handed to Fmt together with userCode.
        /// </summary>
        public UserSbo Get(string userCode)
        {
            var user = _userSboRepository.Get(userCode);

            if (user == null)
                throw new System.Exception("Usuário com código [{0}] não encontrado".Fmt(userCode));

            return user;
        }

        /// <summary>
        /// userName is forwarded unchanged to the repository search; no null or empty check is made
        /// here.
        /// </summary>
        public System.Collections.Generic.List<UserSbo> GetAllBySearchCode(string userName)
        {
            return _userSboRepository.GetAllBySearchCode(userName);
        }

        public System.Collections.Generic.List<UserSbo> GetAllUsersWhoHaveEmail()
        {
            return _userSboRepository.GetAllUsersWhoHaveEmail();
        }

        /// <summary>
        /// Returns the repository's list for docId without filtering or checks.
        /// </summary>
        public System.Collections.Generic.List<UserSbo> GetSignUsers(int docId)
        {
            return _userSboRepository.GetSignUsers(docId);
        }

        #endregion
    }
}
