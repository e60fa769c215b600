/*
 * Builds raw SQL text for the IV_C1_BudgetWork header table and its IV_C1_BudgetWorkLine lines, in
 * paired Hana and SQL Server variants. The Hana variants wrap their statements in DO BEGIN ... END
 * blocks. Every text value goes through Escape and is wrapped in single quotes, while ids and
 * numbers are inlined bare. The two header inserts finish by selecting the highest Id, which gives
 * the caller a value for the lines' BudgetId before the line inserts are built. Two read queries
 * return headers that no work plan refers to.
 */
using System;
using System.Globalization;
using ContractOne.Domain.WorkPlans;
using ContractOne.Domain.Extensions;

namespace ContractOne.Infra.Budgets.Select
{
    /// <summary>
    /// Every method returns a finished SQL string after applying the ToSQLAnsi extension. Nothing
    /// here opens a connection or runs a query.
    /// </summary>
    public static class BudgetQuerys
    {
        /// <summary>
        /// Each single quote becomes two, so O'Neil becomes O''Neil and stays inside its literal. A
        /// null value returns null, which interpolates as empty text, so that column receives ''.
        /// </summary>
        private static string Escape(string value)
        {
            return value?.Replace("'", "''");
        }

        /// <summary>
        /// Unlike the SQL Server insert, this one stamps ApprovalDate and CreatedDate with
        /// CURRENT_DATE and leaves Canceled unset.
        /// </summary>
        public static string GetQueryDefaultToInsertHana(BudgetWork budgetWork)
        {
            // The INSERT and the SELECT share one DO BEGIN ... END block, so they go to the
            // database as a single submission. The SELECT reads the highest Id in the table after
            // the insert.
            return $@"
                    DO BEGIN 
                    INSERT INTO [IV_C1_BudgetWork] 
                        ([Name],
                         [PrjCode],
                         [PrjName],
                         [OcrCode],
                         [OcrName],
                         [OcrCode2],
                         [OcrName2],
                         [OcrCode3],
                         [OcrName3],
                         [OcrCode4],
                         [OcrName4],
                         [OcrCode5],
                         [OcrName5],
                         [ApprovalDate],
                         [CreatedDate])

                    VALUES (
                         '{Escape(budgetWork.Name)}',
                         '{Escape(budgetWork.PrjCode)}',
                         '{Escape(budgetWork.PrjName)}',
                         '{Escape(budgetWork.OcrCode)}',
                         '{Escape(budgetWork.OcrName)}',
                         '{Escape(budgetWork.OcrCode2)}',
                         '{Escape(budgetWork.OcrName2)}',
                         '{Escape(budgetWork.OcrCode3)}',
                         '{Escape(budgetWork.OcrName3)}',
                         '{Escape(budgetWork.OcrCode4)}',
                         '{Escape(budgetWork.OcrName4)}',
                         '{Escape(budgetWork.OcrCode5)}',
                         '{Escape(budgetWork.OcrName5)}',
                         CURRENT_DATE,
                         CURRENT_DATE
                   );


                SELECT Max([Id]) FROM [IV_C1_BudgetWork];


            END;".ToSQLAnsi();
        }
        /// <summary>
        /// The SQL Server header insert writes Canceled as 'N' and sets no date columns. Both
        /// statements run in one batch.
        /// </summary>
        public static string GetDefaultQueryToInsertSQL(BudgetWork budgetWork)
        {
            // The trailing SELECT Max([Id]) is what the caller can read back as the new header's
            // Id.
            return $@"
                    INSERT INTO [IV_C1_BudgetWork] 
                        ([Name],
                         [PrjCode],
                         [PrjName],
                         [OcrCode],
                         [OcrName],
                         [OcrCode2],
                         [OcrName2],
                         [OcrCode3],
                         [OcrName3],
                         [OcrCode4],
                         [OcrName4],
                         [OcrCode5],
                         [OcrName5],
                         [Canceled]
                        )

                    VALUES (
                         '{Escape(budgetWork.Name)}',
                         '{Escape(budgetWork.PrjCode)}',
                         '{Escape(budgetWork.PrjName)}',
                         '{Escape(budgetWork.OcrCode)}',
                         '{Escape(budgetWork.OcrName)}',
                         '{Escape(budgetWork.OcrCode2)}',
                         '{Escape(budgetWork.OcrName2)}',
                         '{Escape(budgetWork.OcrCode3)}',
                         '{Escape(budgetWork.OcrName3)}',
                         '{Escape(budgetWork.OcrCode4)}',
                         '{Escape(budgetWork.OcrName4)}',
                         '{Escape(budgetWork.OcrCode5)}',
                         '{Escape(budgetWork.OcrName5)}',
                         'N'
                   );


                SELECT Max([Id]) FROM [IV_C1_BudgetWork];

            ".ToSQLAnsi();
        }
        /// <summary>
        /// BudgetId and both numeric values are inlined without quotes, so BudgetId must already
        /// hold the parent's id. The numbers are written with invariant culture formatting.
        /// </summary>
        public static string GetDefaultQueryToInsertLineInHana(BudgetWorkLine line)
        {
            // Invariant culture keeps a dot as the decimal separator. Under a culture that uses a
            // comma, 1234.5 would render as 1234,5, which SQL would read as two separate values.
            // This insert returns no id.
            return $@"

                DO BEGIN
                    INSERT INTO [IV_C1_BudgetWorkLine]
                        ([BudgetId],
                        [CostCenter],
                        [InitialValue],
                        [ApprovedValue],
                        [CostCenterName])
                    VALUES(
                        {line.BudgetId},
                        '{Escape(line.CostCenter)}',
                        {Convert.ToString(line.InitialValue, CultureInfo.InvariantCulture)},
                        {Convert.ToString(line.ApprovedValue, CultureInfo.InvariantCulture)},
                        '{Escape(line.CostCenterName)}'
                        );
                END;
            ".ToSQLAnsi();
        }   

