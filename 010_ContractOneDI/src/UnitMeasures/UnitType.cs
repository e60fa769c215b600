/*
 * Defines the domain table of unit types, None, Time, Length, Area and Weight, each with a
 * description that names its unit. The constructor wires the handler, and each OnBeforeLoadValues
 * event rebuilds InicialValues as a new five-entry list, replacing any list set before.
 */
using ContractOne.Common;
using Obberel.DI;
using System.Collections.Generic;

namespace ContractOne.DI.UnitMeasures
{
    /// <summary>
    /// Classe Domain para tipos de unidades de medidas
    /// </summary>
    public class UnitType : TableAdapterDomain<UnitTypeEnum>
    {
        public UnitType()
            : base(Definition.TableName)
        {
            OnBeforeLoadValues += UnitType_OnBeforeLoadValues;
        }

        private void UnitType_OnBeforeLoadValues(object sender, TableAdapterEventArgs e)
        {
            InicialValues = new List<TableAdapter>
            {
                new UnitType { ID = UnitTypeEnum.None, Description = "Não Definido" },
                new UnitType { ID = UnitTypeEnum.Time, Description = "Tempo (s)" },
                new UnitType { ID = UnitTypeEnum.Length, Description = "Comprimento (m)" },
                new UnitType { ID = UnitTypeEnum.Area, Description = "Area (m2)" },
                new UnitType { ID = UnitTypeEnum.Weight, Description = "Peso (kg)" },
            };
        }

        public struct Definition
        {
            public static readonly string TableName = Prefix.DefaultTableName("UnitType");
        }
    }
}
