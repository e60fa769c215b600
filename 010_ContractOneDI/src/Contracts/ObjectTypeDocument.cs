/*
 * Lookup-domain adapter for ObjectTypeDocumentEnum that acts on both sides of the base class's
 * value load. Before the load, its handler seeds eight document types with captions as
 * InicialValues. After the load, it opens a transaction wrapper on the UI company and builds a
 * UserFieldRepository. For each of eight document tables it then calls
 * UpdateAllLinesWhereIdDifferentZero on that table's TypeDocumentId field, passing the matching
 * enum value as an int. The table names are read from the Definition structs of the document
 * classes, so they follow those classes.
 */
using ContractOne.DI.Contracts.Additivies;
using ContractOne.DI.Migration.SBO;
using ContractOne.DI.Sbo;
using Obberel.DI;
using System.Collections.Generic;
using static Obberel.Framework.ConvertExtentions;

namespace ContractOne.DI.Contracts;

public class ObjectTypeDocument : TableAdapterDomain<ObjectTypeDocumentEnum>
{
    /// <summary>
    /// Table names are captured per instance at construction, from each document class's static
    /// Definition.TableName.
    /// </summary>
    private readonly string tableContract = Contract.Definition.TableName;
    private readonly string tableAdditive = ContractAdditive.Definition.TableName;
    private readonly string tableMeasurement = DI.Measurements.Measurement.Definition.TableName;
    private readonly string tableDisagreement = DisagreementContract.Definition.TableName;
    private readonly string tableRequestPurchase = Supply.RequestPurchase.Definition.TableName;
    private readonly string tableDownPayment = ContractDownPayment.Definition.TableName;
    private readonly string tableQuotation = Supply.Quotations.Quotation.Definition.TableName;
    private readonly string tableGuaranteePayment = ContractGuaranteePayment.Definition.TableName;

    /// <summary>
    /// The same column name is used on all eight tables; each GetType...ToUpdate method pairs it
    /// with one table.
    /// </summary>
    private readonly string fieldTypeDocumentId = "TypeDocumentId";

    /// <summary>
    /// Both handlers are wired here, so a load that raises both events first seeds the values and
    /// then runs the TypeDocumentId updates.
    /// </summary>
    public ObjectTypeDocument() : base(Definition.TableName)
    {
        OnBeforeLoadValues += ObjectTypeDocument_OnBeforeLoadValues;
        OnAfterLoadValues += ObjectTypeDocument_OnAfterLoadValues;
    }

    /// <summary>
    /// Hands off to FillFieldsTypeDocumentId once the base load has raised OnAfterLoadValues,
    /// keeping the repository updates out of the seeding step.
    /// </summary>
    private void ObjectTypeDocument_OnAfterLoadValues(object sender, TableAdapterEventArgs e)
    {
        FillFieldsTypeDocumentId();
    }

    private void FillFieldsTypeDocumentId()
    {
        // The transaction wrapper and repository are created anew on each call, using the company
        // object from SboCompany.SboCompanyFromUi.
        var transaction = new Migration.Integrity.ControleDeTransacoes<SAPbobsCOM.Company>(SboCompany.SboCompanyFromUi);

        UserFieldRepository repository = new(transaction);

        // Each enum member is converted to int, so the repository receives the number that
        // identifies that document type.
        var valueObjectTypeContract = Obberel.Framework.ConvertExtentions.To<int>(ObjectTypeDocumentEnum.Contract);
        var valueObjectTypeAdditive = Obberel.Framework.ConvertExtentions.To<int>(ObjectTypeDocumentEnum.ContractAdditive);
        var valueObjectTypeMeasurement = Obberel.Framework.ConvertExtentions.To<int>(ObjectTypeDocumentEnum.Measurement);
        var valueObjectTypeDisagreement = Obberel.Framework.ConvertExtentions.To<int>(ObjectTypeDocumentEnum.DisagreementContract);
        var valueObjectTypeRequestPurchase = Obberel.Framework.ConvertExtentions.To<int>(ObjectTypeDocumentEnum.RequestPurchase);
        var valueObjectTypeDownPayment = Obberel.Framework.ConvertExtentions.To<int>(ObjectTypeDocumentEnum.DownPayment);
        var valueObjectTypeQuotation = Obberel.Framework.ConvertExtentions.To<int>(ObjectTypeDocumentEnum.Quotation);
        var valueObjectTypeGuaranteePayment = Obberel.Framework.ConvertExtentions.To<int>(ObjectTypeDocumentEnum.GuaranteePayment);

        // Eight calls run, one per document table. Each passes a descriptor naming that table and
        // TypeDocumentId, the enum value for that table's document type, and the string "0".
        // Nothing here catches an exception, so a failure in one call stops the later tables from
        // being processed.
        repository.UpdateAllLinesWhereIdDifferentZero(GetTypeContractToUpdate(), valueObjectTypeContract, "0");
        repository.UpdateAllLinesWhereIdDifferentZero(GetTypeContractAdditiveToUpdate(), valueObjectTypeAdditive, "0");
        repository.UpdateAllLinesWhereIdDifferentZero(GetTypeMeasurementToUpdate(), valueObjectTypeMeasurement, "0");
        repository.UpdateAllLinesWhereIdDifferentZero(GetTypeDisagreementToUpdate(), valueObjectTypeDisagreement, "0");
        repository.UpdateAllLinesWhereIdDifferentZero(GetTypeRequestPurchaseToUpdate(), valueObjectTypeRequestPurchase, "0");
        repository.UpdateAllLinesWhereIdDifferentZero(GetTypeDownPaymentToUpdate(), valueObjectTypeDownPayment, "0");
        repository.UpdateAllLinesWhereIdDifferentZero(GetTypeQuotationToUpdate(), valueObjectTypeQuotation, "0");
        repository.UpdateAllLinesWhereIdDifferentZero(GetTypeGuaranteePaymentToUpdate(), valueObjectTypeGuaranteePayment, "0");
    }

