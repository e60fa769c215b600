/*
 * Reads unit-of-measure groups from table OUGP with SQL and writes them through the SAP Business
 * One DI API service for such groups. Add and Update fill a group data object from the domain
 * group and copy each line into its group definitions. They send it to the service inside a
 * transaction scope from the base class. Delete sends only the group's entry and code. Every
 * service is taken from the company object of the injected SboCompany.
 */
using ContractOne.Domain;
using ContractOne.Domain.BusinessOne.MeasurementUnits;
using ContractOne.Domain.Company;
using ContractOne.Domain.Extensions;
using ContractOne.Domain.Sbo;
using ContractOne.Domain.Security;
using ContractOne.Infra.BancoDeDados;
using LinqToDB.Data;
using LinqToDB.Mapping;
using System.Collections.Generic;
using System.Linq;

namespace ContractOne.Infra.UnitMeasurements;
public class MeasurementUnitGroupRepository : BaseRepository<MeasurementUnitGroup>, IMeasurementUnitGroupRepository
{
    private ICompanySourceRepository _companySourceRepository;
    private IUoMGroupDefinitionRepository _uomGroupDefinition;
    private SboCompany _sboCompany;

    public MeasurementUnitGroupRepository(ICompanySourceRepository companySourceRepository, IMeasurementUnitRepository measurementUnitRepository, IUoMGroupDefinitionRepository uomGroupdefinition, IConnectionControl connectionControl, SboCompany sboCompany) : base(connectionControl)
    {
        _companySourceRepository = companySourceRepository;
        _uomGroupDefinition = uomGroupdefinition;
        _sboCompany = sboCompany;
    }

    public List<MeasurementUnitGroup> GetGroup()
    {
        var query = $"SELECT * FROM [OUGP]".ToSQLAnsi();
        return this.Get(db => db.Query<MeasurementUnitGroup>(query).ToList());
    }

    /// <summary>
    /// Copies only name and code onto the DI object and returns that same object, so callers may
    /// ignore the result.
    /// </summary>
    public SAPbobsCOM.UnitOfMeasurementGroup FillUnitGroup(SAPbobsCOM.UnitOfMeasurementGroup ODocumentGroup, MeasurementUnitGroup unit)
    {

        ODocumentGroup.Name = unit.UgpName;
        ODocumentGroup.Code = unit.UgpCode;

        return ODocumentGroup;
    }

    public void Add(MeasurementUnitGroup unitGroup)
    {
        // Complete is reached only after the service Add returns, so an exception leaves this
        // scope uncompleted.
        using (var connectionTrans = StartTrans())
        {

            var unitGroupService = getGroupService();
            var unitGroupInterface = getUnitOfMeasurementGroup(unitGroupService);
            FillUnitGroup(unitGroupInterface, unitGroup);
            // The last line's unit becomes the base unit. Lines must hold at least one line:
            // LastOrDefault on an empty list yields null, and reading UomEntry then throws.
            unitGroupInterface.BaseUoM = unitGroup.Lines.LastOrDefault().UomEntry;
            getUnitOfMeasurementGroupsService(_sboCompany);
            // Each domain line adds one group definition, with its alternate and base quantities
            // cast to double for the DI properties, e.g. 12 alternate per 1 base.
            foreach (var line in unitGroup.Lines)
            {
                var measureGroup = unitGroupInterface.GroupDefinitions.Add();
                measureGroup.AlternateQuantity = (double)line.AltQty;
                measureGroup.BaseQuantity = (double)line.BaseQty;
                measureGroup.AlternateUoM = line.UomEntry;
            }
            unitGroupService.Add(unitGroupInterface);
            connectionTrans.Complete();
        }
    }

    public void Delete(MeasurementUnitGroup unit)
    {
        var service = getGroupService();
        var parameters = getParamterInterface(service);
        // The domain group must carry both the entry and the code read from OUGP, since both go
        // into the delete parameters.
        parameters.AbsEntry = unit.UgpEntry;
        parameters.Code = unit.UgpCode;
        service.Delete(parameters);
    }


