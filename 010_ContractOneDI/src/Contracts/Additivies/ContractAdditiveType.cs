/*
 * Domain table of contract additive types whose entries are supplied in code. The constructor
 * registers a handler that runs before values load and sets InicialValues to seven entries, from
 * None to BusinessPartnerChange. Each entry pairs an enum value with its description. The copy
 * constructor clones an entry through CopyBy.
 */
using ContractOne.Common;

namespace ContractOne.DI.Contracts.Additivies;

public class ContractAdditiveType : TableAdapterDomain<ContractAdditiveTypeEnum> 
{ 
    public struct Definition
    {
        public static readonly string TableName = Prefix.DefaultTableName("ContractAdditiveType");
    }

    public ContractAdditiveType() : base(Definition.TableName)
    {
        OnBeforeLoadValues += AdditionType_OnBeforeLoadValues;
    }

    public ContractAdditiveType(ContractAdditiveType pAdditionType) : this()
    {
        CopyBy(pAdditionType);
    }

    private void AdditionType_OnBeforeLoadValues(object sender, TableAdapterEventArgs e)
    {
        // Readjust and MultipleAdjustments are separate entries here; the service's
        // pending-additive check covers only MultipleAdjustments and BusinessPartnerChange.
        InicialValues = new List<TableAdapter>()
        {
            new ContractAdditiveType() { ID = ContractAdditiveTypeEnum.None, Description = "Não Definido" },
            new ContractAdditiveType() { ID = ContractAdditiveTypeEnum.DateConclusion, Description = "Nova Data" },
            new ContractAdditiveType() { ID = ContractAdditiveTypeEnum.Readjust, Description = "Reajuste de Serviço" },
            new ContractAdditiveType() { ID = ContractAdditiveTypeEnum.Service, Description = "Serviço" },
            new ContractAdditiveType() { ID = ContractAdditiveTypeEnum.ReactivationAdditive, Description = "Aditivo de Reativação" },
            new ContractAdditiveType() { ID = ContractAdditiveTypeEnum.MultipleAdjustments, Description = "Multiplos Ajustes" },
            new ContractAdditiveType() { ID = ContractAdditiveTypeEnum.BusinessPartnerChange, Description = "Alteração de PN" }
        };
    }
}
