using ContractOne.Common.Localizations;
using Obberel.DI;
using System.Data.Common;
using System.Text;

namespace ContractOne.DI.Sbo.WithholdingTaxes;

/// <summary>
/// Read mapping of the withholding tax header table OWHT: the code, its name and its account.
/// </summary>
public class WithholdingTaxDto : TableAdapter
{
    public WithholdingTaxDto() : base(Definition.TableName, false) { }
    /// <summary>
    /// Create is empty because OWHT belongs to the ERP and is only read.
    /// </summary>
    public override void Create() { }
    /// <summary>
    /// The sizes are 4 for the code, 50 for the name and 20 for the account.
    /// </summary>
    private readonly TableAdapterField m_WTCode = new TableAdapterField(FieldsName.WTCode, FieldsDescription.WTCode, 4);
    private readonly TableAdapterField m_WTName = new TableAdapterField(FieldsName.WTName, FieldsDescription.WTName, 50);
    private readonly TableAdapterField m_Account = new TableAdapterField(FieldsName.Account, FieldsDescription.Account, 20);

    /// <summary>
    /// Código IRF.
    /// Property WTCode : Char ( 4 ) 
    /// EInvoice Tag   :  
    /// </summary>
    public string WTCode
    {
        get
        {
            return m_WTCode.GetString();
        }
        set
        {
            m_WTCode.Value = value;
        }
    }

    /// <summary>
    /// Nome IRF.
    /// Property WTName : Char ( 50 ) 
    /// EInvoice Tag   :  
    /// </summary>
    public string WTName
    {
        get
        {
            return m_WTName.GetString();
        }
        set
        {
            m_WTName.Value = value;
        }
    }

    /// <summary>
    /// Conta.
    /// Property Account : Char ( 20 ) 
    /// EInvoice Tag   :  
    /// </summary>
    public string Account
    {
        get
        {
            return m_Account.GetString();
        }
        set
        {
            m_Account.Value = value;
        }
    }
    public struct Definition
    {
        // Nome da tabela no SAP Business One.
        public static readonly string TableName = "OWHT";
    }

    public struct FieldsName
    {
        // Definindo o nome dos campos para uso fora da classe
        public static readonly string WTCode = "WTCode";
        public static readonly string WTName = "WTName";
        public static readonly string Account = "Account";
    }

    public struct FieldsDescription
    {
        // Definindo a descrição dos campos para uso fora da classe
        public static readonly string WTCode = "Código do Imposto".i18n();
        public static readonly string WTName = "Nome do Imposto".i18n();
        public static readonly string Account = "Conta"; 
    }
}