    public void Update(MeasurementUnitGroup unitGroup)
    {
        using (var connectionTrans = StartTrans())
        {

            var unitGroupService = getGroupService();
            var unitGroupInterface = getUnitOfMeasurementGroup(unitGroupService);
            FillUnitGroup(unitGroupInterface, unitGroup);
            // Unlike Add, this sets AbsEntry, so the service changes the existing group with that
            // entry instead of creating one.
            unitGroupInterface.AbsEntry = unitGroup.UgpEntry;
            unitGroupInterface.BaseUoM = unitGroup.Lines.LastOrDefault().UomEntry;
            getUnitOfMeasurementGroupsService(_sboCompany);
            // Update also copies UdfFactor and WghtFactor to each definition, which Add leaves
            // unset.
            foreach (var line in unitGroup.Lines)
            {
                var measureGroup = unitGroupInterface.GroupDefinitions.Add();
                measureGroup.AlternateQuantity = (double)line.AltQty;
                measureGroup.BaseQuantity = (double)line.BaseQty;
                measureGroup.AlternateUoM = line.UomEntry;
                measureGroup.UdfFactor = line.UdfFactor;
                measureGroup.WeightFactor = line.WghtFactor;
            }
            unitGroupService.Update(unitGroupInterface);
            connectionTrans.Complete();
        }
    }


    private object getUnitOfMeasurementGroupsService(SboCompany sboCompany)
    {
        return sboCompany.Company.GetCompanyService().GetBusinessService(SAPbobsCOM.ServiceTypes.UnitOfMeasurementGroupsService) as SAPbobsCOM.UnitOfMeasurementGroupsService;
    }


    /// <summary>
    /// Returns a blank group data object from the service for Add and Update to fill.
    /// </summary>
    private SAPbobsCOM.UnitOfMeasurementGroup getUnitOfMeasurementGroup(SAPbobsCOM.UnitOfMeasurementGroupsService unitGroupService)
    {
        return unitGroupService.GetDataInterface(SAPbobsCOM.UnitOfMeasurementGroupsServiceDataInterfaces.gsUnitOfMeasurementGroup) as SAPbobsCOM.UnitOfMeasurementGroup;
    }

    /// <summary>
    /// Returns the parameters object that Delete uses to identify a group by entry and code.
    /// </summary>
    private SAPbobsCOM.UnitOfMeasurementGroupParams getParamterInterface(SAPbobsCOM.UnitOfMeasurementGroupsService services)
    {
        return services.GetDataInterface(SAPbobsCOM.UnitOfMeasurementGroupsServiceDataInterfaces.gsUnitOfMeasurementGroupParams) as SAPbobsCOM.UnitOfMeasurementGroupParams;
    }

    /// <summary>
    /// Fetches the unit-group service from the company's company service. The as cast yields null
    /// if the returned object is not that type.
    /// </summary>
    public SAPbobsCOM.UnitOfMeasurementGroupsService getGroupService()
    {
        using (var connectionTrans = StartTrans())
        {
            var service = _sboCompany.Company.GetCompanyService().GetBusinessService(SAPbobsCOM.ServiceTypes.UnitOfMeasurementGroupsService) as SAPbobsCOM.UnitOfMeasurementGroupsService;
            connectionTrans.Complete();
            return service;
        }
    }

    public MeasurementUnitGroup GetBy(int id)
    {
        // id is an int, so interpolating it adds no quotes. The result is null when no OUGP row
        // has that UgpEntry.
        var query = $"SELECT * FROM [OUGP] WHERE [UgpEntry] = {id}".ToSQLAnsi();
        return this.Get(db => db.Query<MeasurementUnitGroup>(query).FirstOrDefault());
    }

    protected override void DefineMappingScheme(FluentMappingBuilder fluentMappingBuilder)
    {
        // Maps MeasurementUnitGroup to OUGP for base-class queries, while GetGroup and GetBy name
        // the table in their own SQL.
        var defaultTableName = "[OUGP]";
        var entityMappingBuilder = fluentMappingBuilder.Entity<MeasurementUnitGroup>();
        entityMappingBuilder.HasTableName(defaultTableName);
    }

}
