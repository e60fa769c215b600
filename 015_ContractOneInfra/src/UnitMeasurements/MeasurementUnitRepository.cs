/*
 * Reads units of measure from the OUOM table with raw SQL and changes them through the SAP
 * Business One DI API's UnitOfMeasurementsService on the injected company. Each write gets the
 * service from the company, takes a data interface (a blank unit for Add, a params object with
 * AbsEntry set for Update and Delete), and calls the service inside a transaction scope from the
 * connection control. The read queries return UomCode and UomName a second time as Symbol and
 * Name, and the fluent mapping keeps those two properties out of inserts and updates.
 */
using ContractOne.Domain;
using ContractOne.Domain.BusinessOne.MeasurementUnits;
using ContractOne.Domain.Extensions;
using ContractOne.Domain.Sbo;
using ContractOne.Infra.BancoDeDados;
using LinqToDB.Data;
using LinqToDB.Mapping;

namespace ContractOne.Infra.UnitMeasurements
{
    public class MeasurementUnitRepository : BaseRepository<MeasurementUnit>, IMeasurementUnitRepository
    {
        /// <summary>
        /// Company session whose CompanyService supplies the unit-of-measure business service for
        /// every write.
        /// </summary>
        private SboCompany _sboCompany;

        public MeasurementUnitRepository(IConnectionControl connectionControl, SboCompany sboCompany) : base(connectionControl)
        {
            _sboCompany = sboCompany;
        }

        public string GetQuery()
        {
            // The WHERE clause keeps only rows with UomEntry above zero.
            string query = $@"SELECT 
                    [OUOM].[UomEntry],
                    [OUOM].[UomCode],
                    [OUOM].[UomName],
                    [OUOM].[UomCode] AS [Symbol],
                    [OUOM].[UomName] AS [Name],
                    [OUOM].[Locked],
                    [OUOM].[Length1],
                    [OUOM].[Width1],
                    [OUOM].[Height1],
                    [OUOM].[Volume],
                    [OUOM].[VolUnit],
                    [OUOM].[Weight1]

                        FROM [OUOM] WHERE [UomEntry] > 0";

            return query.ToSQLAnsi();
        }

        public string GetQueryUnitsSapByUnitGroup(string itemCode)
        {
            // Follows OUOM to UGP1 to OITM to list the units in the item's unit group. Single
            // quotes in itemCode are doubled before it is inserted into the SQL.
            string query = $@"SELECT 
                           T0.[UomEntry],
                           T0.[UomCode], 
                           T0.[UomName],
                           T0.[UomCode] AS [Symbol],
                           T0.[UomName] AS [Name],
                           T0.[Locked],
                           T0.[Length1],
                           T0.[Width1],
                           T0.[Height1],
                           T0.[Volume],
                           T0.[VolUnit],
                           T0.[Weight1]

                           FROM [OUOM] T0
                           INNER JOIN [UGP1] T1 ON T0.[UomEntry] = T1.[UomEntry]
                           INNER JOIN [OITM] T2 ON T1.[UgpEntry] = T2.[UgpEntry]
                           WHERE T2.[ItemCode] = '{itemCode?.Replace("'", "''")}'"; 

            return query.ToSQLAnsi();
        }

        public List<MeasurementUnit> All()
        {
            return Get(db => db.Query<MeasurementUnit>(GetQuery()).ToList());
        }

        /// <summary>
        /// Copies name, code, dimensions, volume, volume unit and weight onto the COM object it is
        /// given and returns that same instance. UomEntry, Locked, Symbol and Name are not copied.
        /// </summary>
        public SAPbobsCOM.UnitOfMeasurement GetBusnessObject(SAPbobsCOM.UnitOfMeasurement oDocuments, MeasurementUnit unit)
        {
            oDocuments.Name = unit.UomName;
            oDocuments.Code = unit.UomCode;
            oDocuments.Length1 = unit.Length1;
            oDocuments.Width1 = unit.Width1;
            oDocuments.Height1 = unit.Height1;
            oDocuments.Volume = unit.Volume;
            oDocuments.VolumeUnit = unit.VolUnit;
            oDocuments.Weight1 = unit.Weight1;
            return oDocuments;
        }

        public void Add(MeasurementUnit unit)
        {
            // scope.Complete runs only if the service call returns without throwing. If the call
            // throws, the scope is disposed without completing.
            using (var scope = connectionControl.StartTrans())
            {
                SAPbobsCOM.UnitOfMeasurementsService unitOfMeasurementsService = GetUnitOfMeasurementsService(_sboCompany);
                // GetDataInterfaceMeasureService returns object, and "as" gives null if the
                // interface is not a UnitOfMeasurement.
                SAPbobsCOM.UnitOfMeasurement unitOfMeasurement = GetDataInterfaceMeasureService(unitOfMeasurementsService) as SAPbobsCOM.UnitOfMeasurement;
                SAPbobsCOM.UnitOfMeasurement newUnit = GetBusnessObject(unitOfMeasurement, unit);
                unitOfMeasurementsService.Add(newUnit);
                scope.Complete();
            }
        }

