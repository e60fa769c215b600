namespace ContractOne.UI.Measurements;

/// <summary>
/// The supplier measurement import of the Importation menu: the measurement import screen
/// (files read, measurements generated per contract or representative, import history), under the
/// name that menu entry uses.
/// </summary>
public class ImportMeasurementForm : MeasurementImportForm
{
}
