/*
 * Declares a spreadsheet reader. ReadFile takes a path and returns nothing, and FileName and a
 * list of IDistributionEventParameter are exposed as read-only properties.
 */
using ContractOne.DI.Settings;
using Obberel.DI;
using SAPbobsCOM;
using System.Collections.Generic;

namespace ContractOne.DI.DistributionInvestors.DistributionEvents
{
    public interface IReadFileSpreadSheet
    {
        void ReadFile(string filePath);
        string FileName { get; }

        List<IDistributionEventParameter> DistributionEventParameters { get; }
    }
}
