/*
 * Registers, removes and updates entries in [OUDO] through SAPbobsCOM's UserObjectsMD object. Each
 * write method first calls Exists, which runs a count query. As a result, Add skips codes that are
 * already present, and DeleteUdo and UpdateFormSrf do nothing for unknown codes. AddUdo copies the
 * Udo flags onto a new UserObjectsMD, lets three helpers stage form columns, find columns and
 * child tables, and then calls Add. Every method releases the COM object in finally, and a nonzero
 * return code is turned into an exception by ThrowExceptionForLastError, which receives a location
 * text.
 */
using System;
using System.Collections.Generic;
using ContractOne.DI.Migration;
using ContractOne.DI.Migration.QueriesFormat;
using SAPbobsCOM;
using static ContractOne.Domain.Sbo.SboExtentions;

namespace ContractOne.DI.Migration.SBO
{
    public class UdoRepository : IUdoRepository
    {
        private readonly Company _company;

        public UdoRepository(Company company)
        {
            _company = company;
        }

        public bool Exists(string codeForUdo)
        {
            // Doubling single quotes keeps a code such as O'X inside the SQL literal as 'O''X'.
            var codigoSeguro = codeForUdo?.Replace("'", "''");
            var query = $@"Select Count('A') AS Count From [OUDO] Where [Code] = '{codigoSeguro}'".FormatQuery();
            // Any nonzero count means at least one [OUDO] row already carries this code.
            int response = _company.SqlExecuteScalar<int>(query);
            return response != 0;
        }

        public void Add(Udo userField, Company company)
        {
            if (!Exists(userField.Code)) AddUdo(userField, company);
        }

        public void AddUdo(Udo udo, Company company)
        {
            // Collecting and running pending finalizers lets earlier COM wrappers be finalized
            // before a new metadata object is taken.
            GC.Collect();
            GC.WaitForPendingFinalizers();

            var userObjectMd = company.GetUserObjectMd();

            try
            {
                userObjectMd.Code = udo.Code;
                userObjectMd.Name = udo.Name;
                userObjectMd.TableName = udo.TableName;
                userObjectMd.CanCancel = udo.Cancel;
                userObjectMd.CanClose = udo.Close;
                userObjectMd.CanCreateDefaultForm = udo.CreateDefaultForm;
                userObjectMd.EnableEnhancedForm = udo.EnableEnhancedform;
                userObjectMd.CanDelete = udo.Delete;
                userObjectMd.CanYearTransfer = udo.YearTransfer;
                userObjectMd.ManageSeries = udo.ManageSeries;
                userObjectMd.ObjectType = udo.ObjectType;
                userObjectMd.CanFind = udo.Find;

                // These helpers only stage lines on the object, so they must run before Add, which
                // submits everything at once.
                CreateDefaultFormIfNeeded(userObjectMd, udo);
                CreateFindFormIfNeeded(userObjectMd, udo);
                CreateUdoFilhosIfNeeded(userObjectMd, udo);

                if (!String.IsNullOrEmpty(udo.FromSrf))
                    userObjectMd.FormSRF = udo.FromSrf;

                // A return of 0 means success; any other code falls through to the exception built
                // from the company's last error.
                if (userObjectMd.Add() == 0) return;

                var localizacao = $@"Criação de UDO [{udo.Code}:{udo.TableName}]";

                company.ThrowExceptionForLastError(localizacao);
            }
            finally
            {
                // Runs on success, on early return and when the exception above is thrown.
                userObjectMd.ReleaseCom();
            }
        }

        private static void CreateUdoFilhosIfNeeded(UserObjectsMD userObjectMd, Udo udo)
        {
            if (udo.Filhos.IsNullOrEmpty()) return;

            for (int posicaoFilho = 0; posicaoFilho < udo.Filhos.Count; posicaoFilho++)
            {
                Udo filho = udo.Filhos[posicaoFilho];

                if (posicaoFilho > 0)
                {
                    userObjectMd.ChildTables.Add();
                }

                userObjectMd.ChildTables.SetCurrentLine(posicaoFilho);
                userObjectMd.ChildTables.ObjectName = filho.Code;
                userObjectMd.ChildTables.TableName = filho.TableName;
            }
        }

