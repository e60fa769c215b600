/*
 * Database adapter for the ContractOne tables in the current company database. A lazily created
 * shared instance and static helpers create, load and save TableAdapter objects bound to the
 * company database name. The after-update handler applies one-off schema and data fixes chosen by
 * the version the database is upgrading from, running SQL through Connection.Instance. Start opens
 * the connection, then sets the culture and company flags on Verify.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using Obberel.DI;
using System.Reflection;
using ContractOne.Common.Localizations;
using ContractOne.Common.Verifications;
using ContractOne.DI.Contracts;
using ContractOne.DI.Measurements;
using ContractOne.DI.Migration.SBO;
using ContractOne.DI.Sbo.AdministrationServices;
using ContractOne.DI.Settings;
using ContractOne.DI.Settings.TypesOfDocuments;
using Obberel.Framework;
using ContractOne.DI.Migration;

namespace ContractOne.DI.Factory;

public class DBContractOne : DataBaseAdapter
{
    private static DBContractOne _dbContractOne;

    /// <summary>
    /// The getter creates the object on first read if nothing was assigned; the setter lets callers
    /// replace the shared object.
    /// </summary>
    public static DBContractOne Instance
    {
        get
        {
            if(_dbContractOne == null)
                _dbContractOne = new DBContractOne();

            return _dbContractOne;
        }
        set { _dbContractOne = value; }
    }

    /// <summary>
    /// Takes the database name from Connection.Instance.ConnectionParameter, so the connection
    /// parameters must be set before construction.
    /// </summary>
    public DBContractOne()
    {
        DataBaseName = Connection.Instance.ConnectionParameter.CompanyDb;
        Assembly = Assembly.GetExecutingAssembly();
    }
        
    /// <summary>
    /// The upgrade checks are independent ifs, not else-ifs, so every step at or above the old
    /// version runs in ascending order. Upgrading from 0.5.0 runs the 0.5.0, 0.6.0, 0.6.7 and
    /// 1.1.11 steps, and the cost-center update then runs twice.
    /// </summary>
    private void DBContractOne_OnAfterUpdate(object sender, DBEventArgs e)
    {
        if(e.OldVersion <= new Version("0.0.18"))
            UpdateForm_0_0_18();
        if(e.OldVersion <= new Version("0.3.0"))
            UpdateForm_0_3_0();
        if(e.OldVersion <= new Version("0.5.0"))
            UpdateFrom_0_5_0();
        if(e.OldVersion <= new Version("0.6.0"))
            UpdateFrom_0_6_0();
        if(e.OldVersion <= new Version("0.6.7"))
            UpdateFrom_0_6_7();
        // This check is strictly less than: a database already at 1.1.11 skips the log-column
        // renames, unlike the inclusive checks above.
        if(e.OldVersion < new Version("1.1.11"))
            UpdateFrom_1_1_11();

        // This is an exact match only. Version compares all four parts, and a version parsed from
        // 1.4.1 has an undefined revision, so it does not equal 1.4.1.0.
        if (e.OldVersion == new Version("1.4.1.0"))
            AlterTableDisagreentContractLineLog();
    }

    /// <summary>
    /// Runs as one batch inside a transaction. Both columns become NOT NULL before the primary key
    /// is rebuilt on them, and the old constraint is dropped first because the new one reuses its
    /// name.
    /// </summary>
    private void AlterTableDisagreentContractLineLog()
    {
        string sSql = string.Format(@"BEGIN TRANSACTION 
              
              ALTER TABLE dbo.DisagreementContractLineLog ALTER COLUMN BaseIdLog INTEGER NOT NULL 
              ALTER TABLE dbo.DisagreementContractLineLog ALTER COLUMN InstanceLog INTEGER NOT NULL 
              ALTER TABLE dbo.DisagreementContractLineLog DROP  CONSTRAINT PK_DisagreementContractLineLog 
              ALTER TABLE dbo.DisagreementContractLineLog ADD CONSTRAINT PK_DisagreementContractLineLog PRIMARY KEY( BaseIdLog, InstanceLog) 

              COMMIT");

        Connection.Instance.SqlServerExecute(sSql);
    }

    /// <summary>
    /// Tries 20 renames, five audit columns in each of four log tables. Each rename has its own
    /// try, so a column that is already renamed or absent only prints a debug message; Debug.Print
    /// is compiled out of release builds, so there such failures pass silently.
    /// </summary>
    private void UpdateFrom_1_1_11()
    {
        var tableNames = new List<string>{
            "ContractLog",
            "ContractLineLog",
            "ContractDiscountLog",
            "DisagreementContractLineLog"
        };
            
        var columns = new Dictionary<string, string>
        {
            { "Instance", "InstanceLog" },
            { "BaseId", "BaseIdLog" },
            { "DateAdd", "DateAddLog" },
            { "Machine", "MachineLog" },
            { "User", "UserNameLog" }
        };
            
        foreach (var tableName in tableNames)
        {
            foreach (var column in columns)
            {
                try
                {
                    Connection.Instance.RenameColumn(DataBaseName, tableName, column.Key, column.Value);
                }
                catch (Exception err)
                {
                    System.Diagnostics.Debug.Print(err.Message);
                }
            }
                
            // Adding WasDeletedLog fails if the column already exists; the catch lets the
            // remaining tables continue.
            try
            {
                var query = string.Format("Alter Table [{0}] Add [WasDeletedLog] bit", tableName);
                Connection.Instance.SqlServerExecute(query);
            }
            catch (Exception err)
            {
                System.Diagnostics.Debug.Print(err.Message);
            }
        }
    }

    private void UpdateFrom_0_6_7()
    {
        UpdateCenterCostsMeasurments();
    }

    private void UpdateFrom_0_6_0()
    {
        UpdateSequenceNumber();
    }

    private void UpdateFrom_0_5_0()
    {
        UpdateCenterCostsMeasurments();
    }

    /// <summary>
    /// Fills the five cost-center codes of measurement lines whose OcrCode is null, taking each
    /// code from the contract line, or from the contract header when the line's code is null.
    /// Example: a line with a null code, contract line 'A' and contract 'B' gets 'A'; if the
    /// contract line is also null it gets 'B'. Rows whose OcrCode is already set, or null on both
    /// sources, are skipped.
    /// </summary>
    private void UpdateCenterCostsMeasurments()
    {
        var tMeasurementLine = MeasurementLine.Definition.TableName;
        var tContractLine = ContractLine.Definition.TableName;
        var tContract = Contract.Definition.TableName;
            
        var sSql = $@"            
            Update [{tMeasurementLine}] Set OcrCode = A.OcrCode, OcrCode2 = A.OcrCode2, OcrCode3 = A.OcrCode3, OcrCode4 = A.OcrCode4, OcrCode5 = A.OcrCode5 From
            (Select
	            T0.Id,
	            OcrCode = ISNULL(T1.OcrCode, T2.OcrCode),
	            OcrCode2 = ISNULL(T1.OcrCode2, T2.OcrCode2),
	            OcrCode3 = ISNULL(T1.OcrCode3, T2.OcrCode3),
	            OcrCode4 = ISNULL(T1.OcrCode4, T2.OcrCode4),
	            OcrCode5 = ISNULL(T1.OcrCode5, T2.OcrCode5)
            From 
	            [{tMeasurementLine}] T0
	            Inner Join [{tContractLine}] T1 On T0.ContractLineId = T1.Id
	            Inner Join [{tContract}] T2 On T1.ContractId = T2.Id
            Where	
	            T0.OcrCode is null
	            And ISNULL(T1.OcrCode, T2.OcrCode) Is Not Null ) A
            Where
	            [{tMeasurementLine}].ID = a.Id";
            
        Connection.Instance.SqlServerExecute(sSql);

    }

    /// <summary>
    /// Copies CardCode, CardName and CompanyId from the contract to each measurement whose CardCode
    /// is still null, then corrects the measurement tax table.
    /// </summary>
    private void UpdateForm_0_3_0()
    {
        var tMeasure = Measurement.Definition.TableName;
        var tContract = Contract.Definition.TableName;
            
        var sSql = $@"Update [{tMeasure}] Set 
	                CardCode = Mea.CardCode,
	                CardName = Mea.CardName,
	                CompanyId = Mea.CompanyId
	                From (
			                Select 
				                T1.Id,
				                T0.CardCode,
				                T0.CardName,
				                T0.CompanyId
			                From
				                [{tContract}] T0
				                inner join [{tMeasure}] T1 On T1.ContractId = T0.Id
			                Where
				                T1.CardCode is null ) Mea
                    Where
	                    [{tMeasure}].Id = Mea.Id";

        Connection.Instance.SqlServerExecute(string.Format(sSql));
        CorrectMeasurementTaxTable();
    }

    /// <summary>
    /// While ContractId still exists, any existing MeasurementId column is first moved to
    /// MeasurementId_Old, so renaming ContractId to MeasurementId cannot collide. Once ContractId
    /// is gone, a rerun changes nothing.
    /// </summary>
    private void CorrectMeasurementTaxTable()
    {
        var tMeasurementTax = MeasurementTax.Definition.TableName;
        if (ExistField(tMeasurementTax, "ContractId"))
        {
            if(ExistField(tMeasurementTax, "MeasurementId"))
                Connection.Instance.RenameColumn(DataBaseName, tMeasurementTax, "MeasurementId", "MeasurementId_Old");
            Connection.Instance.RenameColumn(DataBaseName, tMeasurementTax, "ContractId", "MeasurementId");
        }
    }

    /// <summary>
    /// Looks the column up through an InformationSchemaColumn bound to this adapter's database and
    /// returns whether GetByKey found it.
    /// </summary>
    public bool ExistField(string tableName, string field) 
    {
        var informationSchemaColumn = new InformationSchemaColumn
        {
            DBName = DataBaseName,
        };

        return informationSchemaColumn.GetByKey(tableName, field);
    }

    private void UpdateForm_0_0_18()
    {
        UpdateSequenceNumber();
    }

    /// <summary>
    /// Numbers measurements whose SequenceNumber is null or 0 with ROW_NUMBER per ContractId. Three
    /// unnumbered measurements of one contract get 1, 2 and 3, and rows that already have a number
    /// are left out of the count.
    /// </summary>
    private void UpdateSequenceNumber()
    {
        var sSql = $@"
                 Update [{Measurement.Definition.TableName}] Set SequenceNumber = a.SequenceNumber From (
	                 Select 
		                 Id,
		                 ContractId,
		                 SequenceNumber = ROW_NUMBER() OVER(PARTITION BY ContractId ORDER BY ContractId DESC) 
	                 From 
		                 [{Measurement.Definition.TableName}]
	                 Where
		                 IsNull(SequenceNumber,0) = 0 ) a
	             
                 Where	
	                 a.Id = [{Measurement.Definition.TableName}].Id";

        Connection.Instance.SqlServerExecute(sSql);
    }

    /// <summary>
    /// Renames the two setting columns stored with a trailing space to the name without it. It also
    /// renames DraftDocumentTypeId to the DraftDocumentId field name in both the document type
    /// table and its Log table.
    /// </summary>
    public void RenameSettingWsColumns()
    {
        var databaseExtension = new DatabaseExtension();
        databaseExtension.RenameColumnDirect(Setting.Definition.TableName, Setting.FieldsName.PurchaseRequestInSAP + " ", Setting.FieldsName.PurchaseRequestInSAP);
        databaseExtension.RenameColumnDirect(Setting.Definition.TableName, Setting.FieldsName.UseTaxDeterminationIRFSAP + " ", Setting.FieldsName.UseTaxDeterminationIRFSAP);
        databaseExtension.RenameColumnDirect(TypeDocument.Definition.TableName, "DraftDocumentTypeId", TypeDocument.FieldsName.DraftDocumentId);
        databaseExtension.RenameColumnDirect(TypeDocument.Definition.TableName + "Log", "DraftDocumentTypeId", TypeDocument.FieldsName.DraftDocumentId);
    }
        
    /// <summary>
    /// Each call constructs a new DBContractOne, so the name comes from the current Connection
    /// parameters and not from Instance.DataBaseName.
    /// </summary>
    public static TT CreateObject<TT>() where TT : DataObject, new()
    {
        return new TT { DBName = new DBContractOne().DataBaseName };
    }

    /// <summary>
    /// Each pair adds a where condition on the column named by its key; with no pairs, every row of
    /// the table is returned.
    /// </summary>
    public static List<TT> GetAll<TT>(params KeyValuePair<string, object>[] pParams) where TT : TableAdapter, new()
    {
        var __Tab = CreateObject<TT>();
        __Tab.StateRecord = eState.SELECT;
        var __Query = new TableQuery(__Tab, false);

        foreach (var param in pParams)
            __Query.Where.Add(new QueryParam(__Tab.Collumns[param.Key], param.Value));

        var __Itens = __Tab.FillCollection<TT>(__Query);

        return __Itens;
    }

    /// <summary>
    /// Only single-column keys are allowed, and zero key fields would make First throw. A miss
    /// returns a fresh empty object rather than null.
    /// </summary>
    public static TT GetByKey<TT>(object pID) where TT : TableAdapter, new()
    {
        var __Tab = CreateObject<TT>();
        __Tab.StateRecord = eState.SELECT;

        if (__Tab.KeyFields.Count > 1)
            throw new ArgumentOutOfRangeException(LanguageExtension.i18n("Quantidade de chaves primárias inválidas"));

        __Tab.KeyFields.First().Value = pID;

        if (!__Tab.GetByKey())
            __Tab = CreateObject<TT>();

        return __Tab;
    }

    /// <summary>
    /// Throws when the loaded key does not equal pID or converts to 0. Equals compares boxed
    /// values, so a key held as a numeric type other than int also fails, and id 0 always throws.
    /// </summary>
    public static t GetByKey<t>(int pID, string pObjectDescription) where t : TableAdapter, new()
    {
        var __Table = GetByKey<t>(pID);
        var __Field = __Table.KeyFields.First();

        if (!Equals(__Field.Value, pID) ||
            (decimal)__Field.Value.To<int>() == 0)
        {
            throw new Exception(LanguageExtension.i18n("Não encontrado {0} com o código {1}", pObjectDescription, pID));
        }

        return __Table;
    }
        
    /// <summary>
    /// Saves all items through one fresh adapter, then resets each one to SELECT, a state the list
    /// filters count as neither added, updated nor removed. If saving throws, the states stay as
    /// they were.
    /// </summary>
    public static void SaveLines<T>(IList<T> iList) where T : TableAdapter, new()
    {
        var obj = CreateObject<T>();
        obj.SaveLines(iList);
        iList.ToList().ForEach(c => c.StateRecord = eState.SELECT);
    }
        
    /// <summary>
    /// Sets the shared Instance's database name, then starts the base adapter with a copy of the
    /// parameters forced to a hosted environment without a trusted connection. Culture and
    /// administration flags are applied after the connection starts; language defaults to 29 and
    /// goes to LanguageExtension.GetCultureInfo.
    /// </summary>
    public void Start(ConnectionParameter pParam, int language = 29)
    {
        Instance.DataBaseName = pParam.CompanyDb;
        var backgroundWorker = new BackgroundWorker();

        Start(new ConnectionParameter(pParam) {IsHostedEnvironment = true, TrustedConnection = false },backgroundWorker);
            
        SetCultureInfo(language);
        SetAdministrationParams(Instance.DataBaseName);
    }

    public void SetAdministrationParams(string companyDb)
    {
        var administrationSbo = GetAdministrationSbo(companyDb);

        // With no administration row, the Verify flags are left unchanged.
        if(administrationSbo == null)
            return;

        Verify.SetIsBrCompany(administrationSbo.IsBrCompany());
        Verify.SetIsMultiBranch(administrationSbo.IsMultiBranch());
    }

    public void SetCultureInfo(int language)
    {
        Verify.SetCultureInfo(LanguageExtension.GetCultureInfo(language));
    }
        
    public static string AmbienteSuffix = string.Empty;

    /// <summary>
    /// Queries without filters and returns the first row, or null when there is none.
    /// </summary>
    public AdministrationSbo GetAdministrationSbo(string companyDb)
    {
        var administrationSbo = new AdministrationSbo(companyDb);
        var tableQuery = new TableQuery(administrationSbo, false);
            
        return administrationSbo.FillCollection<AdministrationSbo>(tableQuery).FirstOrDefault();
    }

    /// <summary>
    /// Loads only the four service layer columns from the first setting row into a
    /// SettingStartupDto. With no row it returns a default DTO, so the result is never null.
    /// </summary>
    public SettingStartupDto GetSettingFields()
    {
        var setting = CreateObject<Setting>();

        var tableQuery = new TableQuery(setting, false);
        tableQuery.Fields.Add(setting.Collumns[Setting.FieldsName.UseServiceLayer]);
        tableQuery.Fields.Add(setting.Collumns[Setting.FieldsName.ServiceLayerServer]);
        tableQuery.Fields.Add(setting.Collumns[Setting.FieldsName.SaveServiceLayerPayload]);
        tableQuery.Fields.Add(setting.Collumns[Setting.FieldsName.ServiceLayerPayloadPath]);

            
            
        var ret = setting.FillCollection<SettingStartupDto>(tableQuery).FirstOrDefault();

        return ret is null ? new SettingStartupDto() : ret;
    }
}
