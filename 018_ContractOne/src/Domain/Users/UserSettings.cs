/*
 * Per-user preferences stored in a table whose name is AddonHelper.AddonPrefix applied to
 * "UserSettings". MaxRecordsPerSearch starts at 100. FieldNames gives the column names as strings,
 * and isUpdate treats any positive Id as an existing row, so an Id of 0 or less means a new row.
 */
using ContractOne.Domain.Company;
using ContractOne.Domain.Enums;
using ContractOne.Domain.Helper;


namespace ContractOne.Domain.Users
{
    public class UserSettings
    {
        public string Theme { get; set; }
        public int MaxRecordsPerSearch { get; set; }
        public string UserCode { get; set; }
        public int Id { get; set; }

        public static readonly int DEFAULT_MAX_RECORDS_PER_SEARCH = 100;

        public UserSettings()
        {
            this.MaxRecordsPerSearch = DEFAULT_MAX_RECORDS_PER_SEARCH;
        }

        public struct FieldNames
        {
            public static readonly string Theme = nameof(Theme);
            public static readonly string UserCode = nameof(UserCode);
            public static readonly string MaxRecordsPerSearch = nameof(MaxRecordsPerSearch);
        }

        /// <summary>
        /// Has the same value that TableName() computes on each call, but is computed once when the
        /// type is initialized.
        /// </summary>
        public static readonly string TABLE = AddonHelper.AddonPrefix(nameof(UserSettings));

        public bool isUpdate()
        {
            return this.Id > 0;
        }

        public string TableName()
        {
            return AddonHelper.AddonPrefix(nameof(UserSettings));
        }

        public string GetIdentity()
        {
            return Id.ToString();
        }

    }
}
