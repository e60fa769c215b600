/*
 * Produces the help text for users who write their own validation queries, ending with a sample
 * query in the dialect of the connected database. GetInformation writes the rules for the expected
 * two-column result and the placeholder variables, then CheckSystem picks a sample by
 * Connection.Instance.IsHana and by ValidationPlaceEnum. Each sample rejects a document whose
 * total, or largest line total for purchase documents, is above 100, and otherwise returns 1 with
 * no message; the HANA samples wrap the same logic in a DO BEGIN anonymous block that ends by
 * selecting from DUMMY.
 */
using Obberel.DI;
using System.Text;
using static ContractOne.Common.Localizations.LanguageExtension;

namespace ContractOne.DI.Settings.Validations
{
    public class UserValidationQueryForm
    {
        /// <summary>
        /// These strings are SQL variable names used inside the sample scripts, not result column
        /// names; DocumentId and transactionType are the placeholders the help text calls required
        /// and optional, while DocTotal, Error and Retorno are only declared inside the SQL Server
        /// samples.
        /// </summary>
        public struct QueryResultColumns
        {
            public static readonly string DocumentId = "@documentId";
            public static readonly string transactionType = "@transactionType";
            public static readonly string Error = "@error";
            public static readonly string DocTotal = "@docTotal";
            public static readonly string Retorno = "@return";
        }

        /// <summary>
        /// Builds the text one line per AppendLine, so each i18n entry is its own line and the
        /// empty AppendLine calls leave blank separators; the sample query comes last, under the
        /// Exemplo heading.
        /// </summary>
        public static string GetInformation(ValidationPlaceEnum place)
        {
            var sb = new StringBuilder();

            sb.AppendLine(i18n("Considerações"));
            sb.AppendLine(i18n("A consulta deve possuir duas colunas"));
            sb.AppendLine(i18n("A primeira coluna deve ser do tipo booleano"));
            sb.AppendLine(i18n("A segunda coluna deve ser do tipo texto"));
            // The placeholder name is passed as a format argument, so renaming DocumentId in
            // QueryResultColumns updates this text and every sample that interpolates it.
            sb.AppendLine(i18n("Variáveis obrigatórias: {0}", QueryResultColumns.DocumentId));
            sb.AppendLine(i18n("Variáveis opcionais: {0}", QueryResultColumns.transactionType));
            sb.AppendLine("");
            sb.AppendLine(i18n("Primeira coluna:"));
            // This is the convention UserValidationService enforces: a first column of 1 lets the
            // document through, and 0 blocks it, with the second column shown as the message.
            sb.AppendLine(i18n("resultado 0(zero): há restrição para a consulta"));
            sb.AppendLine(i18n("resultado 1(um): não há restrição para a consulta"));
            sb.AppendLine("");
            sb.AppendLine(i18n("Segunda coluna: Mensagem de erro que será apresentada para o usuário"));
            sb.AppendLine(i18n("{0}: Id/Código do documento", QueryResultColumns.DocumentId));
            sb.AppendLine(i18n("{0}: Tipo de transação ([A]dd, [U]pdate)", QueryResultColumns.transactionType));
            sb.AppendLine("");
            sb.AppendLine(i18n("Exemplo:"));
            sb.AppendLine("");

            // Must come after the Exemplo heading lines so that the sample sits beneath them.
            CheckSystem(sb, place);

            return sb.ToString();
        }

