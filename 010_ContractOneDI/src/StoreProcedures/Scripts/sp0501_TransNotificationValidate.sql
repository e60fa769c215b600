-- Called by the ERP's transaction-notification procedure (TransNotificationUpdate) before each transaction commits, with
-- the add-on's database, the object type, the object's key values and the transaction type; a non-zero pErrorId refuses
-- the transaction with pErrorMesage. On adds and updates it runs the enabled validations of IV_C1_QueryValidation for
-- the object type: {companyDb} in a query is the database, {objectEntry} the object's key (passed as a parameter); the
-- first query that returns a row refuses the transaction with its id and description.
CREATE PROCEDURE [IV_C1_TransNotificationValidate]
    @pDbName NVARCHAR(100),
    @pObjectType NVARCHAR(30),
    @pObjectEntry NVARCHAR(255),
    @pTransactionType NCHAR(1),
    @pErrorId INT OUTPUT,
    @pErrorMesage NVARCHAR(200) OUTPUT
AS
BEGIN
    SET NOCOUNT ON;
    DECLARE @id INT, @description NVARCHAR(300), @query NVARCHAR(4000), @sql NVARCHAR(MAX), @count INT;

    SET @pErrorId = 0;
    SET @pErrorMesage = N'Ok';

    IF @pTransactionType NOT IN (N'A', N'U')
        RETURN;

    DECLARE validations CURSOR LOCAL FAST_FORWARD FOR
        SELECT [Id], [Description], [Query]
        FROM [IV_C1_QueryValidation]
        WHERE ISNULL([Enabled], 0) = 1 AND CAST([ObjectId] AS NVARCHAR(30)) = @pObjectType
        ORDER BY [Id];

    OPEN validations;
    FETCH NEXT FROM validations INTO @id, @description, @query;
    WHILE @@FETCH_STATUS = 0 AND @pErrorId = 0
    BEGIN
        SET @query = REPLACE(REPLACE(REPLACE(@query, N'{companyDb}', @pDbName), N'''{objectEntry}''', N'@objectEntry'), N'{objectEntry}', N'@objectEntry');
        SET @sql = N'SELECT @count = COUNT(*) FROM (' + @query + N') AS validation';
        SET @count = 0;
        EXEC sp_executesql @sql, N'@objectEntry NVARCHAR(255), @count INT OUTPUT', @objectEntry = @pObjectEntry, @count = @count OUTPUT;

        IF @count > 0
        BEGIN
            SET @pErrorId = @id;
            SET @pErrorMesage = LEFT(REPLACE(@description, N'{companyDb}', @pDbName), 200);
        END

        FETCH NEXT FROM validations INTO @id, @description, @query;
    END

    CLOSE validations;
    DEALLOCATE validations;
END