    /// <summary>
    /// Builds a fresh descriptor each time with only UserTableName and FieldName set; the seven
    /// methods below follow the same pattern for their own tables.
    /// </summary>
    private UserField GetTypeContractToUpdate()
    {
        return new UserField()
        {
            UserTableName = tableContract,
            FieldName = fieldTypeDocumentId,
        };
    }

    private UserField GetTypeContractAdditiveToUpdate()
    {
        return new UserField()
        {
            UserTableName = tableAdditive,
            FieldName = fieldTypeDocumentId,
        };
    }

    private UserField GetTypeMeasurementToUpdate()
    {
        return new UserField()
        {
            UserTableName = tableMeasurement,
            FieldName = fieldTypeDocumentId,
        };
    }

    private UserField GetTypeDisagreementToUpdate()
    {
        return new UserField()
        {
            UserTableName = tableDisagreement,
            FieldName = fieldTypeDocumentId,
        };
    }

    private UserField GetTypeRequestPurchaseToUpdate()
    {
        return new UserField()
        {
            UserTableName = tableRequestPurchase,
            FieldName = fieldTypeDocumentId,
        };
    }

    private UserField GetTypeDownPaymentToUpdate()
    {
        return new UserField()
        {
            UserTableName = tableDownPayment,
            FieldName = fieldTypeDocumentId,
        };
    }

    private UserField GetTypeQuotationToUpdate()
    {
        return new UserField()
        {
            UserTableName = tableQuotation,
            FieldName = fieldTypeDocumentId,
        };
    }

    private UserField GetTypeGuaranteePaymentToUpdate()
    {
        return new UserField()
        {
            UserTableName = tableGuaranteePayment,
            FieldName = fieldTypeDocumentId,
        };
    }

    /// <summary>
    /// Seeds eight rows in this order: Contract, Measurement, RequestPurchase, ContractAdditive,
    /// DisagreementContract, DownPayment, Quotation, GuaranteePayment. That list order differs from
    /// the order in which the update calls run.
    /// </summary>
    public void ObjectTypeDocument_OnBeforeLoadValues(object sender, TableAdapterEventArgs e)
    {
        InicialValues = new List<TableAdapter>
        {
            new ObjectTypeDocument() { ID = ObjectTypeDocumentEnum.Contract, Description = "Contrato" },
            new ObjectTypeDocument() { ID = ObjectTypeDocumentEnum.Measurement, Description = "Medição" },
            new ObjectTypeDocument() { ID = ObjectTypeDocumentEnum.RequestPurchase, Description = "Requisição de Compra" },
            new ObjectTypeDocument() { ID = ObjectTypeDocumentEnum.ContractAdditive, Description = "Aditivo do Contrato" },
            new ObjectTypeDocument() { ID = ObjectTypeDocumentEnum.DisagreementContract, Description = "Distrato do Contrato" },
            new ObjectTypeDocument() { ID = ObjectTypeDocumentEnum.DownPayment, Description = "Adiantamento de Pagamento" },
            new ObjectTypeDocument() { ID = ObjectTypeDocumentEnum.Quotation, Description = "Cotação de Compra" },
            new ObjectTypeDocument() { ID = ObjectTypeDocumentEnum.GuaranteePayment, Description = "Retenção Técnica" }
        };
    }

    /// <summary>
    /// The table name comes from Prefix.DefaultTableName, and the base constructor uses it.
    /// </summary>
    public struct Definition
    {
        public static readonly string TableName = Prefix.DefaultTableName("ObjectTypeDocument");
    }
}
