/*
 * Seeds a UserFieldDocument with Id 3 describing measurements, made of a header line tied to the
 * Measurement table and a detail line tied to the MeasurementLine table. Up returns early when the
 * table is missing or when a record with Id 3 already exists, so running it again adds nothing.
 */
using ContractOne.DI.Approvals;
using ContractOne.DI.Contracts;
using ContractOne.DI.Factory;
using ContractOne.DI.Measurements;
using ContractOne.DI.UserFieldsDoc;
using FluentMigrator;
using SAPbobsCOM;

namespace ContractOne.DI.Migration.Migrations
{
    [Migration(20180108091201L)]
    public class _20180108091201_Add_Measurement_In_UserFieldDocument : SBO.MigrationSbo
    {
        public override void Down()
        {
        }

        public override void Up()
        {
            //Cria os campos apenas se a tabela existir
            if (!ExistTable(UserFieldDocument.Definition.TableName)) return;

            // This object serves only the lookup; GetByKey reports whether Id 3 is already stored.
            UserFieldDocument userFieldDoc = DBContractOne.CreateObject<UserFieldDocument>();
            userFieldDoc.Id = 3;
            if (userFieldDoc.GetByKey()) return;

            // A second object is built for the insert; both lines go into its Lines collection
            // before the single Add call at the end.
            UserFieldDocument measurementDoc = DBContractOne.CreateObject<UserFieldDocument>();
            measurementDoc.Description = "Medição";
            measurementDoc.Id = 3;

            UserFieldDocumentLine docLineHeader = DBContractOne.CreateObject<UserFieldDocumentLine>();
            docLineHeader.Description = "Título";
            // The Header and Line types pair each part of the document with the table it
            // describes.
            docLineHeader.TypeEnum = UserFieldDocumentLineTypeEnum.Header;
            docLineHeader.DocTableName = Measurement.Definition.TableName;
            measurementDoc.Lines.Add(docLineHeader);

            UserFieldDocumentLine docLine = DBContractOne.CreateObject<UserFieldDocumentLine>();
            docLine.Description = "Linhas";
            docLine.TypeEnum = UserFieldDocumentLineTypeEnum.Line;
            docLine.DocTableName = MeasurementLine.Definition.TableName;
            measurementDoc.Lines.Add(docLine);

            measurementDoc.Add();
        }
    }
}
