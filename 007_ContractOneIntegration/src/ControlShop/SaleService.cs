using System;
using ContractOne.DI.Factory;
using ContractOne.DI.Helpers.XmlHelpers;
using ContractOne.DI.Integration.Model;
using ContractOne.Integration.ServiceControlShop;
using Obberel.DI;
using Obberel.DI.Config;

namespace ContractOne.Integration.ControlShop
{
    /// <summary>
    /// Wraps the mall's SOAP report service and returns its raw XML response unparsed.
    /// </summary>
    public class SaleService : ISaleService
    {
        /// <summary>
        /// A new client is created on every call and is never closed here.
        /// </summary>
        private ReportXRMSoapClient GetClient()
        {
            var client = new ReportXRMSoapClient();
            if (client.State != System.ServiceModel.CommunicationState.Opened)
                client.Open();
            return client;
        }

        public string GetMallSalesByMonth(string shopToken, DateTime date)
        {
            ValidateSaleParams(shopToken, date);
            ReportXRMSoapClient client = GetClient();
            var response = client.VendasShoppingMes(shopToken, date);
            return response;
        }

        public string GetMallSalesByDay(string shopToken, DateTime date)
        {
            ValidateSaleParams(shopToken, date);
            ReportXRMSoapClient client = GetClient();
            var response = client.VendasShoppingDia(shopToken, date);
            return response;
        }

        private void ValidateSaleParams(string shopToken, DateTime date)
        {
            if (string.IsNullOrEmpty(shopToken)) throw new Exception("Token do shopping não informado.");
            // Only DateTime.MinValue is rejected as a missing date; any other date goes to the
            // service as it is.
            if (DateTime.MinValue.Equals(date)) throw new Exception("Data não informada.");
        }
    }
}
