/*
 * Lookup table of the places where user validations can run, keyed by ValidationPlaceEnum. The
 * constructor subscribes a handler that supplies eight initial rows, None plus seven document
 * types, each with a Portuguese description, whenever the base class raises OnBeforeLoadValues.
 * FillLines then loads the UserValidation records attached to one place.
 */
using Obberel.DI;
using System.Collections.Generic;
using static ContractOne.Domain.Prefix;
using ContractOne.DI.Factory;

namespace ContractOne.DI.Settings.Validations
{
    public class ValidationPlace : TableAdapterDomain<ValidationPlaceEnum>
    {
        public ValidationPlace() : base(Definition.TableName)
        {
            OnBeforeLoadValues += ValidationPlace_OnBeforeLoadValues;
        }

        private void ValidationPlace_OnBeforeLoadValues(object sender, TableAdapterEventArgs e)
        {
            // Each nested ValidationPlace built here runs the same constructor and so subscribes
            // its own handler, but only this instance's InicialValues is assigned.
            InicialValues = new List<TableAdapter>() {
                new ValidationPlace()
                {
                    // None has the description Não Definido; CheckSystem in the query form appends
                    // no sample for it.
                    ID = ValidationPlaceEnum.None,
                    Description = "Não Definido"
                },
                new ValidationPlace()
                {
                    ID = ValidationPlaceEnum.Contract,
                    Description = "Contrato"
                },
                new ValidationPlace()
                {
                    ID = ValidationPlaceEnum.Measurement,
                    Description = "Medição"
                },
                new ValidationPlace()
                {
                    ID = ValidationPlaceEnum.Additive,
                    Description = "Aditivo"
                },
                new ValidationPlace()
                {
                    ID = ValidationPlaceEnum.Disagreement,
                    Description = "Distrato"
                },
                new ValidationPlace()
                {
                    ID = ValidationPlaceEnum.PurchaseRequisition,
                    Description = "Requisição de Compra (Web)"
                },
                new ValidationPlace()
                {
                    ID = ValidationPlaceEnum.PurchaseOrder,
                    Description = "Pedido de compra (Web)"
                },
                new ValidationPlace()
                {
                    ID = ValidationPlaceEnum.ContractModification,
                    Description = "Alteração Contratual"
                }
            };
        }

        /// <summary>
        /// Lines stays null until FillLines runs, and each call replaces it with a fresh query
        /// result.
        /// </summary>
        public List<UserValidation> Lines { get; private set; }

        public void FillLines()
        {
            // This filters by this record's ID, so ID must be set before the call.
            Lines = DBContractOne.GetAll<UserValidation>
                (
                    new KeyValuePair<string, object>(UserValidation.FieldsName.ValidationPlaceId, ID)
                );
        }

        public struct Definition
        {
            public static readonly string TableName = Prefix.DefaultTableName("ValidationPlace");
        }
    }
}
