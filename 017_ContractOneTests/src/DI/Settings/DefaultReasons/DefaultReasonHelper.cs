/*
 * Builds DefaultReason entities for the default-reason tests, with the measurement-cancel place
 * and a short non-empty reason as defaults that each test may override.
 */
using ContractOne.DI.Settings.DefaultReasons;

namespace ContractOne.Tests.DI.Settings.DefaultReasons;

public class DefaultReasonHelper
{
    public DefaultReason CriaMotivoPadraoValido(DefaultReasonPlaceEnum local = DefaultReasonPlaceEnum.MeasurementCancel, string motivo = "motivo padrão")
    {
        return new DefaultReason
        {
            PlaceEnum = local,
            Reason = motivo
        };
    }
}
