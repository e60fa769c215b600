/*
 * Checks for a partner payment method row that matches both pymCode and cardCode. The query is
 * built on an instance from DBContractOne.CreateObject, with no company database argument. The
 * result is true as soon as FillCollection yields at least one row, and false when nothing
 * matches.
 */
using ContractOne.DI.Factory;
using Obberel.DI;
using Obberel.DI.B1.BusinessPartners;
using System.Linq;

namespace ContractOne.DI.Sbo.BusinessPartners
{
    public class BussinessPartnerPaymentMethodRepository : IBussinessPartnerPaymentMethodRepository
    {
        public bool ExitRegistrationWithThisPaumentMethod(string pymCode, string cardCode)
        {
            var bussinessPartnerPaymentMethod = DBContractOne.CreateObject<BussinessPartnerPaymentMethod>();

            var tableQuery = new TableQuery(bussinessPartnerPaymentMethod);
            tableQuery.Where.Add(new QueryParam(bussinessPartnerPaymentMethod.Collumns[BussinessPartnerPaymentMethod.FieldsName.PymCode], pymCode));
            tableQuery.Where.Add(new QueryParam(bussinessPartnerPaymentMethod.Collumns[BussinessPartnerPaymentMethod.FieldsName.CardCode], cardCode));

            return bussinessPartnerPaymentMethod.FillCollection<BussinessPartnerPaymentMethod>(tableQuery).Any();
        }
    }
}
