/*
 * Domain table of recurrence types keyed by RecurrenceTypeEnum, with seven fixed rows supplied by
 * a before-load handler. The copy constructor runs the default constructor first, so the copy has
 * its table name and handler in place before CopyBy fills it from the source.
 */
using ContractOne.Common;
using Obberel.DI;
using System.Collections.Generic;

namespace ContractOne.DI.Contracts.Billings
{
    public class RecurrenceType : TableAdapterDomain<RecurrenceTypeEnum>
    {
        public struct Definition
        {
            public static readonly string TableName = Prefix.DefaultTableName("RecurrenceType");
        }

        public RecurrenceType() : base(Definition.TableName)
        {
            OnBeforeLoadValues += new TableAdapterEventHandler(Recurrence_OnBeforeLoadValues);
        }

        public RecurrenceType(RecurrenceType recurrenceType) : this()
        {
            CopyBy<RecurrenceType>(recurrenceType);
        }

        /// <summary>
        /// None and NoRecurrence are separate rows: None is the undefined value, and NoRecurrence
        /// marks a type to which recurrence does not apply. The descriptions are stored as given,
        /// without localization.
        /// </summary>
        private void Recurrence_OnBeforeLoadValues(object Sender, TableAdapterEventArgs e)
        {
            InicialValues = new List<TableAdapter>()
            {
                new RecurrenceType() { ID = RecurrenceTypeEnum.None, Description = "Indefinida"},
                new RecurrenceType() { ID = RecurrenceTypeEnum.NoRecurrence, Description = "Não se aplica"},
                new RecurrenceType() { ID = RecurrenceTypeEnum.Monthly, Description = "Mensal"},
                new RecurrenceType() { ID = RecurrenceTypeEnum.Yearly, Description = "Anual"},
                new RecurrenceType() { ID = RecurrenceTypeEnum.Bimonthly, Description = "Bimestral"},
                new RecurrenceType() { ID = RecurrenceTypeEnum.Trimester, Description = "Trimestral"},
                new RecurrenceType() { ID = RecurrenceTypeEnum.Semester, Description = "Semestral"},
            };
        }
    }
}