        /// <summary>
        /// Returns header rows that have no IV_C1_WorkPlan row whose BudgetId equals the header's
        /// Id.
        /// </summary>
        internal static string GetAllNotWorkPlan()
        {
             // The correlated NOT EXISTS keeps a header only when the subquery finds zero matching
             // work plans. A header with one or more work plans is dropped.
             return @"
                            select [budget].* from [IV_C1_BudgetWork] AS [budget]
                            where not exists(
                            select 1 from [IV_C1_WorkPlan] as [workPlan] WHERE [workPlan].[BudgetId]=[budget].[Id])
                                    ".ToSQLAnsi();
        }

        /// <summary>
        /// This UPDATE rewrites the row in IV_C1_BudgetWork whose Id matches the given budget.
        /// </summary>
        public static string GetDefaultToUpdateInSQL(BudgetWork budgetWork)
        {
            // Only the name, project and Ocr columns change, while the dates and Canceled keep
            // their stored values. The Id is inlined without quotes, so an Id that matches no row
            // updates nothing and raises no error.
            return $@"

                                UPDATE [IV_C1_BudgetWork]
                                    SET [Name] = '{Escape(budgetWork.Name)}',
                                     [PrjCode] = '{Escape(budgetWork.PrjCode)}',
                                     [PrjName] = '{Escape(budgetWork.PrjName)}',
                                     [OcrCode] = '{Escape(budgetWork.OcrCode)}',
                                     [OcrName] = '{Escape(budgetWork.OcrName)}',
                                     [OcrCode2] = '{Escape(budgetWork.OcrCode2)}',
                                     [OcrName2] = '{Escape(budgetWork.OcrName2)}',
                                     [OcrCode3] = '{Escape(budgetWork.OcrCode3)}',
                                     [OcrName3] = '{Escape(budgetWork.OcrName3)}',
                                     [OcrCode4] = '{Escape(budgetWork.OcrCode4)}',
                                     [OcrName4] = '{Escape(budgetWork.OcrName4)}',
                                     [OcrCode5] = '{Escape(budgetWork.OcrCode5)}',
                                     [OcrName5] = '{Escape(budgetWork.OcrName5)}'
                                WHERE [Id] = {budgetWork.Id}


            ".ToSQLAnsi();
        }