        /// <summary>
        /// Appends nothing when place matches no case, for example ValidationPlaceEnum.None, and
        /// the help text then ends at the Exemplo heading; both dialect branches cover the same
        /// seven places.
        /// </summary>
        public static void CheckSystem(StringBuilder sb, ValidationPlaceEnum place)
        {
            // The dialect comes from the shared connection, not from the place, so the same place
            // yields different syntax on HANA and on SQL Server.
            if(Connection.Instance.IsHana) {
                switch (place)
                {
                    case ValidationPlaceEnum.Contract:
                        sb.AppendLine(QueryContractStringHana());
                        break;
                    case ValidationPlaceEnum.Measurement:
                        sb.AppendLine(QueryMeasurementStringHana());
                        break;
                    case ValidationPlaceEnum.Additive:
                        sb.AppendLine(QueryAdditiveStringHana());
                        break;
                    case ValidationPlaceEnum.Disagreement:
                        sb.AppendLine(QueryDisagreementStringHana());
                        break;
                    case ValidationPlaceEnum.PurchaseRequisition:
                        sb.AppendLine(QueryPurchaseRequisitionStringHana());
                        break;
                    case ValidationPlaceEnum.PurchaseOrder:
                        sb.AppendLine(QueryPurchaseOrderStringHana());
                        break;
                    case ValidationPlaceEnum.ContractModification:
                        sb.AppendLine(QueryContractModificationStringHana());
                        break;
                }
            }
            else
            {
                switch (place)
                {
                    case ValidationPlaceEnum.Contract:
                        sb.AppendLine(QueryContractStringSql());
                        break;
                    case ValidationPlaceEnum.Measurement:
                        sb.AppendLine(QueryMeasurementStringSql());
                        break;
                    case ValidationPlaceEnum.Additive:
                        // Additive pairs with QueryContractAdditiveStringSql here but with
                        // QueryAdditiveStringHana above; a new place needs a case in both
                        // switches.
                        sb.AppendLine(QueryContractAdditiveStringSql());
                        break;
                    case ValidationPlaceEnum.Disagreement:
                        sb.AppendLine(QueryDisagreementStringSql());
                        break;
                    case ValidationPlaceEnum.PurchaseRequisition:
                        sb.AppendLine(QueryPurchaseRequisitionStringSql());
                        break;
                    case ValidationPlaceEnum.PurchaseOrder:
                        sb.AppendLine(QueryPurchaseOrderStringSql());
                        break;
                    case ValidationPlaceEnum.ContractModification:
                        sb.AppendLine(QueryContractModificationStringSql());
                        break;
                }
            }
        }

        #region Queries SQL Server
        public static string QueryContractStringSql()
        {
            // decimal without precision is scale 0 in SQL Server, so a DocTotal of 100.40 is
            // stored as 100 and passes, while 100.60 rounds to 101 and fails.
            return @$"DECLARE {QueryResultColumns.Error} nvarchar(100), {QueryResultColumns.DocTotal} decimal, {QueryResultColumns.Retorno} integer
                    SET {QueryResultColumns.DocTotal} = 0
                    SET {QueryResultColumns.Retorno} = 1
                    SELECT {QueryResultColumns.DocTotal} = T0.DocTotal
                    FROM IV_C1_Contract T0 Where T0.Id={QueryResultColumns.DocumentId}
                    if ({QueryResultColumns.DocTotal}>100.000000)
                    begin
                    SET {QueryResultColumns.Error} = 'Valor do contrato excede o total permitido'
                    SET {QueryResultColumns.Retorno} = 0
                    End
                    Select {QueryResultColumns.Retorno}, {QueryResultColumns.Error}";
        }

        /// <summary>
        /// Same shape as the contract sample: it reads DocTotal from the measurement view with the
        /// same limit of 100 and the same scale-0 rounding, and only the source and message differ.
        /// </summary>
        public static string QueryMeasurementStringSql()
        {
            return @$"DECLARE {QueryResultColumns.Error} nvarchar(100), {QueryResultColumns.DocTotal} decimal, {QueryResultColumns.Retorno} integer
                    SET {QueryResultColumns.DocTotal} = 0
                    SET {QueryResultColumns.Retorno} = 1
                    SELECT {QueryResultColumns.DocTotal} = T0.DocTotal
                    FROM IV_C1_Measurement T0 Where T0.Id={QueryResultColumns.DocumentId}
                    if ({QueryResultColumns.DocTotal}>100.000000)
                    begin
                    SET {QueryResultColumns.Error} = 'Valor da medição excede o total permitido'
                    SET {QueryResultColumns.Retorno} = 0
                    End
                    Select {QueryResultColumns.Retorno}, {QueryResultColumns.Error}";
        }

