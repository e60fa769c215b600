/*
 * Provides the lookup domain for invoice document statuses. It maps None, Open and Canceled to
 * Portuguese labels, and supplies them through the OnBeforeLoadValues event of TableAdapterDomain.
 */
using ContractOne.Common;
using Obberel.DI;

namespace ContractOne.DI.Provisions.RentMeasurements;
public class RentMeasurementDocStatus : TableAdapterDomain<RentMeasurementDocStatusEnum>
{
    public struct Definition
    {
        public static readonly string TableName = Prefix.DefaultTableName("RentMeasurementDocStatus");
    }

    public RentMeasurementDocStatus() : base(Definition.TableName)
    {
        base.OnBeforeLoadValues += RentMeasurementDocStatus_OnBeforeLoadValues;
    }

    /// <summary>
    /// The three entries cover every value used by RentMeasurementInvoice's IsNone, IsOpen and
    /// IsCanceled checks.
    /// </summary>
    private void RentMeasurementDocStatus_OnBeforeLoadValues(object sender, TableAdapterEventArgs e)
    {
        InicialValues =
        [
            new RentMeasurementDocStatus { ID = RentMeasurementDocStatusEnum.None, Description = "Não Definido" },
            new RentMeasurementDocStatus { ID = RentMeasurementDocStatusEnum.Open, Description = "Aberto" },
            new RentMeasurementDocStatus { ID = RentMeasurementDocStatusEnum.Canceled, Description = "Cancelado" }
        ];
    }
}
