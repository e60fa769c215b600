/*
 * Maps the OUOM table through LinqToDB and looks up one unit by code. UoMMasterDataFilter builds a
 * predicate that matches UomCode exactly. The service passes the code to its repository and turns
 * a missing row into an exception carrying the not-found message with the code.
 */
using System;
using System.Linq.Expressions;
using LinqToDB.Mapping;

namespace ContractOne.Domain.BusinessOne.MeasuresUnits;

[Table(Name = "OUOM")]
public class UoMMasterData
{
    /// <summary>
    /// IsIdentity is false, so the database does not generate UomEntry and the value must be
    /// supplied.
    /// </summary>
    [Column(IsPrimaryKey = true, IsIdentity = false)]
    public int UomEntry { get; set; }
    
    [Column]
    public string UomCode { get; set; }
    
    [Column]
    public string UomName { get; set; }
}

public class UoMMasterDataFilter
{
    public static Expression<Func<UoMMasterData, bool>> GetUnitMeasureByUomCode(string uomCode)
    {
        return c=>c.UomCode == uomCode;
    }   
}

public class UoMMasterDataService : IUoMMasterDataService
{
    private readonly IUoMMasterDataRepository _uomMasterDataRepository;

    public UoMMasterDataService(IUoMMasterDataRepository uomMasterDataRepository)
    {
        _uomMasterDataRepository = uomMasterDataRepository;
    }

    public UoMMasterData GetUnitMeasureByUomCode(string uomCode)
    {
        var uomMaster = _uomMasterDataRepository.GetUnitMeasureByUomCode(uomCode);
        
        if (uomMaster is null)
        {
            // A missing code throws, so callers never get a null result.
            throw new Exception(MessageService.Message(MessageSystem.UnitMeasureNotFound, uomCode));
        }
        
        return uomMaster;
    }
}
