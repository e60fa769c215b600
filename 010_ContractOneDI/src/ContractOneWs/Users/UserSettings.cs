/*
 * Maps a settings row that holds a theme, a user code and a maximum record count for searches,
 * using TableAdapter fields exposed through forwarding properties. A second constructor builds a
 * fresh adapter and then fills it from an existing one with the inherited CopyBy.
 */
using ContractOne.Common;
using Obberel.DI;
using System;
using System.Data;
using System.Text;

namespace ContractOne.DI.ContractOneWs.Users
{
    public class UserSettings : TableAdapter
    {
        private readonly TableAdapterField m_Id = new TableAdapterField(FieldsName.Id, FieldsDescription.Id, DbType.Int32, 11, 0, true, true);
        
        private readonly TableAdapterField m_Theme = new TableAdapterField(FieldsName.Theme, FieldsDescription.Theme, 255);
        
        /// <summary>
        /// UserCode is given size 50, the same number DocumentTemp gives its UserCode.
        /// </summary>
        private readonly TableAdapterField m_UserCode = new TableAdapterField(FieldsName.UserCode, FieldsDescription.UserCode, 50);
        
        /// <summary>
        /// MaxRecordsPerSearch is a plain Int32 with no bounds set here, so zero or negative
        /// numbers are stored as given, and no code in this class reads the count to limit a
        /// search.
        /// </summary>
        private readonly TableAdapterField m_MaxRecordsPerSearch = new TableAdapterField(FieldsName.MaxRecordsPerSearch, FieldsDescription.MaxRecordsPerSearch, DbType.Int32);

        public UserSettings() : base(Definition.TableName, false)
        {
        }

        /// <summary>
        /// This constructor chains to this() first, so the table binding and all field objects
        /// exist before CopyBy runs with the source object.
        /// </summary>
        public UserSettings(UserSettings userSettings) : this()
        {
            CopyBy(userSettings);
        }

        public struct Definition
        {
            public static string TableName = Prefix.DefaultTableName(nameof(UserSettings));
        }

        public struct FieldsName
        {
            public static readonly string Id = nameof(Id);
            public static readonly string Theme = nameof(Theme);
            public static readonly string UserCode = nameof(UserCode);
            public static readonly string MaxRecordsPerSearch = nameof(MaxRecordsPerSearch);
        }

        public struct FieldsDescription
        {
            public static readonly string Id = "Código";
            public static readonly string Theme = nameof(Theme);
            public static readonly string UserCode = nameof(UserCode);
            public static readonly string MaxRecordsPerSearch = nameof(MaxRecordsPerSearch);
        }

        public int Id
        {
            get
            {
                return m_Id.GetInt32();
            }
            set
            {
                m_Id.Value = value;
            }
        }

        /// <summary>
        /// Theme is free text of size 255, and no code here checks it against a list of themes.
        /// </summary>
        public string Theme
        {
            get
            {
                return m_Theme.GetString();
            }
            set
            {
                m_Theme.Value = value;
            }
        }

        public string UserCode
        {
            get
            {
                return m_UserCode.GetString();
            }
            set
            {
                m_UserCode.Value = value;
            }
        }

        public int MaxRecordsPerSearch
        {
            get
            {
                return m_MaxRecordsPerSearch.GetInt32();
            }
            set
            {
                m_MaxRecordsPerSearch.Value = value;
            }
        }
        
    }
}
