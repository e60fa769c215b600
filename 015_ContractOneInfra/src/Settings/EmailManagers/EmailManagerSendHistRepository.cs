/*
 * Reads email-manager send history through the DBContractOne factory. There is one unfiltered
 * listing, a listing for one manager, and a date-window listing for one manager. Each call creates
 * a fresh entity and TableQuery, and that entity's FillCollection maps the rows into the result
 * list.
 */
using System;
using System.Collections.Generic;
using ContractOne.DI.Factory;
using ContractOne.DI.Settings.EmailManagers;
using Obberel.DI;

namespace ContractOne.Infra.Settings.EmailManagers
{
    public class EmailManagerSendHistRepository : IEmailManagerSendHistRepository
    {
        public List<EmailManagerSendHist> GetAll()
        {
            EmailManagerSendHist emailManagerSendHist = DBContractOne.CreateObject<EmailManagerSendHist>();
            TableQuery tableQuery = new TableQuery(emailManagerSendHist, false);
            return emailManagerSendHist.FillCollection<EmailManagerSendHist>(tableQuery);
        }

        /// <summary>
        /// Returns rows for one email manager whose CreateDate lies in the half-open range
        /// [InicialDate, FinalDate + 1 day).
        /// </summary>
        public List<EmailManagerSendHist> GetByDate(DateTime InicialDate, DateTime FinalDate, int id)
        {
            // Moving the end forward one day and comparing with Less keeps the whole last day. A
            // FinalDate of day D at 00:00 becomes D+1 at 00:00, so rows created at any time on D
            // match. A FinalDate that carries a time shifts the cut-off by that time as well.
            FinalDate = FinalDate.AddDays(1);
            EmailManagerSendHist emailManagerSendHist = DBContractOne.CreateObject<EmailManagerSendHist>();
            TableQuery tableQuery = new TableQuery(emailManagerSendHist, false);
            tableQuery.Where.Add(new QueryParam(emailManagerSendHist.Collumns[EmailManagerSendHist.FieldsName.CreateDate], eCondition.GreaterOrEqual, InicialDate));
            tableQuery.Where.Add(new QueryParam(emailManagerSendHist.Collumns[EmailManagerSendHist.FieldsName.CreateDate], eCondition.Less, FinalDate));
            tableQuery.Where.Add(new QueryParam(emailManagerSendHist.Collumns[EmailManagerSendHist.FieldsName.EmailManagerId], id));
            
            return emailManagerSendHist.FillCollection<EmailManagerSendHist>(tableQuery);
        }

        /// <summary>
        /// Filters on EmailManagerId rather than on the history row's own key, so it returns one
        /// manager's whole history as a list, which may be empty.
        /// </summary>
        public List<EmailManagerSendHist> GetById(int id)
        {
            EmailManagerSendHist emailManagerSendHist = DBContractOne.CreateObject<EmailManagerSendHist>();
            TableQuery tableQuery = new TableQuery(emailManagerSendHist, false);
            tableQuery.Where.Add(new QueryParam(emailManagerSendHist.Collumns[EmailManagerSendHist.FieldsName.EmailManagerId], id));
            return emailManagerSendHist.FillCollection<EmailManagerSendHist>(tableQuery);
        }
    }
}
