/*
 * Extension methods on the DI API Company that create empty business objects or load one by key,
 * throwing with the company database name when the key is not found. Document creation packs two
 * flags into one call: a negative object type id marks a reserve invoice, and isDraft swaps in the
 * drafts object while recording the real type. ThrowExceptionForLastError turns the company's last
 * error into an exception. SqlExecute runs a statement on a recordset and releases the recordset
 * afterwards.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SAPbobsCOM;

namespace ContractOne.Infra.Data.UserDataDefinitions;
using Company = SAPbobsCOM.Company;

public static class CompanyExtentions
{
    /// <summary>
    /// Returns an empty, unloaded partner object to be filled in; GetSboBusinessPartners does the
    /// same.
    /// </summary>
    public static BusinessPartners GetNewSboPartner(this Company company)
    {
        return company.GetBusinessObject(BoObjectTypes.oBusinessPartners) as BusinessPartners;
    }
    /// <summary>
    /// Loads the partner whose key is cardCode; when GetByKey returns false it throws, naming the
    /// code and the company database, so an unloaded partner is never returned.
    /// </summary>
    public static BusinessPartners GetSboPartner(this Company company, string cardCode)
    {
        var sboPartner = company.GetBusinessObject(BoObjectTypes.oBusinessPartners) as BusinessPartners;
        if (!sboPartner.GetByKey(cardCode))
        {
            throw new System.Exception($"Não encontrado parceiro [{cardCode}] na base de dados [{company.CompanyDB}]");
        }
        return sboPartner;
    }
    public static Items GetSboItem(this Company company)
    {
        return company.GetBusinessObject(BoObjectTypes.oItems) as Items;
    }
    public static BusinessPartners GetSboBusinessPartners(this Company company)
    {
        return company.GetBusinessObject(BoObjectTypes.oBusinessPartners) as BusinessPartners;
    }
    public static ItemGroups GetSboGroupItem(this Company company)
    {
        return company.GetBusinessObject(BoObjectTypes.oItemGroups) as ItemGroups;
    }

    /// <summary>
    /// Same load-or-throw pattern as GetSboPartner, keyed by the numeric group code.
    /// </summary>
    public static ItemGroups GetSboGroupItem(this Company company, int itmGrpCode)
    {
        var itemGroups = company.GetBusinessObject(BoObjectTypes.oItemGroups) as ItemGroups;
        if (!itemGroups.GetByKey(itmGrpCode))
        {
            throw new System.Exception($"Não encontrado grupo [{itmGrpCode}] base de dados [{company.CompanyDB}]");
        }
        return itemGroups;
    }
    public static Items GetSboItem(this Company company, string itemCode)
    {
        var items = company.GetBusinessObject(BoObjectTypes.oItems) as Items;
        if (!items.GetByKey(itemCode))
        {
            throw new System.Exception($"Não encontrado item [{itemCode}] na base de dados [{company.CompanyDB}]");
        }
        return items;
    }
    public static UserObjectsMD GetUserObjectMd(this Company company)
    {
        return company.GetBusinessObject(BoObjectTypes.oUserObjectsMD) as UserObjectsMD;
    }

    /// <summary>
    /// Always throws; the message joins the caller's text with the company's last error code and
    /// description, so it belongs right after the failing DI API call, before another call replaces
    /// that error.
    /// </summary>
    public static void ThrowExceptionForLastError(this Company company,string message)
    {
        throw new System.Exception($"{message}:\n Código do Erro [{company.GetLastErrorCode()}] - [{company.GetLastErrorDescription()}]");
    }

    public static AlternateCatNum CreateSboAlternateCatNum(this Company company)
    {
        return company.GetBusinessObject(BoObjectTypes.oAlternateCatNum) as AlternateCatNum;
    }
    /// <summary>
    /// The sign of objTypeId carries the reserve-invoice flag and its absolute value the object
    /// type: -13 yields type 13 with ReserveInvoice set to yes, and 13 yields type 13 with it set
    /// to no. With isDraft the drafts object is created instead, and DocObjectCode is set to the
    /// real type so the draft records which document it stands for; otherwise DocObjectCode keeps
    /// the value it already has.
    /// </summary>
    public static Documents CreateSboDoc(this Company sboCompany, int objTypeId, bool isDraft = false)
    {
        var isReserveInvoice =  objTypeId < 0;
        var realObjectType = (BoObjectTypes)(Math.Abs(objTypeId));
        var objType = isDraft ? BoObjectTypes.oDrafts : realObjectType;
        var sboDocument = sboCompany.GetBusinessObject(objType) as Documents;
        if (sboDocument != null)
        {
            sboDocument.ReserveInvoice = isReserveInvoice ? BoYesNoEnum.tYES : BoYesNoEnum.tNO;
            sboDocument.DocObjectCode = isDraft ? realObjectType : sboDocument.DocObjectCode;
        }
       
        return sboDocument;
    }

    /// <summary>
    /// Builds the document as CreateSboDoc does, then loads docEntry, throwing with the entry and
    /// the database name when it is not found.
    /// </summary>
    public static Documents GetSboDoc(this Company sboCompany, int objTypeId, bool isDraft, int docEntry)
    {
        var sboDocument = CreateSboDoc(sboCompany, objTypeId, isDraft);
        if (!sboDocument.GetByKey(docEntry))
        {
            throw new System.Exception($"Não encontrado o documento [{docEntry}] na base de dados [{sboCompany.CompanyDB}]");
        }
        return sboDocument;
    }
    /// <summary>
    ///     Indicates whether a sequence is null or empty.
    /// </summary>
    public static bool IsNullOrEmpty<T>(this IEnumerable<T>? source)
    {
        if (source is null)
        {
            return true;
        }

        // A sequence that is not already an array is copied to an array first, so the source is
        // enumerated once here.
        var arraySource = source as T[] ?? source.ToArray();
        return
            !arraySource.Any() ||
            !arraySource.Any();
    }

    /// <summary>
    /// Runs the statement and discards any result; the finally block releases the recordset whether
    /// DoQuery succeeds or throws.
    /// </summary>
    public static void SqlExecute(this ICompany sboCompany, string query)
    {
        var sboRecordSet = sboCompany.GetBusinessObject(BoObjectTypes.BoRecordset) as Recordset;
        try
        {
            sboRecordSet.DoQuery(query);
        }
        finally
        {
            System.Runtime.InteropServices.Marshal.ReleaseComObject(sboRecordSet);
        }
        
    }
}
