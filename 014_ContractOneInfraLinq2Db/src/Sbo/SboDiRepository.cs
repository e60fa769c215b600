/*
 * Wraps SAP Business One DI API company and document calls behind ISboDiRepository, forwarding
 * each call and returning its result unchanged. Add, Update, Cancel and Close return the DI API
 * result code, and GetLastErrorCode and GetLastErrorDescription read the details from the same
 * company object afterwards.
 */
using ContractOne.Domain.Sbo.SboDiApi;
using SAPbobsCOM;

namespace ContractOne.Infra.Linq2Db.Sbo;

public class SboDiRepository : ISboDiRepository
{
    public string GetNewObjectKey(ICompany company)
    {
        return company.GetNewObjectKey();
    }

    public int GetLastErrorCode(ICompany company)
    {
        return company.GetLastErrorCode();
    }

    public string GetLastErrorDescription(ICompany company)
    {
        return company.GetLastErrorDescription();
    }

    /// <summary>
    /// The cast is unchecked at compile time: a TT that doesn't fit the object returned for
    /// boObjectTypes throws InvalidCastException.
    /// </summary>
    public TT GetBusinessObject<TT>(ICompany company, BoObjectTypes boObjectTypes)
    {
        return (TT)company.GetBusinessObject(boObjectTypes);
    }

    public void ReadXml(IDocuments document, string documentXml)
    {
        document.Browser.ReadXml(documentXml, 0);
    }

    /// <summary>
    /// The Object overloads of GetByKey, Add and Update bind the call at run time through dynamic,
    /// so they accept any DI API object with that method; one without it throws a
    /// RuntimeBinderException.
    /// </summary>
    public bool GetByKey(Object document, int docEntry)
    {
        return ((dynamic)document).GetByKey(docEntry);
    }

    public bool GetByKey(IDocuments document, int docEntry)
    {
        return document.GetByKey(docEntry);
    }

    public int Add(Object document)
    {
        return ((dynamic)document).Add();
    }

    public int Add(IDocuments document)
    {
        return document.Add();
    }

    public int Update(Object document)
    {
        return ((dynamic)document).Update();
    }

    public int Update(IDocuments document)
    {
        return document.Update();
    }

    public int Cancel(IDocuments document)
    {
        return document.Cancel();
    }

    public IDocuments CreateCancellationDocument(IDocuments document)
    {
        return document.CreateCancellationDocument();
    }

    public int Close(IDocuments document)
    {
        return document.Close();
    }

    /// <summary>
    /// The recordset is released in finally so the COM object is freed whether DoQuery succeeds or
    /// throws; no result is returned to the caller.
    /// </summary>
    public void ExecuteQuery(ICompany company, string query)
    {
        Recordset recordset = company.GetBusinessObject(BoObjectTypes.BoRecordset) as Recordset;
        try
        {
            recordset.DoQuery(query);
        }
        finally
        {
            if (recordset != null)
                System.Runtime.InteropServices.Marshal.ReleaseComObject(recordset);
        }
    }
}
