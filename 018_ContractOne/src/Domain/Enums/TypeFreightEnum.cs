namespace ContractOne.Domain.Enums
{
    /// <summary>
    /// CIF is 0, so an unset value reads as CIF. FREE jumps to 9.
    /// </summary>
    public enum TypeFreightEnum
    {
        CIF = 0,//CIF: Quando o serviço de entrega está incluso no preço do produto.
        FOB = 1,//FOB: Quando o serviço de entrega NÃO está incluso no preço do produto
        CIV = 2,
        FREE = 9
    }
}
