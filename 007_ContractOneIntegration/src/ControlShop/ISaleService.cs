/*
 * Contract that returns mall sales as a string for a shop token, by month or by day.
 */
using System;

namespace ContractOne.Integration.ControlShop
{
    public interface ISaleService
    { 
        string GetMallSalesByMonth(string shopToken, DateTime month);

        string GetMallSalesByDay(string shopToken, DateTime date);

    }
}
