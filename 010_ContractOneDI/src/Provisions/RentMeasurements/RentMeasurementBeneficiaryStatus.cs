/*
 * Provides the lookup domain for beneficiary history statuses by pairing each
 * RentMeasurementBeneficiaryStatusEnum member with a Portuguese label. The base TableAdapterDomain
 * raises OnBeforeLoadValues, and the handler answers with the four fixed rows: None, Allowed,
 * Provisioned and WaitingRelease.
 */
using ContractOne.Common;
using Obberel.DI;

namespace ContractOne.DI.Provisions.RentMeasurements;
public class RentMeasurementBeneficiaryStatus : TableAdapterDomain<RentMeasurementBeneficiaryStatusEnum>
{
    public struct Definition
    {
        public static readonly string TableName = Prefix.DefaultTableName("RentMeasurementBeneficiaryStatus");
    }

    public RentMeasurementBeneficiaryStatus() : base(Definition.TableName)
    {
        base.OnBeforeLoadValues += RentMeasurementBeneficiaryStatus_OnBeforeLoadValues;
    }
    /// <summary>
    /// The list is rebuilt each time the event fires. Each entry is a new instance of this class,
    /// so each one also hooks the same handler in its constructor.
    /// </summary>
    private void RentMeasurementBeneficiaryStatus_OnBeforeLoadValues(object sender, TableAdapterEventArgs e)
    {
        InicialValues =
        [
            new RentMeasurementBeneficiaryStatus { ID = RentMeasurementBeneficiaryStatusEnum.None, Description = "Não Definido" },
            new RentMeasurementBeneficiaryStatus { ID = RentMeasurementBeneficiaryStatusEnum.Allowed, Description = "Liberado" },
            new RentMeasurementBeneficiaryStatus { ID = RentMeasurementBeneficiaryStatusEnum.Provisioned, Description = "Provisionado" },
            new RentMeasurementBeneficiaryStatus { ID = RentMeasurementBeneficiaryStatusEnum.WaitingRelease, Description = "Aguardando Liberação" }
        ];
    }
}
