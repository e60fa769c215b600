/*
 * Clears NeedAttachInTheLastMeasurement on every document classification whose TypeDocumentId is
 * 2. All classifications are loaded with DBContractOne.GetAll, and the matching ones are updated
 * one at a time. The migration returns early when the classification table does not exist, and a
 * null list from GetAll is treated like an empty one.
 */
using ContractOne.DI.Factory;
using ContractOne.DI.Migration.SBO;
using ContractOne.DI.Settings.ClassificationsTypeDocuments;
using FluentMigrator;
using System.Collections.Generic;
using ContractOne.Common.Verifications;

namespace ContractOne.DI.Migration.Migrations
{
    [Migration(20240627133501)]
    public class _20240627133501_Update_NeedAttachInTheLastMeasurement_to_False_on_ClassificationTypeDocument : MigrationSbo
    {
        private string TABLE_NAME = ClassificationTypeDocument.Definition.TableName;

        public override void Down()
        {
        }

        public override void Up()
        {
            if (!Schema.Table(TABLE_NAME).Exists()) return;

            List<ClassificationTypeDocument> documentClassifications = DBContractOne.GetAll<ClassificationTypeDocument>();

            if (documentClassifications is not null)
            {
                foreach (var classification in documentClassifications)
                {
                    // A classification with a null TypeDocumentId is skipped; the ones after it
                    // are still processed.
                    if (Verify.IsNull(classification.TypeDocumentId)) continue;

                    // Records with any other type id are neither changed nor written back, so only
                    // matching rows are updated.
                    if (classification.TypeDocumentId == 2)
                    {
                        classification.NeedAttachInTheLastMeasurement = false;
                        classification.Update();
                    }
                }
            }
        }
    }
}
