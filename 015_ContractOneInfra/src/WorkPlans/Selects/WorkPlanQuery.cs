/*
 * Builds SQL text that inserts and updates work plans and inserts their lines and line items. It
 * interpolates entity values into fixed statements and passes the result through ToSQLAnsi. Text
 * values go through EscapeSql and are wrapped in single quotes, while ids and numbers are written
 * bare, with numbers formatted in the invariant culture. HANA variants use a DO BEGIN ... END
 * block; plain variants are bare statements, and only the HANA insert also selects the new
 * identity value. Every method returns the statement as a string and executes nothing.
 */
using System.Globalization;
using ContractOne.Domain.Extensions;
using ContractOne.Domain.WorkPlans;

namespace ContractOne.Infra.WorkPlans.Selects
{
    public static class WorkPlanQuery
    {
        /// <summary>
        /// Doubles each single quote so the value stays one quoted literal: it's becomes it''s. A
        /// null value yields null, which interpolates as empty text, so a null field is written as
        /// ''.
        /// </summary>
        private static string? EscapeSql(object? value) => value?.ToString()?.Replace("'", "''");

        /// <summary>
        /// The INSERT and the identity query run in one anonymous block. CURRENT_IDENTITY_VALUE()
        /// reads the identity generated in the current session, and DUMMY is HANA's one-row table.
        /// </summary>
        public static string GetQueryDefaultToInsertHana(WorkPlan workPlan)
        {
            // BudgetId is written unquoted as a number, while Canceled and all other fields pass
            // through EscapeSql's ToString and are quoted as text.
            return $@"

                DO BEGIN
    
                    INSERT INTO [IV_C1_WorkPlan]
                    ([BudgetId],
                     [BudgetName],
                     [PrjCode],
                     [PrjName],
                     [Comments],
                     [Canceled],
                     [OcrCode],
                     [OcrName],
                     [OcrCode2],
                     [OcrName2],
                     [OcrCode3],
                     [OcrName3],
                     [OcrCode4],
                     [OcrName4],
                     [OcrCode5],
                     [OcrName5]
                    )
                    VALUES(
                        {workPlan.BudgetId},
                        '{EscapeSql(workPlan.BudgetName)}',
                        '{EscapeSql(workPlan.PrjCode)}',
                        '{EscapeSql(workPlan.PrjName)}',
                        '{EscapeSql(workPlan.Comments)}',
                        '{EscapeSql(workPlan.Canceled)}',
                        '{EscapeSql(workPlan.OcrCode)}',
                        '{EscapeSql(workPlan.OcrName)}',
                        '{EscapeSql(workPlan.OcrCode2)}',
                        '{EscapeSql(workPlan.OcrName2)}',
                        '{EscapeSql(workPlan.OcrCode3)}',
                        '{EscapeSql(workPlan.OcrName3)}',
                        '{EscapeSql(workPlan.OcrCode4)}',
                        '{EscapeSql(workPlan.OcrName4)}',
                        '{EscapeSql(workPlan.OcrCode5)}',
                        '{EscapeSql(workPlan.OcrName5)}'
                     );
                        
                SELECT CURRENT_IDENTITY_VALUE() FROM DUMMY;

                END;
            
                ".ToSQLAnsi();
        }

        /// <summary>
        /// Uses the same columns and values as the HANA insert, but with no block and no identity
        /// query, so running it returns no generated Id.
        /// </summary>
        public static string GetQueryDefaultToInsertSQL(WorkPlan workPlan)
        {
            return $@"

                    INSERT INTO [IV_C1_WorkPlan]
                    ([BudgetId],
                     [BudgetName],
                     [PrjCode],
                     [PrjName],
                     [Comments],
                     [Canceled],
                     [OcrCode],
                     [OcrName],
                     [OcrCode2],
                     [OcrName2],
                     [OcrCode3],
                     [OcrName3],
                     [OcrCode4],
                     [OcrName4],
                     [OcrCode5],
                     [OcrName5]
                    )
                    VALUES(
                        {workPlan.BudgetId},
                        '{EscapeSql(workPlan.BudgetName)}',
                        '{EscapeSql(workPlan.PrjCode)}',
                        '{EscapeSql(workPlan.PrjName)}',
                        '{EscapeSql(workPlan.Comments)}',
                        '{EscapeSql(workPlan.Canceled)}',
                        '{EscapeSql(workPlan.OcrCode)}',
                        '{EscapeSql(workPlan.OcrName)}',
                        '{EscapeSql(workPlan.OcrCode2)}',
                        '{EscapeSql(workPlan.OcrName2)}',
                        '{EscapeSql(workPlan.OcrCode3)}',
                        '{EscapeSql(workPlan.OcrName3)}',
                        '{EscapeSql(workPlan.OcrCode4)}',
                        '{EscapeSql(workPlan.OcrName4)}',
                        '{EscapeSql(workPlan.OcrCode5)}',
                        '{EscapeSql(workPlan.OcrName5)}'
                     );
                        

            
                ".ToSQLAnsi();
        }

        /// <summary>
        /// MAX over an empty table yields NULL, so no value comes back until the first line exists.
        /// </summary>
        public static string GetMaxWorkPlanLine()
        {
            return "SELECT Max([Id]) FROM [IV_C1_WorkPlanLine]".ToSQLAnsi();
        }