        /// <summary>
        /// Additive variant of the same script; a total of exactly 100 is not greater than 100, so
        /// it returns 1.
        /// </summary>
        public static string QueryContractAdditiveStringSql()
        {
            return @$"DECLARE {QueryResultColumns.Error} nvarchar(100), {QueryResultColumns.DocTotal} decimal, {QueryResultColumns.Retorno} integer
                    SET {QueryResultColumns.DocTotal} = 0
                    SET {QueryResultColumns.Retorno} = 1
                    SELECT {QueryResultColumns.DocTotal} = T0.DocTotal
                    FROM IV_C1_ContractAdditive T0 Where T0.Id={QueryResultColumns.DocumentId}
                    if ({QueryResultColumns.DocTotal}>100.000000)
                    begin
                    SET {QueryResultColumns.Error} = 'Valor do aditivo excede o total permitido'
                    SET {QueryResultColumns.Retorno} = 0
                    End
                    Select {QueryResultColumns.Retorno}, {QueryResultColumns.Error}";
        }

        /// <summary>
        /// Disagreement variant reading IV_C1_DisagreementContract by Id; the final Select returns
        /// one row whose first value is 1 or 0.
        /// </summary>
        public static string QueryDisagreementStringSql()
        {
            return @$"DECLARE {QueryResultColumns.Error} nvarchar(100), {QueryResultColumns.DocTotal} decimal, {QueryResultColumns.Retorno} integer
                    SET {QueryResultColumns.DocTotal} = 0
                    SET {QueryResultColumns.Retorno} = 1
                    SELECT {QueryResultColumns.DocTotal} = T0.DocTotal
                    FROM IV_C1_DisagreementContract T0 Where T0.Id={QueryResultColumns.DocumentId}
                    if ({QueryResultColumns.DocTotal}>100.000000)
                    begin
                    SET {QueryResultColumns.Error} = 'Valor do distrato excede o total permitido'
                    SET {QueryResultColumns.Retorno} = 0
                    End
                    Select {QueryResultColumns.Retorno}, {QueryResultColumns.Error}";
        }

        public static string QueryPurchaseRequisitionStringSql()
        {
            // MAX tests the largest single line, not the sum: lines of 60 and 70 give 70 and pass,
            // while one line of 100.01 fails. If no lines match, MAX yields NULL, the comparison
            // is not true, and the script returns 1.
            return @$"DECLARE {QueryResultColumns.Error} NVARCHAR(100),{QueryResultColumns.DocTotal} DECIMAL(18,2),{QueryResultColumns.Retorno} INTEGER;
                    SET {QueryResultColumns.DocTotal} = 0;
                    SET {QueryResultColumns.Retorno} = 1;
                    SELECT {QueryResultColumns.DocTotal} = MAX(T1.LineTotal)
                    FROM IV_C1_DocumentTemp T0
                    INNER JOIN IV_C1_LineTemp T1 ON T0.ProcessId = T1.ProcessId
                    WHERE T0.ProcessId = {QueryResultColumns.DocumentId}
                    AND T1.ObjType = {(int)SAPbobsCOM.BoObjectTypes.oPurchaseRequest};
                    IF ({QueryResultColumns.DocTotal} > 100.000000)
                    begin
                    SET {QueryResultColumns.Error} = 'Valor da requisição excede o total permitido';
                    SET {QueryResultColumns.Retorno} = 0;
                    End
                    Select {QueryResultColumns.Retorno}, {QueryResultColumns.Error}";
        }

        /// <summary>
        /// Same as the requisition sample, except that the line filter uses the purchase order
        /// object type and the message names the order.
        /// </summary>
        public static string QueryPurchaseOrderStringSql()
        {
            return @$"DECLARE {QueryResultColumns.Error} NVARCHAR(100),{QueryResultColumns.DocTotal} DECIMAL(18,2),{QueryResultColumns.Retorno} INTEGER;
                    SET {QueryResultColumns.DocTotal} = 0;
                    SET {QueryResultColumns.Retorno} = 1;
                    SELECT {QueryResultColumns.DocTotal} = MAX(T1.LineTotal)
                    FROM IV_C1_DocumentTemp T0
                    INNER JOIN IV_C1_LineTemp T1 ON T0.ProcessId = T1.ProcessId
                    WHERE T0.ProcessId = {QueryResultColumns.DocumentId}
                    AND T1.ObjType = {(int)SAPbobsCOM.BoObjectTypes.oPurchaseOrders};
                    IF ({QueryResultColumns.DocTotal} > 100.000000)
                    begin
                    SET {QueryResultColumns.Error} = 'Valor do pedido excede o total permitido';
                    SET {QueryResultColumns.Retorno} = 0;
                    End
                    Select {QueryResultColumns.Retorno}, {QueryResultColumns.Error}";
        }

