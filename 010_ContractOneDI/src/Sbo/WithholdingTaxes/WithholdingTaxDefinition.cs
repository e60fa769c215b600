using ContractOne.Common.Localizations;
using Obberel.DI;
using System;
using System.Data;
using System.Data.Common;
using System.Text;

namespace ContractOne.DI.Sbo.WithholdingTaxes;

/// <summary>
/// Read mapping of the withholding tax table WHT1 in the company database; the table belongs to the
/// ERP.
/// </summary>
public class WithholdingTaxDefinition : TableAdapter
{
    public WithholdingTaxDefinition() : base(Definition.TableName, false) { }
    /// <summary>
    /// DBName points the adapter at the given company database.
    /// </summary>
    public WithholdingTaxDefinition(string companyDb) : this()
    {
        DBName = companyDb;
    }
    public WithholdingTaxDefinition(WithholdingTaxDefinition withholdingTaxDefinition) : this() => CopyBy(withholdingTaxDefinition);

    /// <summary>
    /// Create is empty because the add-on must not create or change this table.
    /// </summary>
    public override void Create() { }

    /// <summary>
    /// WTCode is a 4-character string, the same size as in OWHT and WHT3.
    /// </summary>
    private readonly TableAdapterField m_WTCode = new TableAdapterField(FieldsName.WTCode, FieldsDescription.WTCode, 4);
    private readonly TableAdapterField m_EffecDate = new TableAdapterField(FieldsName.EffecDate, FieldsDescription.EffecDate, DbType.DateTime);
    /// <summary>
    /// Rate per withholding code, read as a decimal, with effect from EffecDate.
    /// </summary>
    private readonly TableAdapterField m_Rate = new TableAdapterField(FieldsName.Rate, FieldsDescription.Rate, DbType.Decimal);
    /// <summary>
    /// LogInstanc and LineNum are mapped as plain integers and are only read.
    /// </summary>
    private readonly TableAdapterField m_LogInstanc = new TableAdapterField(FieldsName.LogInstanc, FieldsDescription.LogInstanc, DbType.Int32);
    private readonly TableAdapterField m_LineNum = new TableAdapterField(FieldsName.LineNum, FieldsDescription.LineNum, DbType.Int32);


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
    /// Efetivo desde.
    /// Property EffecDate : DateTime ( 0 ) 
    /// EInvoice Tag   :  
    /// </summary>
    public DateTime EffecDate
    {
        get
        {
            return m_EffecDate.GetDateTime();
        }
        set
        {
            m_EffecDate.Value = value;
        }
    }

    /// <summary>
    /// Taxa.
    /// Property Rate : Decimal ( 19 ) 
    /// EInvoice Tag   :  
    /// </summary>
    public Decimal Rate
    {
        get
        {
            return m_Rate.GetDecimal();
        }
        set
        {
            m_Rate.Value = value;
        }
    }

    /// <summary>
    /// LogInstanc.
    /// Property LogInstanc : Int32 ( 0 ) 
    /// EInvoice Tag   :  
    /// </summary>
    public int LogInstanc
    {
        get
        {
            return m_LogInstanc.GetInt32();
        }
        set
        {
            m_LogInstanc.Value = value;
        }
    }

    /// <summary>
    /// Nº da linha.
    /// Property LineNum : Int32 ( 0 ) 
    /// EInvoice Tag   :  
    /// </summary>
    public int LineNum
    {
        get
        {
            return m_LineNum.GetInt32();
        }
        set
        {
            m_LineNum.Value = value;
        }
    }

    public struct Definition
    {
        // Nome da tabela no SAP Business One.
        public static readonly string TableName = "WHT1";
    }

    public struct FieldsName
    {
        // Definindo o nome dos campos para uso fora da classe
        // Definindo o nome dos campos por regras de negocio
        public static readonly string WTCode = "WTCode";
        public static readonly string EffecDate = "EffecDate";
        public static readonly string Rate = "Rate";
        public static readonly string LogInstanc = "LogInstanc";
        public static readonly string LineNum = "LineNum";
    }

    public struct FieldsDescription
    {
        // Definindo a descrição dos campos para uso fora da classe
        // Definindo a descrição dos campos por regras de negocio
        public static readonly string WTCode = "Código IRF";
        public static readonly string EffecDate = "Efetivo desde";
        public static readonly string Rate = "Taxa";
        public static readonly string LogInstanc = "LogInstanc";
        public static readonly string LineNum = "Nº da linha";
    }
}
