using ContractOne.Domain.Enums;

namespace ContractOne.Domain.Contracts
{
    /// <summary>
    /// Project product. Its area fields are held separately from the AreaTotal figure, and its
    /// cost-centre codes match those on contract lines.
    /// </summary>
    public class UndertakingProduct
    {
        /// <summary>
        /// Empty constructor, needed for frameworks that build instances without arguments.
        /// </summary>
        public UndertakingProduct()
        {
                
        }

        public int Id { get; set; }

        public int UndertakingId { get; set; }
        
        /// <summary>
        /// Código
        /// </summary>
        public string Code { get; set; }
        
        /// <summary>
        /// Descrição
        /// </summary>
        public string Name { get; set; }
        
        /// <summary>
        /// Código do Pai
        /// </summary>
        public string ParentCode { get; set; }
        
        /// <summary>
        /// CreateDate
        /// </summary>
        public DateTime CreateDate { get; set; }
        
        /// <summary>
        /// UpdateDate
        /// </summary>
        public DateTime UpdateDate { get; set; }
        
        /// <summary>
        /// Informa se o produto recebe informação de área na medição
        /// </summary>
        public int AreaTypeId { get; set; }

        /// <summary>
        /// Unidade de Medida
        /// </summary>
        public int ProductUnitTypeId { get; set; }
        
        /// <summary>
        /// Agrupador de Auferição
        /// </summary>
        public int ActivityGroupId { get; set; }

        /// <summary>
        /// Stored as an int flag with no typed view in this class.
        /// </summary>
        public int Postable { get; set; }
        
        /// <summary>
        /// Status
        /// </summary>
        public int Status { get; set; }

        /// <summary>
        /// Localização
        /// </summary>
        public string Place { get; set; }

        /// <summary>
        /// Observações
        /// </summary>
        public string Comments { get; set; }

        /// <summary>
        /// Área da Faixa da Esquerda
        /// </summary>
        public decimal LeftLand { get; set; }

        /// <summary>
        /// Área da Faixa da Direita
        /// </summary>
        public decimal RightLand { get; set; }

        /// <summary>
        /// Área do Canteiro de Obras
        /// </summary>
        public decimal FundLand { get; set; }

        /// <summary>
        /// Área Total
        /// </summary>
        public decimal FreightLand { get; set; }

        /// <summary>
        /// Área Total
        /// </summary>
        public decimal AreaTotal { get; set; }

        /// <summary>
        /// Cod. Projeto
        /// </summary>
        public string PrjCode { get; set; }

        /// <summary>
        /// Cód.Centro de custo
        /// </summary>
        public string OcrCode { get; set; }

        /// <summary>
        /// Cód. Centro Corrente 2
        /// </summary>
        public string OcrCode2 { get; set; }

        /// <summary>
        /// Cód. Centro Corrente 3
        /// </summary>
        public string OcrCode3 { get; set; }

        /// <summary>
        /// Cód. Centro Corrente 4
        /// </summary>
        public string OcrCode4 { get; set; }

        /// <summary>
        /// Cód. Centro Corrente 5
        /// </summary>
        public string OcrCode5 { get; set; }

        /// <summary>
        /// Fator de Cálculo
        /// </summary>
        public decimal CalculationFactor { get; set; }




        #region Propriedade de Dominio

        /// <summary>
        /// Typed view of Status. A stored value with no enum member is not rejected.
        /// </summary>
        public UndertakingProductStatusEnum StatusEnum
        {
            get => (UndertakingProductStatusEnum)Status; 
            set => Status = (int) value;
        }
        

        #endregion
    }
}