        public static string QueryContractModificationStringSql()
        {
            return @$"DECLARE {QueryResultColumns.Error} NVARCHAR(100),{QueryResultColumns.DocTotal} DECIMAL(18,2),{QueryResultColumns.Retorno} INTEGER;
                    SET {QueryResultColumns.DocTotal} = 0;
                    SET {QueryResultColumns.Retorno} = 1;
                    SELECT {QueryResultColumns.DocTotal} = T0.LineTotal
                    FROM IV_C1_ContractModification T0
                    WHERE T0.Id = {QueryResultColumns.DocumentId}
                    IF ({QueryResultColumns.DocTotal} > 100.000000)
                    begin
                    SET {QueryResultColumns.Error} = 'Valor da Alteração Contratual excede o total permitido';
                    SET {QueryResultColumns.Retorno} = 0;
                    End
                    Select {QueryResultColumns.Retorno}, {QueryResultColumns.Error}";
        }
        #endregion

        #region Queries HANA
        public static string QueryContractStringHana()
        {
            // MAX makes SELECT INTO yield one row even when no record matches; the value is then
            // NULL, the IF is not true, and retorno stays 1. Selecting from DUMMY returns that
            // single row as the two-column result.
            return @$"
                DO BEGIN
                    DECLARE error NVARCHAR(100);
                    DECLARE docTotal DECIMAL(18,2);
                    DECLARE retorno INTEGER;

                    docTotal := 0;
                    retorno := 1;

                    SELECT MAX(T0.""DocTotal"") INTO docTotal
                    FROM ""IV_C1_Contract"" T0 
                    WHERE T0.""Id"" = {QueryResultColumns.DocumentId};

                    IF (docTotal > 100.000000) THEN 
                        BEGIN
                            error := 'Valor do contrato excede o total permitido';
                            retorno := 0;
                        END;
                    END IF;

                    SELECT retorno, error FROM DUMMY;
                END;";
        }

        /// <summary>
        /// Measurement variant of the HANA script; docTotal is DECIMAL(18,2) here, so the check
        /// sees cents, for example 100.01 fails, whereas the SQL Server sample rounds to whole
        /// units.
        /// </summary>
        public static string QueryMeasurementStringHana()
        {
            return @$"
                DO BEGIN
                    DECLARE error NVARCHAR(100);
                    DECLARE docTotal DECIMAL(18,2);
                    DECLARE retorno INTEGER;

                    docTotal := 0;
                    retorno := 1;

                    SELECT MAX(T0.""DocTotal"") INTO docTotal
                    FROM ""IV_C1_Measurement"" T0 
                    WHERE T0.""Id"" = {QueryResultColumns.DocumentId};

                    IF (docTotal > 100.000000) THEN 
                        BEGIN
                            error := 'Valor da medição excede o total permitido';
                            retorno := 0;
                        END;
                    END IF;

                    SELECT retorno, error FROM DUMMY;
                END;";
        }

        /// <summary>
        /// Additive HANA script, paired in CheckSystem with QueryContractAdditiveStringSql, reading
        /// IV_C1_ContractAdditive with the same limit.
        /// </summary>
        public static string QueryAdditiveStringHana()
        {
            return @$"
                DO BEGIN
                    DECLARE error NVARCHAR(100);
                    DECLARE docTotal DECIMAL(18,2);
                    DECLARE retorno INTEGER;

                    docTotal := 0;
                    retorno := 1;

                    SELECT MAX(T0.""DocTotal"") INTO docTotal
                    FROM ""IV_C1_ContractAdditive"" T0 
                    WHERE T0.""Id"" = {QueryResultColumns.DocumentId};

                    IF (docTotal > 100.000000) THEN 
                        BEGIN
                            error := 'Valor do aditivo excede o total permitido';
                            retorno := 0;
                        END;
                    END IF;

                    SELECT retorno, error FROM DUMMY;
                END;";
        }

