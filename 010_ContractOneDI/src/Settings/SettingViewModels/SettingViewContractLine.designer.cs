using System.Data;
using Obberel.DI;

namespace ContractOne.DI.Settings.SettingViewModels
{
    /// <summary>
    /// Visualização dos itens do contrato na view contrato.
    /// </summary>
    public class SettingViewContractLine : TableAdapter
    {
        /// <summary>
        /// Nomes dos campos, métodos de validação e operações na tabela
        /// </summary>
        /// <remark>
        /// Primeiro definem-se os nomes dos campos (FieldsName), depois definem-se 
        /// os métodos de validação (ValidateFields), depois define-se o método
        /// que pega os dados do objeto de acordo com os campos da tabela (GetData)
        /// e depois define-se o metódo que inseri os dados na tabela (SetData)
        /// </remark>
        /// <remarks>
        /// As descrições dos campos está na classe FieldsDescription
        /// </remarks>
        public struct FieldsName
        {
            public static readonly string DoNotViewCntLineDisTotal = "DoNotViewCntLineDisTotal";
            public static readonly string DoNotViewCntLineWithoutBalance = "DoNotViewCntLineWithoutBalance";
        }

        /// <summary>
        /// Descrições dos campos.
        /// </summary>
        public struct FieldsDescription
        {
            public static readonly string DoNotViewCntLineDisTotal = "Não visualizar itens com distrato total durante visualização e edição do contrato";
            public static readonly string DoNotViewCntLineWithoutBalance = "Não visualizar itens sem saldo (exceto itens calculados) durante visualização e edição do contrato";
        }
        
        /// <summary>
        /// Cria registro do tipo SettingViewContractLine.
        /// <remarks>
        /// Os campos e tipos são instânciados.
        /// </remarks>
        /// </summary>
        public override void Create()
        {
        }
        
        public SettingViewContractLine()
        {
        }

        #region Propriedades
        /// <summary>
        /// Não visualizar itens com distrato total durante visualização e edição do contrato
        /// <remarks>
        /// Descrição do campo: Não visualizar itens com distrato total durante visualização e edição do contrato
        /// </remarks>
        /// </summary>
        public bool DoNotViewCntLineDisTotal
        {
            get { return m_DoNotViewCntLineDisTotal.GetBoolean(); }
            set { m_DoNotViewCntLineDisTotal.Value = value; }
        }
        private readonly TableAdapterField m_DoNotViewCntLineDisTotal = new TableAdapterField(FieldsName.DoNotViewCntLineDisTotal, FieldsDescription.DoNotViewCntLineDisTotal, DbType.Boolean);

        /// <summary>
        /// Não visualizar itens sem saldo (exceto itens calculados) durante visualização e edição do contrato
        /// <remarks>
        /// Descrição do campo: Não visualizar itens sem saldo (exceto itens calculados) durante visualização e edição do contrato
        /// </remarks>
        /// </summary>
        public bool DoNotViewCntLineWithoutBalance
        {
            get { return m_DoNotViewCntLineWithoutBalance.GetBoolean(); }
            set { m_DoNotViewCntLineWithoutBalance.Value = value; }
        }
        private readonly TableAdapterField m_DoNotViewCntLineWithoutBalance = new TableAdapterField(FieldsName.DoNotViewCntLineWithoutBalance, FieldsDescription.DoNotViewCntLineWithoutBalance, DbType.Boolean);
        #endregion
    }
}
