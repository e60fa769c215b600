/*
 * Fetches mall sales XML by month or by day from the SOAP report service. Each call validates the
 * token and date, opens a new client, and closes it after the response. On any failure the client
 * is aborted and the exception is rethrown.
 */
using System;
using ContractOne.DI.Factory;
using ContractOne.DI.Helpers.XmlHelpers;
using ContractOne.Integration.ServiceControlShop;
using Obberel.DI;

namespace ContractOne.Integration.ControlShop
{
    public class SaleService : ISaleService
    {
        /// <summary>
        /// A new client is created on every call; the caller closes it. The CONTROLSHOP_URL
        /// setting gives the service's address (a local stand-in, e.g.
        /// "http://127.0.0.1:5083/ReportXRM.asmx"); without it the endpoint comes from the
        /// application's configuration.
        /// </summary>
        private ReportXRMSoapClient GetClient()
        {
            var url = Environment.GetEnvironmentVariable("CONTROLSHOP_URL");
            // The explicit binding raises the maximum received message size to int.MaxValue so
            // that large XML responses are not rejected by the default limit.
            var client = string.IsNullOrWhiteSpace(url)
                ? new ReportXRMSoapClient()
                : new ReportXRMSoapClient(new System.ServiceModel.BasicHttpBinding { MaxReceivedMessageSize = int.MaxValue }, new System.ServiceModel.EndpointAddress(url));
            if (client.State != System.ServiceModel.CommunicationState.Opened)
                client.Open();
            return client;
        }

        public string GetMallSalesByMonth(string shopToken, DateTime date)
        {
            ValidateSaleParams(shopToken, date);
            ReportXRMSoapClient client = GetClient();
            try
            {
                var response = client.VendasShoppingMes(shopToken, date);
                client.Close();
                return response;
            }
            catch
            {
                // Abort is used instead of Close because closing a faulted channel can itself
                // throw; the bare throw keeps the original stack trace.
                client.Abort();
                throw;
            }
        }

        public string GetMallSalesByDay(string shopToken, DateTime date)
        {
            ValidateSaleParams(shopToken, date);
            ReportXRMSoapClient client = GetClient();
            try
            {
                var response = client.VendasShoppingDia(shopToken, date);
                client.Close();
                return response;
            }
            catch
            {
                client.Abort();
                throw;
            }
        }

        private void ValidateSaleParams(string shopToken, DateTime date)
        {
            if (string.IsNullOrEmpty(shopToken)) throw new Exception("Token do shopping não informado.");
            // Only DateTime.MinValue counts as a missing date; any other value is accepted.
            if (DateTime.MinValue.Equals(date)) throw new Exception("Data não informada.");
        }
    }
}