        /// <summary>
        /// Disagreement HANA script; error stays NULL in the result when the total is within the
        /// limit.
        /// </summary>
        public static string QueryDisagreementStringHana()
        {
            return @$"
                DO BEGIN
                    DECLARE error NVARCHAR(100);
                    DECLARE docTotal DECIMAL(18,2);
                    DECLARE retorno INTEGER;

                    docTotal := 0;
                    retorno := 1;

                    SELECT MAX(T0.""DocTotal"") INTO docTotal
                    FROM ""IV_C1_DisagreementContract"" T0 
                    WHERE T0.""Id"" = {QueryResultColumns.DocumentId};

                    IF (docTotal > 100.000000) THEN 
                        BEGIN
                            error := 'Valor do distrato excede o total permitido';
                            retorno := 0;
                        END;
                    END IF;

                    SELECT retorno, error FROM DUMMY;
                END;";
        }

        public static string QueryPurchaseRequisitionStringHana()
        {
            return @$"
                 DO BEGIN 
                    DECLARE error NVARCHAR(100); 
                    DECLARE docTotal DECIMAL(18,2); 
                    DECLARE Retorno INTEGER; 
  
                    docTotal := 0; 
                    Retorno := 1; 
  
                    SELECT MAX(T1.""LineTotal"") INTO docTotal 
                    FROM ""IV_C1_DocumentTemp"" T0  
                    INNER JOIN ""IV_C1_LineTemp"" T1 ON T0.""ProcessId"" = T1.""ProcessId"" 
                    WHERE T0.""ProcessId"" = @documentId
                    AND T1.ObjType = {(int)SAPbobsCOM.BoObjectTypes.oPurchaseRequest};
  
                    IF (docTotal > 100.000000) THEN  
                        BEGIN 
                            error := 'Valor da requisição excede o total permitido'; 
                            Retorno := 0; 
                        END; 
                    END IF; 
  
                    SELECT Retorno, error FROM DUMMY; 
                END;";
        }

        /// <summary>
        /// Takes MAX of DocTotal by Id from IV_C1_ContractModification, whereas the SQL Server
        /// sample reads LineTotal; the limit of 100 is the same.
        /// </summary>
        public static string QueryContractModificationStringHana()
        {
            return @$"
                 DO BEGIN 
                    DECLARE error NVARCHAR(100); 
                    DECLARE docTotal DECIMAL(18,2); 
                    DECLARE Retorno INTEGER; 
  
                    docTotal := 0; 
                    Retorno := 1; 
  
                    SELECT MAX(T0.""DocTotal"") INTO docTotal
                    FROM ""IV_C1_ContractModification"" T0
                    WHERE T0.""Id"" = @documentId;
  
                    IF (docTotal > 100.000000) THEN  
                        BEGIN 
                            error := 'Valor da requisição excede o total permitido'; 
                            Retorno := 0; 
                        END; 
                    END IF; 
  
                    SELECT Retorno, error FROM DUMMY; 
                END;";
        }

        public static string QueryPurchaseOrderStringHana()
        {
            return @$"
                 DO BEGIN 
                    DECLARE error NVARCHAR(100); 
                    DECLARE docTotal DECIMAL(18,2); 
                    DECLARE Retorno INTEGER; 
  
                    docTotal := 0; 
                    Retorno := 1; 
  
                    SELECT MAX(T1.""LineTotal"") INTO docTotal 
                    FROM ""IV_C1_DocumentTemp"" T0  
                    INNER JOIN ""IV_C1_LineTemp"" T1 ON T0.""ProcessId"" = T1.""ProcessId"" 
                    WHERE T0.""ProcessId"" = @documentId
                    AND T1.ObjType = {(int)SAPbobsCOM.BoObjectTypes.oPurchaseOrders};
  
                    IF (docTotal > 100.000000) THEN  
                        BEGIN 
                            error := 'Valor do pedido excede o total permitido'; 
                            Retorno := 0; 
                        END; 
                    END IF; 
  
                    SELECT Retorno, error FROM DUMMY; 
                END;";
        }

        #endregion
    }
}
