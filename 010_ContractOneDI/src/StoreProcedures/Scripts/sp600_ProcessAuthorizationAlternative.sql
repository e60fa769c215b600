-- Alternative approval of the documents the add-on posts for a contract (sp600_ProcessAuthorizationAlternative): called
-- with the contract and the measurement, instalment or down payment whose document is about to be added (the others
-- NULL or 0). Each row's CodeAuthorization names an ERP approval template (OWTM.WtmCode) that the caller switches on
-- (OWTM.Active) before adding the document and off again right after, so the rows name templates kept inactive; a
-- NULL, empty or 0 code names none. The add-on creates it only when missing, so a site's own selection survives: as
-- shipped it names no template and the document goes through the ERP's active templates alone.
CREATE PROCEDURE [IV_C1_ProcessAuthorizationAlternative]
    @ContractId INT,
    @MeansumentId INT,
    @InstallmentId INT,
    @DownPaymentId INT
AS
BEGIN
    SET NOCOUNT ON;

    SELECT CAST(NULL AS NVARCHAR(11)) AS [CodeAuthorization];
END
