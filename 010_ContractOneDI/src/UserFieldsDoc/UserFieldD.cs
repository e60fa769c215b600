/*
 * Defines the table adapter for user-defined fields attached to contract or measurement documents,
 * as a header or a line. It validates field definitions and their valid values, and checks whether
 * a value is still used by existing records. It can copy a contract field into a measurement
 * field. Each field has a column descriptor, and the typed properties read and write through those
 * descriptors. Adding a record runs ValidateField first and writes a history entry afterwards.
 * Removing a record also writes a history entry.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text.RegularExpressions;
using ContractOne.Common;
using ContractOne.Common.Localizations;
using ContractOne.Common.Verifications;
using ContractOne.DI.Approvals;
using ContractOne.DI.Contracts;
using ContractOne.DI.Contracts.Additivies;
using ContractOne.DI.Factory;
using ContractOne.DI.Historics;
using ContractOne.DI.Measurements;
using ContractOne.DI.Migration.Integrity;
using ContractOne.DI.Migration.SBO;
using ContractOne.DI.Sbo;
using Obberel.DI;
// ReSharper disable InconsistentNaming

namespace ContractOne.DI.UserFieldsDoc
{
    public class UserFieldD : TableAdapter
    {
        /// <summary>
        /// Holds the table name, which is resolved once through Prefix.DefaultTableName when the
        /// type is first used.
        /// </summary>
        public struct Definition
        {
            public static readonly string TableName = Prefix.DefaultTableName("UserFieldD");
        }

        /// <summary>
        /// Column names used to build the column descriptors and to look up entries in Collumns
        /// when building queries, so these strings must match the stored column names.
        /// </summary>
        public struct FieldsName
        {
            public static readonly string Id = "Id";

            public static readonly string FieldName = "FieldName";

            public static readonly string FieldDescription = "FieldDescription";

            public static readonly string UFDocLineId = "UFDocLineId";

            public static readonly string SboTableName = "SboTableName";

            public static readonly string Type = "Type";

            public static readonly string Mandatory = "Mandatory";

            public static readonly string EditSize = "EditSize";

            public static readonly string OnSap = "OnSap";

            public static readonly string DefaultVal = "DefaultVal";

            public static readonly string DocumentType = "DocumentType";

            public static readonly string DocumentLineType = "DocumentLineType";

            public static readonly string ValidValues = "ValidValues";

            public static readonly string Required = "Required";

            public static readonly string LinkedTable = "LinkedTable";

            public static readonly string CopyToMeasurement = "CopyToMeasurement";
            
            public static readonly string FieldBaseId = "FieldBaseId";
            
            public static readonly string UserFieldQueryId = "UserFieldQueryId";

            public static readonly string Validation = "Validation";


        }

        /// <summary>
        /// Display captions for each column, passed through i18n once when the type is first used;
        /// each one pairs with the FieldsName entry of the same name.
        /// </summary>
        public struct FieldsDescription
        {
            public static readonly string Id = "Nº".i18n();

            public static readonly string FieldName = "Nome".i18n();

            public static readonly string FieldDescription = "Descrição".i18n();

            public static readonly string UFDocLineId = "Id da Linha do Documento".i18n();

            public static readonly string SboTableName = "Tabela do Campo".i18n();

            public static readonly string Type = "Tipo".i18n();

            public static readonly string Mandatory = "Obrigatório no Sap".i18n();

            public static readonly string EditSize = "Tamanho".i18n();

            public static readonly string OnSap = "Existe nas Tabelas do Sap".i18n();

            public static readonly string DefaultVal = "Valor Padrão".i18n();

            public static readonly string DocumentType = "Tipo de Documento".i18n();

            public static readonly string DocumentLineType = "Tipo da Linha do Documento".i18n();

            public static readonly string ValidValues = "Valores Válidos".i18n();

            public static readonly string Required = "Obrigatório no Addon".i18n();

            public static readonly string LinkedTable = "Tabela Ligada".i18n();

            public static readonly string CopyToMeasurement = "Copiar para Medição".i18n();

            public static readonly string FieldBaseId = "Nº Campo Base".i18n();
            
            public static readonly string UserFieldQueryId = "Comando SQL".i18n();
            
            public static readonly string Validation = "Validação".i18n();
        }

        /// <summary>
        /// Only this descriptor passes the extra numeric and boolean arguments; the other
        /// descriptors take a name, a caption and either a DbType or a string length.
        /// </summary>
        private TableAdapterField m_Id = new TableAdapterField(FieldsName.Id, FieldsDescription.Id, DbType.Int32, 11, 0, true, true);

        private TableAdapterField m_FieldName = new TableAdapterField(FieldsName.FieldName, FieldsDescription.FieldName, 100);

        private TableAdapterField m_FieldDescription = new TableAdapterField(FieldsName.FieldDescription, FieldsDescription.FieldDescription, 200);

        private TableAdapterField m_UFDocLineId = new TableAdapterField(FieldsName.UFDocLineId, FieldsDescription.UFDocLineId, DbType.Int32);

        private TableAdapterField m_SboTableName = new TableAdapterField(FieldsName.SboTableName, FieldsDescription.SboTableName, 100);

        /// <summary>
        /// Holds a System.Data.DbType as its integer value; the Type property casts it in both
        /// directions.
        /// </summary>
        private TableAdapterField m_Type = new TableAdapterField(FieldsName.Type, FieldsDescription.Type, DbType.Int32);

        private TableAdapterField m_Mandatory = new TableAdapterField(FieldsName.Mandatory, FieldsDescription.Mandatory, DbType.Boolean);

        private TableAdapterField m_EditSize = new TableAdapterField(FieldsName.EditSize, FieldsDescription.EditSize, DbType.Int32);

        private TableAdapterField m_OnSAP = new TableAdapterField(FieldsName.OnSap, FieldsDescription.OnSap, DbType.Boolean);

        private TableAdapterField m_DefaultVal = new TableAdapterField(FieldsName.DefaultVal, FieldsDescription.DefaultVal,200);

        private TableAdapterField m_DocumentType = new TableAdapterField(FieldsName.DocumentType, FieldsDescription.DocumentType, DbType.Int32);
        
        private TableAdapterField m_DocumentLineType = new TableAdapterField(FieldsName.DocumentLineType, FieldsDescription.DocumentLineType, DbType.Int32);

        /// <summary>
        /// Widest text column of the table, at 4000 characters.
        /// </summary>
        private TableAdapterField m_ValidValues = new TableAdapterField(FieldsName.ValidValues, FieldsDescription.ValidValues, 4000);

        private TableAdapterField m_Required = new TableAdapterField(FieldsName.Required, FieldsDescription.Required, DbType.Boolean);

        private TableAdapterField m_LinkedTable = new TableAdapterField(FieldsName.LinkedTable, FieldsDescription.LinkedTable, 20);

        private TableAdapterField m_CopyToMeasurement = new TableAdapterField(FieldsName.CopyToMeasurement, FieldsDescription.CopyToMeasurement, DbType.Boolean);

        private TableAdapterField m_FieldBaseId = new TableAdapterField(FieldsName.FieldBaseId, FieldsDescription.FieldBaseId, DbType.Int32);

        private TableAdapterField m_UserFieldQueryId = new TableAdapterField(FieldsName.UserFieldQueryId, FieldsDescription.UserFieldQueryId, DbType.Int32); 
        
        private TableAdapterField m_Validation = new TableAdapterField(FieldsName.Validation, FieldsDescription.Validation, DbType.Int32); 

        /// <summary>
        /// Sets the defaults every new instance starts with: not mandatory, not in SAP, a String
        /// type and empty table name and default value. It then wires the add and remove events, so
        /// every instance, including copies, validates before Add and writes history after Add and
        /// Remove.
        /// </summary>
        public UserFieldD() : base(Definition.TableName)
        {
            Mandatory = false;
            SboTableName = "";
            Type = DbType.String;
            OnSap = false;
            DefaultVal = "";
            OnBeforeAdd += UserFieldD_OnBeforeAdd;
            OnAfterAdd += UserFieldD_OnAfterAdd;
            OnAfterRemove += UserFieldD_OnAfterRemove;
        }

        private void UserFieldD_OnAfterRemove(object sender, TableAdapterEventArgs e)
        {
            AddHistOnRemove();
        }

        private void UserFieldD_OnAfterAdd(object sender, TableAdapterEventArgs e)
        {
            AddHist();
        }

        /// <summary>
        /// Runs before each Add, so any exception thrown by ValidateField stops the record from
        /// being added.
        /// </summary>
        private void UserFieldD_OnBeforeAdd(object sender, TableAdapterEventArgs e)
        {
            ValidateField();
        }

        /// <summary>
        /// Checks run in order and the first failure throws, so only one message is shown at a
        /// time. ExistFieldInDatabase runs first, which means a duplicate-name error wins over any
        /// other problem.
        /// </summary>
        public void ValidateField()
        {
            // Allows only ASCII letters, digits and underscore: "Cost_Center1" passes,
            // "Cost-Center" and "Custo_é" fail. The * quantifier also matches an empty name, which
            // the empty check below rejects first.
            Regex regexName = new Regex("^[a-zA-Z0-9_]*$");
            if (ExistFieldInDatabase()) throw new Exception("Já existe campo de usuário com o nome [{0}].".i18n(FieldName));
            if (string.IsNullOrEmpty(FieldName)) throw new Exception("Informe o nome do campo.".i18n());
            if (FieldName.Contains(" ")) throw new Exception("O nome do campo não pode conter espaços.".i18n());
            if (string.IsNullOrEmpty(FieldDescription)) throw new Exception("Informe a descrição do campo.".i18n());
            // The size is required only for String fields; for numeric or boolean types an
            // EditSize of 0 is accepted.
            if (Type == DbType.String && EditSize == 0) throw new Exception("Informe o tamanho do campo.".i18n());
            if(!regexName.IsMatch(FieldName)) throw new Exception("O nome do campo apenas pode possuir caracteres de A(a)-Z(z), números ou underline(_).".i18n());

            // A field that is mandatory in SAP needs a non-blank default value, so "" and "   "
            // both throw.
            if (Mandatory)
            {
                if (string.IsNullOrEmpty(DefaultVal) || string.IsNullOrWhiteSpace(DefaultVal))
                {
                    throw new Exception("Informe o valor padrão.".i18n());
                } 
            }
        }

        /// <summary>
        /// Calls the parameterless constructor first, so the copy gets its own event wiring before
        /// CopyBy copies the source's values.
        /// </summary>
        public UserFieldD(UserFieldD pUserFieldD) : this()
        {
            CopyBy(pUserFieldD);
        }

        /// <summary>
        /// Not backed by a column; FillUserFieldQuery loads or creates it from UserFieldQueryId.
        /// </summary>
        public UserFieldQuery UserFieldQuery { get; set; }

        public int Id
        {
            get => m_Id.GetInt32();
            set => m_Id.Value = value;
        }

        public string FieldName
        {
            get => m_FieldName.GetString();
            set => m_FieldName.Value = value;
        }

        public string FieldDescription
        {
            get => m_FieldDescription.GetString();
            set => m_FieldDescription.Value = value;
        }

        public string ValidValues
        {
            get => m_ValidValues.GetString();
            set => m_ValidValues.Value = value;
        }

        public int UFDocLineId
        {
            get => m_UFDocLineId.GetInt32();
            set => m_UFDocLineId.Value = value;
        }

        public string SboTableName
        {
            get => m_SboTableName.GetString();
            set => m_SboTableName.Value = value;
        }

        /// <summary>
        /// Stored as an integer column; for example DbType.String is written as its enum value and
        /// cast back on read.
        /// </summary>
        public DbType Type
        {
            get => (DbType) m_Type.GetInt32();
            set => m_Type.Value = (int) value;
        }

        public ApprovalPlaceEnum DocumentType
        {
            get => (ApprovalPlaceEnum) m_DocumentType.GetInt32();
            set => m_DocumentType.Value = (int) value;
        }
        
        public UserFieldDocumentLineTypeEnum DocumentLineType
        {
            get => (UserFieldDocumentLineTypeEnum) m_DocumentLineType.GetInt32();
            set => m_DocumentLineType.Value = (int) value;
        }

        public bool Mandatory
        {
            get => m_Mandatory.GetBoolean();
            set => m_Mandatory.Value = value;
        }

        public int EditSize
        {
            get => m_EditSize.GetInt32();
            set => m_EditSize.Value = value;
        }

        public bool OnSap
        {
            get => m_OnSAP.GetBoolean();
            set => m_OnSAP.Value = value;
        }

        public string DefaultVal
        {
            get => m_DefaultVal.GetString();
            set => m_DefaultVal.Value = value;
        }

        public bool Required
        {
            get => m_Required.GetBoolean();
            set => m_Required.Value = value;
        }

        public string LinkedTable
        {
            get => m_LinkedTable.GetString();
            set => m_LinkedTable.Value = value;
        }

        public bool CopyToMeasurement
        {
            get => m_CopyToMeasurement.GetBoolean();
            set => m_CopyToMeasurement.Value = value;
        }

        public int FieldBaseId
        {
            get => m_FieldBaseId.GetInt32();
            set => m_FieldBaseId.Value = value;
        }

        public int UserFieldQueryId
        {
            get => m_UserFieldQueryId.GetInt32();
            set => m_UserFieldQueryId.Value = value;
        }

        public int Validation
        {
            get => m_Validation.GetInt32();
            set => m_Validation.Value = value;
        }

        /// <summary>
        /// Typed view over the Validation integer; both properties share the same stored value.
        /// </summary>
        public UserFieldValidationEnum ValidationEnum
        {
            get => (UserFieldValidationEnum) Validation;
            set => Validation = (int)value;
        }
        
        /// <summary>
        /// Kept in memory only, since no column descriptor backs it.
        /// </summary>
        public object Value { get; set; }

        /// <summary>
        /// Checks run in order and each one throws. Keys containing a space come first, and their
        /// message lists every offending key. For String fields, keys longer than EditSize fail
        /// next: with EditSize 3, "AB" passes and "ABCD" (length 4) fails. Last, a mandatory field
        /// needs its DefaultVal to equal one of the keys exactly, so DefaultVal "A" with keys "a"
        /// and "B" throws.
        /// </summary>
        public void ValidateUserFieldValidValue(List<UserFieldValidValue> validValues)
        {
            var withSpaces = validValues.Where(c => c.Value.Contains(" "));
            if (withSpaces.Count() > 0)
            {
                var messageError = "Uma ou mais chaves com espaço (Operação Não Permitida){0}".i18n(Environment.NewLine);
                withSpaces.ToList().ForEach(c => { messageError += c.Value + "\n"; });
                throw new Exception(messageError);
            }

            if (Type == DbType.String && validValues.Exists(c => c.Value.Length > EditSize))
            {
                var messageError = "Uma ou mais chaves maiores que o tamanho informado{0}".i18n(Environment.NewLine);
                var values = validValues.Where(c => c.Value.Length > EditSize);
                values.ToList().ForEach(c => messageError += c.Value);
                throw new Exception(messageError);
            }
            
            if (Mandatory && !validValues.Exists(c => c.Value == DefaultVal))
                throw new Exception("O campo obrigatório precisa ser igual a uma das chaves dos valores válidos".i18n());
        }

        /// <summary>
        /// Loads the stored record with the same Id and rejects any shrink. A stored size of 50
        /// with a new size of 30 throws, while 50 to 50 or 50 to 80 passes.
        /// </summary>
        public void ValidFieldSize()
        {
            var dbUserField = Factory.DBContractOne.GetByKey<UserFieldD>(Id, "Campo de Usuário".i18n());
            if (dbUserField.EditSize > EditSize) throw new Exception("O tamanho do campo não pode ser reduzido".i18n());
        }

        /// <summary>
        /// Checks only the record type matching this field's DocumentType and DocumentLineType; any
        /// other combination checks nothing and returns normally. For contract lines it checks both
        /// contract lines and additive lines that are pending approval or correction.
        /// </summary>
        public void ValidIfValueIsUsed(UserFieldValidValue validValue)
        {
            if (ContractHeader())
            {
                if (GetWithUserField<Contract>(validValue.Value).Any()) throw new Exception("Este valor está sendo usado no contrato e não pode ser removido".i18n());
            }
            else if (ContractLine())
            {
                if (GetWithUserField<ContractLine>(validValue.Value).Any()) throw new Exception("Este valor está sendo usado na linha do contrato e não pode ser removido".i18n());
                if (GetAdditiveLinesWithUserField(validValue.Value).Any()) throw new Exception("Este valor está sendo usado na linha de aditivo pendente de aprovação/correção e não pode ser removido".i18n());
            }
            else if (IsMeasurement())
            {
                if (GetWithUserField<Measurement>(validValue.Value).Any()) throw new Exception("Este valor está sendo usado na medição e não pode ser removido".i18n());   
            }
            else if (IsMeasurementLine())
            {
                if (GetWithUserField<MeasurementLine>(validValue.Value).Any()) throw new Exception("Este valor está sendo usado na linha da medição e não pode ser removido".i18n());   
            }
        }

        public bool ContractHeader()
        { 
            return DocumentType == ApprovalPlaceEnum.Contract && DocumentLineType == UserFieldDocumentLineTypeEnum.Header;
        }

        public bool ContractLine()
        {
            return DocumentType == ApprovalPlaceEnum.Contract && DocumentLineType == UserFieldDocumentLineTypeEnum.Line;
        }

        public bool IsMeasurement()
        {
            return DocumentType == ApprovalPlaceEnum.Measurement && DocumentLineType == UserFieldDocumentLineTypeEnum.Header;
        }

        public bool IsMeasurementLine()
        {
            return DocumentType == ApprovalPlaceEnum.Measurement && DocumentLineType == UserFieldDocumentLineTypeEnum.Line;
        }

        /// <summary>
        /// Matches any measurement field, header or line, unlike IsMeasurement and
        /// IsMeasurementLine.
        /// </summary>
        public bool IsFieldMeasurement()
        {
            return DocumentType == ApprovalPlaceEnum.Measurement;
        }

        public bool IsFieldContract()
        {
            return DocumentType == ApprovalPlaceEnum.Contract;
        }
        
        /// <summary>
        /// Creates a fresh adapter of type TT and adds a column for this user field to it. The
        /// column name comes from Prefix.UserFieldName and its type from this field's Type. The
        /// query returns the TT records whose column equals value. The column is added only to this
        /// throwaway adapter, so the shared definition of TT is left unchanged.
        /// </summary>
        public List<TT> GetWithUserField<TT>(string value) where TT : TableAdapter, new()
        {
            var obj = Factory.DBContractOne.CreateObject<TT>();
            var tableQuery = new TableQuery(obj);

            var userFieldName = Prefix.UserFieldName(FieldName);
            TableAdapterField field = new TableAdapterField(userFieldName, FieldDescription, Type);
            obj.Collumns.Add(field);

            tableQuery.Where.Add(new QueryParam(obj.Collumns[userFieldName], value));
            return obj.FillCollection<TT>(tableQuery);
        }

        /// <summary>
        /// Queries additive lines (T0) left-joined to their additive (T1) on ContractAdditiveId =
        /// Id, and adds this user field as a column on the line adapter.
        /// </summary>
        public List<ContractAdditiveLine> GetAdditiveLinesWithUserField(string value)
        {
            var contractAdditiveLine = Factory.DBContractOne.CreateObject<ContractAdditiveLine>();
            var contractAdditiveLineQuery = new TableQuery(contractAdditiveLine, true, "T0");

            var contractAdditive = Factory.DBContractOne.CreateObject<ContractAdditive>();
            var contractAdditiveQuery = new TableQuery(contractAdditive,false,"T1");

            var userFieldName = Prefix.UserFieldName(FieldName);
            TableAdapterField field = new TableAdapterField(userFieldName, FieldDescription, Type);
            contractAdditiveLine.Collumns.Add(field);

            
            QueryParam whereColumns = new QueryParam(contractAdditiveLine.Collumns[ContractAdditiveLine.FieldsName.ContractAdditiveId]);
            whereColumns.Value1Column = new QueryParam(contractAdditive.Collumns[ContractAdditive.FieldsName.Id]);
            contractAdditiveLineQuery.Joins.Add(new Join(contractAdditiveQuery, new WhereCollection(whereColumns)));
            contractAdditiveLineQuery.Joins.Last().RelationShip = eJoinRelationShip.Left;

            // The four conditions form two pairs of status and value. The third condition carries
            // an OR relationship, which joins the pending-correction pair to the pending-approval
            // pair.
            contractAdditiveLineQuery.Where.Add(new QueryParam(contractAdditive.Collumns[ContractAdditive.FieldsName.StatusId], ContractStatusEnum.PendingApproval));
            contractAdditiveLineQuery.Where.Add(new QueryParam(contractAdditiveLine.Collumns[userFieldName], value));
            contractAdditiveLineQuery.Where.Add(new QueryParam(contractAdditive.Collumns[ContractAdditive.FieldsName.StatusId], ContractStatusEnum.PendingCorrection){Relationship = eRelationship.OR});
            contractAdditiveLineQuery.Where.Add(new QueryParam(contractAdditiveLine.Collumns[userFieldName], value));
            return contractAdditiveLine.FillCollection<ContractAdditiveLine>(contractAdditiveLineQuery);
        }

        /// <summary>
        /// Queries through a new adapter, but filters on this instance's Id descriptor, and returns
        /// null when no row matches.
        /// </summary>
        public UserFieldD GetUserField(int id)
        {
            var obj = Factory.DBContractOne.CreateObject<UserFieldD>();
            var tableQuery = new TableQuery(obj);

            tableQuery.Where.Add(new QueryParam(m_Id, id));
            return obj.FillCollection<UserFieldD>(tableQuery).FirstOrDefault();
        }

        /// <summary>
        /// Returns header and line fields alike for the given place.
        /// </summary>
        public List<UserFieldD> GetUserFieldsByDocumentType(ApprovalPlaceEnum approvalPlace)
        {
            var tableQuery = new TableQuery(this);
            tableQuery.Where.Add(new QueryParam(Collumns[FieldsName.DocumentType], approvalPlace));
            return FillCollection<UserFieldD>(tableQuery);
        }

        public List<UserFieldD> GetUserFields(ApprovalPlaceEnum approvalPlace, UserFieldDocumentLineTypeEnum documentLineType)
        {
            var tableQuery = new TableQuery(this);
            tableQuery.Where.Add(new QueryParam(Collumns[FieldsName.DocumentType], approvalPlace));
            tableQuery.Where.Add(new QueryParam(Collumns[FieldsName.DocumentLineType], documentLineType));
            return FillCollection<UserFieldD>(tableQuery);
        }

        /// <summary>
        /// Looks for another record, meaning a different Id, with the same name within the same
        /// document type, line type and document line. A field named "Area" can therefore exist
        /// once on contract headers and again on measurement lines.
        /// </summary>
        public bool ExistFieldInDatabase()
        {
            var tableQuery = new TableQuery(this);
            tableQuery.Where.Add(new QueryParam(Collumns[FieldsName.FieldName], FieldName));
            tableQuery.Where.Add(new QueryParam(Collumns[FieldsName.Id], eCondition.Different, Id));   
            tableQuery.Where.Add(new QueryParam(Collumns[FieldsName.DocumentType], DocumentType));            
            tableQuery.Where.Add(new QueryParam(Collumns[FieldsName.DocumentLineType], DocumentLineType));
            tableQuery.Where.Add(new QueryParam(Collumns[FieldsName.UFDocLineId], UFDocLineId));
            return FillCollection<UserFieldD>(tableQuery).Any();
        }

        /// <summary>
        /// Always reads the measurement document, whatever this field's own DocumentType, and
        /// returns its line whose type matches DocumentLineType, or null if there is none.
        /// </summary>
        public UserFieldDocumentLine GetUserDocLine()
        {
            var userFieldDocument = Factory.DBContractOne.GetByKey<UserFieldDocument>(ApprovalPlaceEnum.Measurement);
            userFieldDocument.FillLines();
            return userFieldDocument.Lines.FirstOrDefault(c => c.TypeEnum == DocumentLineType);
        }

        /// <summary>
        /// Always queries contract fields; any line type other than Header is treated as Line.
        /// </summary>
        public List<UserFieldD> GetUserFieldsByDocLineType()
        {
            var docLineType = IsUserFieldHeader() ? UserFieldDocumentLineTypeEnum.Header : UserFieldDocumentLineTypeEnum.Line;
            var userFields = GetUserFields(ApprovalPlaceEnum.Contract, docLineType);
            return userFields;
        }

        /// <summary>
        /// Checks a SAP table chosen by line type: header fields map to "ORDR" and all others to
        /// "RDR1". It uses a repository built over the company connection taken from the UI.
        /// </summary>
        public bool ExistFieldOnSap()
        {
            var tableName = IsUserFieldHeader() ? "ORDR" : "RDR1";
            var repository = new UserFieldRepository(new ControleDeTransacoes<SAPbobsCOM.Company>(SboCompany.SboCompanyFromUi));
            return repository.ColumnExists(tableName, FieldName);
        }

        public void ValidIfExistFieldOnSap()
        {
            // Queries SAP only when OnSap is set; otherwise the check returns without touching
            // SAP.
            if (OnSap && ExistFieldOnSap())
                throw new Exception("Já existe campo de usuário cadastrado no sap com o nome [{0}]".i18n(FieldName));
        }

        /// <summary>
        /// Does nothing unless the record is in the Creating state. Contract fields are always
        /// checked against SAP. Measurement fields are checked only when CopyToMeasurement is
        /// false.
        /// </summary>
        public void ValidUserFieldOnCreate()
        {
            if (!Verify.IsEqualStateRecord(this, eState.Creating)) return;

            if (IsApprovalPlaceContract())
                ValidIfExistFieldOnSap();
            else if (IsApprovalPlaceMeasurement() && !CopyToMeasurement)
                ValidIfExistFieldOnSap();
        }

        public bool IsApprovalPlaceContract() => DocumentType == ApprovalPlaceEnum.Contract;

        public bool IsApprovalPlaceMeasurement() => DocumentType == ApprovalPlaceEnum.Measurement;

        public bool IsUserFieldHeader() => DocumentLineType == UserFieldDocumentLineTypeEnum.Header;

        public bool IsUserFieldLine() => DocumentLineType == UserFieldDocumentLineTypeEnum.Line;

        /// <summary>
        /// True only for contract fields, header or line, that are flagged to be copied to
        /// measurements.
        /// </summary>
        public bool CreateInMeasurement()
        {
            return (ContractHeader() || ContractLine())
                   && CopyToMeasurement;
        }

        /// <summary>
        /// Builds the measurement copy and has MigrationAddOn create the user field before the
        /// record is added. Add then runs ValidateField on the copy, so a duplicate name in the
        /// measurement document throws at that point.
        /// </summary>
        public void CopyFieldToMeasurement()
        {
            if (CreateInMeasurement())
            {
                var field = CreateUserFieldBy();
                var migrationAddOn = new MigrationAddOn(field);
                migrationAddOn.CreateUserField();
                field.Add();
            }
        }

        /// <summary>
        /// The copy keeps this field's name, type, size and flags. It is retargeted to the
        /// measurement header or line table and to the measurement document line of the same type.
        /// FieldBaseId points back to this field's Id, so this field should already be saved for
        /// the link to be meaningful.
        /// </summary>
        public UserFieldD CreateUserFieldBy()
        {
            var userField = new UserFieldD(this);
            userField.StateRecord = eState.Creating;
            userField.SboTableName = IsUserFieldHeader()
                ? Measurement.Definition.TableName
                : MeasurementLine.Definition.TableName;
            userField.DocumentType = ApprovalPlaceEnum.Measurement;
            userField.UFDocLineId = GetUserDocLine().Id;
            userField.FieldBaseId = Id;
            return userField;
        }
        
        /// <summary>
        /// Unlike ExistFieldInDatabase, this matches any other record with the same name regardless
        /// of document type, line type or document line.
        /// </summary>
        public bool ExistFieldWithOnSap()
        {
            var tableQuery = new TableQuery(this);
            tableQuery.Where.Add(new QueryParam(m_Id, eCondition.Different, Id));
            tableQuery.Where.Add(new QueryParam(m_FieldName, FieldName));
            return FillCollection<UserFieldD>(tableQuery).Any();
        }


        /// <summary>
        /// Records a history entry of type Add that references this instance; it runs from the
        /// after-add event.
        /// </summary>
        public void AddHist()
        {
            var userFieldDHist = Factory.DBContractOne.CreateObject<UserFieldDHist>();
            userFieldDHist.Add("Criação de documento".i18n(), this, HistTypeEnum.Add);
        }

        /// <summary>
        /// Runs from the after-remove event, so the entry is written after the record is gone.
        /// </summary>
        public void AddHistOnRemove()
        {
            var userFieldDHist = Factory.DBContractOne.CreateObject<UserFieldDHist>();
            userFieldDHist.Add("Remoção de documento".i18n(), this, HistTypeEnum.Remove);
        }

        /// <summary>
        /// When no query is linked, it creates an empty UserFieldQuery object. Otherwise it loads
        /// the linked query by key.
        /// </summary>
        public void FillUserFieldQuery()
        {
            if (0M.Equals(UserFieldQueryId))
                UserFieldQuery = Factory.DBContractOne.CreateObject<UserFieldQuery>();
            else
                UserFieldQuery = Factory.DBContractOne.GetByKey<UserFieldQuery>(UserFieldQueryId);
        }

        /// <summary>
        /// These three helpers compare the stored Validation value with one member of
        /// UserFieldValidationEnum each.
        /// </summary>
        public bool IsValidationValidValues() => UserFieldValidationEnum.ValidValues.Equals(ValidationEnum);
        
        public bool IsValidationEntitiesLinked() => UserFieldValidationEnum.EntitiesLinked.Equals(ValidationEnum);
        
        public bool IsValidationSqlCommand() => UserFieldValidationEnum.SqlCommand.Equals(ValidationEnum);
    }
}
