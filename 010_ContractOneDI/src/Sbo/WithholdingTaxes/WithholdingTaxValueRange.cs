using ContractOne.Common.Localizations;
using Obberel.DI;
using System;
using System.Data;

namespace ContractOne.DI.Sbo.WithholdingTaxes;

/// <summary>
/// Read mapping of WHT3, the value ranges of a withholding code with rate, deductible amount and
/// currency.
/// </summary>
public class WithholdingTaxValueRange : TableAdapter
{
	public WithholdingTaxValueRange() : base(Definition.TableName, false) { }
    /// <summary>
    /// DBName points the adapter at the given company database.
    /// </summary>
    public WithholdingTaxValueRange(string companyDb) : this()
    {
        DBName = companyDb;
	}
	public WithholdingTaxValueRange(WithholdingTaxValueRange withholdingTaxValueRange) : this() => CopyBy(withholdingTaxValueRange);

    /// <summary>
    /// Create is empty because WHT3 belongs to the ERP and is only read.
    /// </summary>
    public override void Create() { }
    /// <summary>
    /// AbsId is an integer; WTCode links the range to its code in OWHT and has the same 4-character
    /// size.
    /// </summary>
    private readonly TableAdapterField m_AbsId = new TableAdapterField(FieldsName.AbsId, FieldsDescription.AbsId, DbType.Int32);
    private readonly TableAdapterField m_WTCode = new TableAdapterField(FieldsName.WTCode, FieldsDescription.WTCode, 4);
    private readonly TableAdapterField m_EfctFrom = new TableAdapterField(FieldsName.EfctFrom, FieldsDescription.EfctFrom, DbType.DateTime);
    /// <summary>
    /// ValueFrom, Deduct and Rate are decimals; ValueFrom is the lower bound of the range.
    /// </summary>
    private readonly TableAdapterField m_ValueFrom = new TableAdapterField(FieldsName.ValueFrom, FieldsDescription.ValueFrom, DbType.Decimal);
    private readonly TableAdapterField m_Deduct = new TableAdapterField(FieldsName.Deduct, FieldsDescription.Deduct, DbType.Decimal);
    private readonly TableAdapterField m_Rate = new TableAdapterField(FieldsName.Rate, FieldsDescription.Rate, DbType.Decimal);
    /// <summary>
    /// WTCur is a 3-character currency code.
    /// </summary>
    private readonly TableAdapterField m_WTCur = new TableAdapterField(FieldsName.WTCur, FieldsDescription.WTCur, 3);
    private readonly TableAdapterField m_LogInstanc = new TableAdapterField(FieldsName.LogInstanc, FieldsDescription.LogInstanc, DbType.Int32);
    private readonly TableAdapterField m_LineNum = new TableAdapterField(FieldsName.LineNum, FieldsDescription.LineNum, DbType.Int32);
    /// <summary>
    /// SeqNum and LineNum are only read, as plain integers.
    /// </summary>
    private readonly TableAdapterField m_SeqNum = new TableAdapterField(FieldsName.SeqNum, FieldsDescription.SeqNum, DbType.Int32);


    /// <summary>
    /// Nº interno.
    /// Property AbsId : Int32 ( 0 ) 
    /// EInvoice Tag   :  
    /// </summary>
    public int AbsId
    {
        get
        {
            return m_AbsId.GetInt32();
        }
        set
        {
            m_AbsId.Value = value;
        }
    }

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
    /// Property EfctFrom : DateTime ( 0 ) 
    /// EInvoice Tag   :  
    /// </summary>
    public DateTime EfctFrom
    {
        get
        {
            return m_EfctFrom.GetDateTime();
        }
        set
        {
            m_EfctFrom.Value = value;
        }
    }

    /// <summary>
    /// Valor de.
    /// Property ValueFrom : Decimal ( 19 ) 
    /// EInvoice Tag   :  
    /// </summary>
    public Decimal ValueFrom
    {
        get
        {
            return m_ValueFrom.GetDecimal();
        }
        set
        {
            m_ValueFrom.Value = value;
        }
    }

    /// <summary>
    /// Imposto retido na fonte a ser dedutível.
    /// Property Deduct : Decimal ( 19 ) 
    /// EInvoice Tag   :  
    /// </summary>
    public Decimal Deduct
    {
        get
        {
            return m_Deduct.GetDecimal();
        }
        set
        {
            m_Deduct.Value = value;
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
    /// Moeda.
    /// Property WTCur : String ( 3 ) 
    /// EInvoice Tag   :  
    /// </summary>
    public string WTCur
    {
        get
        {
            return m_WTCur.GetString();
        }
        set
        {
            m_WTCur.Value = value;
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

    /// <summary>
    /// Nº seqüencial.
    /// Property SeqNum : Int32 ( 0 ) 
    /// EInvoice Tag   :  
    /// </summary>
    public int SeqNum
    {
        get
        {
            return m_SeqNum.GetInt32();
        }
        set
        {
            m_SeqNum.Value = value;
        }
    }

    public struct Definition
    {
        // Nome da tabela no SAP Business One.
        public static readonly string TableName = "WHT3";
    }

    public struct FieldsName
    {
        // Definindo o nome dos campos para uso fora da classe
        public static readonly string AbsId = "AbsId";
        public static readonly string WTCode = "WTCode";
        public static readonly string EfctFrom = "EfctFrom";
        public static readonly string ValueFrom = "ValueFrom";
        public static readonly string Deduct = "Deduct";
        public static readonly string Rate = "Rate";
        public static readonly string WTCur = "WTCur";
        public static readonly string LogInstanc = "LogInstanc";
        public static readonly string LineNum = "LineNum";
        public static readonly string SeqNum = "SeqNum";
    }


    public struct FieldsDescription
    {
        // Definindo a descrição dos campos para uso fora da classe
        public static readonly string AbsId = "Nº interno";
        public static readonly string WTCode = "Código IRF";
        public static readonly string EfctFrom = "Efetivo desde";
        public static readonly string ValueFrom = "Valor de";
        public static readonly string Deduct = "Imposto retido na fonte a ser dedutível";
        public static readonly string Rate = "Taxa";
        public static readonly string WTCur = "Moeda";
        public static readonly string LogInstanc = "LogInstanc";
        public static readonly string LineNum = "Nº da linha";
        public static readonly string SeqNum = "Nº seqüencial";
    }
}
