/*
 * Lookup-domain adapter for RecurrenceMeasurementEnum. The constructor wires an OnBeforeLoadValues
 * handler that seeds six recurrence periods as InicialValues.
 */
using Obberel.DI;
using System.Collections.Generic;

namespace ContractOne.DI.Contracts;

public class RecurrenceMeasurement : TableAdapterDomain<RecurrenceMeasurementEnum>
{
    public RecurrenceMeasurement() : base(Definition.TableName)
    {
        OnBeforeLoadValues += RecurrenceMeasurement_OnBeforeLoadValues;
    }

    private void RecurrenceMeasurement_OnBeforeLoadValues(object Sender, TableAdapterEventArgs e)
    {
        // Rows run from None through Weekly, Biweekly, Monthly, SixMonthly and Yearly, shortest
        // period first after None. Each is a new instance with only ID and Description set, and
        // the whole list is rebuilt each time the event fires.
        InicialValues = new List<TableAdapter>()
        {
            new RecurrenceMeasurement() { ID = RecurrenceMeasurementEnum.None, Description = "Não Definido"},
            new RecurrenceMeasurement() { ID = RecurrenceMeasurementEnum.Weekly, Description = "Semanal"},
            new RecurrenceMeasurement() { ID = RecurrenceMeasurementEnum.Biweekly, Description = "Quinzenal"},
            new RecurrenceMeasurement() { ID = RecurrenceMeasurementEnum.Monthly, Description = "Mensal"},
            new RecurrenceMeasurement() { ID = RecurrenceMeasurementEnum.SixMonthly, Description = "Semestral"},
            new RecurrenceMeasurement() { ID = RecurrenceMeasurementEnum.Yearly, Description = "Anual"}
        };
    }

    public struct Definition
    {
        public static readonly string TableName = Prefix.DefaultTableName("RecurrenceMeasurement");
    }
}