        public void Update(MeasurementUnit unit)
        {
            using (var scope = connectionControl.StartTrans())
            {
                SAPbobsCOM.UnitOfMeasurementsService unitOfMeasurementsService = GetUnitOfMeasurementsService(_sboCompany);
                SAPbobsCOM.UnitOfMeasurementParams unitOfMeasurementParams = getParamService(unitOfMeasurementsService);
                // The existing unit is loaded by AbsEntry equal to UomEntry, and its fields are
                // overwritten before Update is called.
                unitOfMeasurementParams.AbsEntry = unit.UomEntry;
                SAPbobsCOM.UnitOfMeasurement unitOfMeasurement = unitOfMeasurementsService.Get(unitOfMeasurementParams);
                SAPbobsCOM.UnitOfMeasurement unitOfMeasure = GetBusnessObject(unitOfMeasurement, unit);
                unitOfMeasurementsService.Update(unitOfMeasure);
                scope.Complete();
            }
        }

        public void Delete(MeasurementUnit unit)
        {
            using (var scope = connectionControl.StartTrans())
            {
                SAPbobsCOM.UnitOfMeasurementsService unitOfMeasurementsService = GetUnitOfMeasurementsService(_sboCompany);
                SAPbobsCOM.UnitOfMeasurementParams unitOfMeasurementParams = getParamService(unitOfMeasurementsService);
                // Only UomEntry from the passed unit is used to identify the record to delete.
                unitOfMeasurementParams.AbsEntry = unit.UomEntry;
                unitOfMeasurementsService.Delete(unitOfMeasurementParams);
                scope.Complete();
            }
        }
        private SAPbobsCOM.UnitOfMeasurementsService GetUnitOfMeasurementsService(SboCompany sboCompany)
        {
            // A fresh service is fetched from the company on every call, so no service object is
            // kept between operations.
            SAPbobsCOM.CompanyService objectService = sboCompany.Company.GetCompanyService();
            SAPbobsCOM.UnitOfMeasurementsService unitOfMeasurementsService = objectService.GetBusinessService(SAPbobsCOM.ServiceTypes.UnitOfMeasurementsService) as SAPbobsCOM.UnitOfMeasurementsService;
            return unitOfMeasurementsService;
        }
        private SAPbobsCOM.UnitOfMeasurementParams getParamService(SAPbobsCOM.UnitOfMeasurementsService service)
        {
            SAPbobsCOM.UnitOfMeasurementParams paramService = service.GetDataInterface(SAPbobsCOM.UnitOfMeasurementsServiceDataInterfaces.umsUnitOfMeasurementParams) as SAPbobsCOM.UnitOfMeasurementParams;
            return paramService;
        }

        private object GetDataInterfaceMeasureService(SAPbobsCOM.UnitOfMeasurementsService services)
        {
            return services.GetDataInterface(SAPbobsCOM.UnitOfMeasurementsServiceDataInterfaces.umsUnitOfMeasurement);
        }

        public MeasurementUnit GetId(int id)
        {
            // The id is an int, so only a number is inserted into the SQL. FirstOrDefault returns
            // null when no row matches.
            string query = $"SELECT * FROM [OUOM] WHERE [UomEntry] = {id}".ToSQLAnsi();
            return Get(db => db.Query<MeasurementUnit>(query).FirstOrDefault());
        }

        public List<MeasurementUnit> GetUnitsSapByUnitGroup(string itemCode)
        {
            return Get(db => db.Query<MeasurementUnit>(GetQueryUnitsSapByUnitGroup(itemCode)).ToList());
        }

        public List<MeasurementUnit> GetAllByObjectType(int objectType, int ugpEntry)
        {
            return Get(db => db.Query<MeasurementUnit>(GetItemsForPurchaseOrder(objectType, ugpEntry)).ToList());
        }

        /// <summary>
        /// GetField picks the OITM column for the join. For an objectType equal to PURCHASE_ORDER
        /// and ugpEntry 5 this joins on T0.[PUoMEntry] and filters T0.[UgpEntry] = 5. Any other
        /// type joins on SUoMEntry.
        /// </summary>
        public string GetItemsForPurchaseOrder(int objectType, int ugpEntry)
        {
            string query = $@"SELECT 
                    T1.[UomCode] AS [Symbol], 
                    T1.[UomName] AS [Name],
                    T1.[UomEntry]
                     FROM [OITM] AS T0
                        INNER JOIN [OUOM] AS T1 
                        ON T0.[{GetField(objectType)}] = T1.[UomEntry]
                                    WHERE 
                                    T0.[UgpEntry] = {ugpEntry}
                                ";
            return query.ToSQLAnsi();
        }

        private object GetField(int objectType)
        {
            var fieldType = objectType.Equals((int)Domain.Enums.PurchaseObjectTypeEnum.PURCHASE_ORDER) ? "PUoMEntry" : "SUoMEntry".ToSQLAnsi();
            return fieldType;
        }

        protected override void DefineMappingScheme(FluentMappingBuilder fluentMappingBuilder)
        {
            // The table name is given in brackets and passed to HasTableName exactly as written.
            string schemaName = "[OUOM]";

            fluentMappingBuilder
                .Entity<MeasurementUnit>()

                .HasTableName(schemaName)

                .Ignore(i => i.IsRemoved)

                .HasSkipValuesOnInsert(oi => oi.Symbol)
                .HasSkipValuesOnUpdate(ou => ou.Symbol)

                .HasSkipValuesOnInsert(oi => oi.Name)
                .HasSkipValuesOnUpdate(ou => ou.Name);
        }
    }
}
