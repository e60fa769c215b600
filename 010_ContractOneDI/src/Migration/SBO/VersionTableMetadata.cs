/*
 * Defines, once per instance, the version-tracking user table and its three mandatory fields, so
 * table creation and VersionRepositorySbo share the same names. The table is built first because
 * each field copies its TableName; the version is alphanumeric of size 60, the apply date is a
 * date field, and the apply time is a date-type field with the time subtype.
 */
using ContractOne.Common;
using SAPbobsCOM;

namespace ContractOne.DI.Migration.SBO
{
    public class VersionTableMetadata
    {
        private readonly UserTable _versionInfoTable;
        private readonly UserField _version;
        private readonly UserField _dateApplyOn;
        private readonly UserField _dateTimeApplyOn;

        public VersionTableMetadata()
        {
            // bott_NoObject gives a plain table with Code and Name columns, which
            // VersionRepositorySbo.Add fills with the version number.
            _versionInfoTable = new UserTable
            {
                TableName = Prefix.DefaultTableName("VersionInfo"),
                TableDescription = Prefix.DefaultTableName("Versionamento do Banco"),
                TableType = BoUTBTableType.bott_NoObject,
            };

            _dateTimeApplyOn = new UserField
            {
                UserTableName = _versionInfoTable.TableName,
                FieldName = Prefix.FieldName("TimeApplyOn"),
                Type = BoFieldTypes.db_Date,
                SubType = BoFldSubTypes.st_Time,
                Mandatory = BoYesNoEnum.tYES,
            };

            _dateApplyOn = new UserField
            {
                UserTableName = _versionInfoTable.TableName,
                FieldName = Prefix.FieldName("DateApplyOn"),
                Type = BoFieldTypes.db_Date,
                EditSize = 60,
                Mandatory = BoYesNoEnum.tYES
            };

            _version = new UserField
            {
                UserTableName = _versionInfoTable.TableName,
                FieldName = Prefix.FieldName("Version"),
                Type = BoFieldTypes.db_Alpha,
                EditSize = 60,
                Mandatory = BoYesNoEnum.tYES
            };
        }

        public UserTable UserTable
        {
            get { return _versionInfoTable; }
        }
        public UserField VersionUserField
        {
            get { return _version; }
        }
        public UserField DateApplyUserField
        {
            get { return _dateApplyOn; }
        }
        public UserField DateTimeApplyUserField
        {
            get { return _dateTimeApplyOn; }
        }
    }
}
