/*
 * Holds a user record with uppercase field names such as USER_CODE and U_NAME, together with
 * nested settings and a default company. Both constructors create a new UserSettings and
 * CompanySource, so those two start non-null, while Setting starts null. SuperUserEnum is a view
 * over the SUPERUSER string: setting it stores the YesNoClass string form, and reading it converts
 * that string back.
 */
using ContractOne.Common.Sbo;
using ContractOne.Domain.Company;
using ContractOne.Domain.Enums;
using ContractOne.Domain.Security.Settings;
using System;

namespace ContractOne.Domain.Users
{
    public class User
    {
        public User()
        {
            this.UserSettings = new UserSettings();
            this.DefaultCompany = new CompanySource();
        }
        /// <summary>
        /// Sets only the code and name; every other field keeps its default.
        /// </summary>
        public User(string userCode, string name)
        {
            this.UserSettings = new UserSettings();
            this.DefaultCompany = new CompanySource();
            this.USER_CODE = userCode;
            this.U_NAME = name;
        }
        public int INTERNAL_K { get; set; }

        public int USERID { get; set; }

        public string USER_CODE { get; set; }

        public string U_NAME { get; set; }

        public string E_Mail { get; set; }

        public int? Department { get; set; }
        public string SUPERUSER { get; set; }
        public string DepartmentName { get; set; }
        public string? Picture { get; set; }

        public string Address { get; set; }

        public string Country { get; set; }

        public string Tel1 { get; set; }

        public string GENDER { get; set; }

        public DateTime? Birthday { get; set; }

        public string objType { get; set; }
        

        public virtual UserSettings UserSettings { get; set; }

        public CompanySource DefaultCompany { get; set; }

        public Setting Setting { get; set; }

        public eYesNo SuperUserEnum
        {
            set { SUPERUSER = YesNoClass.ToYesNoString(value); }
            get { return YesNoClass.ToYesNoEnum(SUPERUSER); }
        }

        
    }
}
