/*
 * Maps the table of calculation types, where each row has an integer ID, a name and a query text.
 * When the table is created, a handler seeds seven built-in rows from CalculationTypeEnum with
 * descriptions and no query. Validate checks the name and query for presence and field size. The
 * static and instance IsFromSystem checks treat IDs 0 to 6 as built-in. The other two static
 * helpers combine that test with a check for ID 0 or for DistributionInvestor.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Obberel.DI;
using static ContractOne.Common.Localizations.LanguageExtension;
using static ContractOne.DI.Contracts.Billings.CalculationType.Definition;
using static ContractOne.Domain.Prefix;
using TAB = Obberel.DI.TableAdapter;
using TAF = Obberel.DI.TableAdapterField;
using static ContractOne.DI.Factory.DBContractOne;

namespace ContractOne.DI.Contracts.Billings;

public class CalculationType : TAB
{
    private readonly TAF m_ID = new(FieldsName.ID, FieldsDescription.ID, DbType.Int32, 11,
        0, true);

    /// <summary>
    /// These declared sizes are what Validate compares against: 200 characters for Description and
    /// 4000 for Query.
    /// </summary>
    private readonly TAF m_Description = new(FieldsName.Description, FieldsDescription.Description, 200);
    private readonly TAF m_Query = new(FieldsName.Query, FieldsDescription.Query, 4000);

    public CalculationType() : base(Definition.TableName, true)
    {
        OnAfterCreate += CalculationType_OnAfterCreate;
    }

    /// <summary>
    /// Chaining to this() first subscribes the creation handler, then CopyBy fills this object from
    /// the given one.
    /// </summary>
    public CalculationType(CalculationType calculationType) : this()
    {
        CopyBy(calculationType);
    }

    /// <summary>
    /// Each seeded row is a fresh object from CreateObject and is added on its own. The enum value
    /// cast to int becomes its ID, and Query is left unset.
    /// </summary>
    private void CalculationType_OnAfterCreate(object sender, TableAdapterEventArgs e)
    {
        var defaultCalculationType = new Dictionary<CalculationTypeEnum, string>
        {
            { CalculationTypeEnum.None, "Não Definido" },
            { CalculationTypeEnum.SpreadSheet, "Planilha" },
            { CalculationTypeEnum.Report, "Informativo de Venda" },
            { CalculationTypeEnum.Expression, "Expressão" },
            { CalculationTypeEnum.ExpenseApportionment, "Rateio de Despesas" },
            { CalculationTypeEnum.MinimumValue, "Valor Mínimo" },
            { CalculationTypeEnum.DistributionInvestor, "Distribuição a Investidores" },
        };

        foreach (var pair in defaultCalculationType)
        {
            CalculationType calcDefault = CreateObject<CalculationType>();
            calcDefault.ID = (int)pair.Key;
            calcDefault.Description = pair.Value;
            calcDefault.Add();
        }
    }

    public int ID
    {
        get => m_ID.GetInt32();
        set => m_ID.Value = value;
    }

    public string Description
    {
        get => m_Description.GetString();
        set => m_Description.Value = value;
    }

    public string Query
    {
        get => m_Query.GetString();
        set => m_Query.Value = value;
    }

    public void Validate()
    {
        // Presence is checked before length, so Length is never read on a null or empty value. For
        // example, a 250-character name fails the second check, with 200 and 250 in the message.
        if (string.IsNullOrEmpty(Description))
            throw new Exception(i18n("Nome da consulta não informado"));

        if (Description.Length > m_Description.Size)
            throw new Exception(i18n("Nome da consulta ultrapassa {0} caracteres. Tamanho atual: {1}.",
                m_Description.Size, Description.Length));

        if (string.IsNullOrEmpty(Query))
            throw new Exception(i18n("Consulta não informada"));

        if (Query.Length > m_Query.Size)
            throw new Exception(i18n("Tamanho da consulta ultrapassa {0} caracteres. Tamanho atual: {1}.",
                m_Query.Size, Query.Length));
    }

    /// <summary>
    /// Excludes the None row: 0 gives false, 3 gives true and 7 gives false.
    /// </summary>
    public static bool IsFromSystemAndNotNone(int calcTypeId)
    {
        return calcTypeId != 0 && IsFromSystem(calcTypeId);
    }

    /// <summary>
    /// True for the DistributionInvestor ID and for every ID that IsFromSystem rejects, which means
    /// any ID outside 0 to 6, negatives included.
    /// </summary>
    public static bool IsFromUserOrDistributionInvestor(int calcTypeId) =>
        calcTypeId == (int)CalculationTypeEnum.DistributionInvestor || !IsFromSystem(calcTypeId);

    public static bool IsFromSystem(int calcTypeId)
    {
        return calcTypeId switch
        {
            0  => true,
            1  => true,
            2  => true,
            3  => true,
            4  => true,
            5  => true,
            6  => true,
            _ => false
        };
    }

    /// <summary>
    /// Same 0 to 6 range as the static overload, applied to the ID of this row.
    /// </summary>
    public bool IsFromSystem()
    {
        return ID == 0 || ID == 1 || ID == 2 || ID == 3 || ID == 4 || ID == 5 || ID == 6;
    }

    public struct Definition
    {
        public static readonly string TableName = Prefix.DefaultTableName(nameof(CalculationType));
    }

    /// <summary>
    /// Column names equal the property names through nameof.
    /// </summary>
    public struct FieldsName
    {
        public static readonly string ID = nameof(ID);
        public static readonly string Description = nameof(Description);
        public static readonly string Query = nameof(Query);
    }

    /// <summary>
    /// Labels are localized once, when the static fields of this struct are first initialized.
    /// </summary>
    public struct FieldsDescription
    {
        public static readonly string ID = i18n("Código");
        public static readonly string Description = i18n("Nome");
        public static readonly string Query = i18n("Query");
    }
}
