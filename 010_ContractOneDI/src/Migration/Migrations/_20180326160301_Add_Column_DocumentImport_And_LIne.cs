/*
 * Copies the contract's user-defined fields onto the DocumentImport and DocumentImportLine tables
 * as prefixed columns. Up loads the UserFieldD records for ApprovalPlaceEnum.Contract, splits them
 * into header and line fields with IsUserFieldHeader and IsUserFieldLine, and sends each group to
 * its own loop. Each loop skips any field whose prefixed column already exists in the company
 * database, so rerunning only adds what is missing, and otherwise alters the table once per field
 * through a MigrationAddOn.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ContractOne.Common;
using ContractOne.DI.Approvals;
using ContractOne.DI.Factory;
using ContractOne.DI.Importations;
using ContractOne.DI.Migration.Migrations;
using ContractOne.DI.Migration.QueriesFormat;
using ContractOne.DI.Migration.SBO;
using ContractOne.DI.UserFieldsDoc;
using FluentMigrator;
using Obberel.DI;
using SAPbobsCOM;

namespace ContractOne.DI.Migration.Migrations
{
    [Migration(20180326160301L)]
    public class _20180326160301_Add_Column_DocumentImport_And_LIne : MigrationSbo
    {
        /// <summary>
        /// Read from the Connection singleton when the migration object is constructed, not when Up
        /// runs; every existence check and TableAdapter targets this database.
        /// </summary>
        private string _companyDb = Connection.Instance.ConnectionParameter.CompanyDb;

        public override void Down()
        {
        }

        public override void Up()
        {
            //Cria os campos apenas se a tabela existir
            if (!ExistTable(UserFieldD.Definition.TableName)) return;
            UserFieldD userFieldD = DBContractOne.CreateObject<UserFieldD>();
            List<UserFieldD> userFields = userFieldD.GetUserFieldsByDocumentType(ApprovalPlaceEnum.Contract);
            // A field that satisfies both predicates is added to both tables.
            IEnumerable<UserFieldD> headers = userFields.Where(c => c.IsUserFieldHeader());
            IEnumerable<UserFieldD> lines = userFields.Where(c => c.IsUserFieldLine());
            AddUserFieldsInDoc(headers);
            AddUserFieldsInLine(lines);
        }

        private void AddUserFieldsInDoc(IEnumerable<UserFieldD> headers)
        {
            foreach (UserFieldD userFieldD in headers)
            {
                // The same Prefix.UserFieldName value is used for the check and for the new
                // column, keeping the check and the add in agreement.
                if (ExistColumnInTable(DocumentImport.Definition.TableName, Prefix.UserFieldName(userFieldD.FieldName), _companyDb)) continue;

                MigrationAddOn migrationAddOn = new MigrationAddOn(userFieldD);
                TableAdapter tableAdapter = new TableAdapter(DocumentImport.Definition.TableName, false)
                {
                    DBName = _companyDb
                };
                // Holds only the current field, so the table is altered once per header field.
                List<TableAdapterField> fieldsToAdd = new List<TableAdapterField>();

                fieldsToAdd.Add(new TableAdapterField(Prefix.UserFieldName(userFieldD.FieldName),
                                                      userFieldD.FieldDescription, userFieldD.Type, userFieldD.EditSize,
                                                      userFieldD.DefaultVal));
                migrationAddOn.AlterTable(tableAdapter, fieldsToAdd);
            }
        }

        private void AddUserFieldsInLine(IEnumerable<UserFieldD> lines)
        {
            foreach (UserFieldD userFieldD in lines)
            {
                // Same pattern as AddUserFieldsInDoc, but against the line table.
                if (ExistColumnInTable(DocumentImportLine.Definition.TableName, Prefix.UserFieldName(userFieldD.FieldName), _companyDb)) continue;

                MigrationAddOn migrationAddOn = new MigrationAddOn(userFieldD);
                TableAdapter tableAdapter = new TableAdapter(DocumentImportLine.Definition.TableName, false)
                {
                    DBName = _companyDb
                };
                List<TableAdapterField> fieldsToAdd = new List<TableAdapterField>();

                fieldsToAdd.Add(new TableAdapterField(Prefix.UserFieldName(userFieldD.FieldName),
                                                      userFieldD.FieldDescription, userFieldD.Type, userFieldD.EditSize,
                                                      userFieldD.DefaultVal));
                migrationAddOn.AlterTable(tableAdapter, fieldsToAdd);
            }
        }
    }
}