        /// <summary>
        /// Like the SQL Server update, this applies to the row with the budget's Id. It also resets ApprovalDate and
        /// CreatedDate to today.
        /// </summary>
        public static string GetDefaultQueryToUpdateInHana(BudgetWork budgetWork)
        {
            // The statement ends with a semicolon inside the DO BEGIN block, ahead of END. Unlike
            // the SQL Server update, the two date columns are overwritten here.
            return $@"

                            DO BEGIN
                                UPDATE [IV_C1_BudgetWork]
                                    SET [Name] = '{Escape(budgetWork.Name)}',
                                     [PrjCode] = '{Escape(budgetWork.PrjCode)}',
                                     [PrjName] = '{Escape(budgetWork.PrjName)}',
                                     [OcrCode] = '{Escape(budgetWork.OcrCode)}',
                                     [OcrName] = '{Escape(budgetWork.OcrName)}',
                                     [OcrCode2] = '{Escape(budgetWork.OcrCode2)}',
                                     [OcrName2] = '{Escape(budgetWork.OcrName2)}',
                                     [OcrCode3] = '{Escape(budgetWork.OcrCode3)}',
                                     [OcrName3] = '{Escape(budgetWork.OcrName3)}',
                                     [OcrCode4] = '{Escape(budgetWork.OcrCode4)}',
                                     [OcrName4] = '{Escape(budgetWork.OcrName4)}',
                                     [OcrCode5] = '{Escape(budgetWork.OcrCode5)}',
                                     [OcrName5] = '{Escape(budgetWork.OcrName5)}',
                                     [ApprovalDate] = CURRENT_DATE,
                                     [CreatedDate] = CURRENT_DATE
                                WHERE [Id] = {budgetWork.Id};
                                END;


            ".ToSQLAnsi();
        }

        /// <summary>
        /// Carries the same values as the Hana line insert but runs as a plain statement without a
        /// block or a terminating semicolon. BudgetId must already hold the header's id.
        /// </summary>
        public static string GetDefaultQueryToInsertLineInSQL(BudgetWorkLine line)
        {
            // InitialValue and ApprovedValue use invariant formatting, so 10.25 is written as
            // 10.25 whatever the current culture.
            return $@"


                   INSERT INTO [IV_C1_BudgetWorkLine]
                        ([BudgetId],
                        [CostCenter],
                        [InitialValue],
                        [ApprovedValue],
                        [CostCenterName])
                    VALUES(
                        {line.BudgetId},
                        '{Escape(line.CostCenter)}',
                        {Convert.ToString(line.InitialValue, CultureInfo.InvariantCulture)},
                        {Convert.ToString(line.ApprovedValue, CultureInfo.InvariantCulture)},
                        '{Escape(line.CostCenterName)}'
                        )
            ".ToSQLAnsi();
        }

        /// <summary>
        /// Applies the same filter as GetAllNotWorkPlan, with a different alias and SELECT * in the
        /// subquery. Both return full header rows.
        /// </summary>
        internal static string GetAllNotContainsWorkPlan()
        {

            // The subquery's [BudgetId] is unqualified, so it resolves to IV_C1_WorkPlan, while
            // [BDW].[Id] refers to the outer header row.
            return @"

                    SELECT * FROM [IV_C1_BudgetWork] AS [BDW] 
                    WHERE NOT EXISTS(SELECT* FROM [IV_C1_WorkPlan] WHERE [BudgetId] = [BDW].[Id])  
                        


              ".ToSQLAnsi();
        }
    }
}
