/*
 * Represents one readjust row of a contract additive as a table adapter, tying an additive and a
 * contract line to a type and an old and new value. Before every add or update, the handler
 * registered in the constructor checks four things: that the line and the additive are set, that
 * the new value is positive and that the type is not None. It throws on the first check that
 * fails. UpdateContract then works inside one transaction: it appends this row to the line
 * balance, loads the contract, stores the line's current unit price as OldValue and writes the
 * readjusted price from GetValue back to the line.
 */
using ContractOne.DI.Factory;

namespace ContractOne.DI.Contracts.Additivies;

public class ContractAdditiveReadjust : TableAdapter, IContractAdditiveLine
{
    public struct Definition
        {
            public static readonly string TableName = Prefix.DefaultTableName("ContractAdditiveReadjust");
        }

    public struct FieldsName
    {
        public static readonly string Id = "Id";
        public static readonly string ContractAdditiveId = "ContractAdditiveId";
        public static readonly string ContractLineId = "ContractLineId";
        public static readonly string TypeValueId = "TypeValueId";
        public static readonly string OldValue = "OldValue";
        public static readonly string NewValue = "NewValue";
    }
    public struct FieldsDescription
    {
        public static readonly string Id = "Nº";
        public static readonly string ContractAdditiveId = "Nº do Aditivo";
        public static readonly string ContractLineId = "Linha do Contrato";
        public static readonly string TypeValueId = "Tipo";
        public static readonly string OldValue = "OldValue";
        public static readonly string NewValue = "Novo Valor";
    }
    private readonly TableAdapterField _id = new(FieldsName.Id, FieldsDescription.Id, DbType.Int32, 11, 0, true, true);
    private readonly TableAdapterField _contractAdditiveId = new(FieldsName.ContractAdditiveId, FieldsDescription.ContractAdditiveId, DbType.Int32);
    private readonly TableAdapterField _contractLineId = new(FieldsName.ContractLineId, FieldsDescription.ContractLineId, DbType.Int32);
    private readonly TableAdapterField _typeValueId = new(FieldsName.TypeValueId, FieldsDescription.TypeValueId, DbType.Int32);
    private readonly TableAdapterField _oldValue = new(FieldsName.OldValue, FieldsDescription.OldValue, DbType.Decimal);
    private readonly TableAdapterField _newValue = new(FieldsName.NewValue, FieldsDescription.NewValue, DbType.Decimal);
    public ContractAdditiveReadjust() : base(Definition.TableName, false)
    {
        // The same handler guards both inserts and updates, so an existing row cannot be saved
        // into a state that an insert would reject.
        OnBeforeAdd += ContractAdditiveReadjust_OnBefereSave;
        OnBeforeUpdate += ContractAdditiveReadjust_OnBefereSave;
    }

    private void ContractAdditiveReadjust_OnBefereSave(object sender, TableAdapterEventArgs e)
    {
        CheckIfExistContractLine();
        CheckIfExistAdditiveId();
        CheckIfNewValueIsValid();
        CheckIfTypeIsValid();
    }

    private void CheckIfTypeIsValid()
    {   
        // Only None is rejected; any other stored integer passes, since TypeValueEnum is a plain
        // cast of TypeValueId.
        if (TypeValueEnum == TypeValueEnum.None) 
            throw new Exception("O tipo do reajuste deve ser valor ou percentual. Campo Tipo é obrigatório.");
    }

    private void CheckIfExistContractLine()
    {
        if (ContractLineId == 0)
            throw new Exception("A linha de reajuste deve ter a linha do contrato.");
    }

    private void CheckIfExistAdditiveId()
    {
        if (ContractAdditiveId == 0)    
            throw new Exception("A linha de reajuste deve ter o aditivo. Campo Id do Aditivo é obrigatório.");
    }    

    private void CheckIfNewValueIsValid()
    {
        // Zero and negative values both fail, so a readjust can neither set a price to zero nor
        // carry a 0% percentage.
        if (NewValue <= 0)    
            throw new Exception("O valor do reajuste deve ser maior que zero. Campo Novo Valor é obrigatório.");
    }    

    public ContractAdditiveReadjust(ContractAdditiveReadjust pContractAdditiveReadjust) : this()
    {
        CopyBy(pContractAdditiveReadjust);
    }

    public int Id { get => _id.GetInt32(); set => _id.Value = value; }
    public int ContractAdditiveId { get => _contractAdditiveId.GetInt32(); set => _contractAdditiveId.Value = value; }
    public int ContractLineId { get => _contractLineId.GetInt32(); set => _contractLineId.Value = value; }
    public int TypeValueId { get => _typeValueId.GetInt32(); set => _typeValueId.Value = value;}
    /// <summary>
    /// The enum view has no field of its own: it reads and writes the TypeValueId column, so
    /// setting either property changes the other.
    /// </summary>
    public TypeValueEnum TypeValueEnum { 
        get => (TypeValueEnum)TypeValueId; 
        set => TypeValueId = value.To<int>();
    }

    public decimal OldValue { get => _oldValue.GetDecimal(); set => _oldValue.Value = value; }
    public decimal NewValue { get => _newValue.GetDecimal(); set => _newValue.Value = value; }

    /// <summary>
    /// For the Value type the new value is returned unchanged. For any other type the result is
    /// OldValue increased by NewValue percent, so an OldValue of 200 with 10 gives 220.
    /// </summary>
    public decimal GetValue()
    {
        if(TypeValueEnum == TypeValueEnum.Value)
            return NewValue;
        else
            return OldValue + OldValue * (NewValue / 100);
    }

    public void UpdateContract(int contractId)
    {
        // Complete is reached only after every step below succeeds, so an exception from any of
        // them leaves the transaction uncompleted.
        using (TransManager t = TransManager.GetTrans())
        {
            ContractLineBalance.Append(this);
            
            var contract = DBContractOne.GetByKey<Contract>(contractId);
            // The line is found by ContractLineId among the contract's lines; if none matches, the
            // price is left alone but the contract is still updated.
            var contractLine = contract.Lines.ToList().FirstOrDefault(c => c.Id == ContractLineId);
            if (contractLine != null)
            {
                // OldValue is taken from the current unit price before GetValue runs, so a
                // percentage readjust builds on the price now in effect; for example, a price of
                // 50 with NewValue 4 becomes 52.
                OldValue = contractLine.PriceUnit;
                contractLine.PriceUnit = GetValue();
                contractLine.SetModifyState();
            }
            
            contract.Update();
            
            t.Complete();
        }
    }
}
