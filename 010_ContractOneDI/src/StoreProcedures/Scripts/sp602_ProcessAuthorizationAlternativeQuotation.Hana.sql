-- Alternative approval of the purchase order the add-on posts for a quotation (sp602_ProcessAuthorizationAlternativeQuotation):
-- called with the quotation and the add-on's purchase order. Each row's CodeAuthorization names an ERP approval
-- template (OWTM.WtmCode) that the caller switches on (OWTM.Active) before adding the order and off again right after,
-- so the rows name templates kept inactive; a NULL, empty or 0 code names none. The add-on creates it only when
-- missing, so a site's own selection survives: as shipped it names no template and the order goes through the ERP's
-- active templates alone.
CREATE PROCEDURE "IV_C1_ProcessAuthorizationAlternativeQuotation" (
    IN QuotationId INTEGER,
    IN PurchaseOrderId INTEGER)
LANGUAGE SQLSCRIPT
READS SQL DATA
AS
BEGIN
    SELECT CAST(NULL AS NVARCHAR(11)) AS "CodeAuthorization" FROM DUMMY;
END
