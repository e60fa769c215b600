/*
 * Creates the document-numbering store in SAP Business One through the DI API: one master-data
 * user table, five user fields on it, and a user-defined object over the same table. AddUserTable
 * adds the table with the table repository and then each field with the field repository. AddUdo
 * registers the object with the UDO repository as a separate call. All three share the
 * constructor's Company and one table name. Because the object's TableName points at the table
 * that AddUserTable creates, AddUserTable has to run before AddUdo.
 */
using ContractOne.DI.Migration.SBO;
using ContractOne.DI.Settings.DocumentsNumber;
using SAPbobsCOM;
using System.Collections.Generic;

namespace ContractOne.DI.Sbo.UserTableServices
{
    public class UserTableDocumentNumberService : UserTableService
    {
        #region [ Atributos ] 

        /// <summary>
        /// Connection that every repository call in this class runs against; it is assigned only in
        /// the constructor.
        /// </summary>
        private Company _company;
        private ITableUserRepository _tableUserRep;
        private IUserFieldRepository _userFieldRep;
        private IUdoRepository _udoRepo;

        /// <summary>
        /// Single source of the table name. The table, the UDO's Code and TableName, and every
        /// field's SboTableName all read it, so they stay pointed at one table.
        /// </summary>
        private readonly string DocumentNumberTableName = DocumentNumber.Definition.TableName;

        #endregion

        public UserTableDocumentNumberService(Company company, ITableUserRepository tableUserRep, IUserFieldRepository userFieldRep, IUdoRepository udoRepo)
        {
            _company = company;
            _tableUserRep = tableUserRep;
            _userFieldRep = userFieldRep;
            _udoRepo = udoRepo;
        }

        #region [ Métodos ]

        /// <summary>
        /// The table is added before its fields because each field names this table as its owner.
        /// The fields then go in one by one, in the order CreateUserFieldsToDocumentNumber lists
        /// them.
        /// </summary>
        public void AddUserTable()
        {
            UserTable userTable = CreateDocumentNumber();
            _tableUserRep.AddTable(userTable, _company);

            List<UserField> userFields = CreateUserFieldsToDocumentNumber();
            AddUserFields(userFields, _company);
        }

        public void AddUdo()
        {
            Udo udo = CreateUdo();
            _udoRepo.Add(udo, _company);
        }

        #endregion

        #region [ Métodos Auxiliares ]

        /// <summary>
        /// Built fresh on each call rather than kept, so AddUserTable and CreateUdo get the same
        /// name, description and master-data type from one place.
        /// </summary>
        private UserTable CreateDocumentNumber()
        {
            return new UserTable()
            {
                TableName = DocumentNumberTableName,
                TableDescription = "Númeração de documento",
                TableType = BoUTBTableType.bott_MasterData
            };
        }

        /// <summary>
        /// The UDO copies its code, table and name from the table definition, so changing the table
        /// here changes the object too. Of the yes/no options only Delete is on. No default or
        /// enhanced form is generated, and cancel, close and year transfer stay off.
        /// </summary>
        private Udo CreateUdo()
        {
            UserTable userTable = CreateDocumentNumber();
            return new Udo()
            {
                Code = userTable.TableName,
                TableName = userTable.TableName,
                Name = userTable.TableDescription,
                ObjectType = BoUDOObjType.boud_MasterData,
                CreateDefaultForm = BoYesNoEnum.tNO,
                EnableEnhancedform = BoYesNoEnum.tNO,
                Cancel = BoYesNoEnum.tNO,
                Close = BoYesNoEnum.tNO,
                Delete = BoYesNoEnum.tYES,
                YearTransfer = BoYesNoEnum.tNO
            };
        }

        /// <summary>
        /// Makes one repository call per field, in list order. Nothing here catches errors, so an
        /// exception from Add ends the loop and the remaining fields are not attempted.
        /// </summary>
        private void AddUserFields(List<UserField> userFields, Company company)
        {
            foreach (var userField in userFields)
                _userFieldRep.Add(userField, company);
        }

        /// <summary>
        /// Five fields, all optional: initial number, next number, begin string, number of digits
        /// and object type. Four are numeric with edit size 11; the begin string is alphanumeric
        /// with room for 20 characters.
        /// </summary>
        private List<UserField> CreateUserFieldsToDocumentNumber()
        {
            return
            [
                CreateFieldInitialNumber(),
                CreateFieldNextNumber(),
                CreateFieldBeginString(),
                CreateFieldNumDigits(),
                CreateFieldObjType(),
            ];
        }

        private UserField CreateFieldInitialNumber()
        {
            return new UserField()
            {
                SboTableName = DocumentNumberTableName,
                FieldName = DocumentNumber.FieldsName.InitialNumber,
                FieldDescription = DocumentNumber.FieldsDescription.InitialNumber,
                Mandatory = BoYesNoEnum.tNO,
                Type = BoFieldTypes.db_Numeric,
                EditSize = 11
            };
        }

        private UserField CreateFieldNextNumber()
        {
            return new UserField()
            {
                SboTableName = DocumentNumberTableName,
                FieldName = DocumentNumber.FieldsName.NextNumber,
                FieldDescription = DocumentNumber.FieldsDescription.NextNumber,
                Mandatory = BoYesNoEnum.tNO,
                Type = BoFieldTypes.db_Numeric,
                EditSize = 11
            };
        }

        /// <summary>
        /// The only text field in this table, so a prefix of up to 20 characters fits here while
        /// the other four fields hold numbers.
        /// </summary>
        private UserField CreateFieldBeginString()
        {
            return new UserField()
            {
                SboTableName = DocumentNumberTableName,
                FieldName = DocumentNumber.FieldsName.BeginString,
                FieldDescription = DocumentNumber.FieldsDescription.BeginString,
                Mandatory = BoYesNoEnum.tNO,
                Type = BoFieldTypes.db_Alpha,
                EditSize = 20
            };
        }

        private UserField CreateFieldNumDigits()
        {
            return new UserField()
            {
                SboTableName = DocumentNumberTableName,
                FieldName = DocumentNumber.FieldsName.NumDigits,
                FieldDescription = DocumentNumber.FieldsDescription.NumDigits,
                Mandatory = BoYesNoEnum.tNO,
                Type = BoFieldTypes.db_Numeric,
                EditSize = 11
            };
        }

        /// <summary>
        /// Object type is stored as a number with the same width as the counters, not as text.
        /// </summary>
        private UserField CreateFieldObjType()
        {
            return new UserField()
            {
                SboTableName = DocumentNumberTableName,
                FieldName = DocumentNumber.FieldsName.ObjType,
                FieldDescription = DocumentNumber.FieldsDescription.ObjType,
                Mandatory = BoYesNoEnum.tNO,
                Type = BoFieldTypes.db_Numeric,
                EditSize = 11
            };
        }
        #endregion
    }
}
