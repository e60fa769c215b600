/*
 * Turns domain users into selection entries of user code plus display name. UserList maps each
 * given user in list order into a new list.
 */
using ContractOne.Domain.Users;

namespace ContractOne.Web.Models.ComboSelect
{
    public class UserForSelection
    {
        public string? UserCode { get; set; }
        /// <summary>
        /// Description is set only by the constructor, from U_NAME. It can be null, since there is
        /// no fallback to USER_CODE here.
        /// </summary>
        public string? Description { get; private set; }

        public UserForSelection(User user)
        {
            Description = user.U_NAME;
            UserCode = user.USER_CODE;
        }
    }

    public class UserList
    {
        public List<UserForSelection>? UserCollection { get; set; }

        /// <summary>
        /// The list is created before filling, so every user is added. An empty input yields an
        /// empty collection.
        /// </summary>
        public UserList(List<ContractOne.Domain.Users.User> users)
        {
            UserCollection = new List<UserForSelection>();
            FillEmployers(users);
        }

        private void FillEmployers(List<ContractOne.Domain.Users.User> users)
        {
            users.ForEach(x =>
            {
                UserCollection?.Add(new UserForSelection(x));
            });
        }
    }
}
