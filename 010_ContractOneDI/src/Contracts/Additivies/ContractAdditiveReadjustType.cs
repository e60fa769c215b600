/*
 * Domain table of readjust types whose rows are supplied in code. The handler registered in the
 * constructor fills InicialValues with the None and PriceGuarantee entries whenever values are
 * about to load. The copy constructor clones an existing entry through CopyBy.
 */
using ContractOne.Common;

namespace ContractOne.DI.Contracts.Additivies;

public class ContractAdditiveReadjustType : TableAdapterDomain<ContractAdditiveReadjustTypeEnum> 
{ 
    public struct Definition
    {
        public static readonly string TableName = Prefix.DefaultTableName("ContractAdditiveReadjustType");
    }

    public ContractAdditiveReadjustType() : base(Definition.TableName)
    {
        OnBeforeLoadValues += ContractAdditiveReadjustType_OnBeforeLoadValues;
    }

    public ContractAdditiveReadjustType(ContractAdditiveReadjustType readjustType) : this()
    {
        CopyBy(readjustType);
    }

    private void ContractAdditiveReadjustType_OnBeforeLoadValues(object sender, TableAdapterEventArgs e)
    {
        // The list holds exactly these two rows, each a fresh instance pairing an enum value with
        // its display text.
        InicialValues = new List<TableAdapter>()
        {
            new ContractAdditiveReadjustType() { ID = ContractAdditiveReadjustTypeEnum.None, Description = "Não Definido" },
            new ContractAdditiveReadjustType() { ID = ContractAdditiveReadjustTypeEnum.PriceGuarantee, Description = "Preço Garantido" }            
        };
    }
}
