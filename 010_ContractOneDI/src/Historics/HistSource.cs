/*
 * The domain table that names each HistSourceEnum value, stored under the prefixed "HistSource"
 * table name. Its rows come from InicialValues, which the OnBeforeLoadValues handler fills with
 * one HistSource per listed enum member, each with a Portuguese description.
 * HistoricAbstract.SourceId holds one of these enum values, so this table gives each history row's
 * origin a readable name.
 */
using ContractOne.Common;
using Obberel.DI;
using System.Collections.Generic;

namespace ContractOne.DI.Historics
{
    public class HistSource : TableAdapterDomain<HistSourceEnum>
    {
        public HistSource() : base(Definition.TableName)
        {
            OnBeforeLoadValues += HistSource_OnBeforeLoadValues;
        }

        private void HistSource_OnBeforeLoadValues(object Sender, TableAdapterEventArgs e)
        {
            // Eleven entries are built here, and to describe a new HistSourceEnum member an entry
            // must be added to this list. Each nested HistSource subscribes its own handler in its
            // constructor, but that handler only builds a list if that instance's event is raised.
            InicialValues = new List<TableAdapter>() {
            new HistSource()
                {
                    // None is given a description here, even though HistoricAbstract throws when a
                    // record is added with this source.
                    ID=HistSourceEnum.None,
                    Description="Sem Origem"
                },
                new HistSource()
                {
                    ID=HistSourceEnum.RequestPurchase,
                    Description="Requisição"
                },
                new HistSource()
                {
                    ID=HistSourceEnum.Approval,
                    Description="Aprovação"
                },
                new HistSource()
                {
                    ID=HistSourceEnum.Quotation,
                    Description="Cotação"
                },
                new HistSource()
                {
                    ID=HistSourceEnum.Contract,
                    Description="Contrato"
                },
                new HistSource()
                {
                    ID=HistSourceEnum.UserFieldD,
                    Description="Campo de Usuário"
                },
                new HistSource()
                {
                    ID=HistSourceEnum.Classification,
                    Description="Classificação"
                },
                new HistSource()
                {
                    ID=HistSourceEnum.MeasurementAdjustment,
                    Description="Ajuste de Medição"
                },
                new HistSource()
                {
                    ID=HistSourceEnum.Undertaking,
                    Description="Empreendimento"
                },
                 new HistSource()
                {
                    ID=HistSourceEnum.MeasurementImport,
                    Description="Importação de Medição"
                },
                new HistSource()
                {
                    ID=HistSourceEnum.MeasurementRelease,
                    Description="Liberação de Medição"
                },

            };
        }

        public struct Definition
        {
            public static readonly string TableName = Prefix.DefaultTableName("HistSource");
        }
    }
}
