/*
 * Defines the lookup table of billing types, named by Prefix.DefaultTableName from the class name.
 * Its constructor hooks a handler that runs before values load and replaces InicialValues with six
 * fixed rows, one per listed BillingTypeEnum member with a display description.
 */
using System.Collections.Generic;
using Obberel.DI;
using static ContractOne.DI.Contracts.Billings.BillingType.Definition;
using static ContractOne.Domain.Prefix;
using TAB = Obberel.DI.TableAdapter;

namespace ContractOne.DI.Contracts.Billings;

public class BillingType : TableAdapterDomain<BillingTypeEnum>
{
    /// <summary>
    /// Declared before the constructor, but it only runs once the constructor has subscribed it to
    /// OnBeforeLoadValues.
    /// </summary>
    private void BillingType_OnBeforeLoadValues(object Sender, TableAdapterEventArgs e)
    {
        InicialValues = new List<TAB>
        {
            new BillingType {ID = BillingTypeEnum.None, Description = "Nenhum"},
            new BillingType {ID = BillingTypeEnum.Measurement, Description = "Medição"},
            new BillingType {ID = BillingTypeEnum.Installment, Description = "Parcelado"},
            new BillingType {ID = BillingTypeEnum.Recurrence, Description = "Recorrente"},
            new BillingType {ID = BillingTypeEnum.Calculation, Description = "Calculado"},
            new BillingType {ID = BillingTypeEnum.MeasuredInstallment, Description = "Parcelado Medido"}
        };
    }

    public BillingType() : base(Definition.TableName)
    {
        OnBeforeLoadValues += BillingType_OnBeforeLoadValues;
    }

    public struct Definition
    {
        public static readonly string TableName = Prefix.DefaultTableName(nameof(BillingType));
    }
}
