/*
 * Gives tests a ready-made Measurement. The constructor fills every field with a default. Each Com
 * method replaces one field and returns the same builder, so calls can be chained, and Build
 * copies the fields as they stand into a new Measurement through an object initializer. A test
 * only calls the Com methods for the values it cares about.
 */
using ContractOne.Domain.Contracts;
using ContractOne.Domain.Measurements;
using ContractOne.Domain.Measurements.MeasurementDocuments;
using ContractOne.Domain.Measurements.MeasurementLines;
using System;
using System.Collections.Generic;

namespace ContractOne.Tests.Domain.Measurements;

public class MeasurementBuilder
{
    private ContractTypeEnum _contractType;
    private string _comments;
    private DateTime _dateAdd;
    private DateTime _createDate;
    private decimal _payTotal;
    private decimal _docTotal;
    private List<MeasurementLine> _lines;
    private List<MeasurementDocument> _documents;
    private MeasurementStatusEnum _status;

    public MeasurementBuilder ComContractType(ContractTypeEnum contractType)
    {
        _contractType = contractType;
        return this;
    }

    public MeasurementBuilder ComComments(string comments)
    {
        _comments = comments;
        return this;
    }

    public MeasurementBuilder ComDateAdd(DateTime dateAdd)
    {
        _dateAdd = dateAdd;
        return this;
    }

    public MeasurementBuilder ComCreateDate(DateTime createDate)
    {
        _createDate = createDate;
        return this;
    }

    public MeasurementBuilder ComPayTotal(decimal payTotal)
    {
        _payTotal = payTotal;
        return this;
    }

    public MeasurementBuilder ComDocTotal(decimal docTotal)
    {
        _docTotal = docTotal;
        return this;
    }

    /// <summary>
    /// Keeps the caller's list reference rather than a copy, so items the caller adds to that list
    /// later are still seen by Build.
    /// </summary>
    public MeasurementBuilder ComLines(List<MeasurementLine> lines)
    {
        _lines = lines;
        return this;
    }

    public MeasurementBuilder ComDocuments(List<MeasurementDocument> documents)
    {
        _documents = documents;
        return this;
    }

    public MeasurementBuilder ComStatus(MeasurementStatusEnum status)
    {
        _status = status;
        return this;
    }

    /// <summary>
    /// Build can run more than once. Without a new ComLines or ComDocuments call, each Measurement
    /// built is given the same list objects the builder holds.
    /// </summary>
    public Measurement Build() => new()
    {
        ContractTypeEnum = _contractType,
        Comments = _comments,
        DateAdd = _dateAdd,
        CreateDate = _createDate,
        PayTotal = _payTotal,
        DocTotal = _docTotal,
        Lines = _lines,
        Documents = _documents,
        StatusEnum = _status
    };

    public MeasurementBuilder()
    {
        _contractType = ContractTypeEnum.Provider;
        _comments = "Medição de teste";
        _dateAdd = new DateTime(2026, 7, 1);
        _createDate = new DateTime(2026, 7, 1);
        _payTotal = 100;
        _docTotal = 0;
        // One line with balance 100 matches the default pay total of 100, while DocTotal is 0 and
        // there are no documents. Change these values together so the defaults stay consistent
        // with each other.
        _lines = [new MeasurementLine { LineTotalBalance = 100 }];
        _documents = [];
        _status = MeasurementStatusEnum.PendingDocument;
    }
}
