/*
 * Stores a signature-provider request header: success and failure counters, a consecutive-success
 * counter and the last request date, together with an in-memory list of SignProviderRequestItem
 * lines. Before add or update it requires a last request date. After add or update it stamps each
 * line with the header's Id and passes the list to SaveLines. Before remove it reloads the lines
 * from the database, marks each Deleted and saves them, so the lines go with the header.
 * SignProvider's before-remove handler is what removes a request this way.
 */
using ContractOne.Common;
using ContractOne.DI.Factory;
using Obberel.DI;
using System.Data;
using ContractOne.Common.Localizations;
using System.Collections.Generic;
using System;

namespace  ContractOne.DI.Settings.SignProviders
{
    public class SignProviderRequest : TableAdapter
    {
        public struct Definition
        {
            public static readonly string TableName = Prefix.DefaultTableName("SignProviderRequest");
        }

        public struct FieldsName
        {
            public static readonly string Id = "Id";
            public static readonly string SuccessfulRequestTotal = "SuccessfulRequestTotal";
            public static readonly string FailedRequestTotal = "FailedRequestTotal";
            public static readonly string ConsSuccessfulRequestTotal = "ConsSuccessfulRequestTotal";
            public static readonly string LastRequestDate = "LastRequestDate";
        }

        public struct FieldsDescription
        {
            public static readonly string Id = "Código";
            public static readonly string SuccessfulRequestTotal = "Solicitações bem-sucedidas";
            public static readonly string FailedRequestTotal = "Solicitações com falha";
            public static readonly string ConsSuccessfulRequestTotal = "Chamadas bem-sucedidas consecutivas";
            public static readonly string LastRequestDate = "Data da última solicitação";
        }

        private readonly TableAdapterField m_Id = new TableAdapterField(FieldsName.Id, FieldsDescription.Id, DbType.Int32, 11, 0, true, true);

        private readonly TableAdapterField m_SuccessfulRequestTotal = new TableAdapterField(FieldsName.SuccessfulRequestTotal, FieldsDescription.SuccessfulRequestTotal, DbType.Int32);
        private readonly TableAdapterField m_FailedRequestTotal = new TableAdapterField(FieldsName.FailedRequestTotal, FieldsDescription.FailedRequestTotal, DbType.Int32);
        private readonly TableAdapterField m_ConsSuccessfulRequestTotal = new TableAdapterField(FieldsName.ConsSuccessfulRequestTotal, FieldsDescription.ConsSuccessfulRequestTotal, DbType.Int32);
        private readonly TableAdapterField m_LastRequestDate = new TableAdapterField(FieldsName.LastRequestDate, FieldsDescription.LastRequestDate, DbType.DateTime);

        /// <summary>
        /// Lines starts as an empty list so the after-add and after-update handlers can run their
        /// ForEach even when no lines were added.
        /// </summary>
        public SignProviderRequest() : base(Definition.TableName, false)
        {
            OnBeforeAdd += SignProviderGoLive_OnBeforeAdd;
            OnBeforeUpdate += SignProviderGoLive_OnBeforeUpdate;
            OnBeforeRemove += SignProviderRequest_OnBeforeRemove;
            OnAfterAdd += SignProviderGoLive_OnAfterAdd;
            OnAfterUpdate += SignProviderGoLive_OnAfterUpdate;

            Lines = new List<SignProviderRequestItem>();
        }

        /// <summary>
        /// Lines here is the fresh empty list from this(), and CopyBy is then given the source.
        /// </summary>
        public SignProviderRequest(SignProviderRequest signProviderGoLive) : this()
        {
            CopyBy(signProviderGoLive);
        }

        private void SignProviderGoLive_OnBeforeAdd(object sender, TableAdapterEventArgs e)
        {
            Validate();
        }

        private void SignProviderGoLive_OnBeforeUpdate(object sender, TableAdapterEventArgs e)
        {
            Validate();
        }


        /// <summary>
        /// FillLines replaces Lines with what the database holds for this Id. Any lines held only
        /// in memory drop out of the list and are not touched.
        /// </summary>
        private void SignProviderRequest_OnBeforeRemove(object sender, TableAdapterEventArgs e)
        {
            FillLines();

            // Each line is marked as deleted so SaveLines removes it.
            Lines.ForEach(c => c.StateRecord = eState.Deleted);

            SaveLines(Lines);

        }
        /// <summary>
        /// The lines get their parent key only after the header's add, so the Id they receive is
        /// the one read at that point.
        /// </summary>
        private void SignProviderGoLive_OnAfterAdd(object sender, TableAdapterEventArgs e)
        {
            Lines.ForEach(c => c.SignProviderRequestId = Id);

            SaveLines(Lines);
        }

        /// <summary>
        /// Lines added to the list between saves also get the current Id here before being saved.
        /// </summary>
        private void SignProviderGoLive_OnAfterUpdate(object sender, TableAdapterEventArgs e)
        {
            Lines.ForEach(c => c.SignProviderRequestId = Id);

            SaveLines(Lines);
        }

        /// <summary>
        /// This is not a table field. Setting it to null makes the after-add and after-update
        /// handlers throw on ForEach.
        /// </summary>
        public List<SignProviderRequestItem> Lines { get; set; }
        #region Properties

        public int Id
        {
            get { return m_Id.GetInt32(); }
            set { m_Id.Value = value; }
        }

        public int SuccessfulRequestTotal
        {
            get { return m_SuccessfulRequestTotal.GetInt32(); }
            set { m_SuccessfulRequestTotal.Value = value; }
        }

        public int FailedRequestTotal
        {
            get { return m_FailedRequestTotal.GetInt32(); }
            set { m_FailedRequestTotal.Value = value; }
        }

        /// <summary>
        /// The header keeps this counter next to SuccessfulRequestTotal and FailedRequestTotal.
        /// Nothing in this class changes any of the three.
        /// </summary>
        public int ConsSuccessfulRequestTotal
        {
            get { return m_ConsSuccessfulRequestTotal.GetInt32(); }
            set { m_ConsSuccessfulRequestTotal.Value = value; }
        }

        /// <summary>
        /// Validate treats DateTime.MinValue as "not set".
        /// </summary>
        public DateTime LastRequestDate
        {
            get { return m_LastRequestDate.GetDateTime(); }
            set { m_LastRequestDate.Value = value; }
        }

        #endregion

        /// <summary>
        /// Only the date is checked. The counters accept any int, including zero or negative
        /// values.
        /// </summary>
        public void Validate()
        {
            if (DateTime.MinValue.Equals(LastRequestDate))
                throw new Exception("Data da última solicitação não informada");

        }

        /// <summary>
        /// Queries items whose SignProviderRequestId equals the current Id. With an unset Id of 0,
        /// it returns the items stored with parent key 0.
        /// </summary>
        public void FillLines()
        {
            Lines = DBContractOne.GetAll<SignProviderRequestItem>(new KeyValuePair<string, object>(SignProviderRequestItem.FieldsName.SignProviderRequestId, Id));
        }
    }
}