        /// <summary>
        /// Overwrites every listed column of the row whose Id equals workPlan.Id, inside a DO BEGIN
        /// ... END block; Id itself is left unchanged.
        /// </summary>
        public static string GetDefaultQueryToUpdate(WorkPlan workPlan)
        {
            return $@"
                DO BEGIN    
                UPDATE [IV_C1_WorkPlan]
                    SET
                        [BudgetId] = {workPlan.BudgetId},
                        [BudgetName] = '{EscapeSql(workPlan.BudgetName)}',
                        [PrjCode] = '{EscapeSql(workPlan.PrjCode)}',
                        [PrjName] = '{EscapeSql(workPlan.PrjName)}',
                        [Comments] = '{EscapeSql(workPlan.Comments)}',
                        [Canceled] = '{EscapeSql(workPlan.Canceled)}',
                        [OcrCode] = '{EscapeSql(workPlan.OcrCode)}',
                        [OcrName] = '{EscapeSql(workPlan.OcrName)}',
                        [OcrCode2] = '{EscapeSql(workPlan.OcrCode2)}',
                        [OcrName2] = '{EscapeSql(workPlan.OcrName2)}',
                        [OcrCode3] = '{EscapeSql(workPlan.OcrCode3)}',
                        [OcrName3] = '{EscapeSql(workPlan.OcrName3)}',
                        [OcrCode4] = '{EscapeSql(workPlan.OcrCode4)}',
                        [OcrName4] = '{EscapeSql(workPlan.OcrName4)}',
                        [OcrCode5] = '{EscapeSql(workPlan.OcrCode5)}',
                        [OcrName5] = '{EscapeSql(workPlan.OcrName5)}'
                    WHERE [Id] = {workPlan.Id};
                    END;

            ".ToSQLAnsi();
        }


        public static string GetDefaultQueryToUpdateSQL(WorkPlan workPlan)
        {
            return $@"
                
                UPDATE[IV_C1_WorkPlan]
                    SET
                        [BudgetId] = {workPlan.BudgetId},
                        [BudgetName] = '{EscapeSql(workPlan.BudgetName)}',
                        [PrjCode] = '{EscapeSql(workPlan.PrjCode)}',
                        [PrjName] = '{EscapeSql(workPlan.PrjName)}',
                        [Comments] = '{EscapeSql(workPlan.Comments)}',
                        [Canceled] = '{EscapeSql(workPlan.Canceled)}',
                        [OcrCode] = '{EscapeSql(workPlan.OcrCode)}',
                        [OcrName] = '{EscapeSql(workPlan.OcrName)}',
                        [OcrCode2] = '{EscapeSql(workPlan.OcrCode2)}',
                        [OcrName2] = '{EscapeSql(workPlan.OcrName2)}',
                        [OcrCode3] = '{EscapeSql(workPlan.OcrCode3)}',
                        [OcrName3] = '{EscapeSql(workPlan.OcrName3)}',
                        [OcrCode4] = '{EscapeSql(workPlan.OcrCode4)}',
                        [OcrName4] = '{EscapeSql(workPlan.OcrName4)}',
                        [OcrCode5] = '{EscapeSql(workPlan.OcrCode5)}',
                        [OcrName5] = '{EscapeSql(workPlan.OcrName5)}'
                    ".ToSQLAnsi();
        }

        /// <summary>
        /// ValueAproved is formatted with the invariant culture, so 1500.75 is written as 1500.75
        /// even under a decimal-comma culture, where 1500,75 would split into two entries of the
        /// VALUES list. WorkPlanId and BudgetLineId are bare numbers, while CostCenterName and
        /// CostCenter are quoted.
        /// </summary>
        public static string GetDefaultQueryToInsertLine(WorkPlanLine line)
        {
            return $@"
                
                    INSERT INTO 
                   [IV_C1_WorkPlanLine]
                    ([WorkPlanId],
                     [CostCenterName],
                     [BudgetLineId],
                     [ValueAproved],
                     [CostCenter]
                    )
                VALUES 
                (
                     {line.WorkPlanId},
                    '{EscapeSql(line.CostCenterName)}',
                    {line.BudgetLineId},
                    {Convert.ToString(line.ValueAproved, CultureInfo.InvariantCulture)},
                    '{EscapeSql(line.CostCenter)}'
                );


            ".ToSQLAnsi();
        }


        /// <summary>
        /// Qtd, PriceUnit and LineTotal use the invariant culture for the same reason as in the
        /// line insert. WorkPlanLineId is bare, and the item texts go through EscapeSql inside
        /// quotes.
        /// </summary>
        public static string GetDefaultQueryToInsertWorkPlanItem(WorkPlanLineItem item)
        {
            return $@"
        
                        INSERT INTO [IV_C1_WorkPlanLineItem]
                          ([WorkPlanLineId],
                           [ItemCode],
                           [ItemName],
                           [ItemDescription],
                           [Qtd],
                           [PriceUnit],
                           [Justification],
                           [Description],
                           [Justified],
                           [LineTotal]
                        )

                          VALUES (
                                {item.WorkPlanLineId},
                                '{EscapeSql(item.ItemCode)}',
                                '{EscapeSql(item.ItemName)}',
                                '{EscapeSql(item.ItemDescription)}',
                                {Convert.ToString(item.Qtd, CultureInfo.InvariantCulture)},
                                {Convert.ToString(item.PriceUnit, CultureInfo.InvariantCulture)},
                                '{EscapeSql(item.Justification)}',
                                '{EscapeSql(item.Description)}',
                                '{Convert.ToInt32(item.Justified)}',
                                {Convert.ToString(item.LineTotal, CultureInfo.InvariantCulture)}
                        );


               ".ToSQLAnsi();
        }



    }
}
