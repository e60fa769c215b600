// Stand-in for the ERP's DI API (SAPbobsCOM), written from its callers: the company services.
using System;

namespace SAPbobsCOM
{
    /// <summary>
    /// These interfaces declare the company services over projects, approval templates and
    /// requests, units of measure and their groups, and the general service of a user-defined
    /// object. They also declare the data and params shapes those services pass. Each service hands
    /// out an empty object or params through GetDataInterface, fills it by property, and then adds,
    /// updates, reads or deletes the row it describes.
    /// </summary>
    public interface CompanyService
    {
        object GetBusinessService(ServiceTypes serviceType);
        GeneralService GetGeneralService(string udoCode);
    }

    /// <summary>Reads and writes the rows of a user-defined object ("@TABLE" and its child tables).</summary>
    public interface GeneralService
    {
        object GetDataInterface(GeneralServiceDataInterfaces dataInterface);
        GeneralDataParams Add(GeneralData data);
        void Update(GeneralData data);
        GeneralData GetByParams(GeneralDataParams dataParams);
        void Delete(GeneralDataParams dataParams);
    }

    public interface GeneralData
    {
        object GetProperty(string name);
        void SetProperty(string name, object value);
        GeneralDataCollection Child(string tableName);
    }

    public interface GeneralDataCollection
    {
        int Count { get; }
        GeneralData Add();
        GeneralData Item(object index);
        void Remove(object index);
    }

    public interface GeneralDataParams
    {
        object GetProperty(string name);
        void SetProperty(string name, object value);
    }

    public interface Project
    {
        string Code { get; set; }
        string Name { get; set; }
        BoYesNoEnum Active { get; set; }
        DateTime ValidFrom { get; set; }
        DateTime ValidTo { get; set; }
    }

    public interface ProjectParams { string Code { get; set; } }

    public interface IProjectsService
    {
        object GetDataInterface(ProjectsServiceDataInterfaces dataInterface);
        ProjectParams AddProject(Project project);
        void UpdateProject(Project project);
        void DeleteProject(ProjectParams projectParams);
        Project GetProject(ProjectParams projectParams);
    }

    public interface ProjectsService : IProjectsService { }

    public interface ApprovalTemplate
    {
        int Code { get; }
        string Name { get; set; }
        BoYesNoEnum IsActive { get; set; }
    }

    public interface ApprovalTemplateParams
    {
        int Code { get; set; }
        string Name { get; set; }
    }

    public interface IApprovalTemplatesParams
    {
        int Count { get; }
        ApprovalTemplateParams Item(object index);
    }

    public interface ApprovalTemplatesParams : IApprovalTemplatesParams { }

    public interface ApprovalTemplatesService
    {
        object GetDataInterface(ApprovalTemplatesServiceDataInterfaces dataInterface);
        ApprovalTemplate GetApprovalTemplate(ApprovalTemplateParams templateParams);
        ApprovalTemplatesParams GetApprovalTemplateList();
        void UpdateApprovalTemplate(ApprovalTemplate template);
    }

    public interface ApprovalRequestParams { int Code { get; set; } }

    public interface ApprovalRequestsService
    {
        object GetDataInterface(ApprovalRequestsServiceDataInterfaces dataInterface);
        void CancelApprovalRequest(ApprovalRequestParams requestParams);
    }

    public interface UnitOfMeasurement
    {
        int AbsEntry { get; }
        string Code { get; set; }
        string Name { get; set; }
        double Height1 { get; set; }
        double Length1 { get; set; }
        double Width1 { get; set; }
        double Weight1 { get; set; }
        double Volume { get; set; }
        int VolumeUnit { get; set; }
    }

    public interface UnitOfMeasurementParams { int AbsEntry { get; set; } }

    public interface UnitOfMeasurementsService
    {
        object GetDataInterface(UnitOfMeasurementsServiceDataInterfaces dataInterface);
        UnitOfMeasurementParams Add(UnitOfMeasurement uom);
        void Update(UnitOfMeasurement uom);
        void Delete(UnitOfMeasurementParams uomParams);
        UnitOfMeasurement Get(UnitOfMeasurementParams uomParams);
    }

    public interface UoMGroupDefinition
    {
        int AlternateUoM { get; set; }
        double AlternateQuantity { get; set; }
        double BaseQuantity { get; set; }
        int UdfFactor { get; set; }
        int WeightFactor { get; set; }
    }

    public interface UoMGroupDefinitionCollection
    {
        int Count { get; }
        UoMGroupDefinition Add();
        UoMGroupDefinition Item(object index);
    }

    public interface UnitOfMeasurementGroup
    {
        int AbsEntry { get; set; }
        string Code { get; set; }
        string Name { get; set; }
        int BaseUoM { get; set; }
        UoMGroupDefinitionCollection GroupDefinitions { get; }
    }

    public interface UnitOfMeasurementGroupParams
    {
        int AbsEntry { get; set; }
        string Code { get; set; }
    }

    public interface UnitOfMeasurementGroupsService
    {
        object GetDataInterface(UnitOfMeasurementGroupsServiceDataInterfaces dataInterface);
        UnitOfMeasurementGroupParams Add(UnitOfMeasurementGroup group);
        void Update(UnitOfMeasurementGroup group);
        void Delete(UnitOfMeasurementGroupParams groupParams);
        UnitOfMeasurementGroup Get(UnitOfMeasurementGroupParams groupParams);
    }
}