        private static void CreateFindFormIfNeeded(UserObjectsMD oUserObjectMd, Udo udo)
        {
            if (udo.Find != BoYesNoEnum.tYES) return;
            var countFindColumns = 1;

            if (udo.ObjectType != BoUDOObjType.boud_Document)
            {
                oUserObjectMd.FindColumns.ColumnAlias = "Code";
                oUserObjectMd.FindColumns.ColumnDescription = "Código";
                oUserObjectMd.FindColumns.Add();

                oUserObjectMd.FindColumns.ColumnAlias = "Name";
                oUserObjectMd.FindColumns.ColumnDescription = "Descrição";
                countFindColumns = 2;
            }
            else
            {
                oUserObjectMd.FindColumns.ColumnAlias = "DocEntry";
                oUserObjectMd.FindColumns.ColumnDescription = "Código";
            }

            // A null Fields list leaves only the fixed columns, and an empty list gives the same
            // result because the loop never runs.
            if (udo.Fields == null) return;

            for (int indiceCampo = 0; indiceCampo < udo.Fields.Count; indiceCampo++)
            {
                UserField campo = udo.Fields[indiceCampo];
                // Add opens a new line and SetCurrentLine moves to it, so the fixed columns on the
                // earlier lines are never overwritten.
                oUserObjectMd.FindColumns.Add();
                oUserObjectMd.FindColumns.SetCurrentLine(indiceCampo + countFindColumns);
                oUserObjectMd.FindColumns.ColumnAlias = "U_" + campo.FieldName;
                oUserObjectMd.FindColumns.ColumnDescription = campo.FieldDescription;
            }
        }

        /// <summary>
        /// Uses the same line layout as the find columns, but on FormColumns, and runs only when
        /// CreateDefaultForm is tYES.
        /// </summary>
        private void CreateDefaultFormIfNeeded(UserObjectsMD userObjectMd, Udo udo)
        {
            if (udo.CreateDefaultForm != BoYesNoEnum.tYES) return;
            var countFormColumns = 1;

            if (udo.ObjectType != BoUDOObjType.boud_Document)
            {
                userObjectMd.FormColumns.FormColumnAlias = "Code";
                userObjectMd.FormColumns.FormColumnDescription = "Código";
                userObjectMd.FormColumns.Add();
                userObjectMd.FormColumns.FormColumnAlias = "Name";
                userObjectMd.FormColumns.FormColumnDescription = "Descrição";
                countFormColumns = 2;
            }
            else
            {
                userObjectMd.FormColumns.FormColumnAlias = "DocEntry";
                userObjectMd.FormColumns.FormColumnDescription = "Código";
            }

            if (udo.Fields == null) return;

            for (int indiceCampo = 0; indiceCampo < udo.Fields.Count; indiceCampo++)
            {
                UserField campo = udo.Fields[indiceCampo];
                userObjectMd.FormColumns.Add();
                userObjectMd.FormColumns.SetCurrentLine(indiceCampo + countFormColumns);
                userObjectMd.FormColumns.FormColumnAlias = "U_" + campo.FieldName;
                userObjectMd.FormColumns.FormColumnDescription = campo.FieldDescription;
                userObjectMd.FormColumns.SonNumber = 0;
            }
        }

        /// <summary>
        /// Returns silently when the code is absent from [OUDO] or GetByKey fails, and throws only
        /// when Remove returns nonzero.
        /// </summary>
        public void DeleteUdo(string codeForUdo)
        {
            if (!Exists(codeForUdo)) return;

            var userObjectMd = _company.GetUserObjectMd();

            try
            {
                if (!userObjectMd.GetByKey(codeForUdo)) return;

                if (userObjectMd.Remove() == 0) return;

                var localizacao = $@"Remoção do UDO [{codeForUdo}]";

                _company.ThrowExceptionForLastError(localizacao);
            }
            finally
            {
                userObjectMd.ReleaseCom();
            }
        }

        /// <summary>
        /// Skips the update when the stored FormSRF and the new XML match.
        /// </summary>
        public void UpdateFormSrf(string codeForUdo, string xmlFormSrf)
        {
            if (!Exists(codeForUdo)) return;

            var userObjectMd = _company.GetUserObjectMd();

            try
            {
                if (!userObjectMd.GetByKey(codeForUdo)) return;

                // Only the exact pair "\n\r" is stripped from both texts, so texts that differ
                // only by those pairs count as identical and no Update is sent.
                var identicos = userObjectMd.FormSRF.Replace("\n\r", "") == xmlFormSrf.Replace("\n\r", "");

                if (identicos) return;

                userObjectMd.FormSRF = xmlFormSrf;

                if (userObjectMd.Update() == 0) return;

                var localizacao = $@"Atualização do FormSRF do UDO [{codeForUdo}]";

                _company.ThrowExceptionForLastError(localizacao);
            }
            finally
            {
                userObjectMd.ReleaseCom();
            }
        }
    }
}
