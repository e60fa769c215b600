/*
 * Edits the sales representative value ranges of a contract additive line through temporary range
 * objects that point back to the stored ones. CreateRangesBy wraps the stored ranges, and
 * SaveInAdditiveLine validates the edited list and writes it back. The Validate overloads, the
 * checks and both FillByBy methods share the per-range rules in Validates. Ranges are grouped by
 * effective period: periods must follow one another day by day, and within each period and revenue
 * type the value bands must follow one another cent by cent, with no repeated bounds.
 */
using ContractOne.Domain.Contracts.ContractAdditives;
using ContractOne.Domain.Contracts.ContractLines;
using ContractOne.Domain.Services.Contracts;
using System.Linq;

namespace ContractOne.Business.Contracts;

public class AdditiveLineSaleRepRangeService : IAdditiveLineSaleRepRangeService
{
        /// <summary>
        /// Each wrapper carries only RangeRef to its stored range. No value or date fields are
        /// copied into it.
        /// </summary>
        public List<AdditiveLineSaleRepRange> CreateRangesBy(ContractAdditiveLine additiveLine) 
        {
                var ranges = new List<AdditiveLineSaleRepRange>();
                
                foreach(var rang in additiveLine.SaleRepRanges)
                {
                        var newRange = new AdditiveLineSaleRepRange();
                        newRange.RangeRef = rang;
                        ranges.Add(newRange);
                }
                
                return ranges;
        }

        /// <summary>
        /// The whole list is validated first, so a broken rule throws before any stored range
        /// changes. Entries without RangeRef get a new range that is linked back and appended. The
        /// rest update their referenced range in place, with dates stored without time.
        /// </summary>
        public void SaveInAdditiveLine(ContractAdditiveLine additiveLine, List<AdditiveLineSaleRepRange> tempRanges)
        {
            Validate(tempRanges);
            
            foreach (AdditiveLineSaleRepRange line in tempRanges)
            {
	            bool isNew = false;
	            AdditiveLineSaleRepRange? range = line.RangeRef ?? null;
	            if (range is null)
	            {
		            range = new AdditiveLineSaleRepRange();
		            line.RangeRef = range;
		            isNew = true;
	            }
	            
                range.InitialValue = line.InitialValue;
				range.EndValue = line.EndValue;
				range.Percent = line.Percent;
				range.RevenueTypeId = line.RevenueTypeId;
				range.EffectiveDateInitial = line.EffectiveDateInitial.Date;
				range.EffectiveDateFinal = line.EffectiveDateFinal.Date;
				
				if (isNew)
	            {
		            additiveLine.SaleRepRanges.Add(range);
	            }
            }
            
            // Runs after the copy so it sees the line's final ranges, including any newly added
            // ones.
            ValidSaleRepType(additiveLine);
        }

        /// <summary>
        /// Receives the period groups built in Validate(List) and splits each one again by
        /// RevenueTypeId. The value-band checks therefore compare only ranges that share both a
        /// period and a revenue type.
        /// </summary>
        public void Validate(IEnumerable<IGrouping<object, AdditiveLineSaleRepRange>> rangesGroupedRevEffDate)
        {
	        foreach (IGrouping<object, AdditiveLineSaleRepRange> revenueTypeIds in rangesGroupedRevEffDate)
	        {
		        IEnumerable<IGrouping<int, AdditiveLineSaleRepRange>> renges = revenueTypeIds.ToList().GroupBy(c => c.RevenueTypeId);
		            
		        foreach (IGrouping<int, AdditiveLineSaleRepRange> revenueTypeId in renges)
		        {
			        foreach(AdditiveLineSaleRepRange range in revenueTypeId)
			        {
				        Validates(range);
				        CheckIfExistOverlappedRange(revenueTypeId, range);
				        CheckIfExistDuplicateInitalValue(revenueTypeId, range);
				        CheckIfExistDuplicateEndValue(revenueTypeId, range);      
			        }
		        }	    
	        }	        
        }
        
        /// <summary>
        /// Only the nearest higher band is checked, which is the one with the smallest InitialValue
        /// above this range's. Its start must be exactly this EndValue plus 0.01. For example,
        /// 0.01–100.00 must be followed by 100.01, and a next band starting at 100.02 or 50.00
        /// throws. The top band has no successor and passes.
        /// </summary>
        public void CheckIfExistOverlappedRange(IEnumerable<AdditiveLineSaleRepRange> rangesNotDeleteds, AdditiveLineSaleRepRange range)
        {
	        var nextRange = rangesNotDeleteds.OrderBy(c => c.InitialValue).FirstOrDefault(c => c.InitialValue > range.InitialValue);

	        if (nextRange == null) return;

	        var expectedInitERange = range.EndValue + 0.01M;
	        
	        if (nextRange.InitialValue != expectedInitERange)
	        {
		        throw new Exception($"O valor inicial do intervalo subsequente ao [{range.EndValue:n2}] deve ser [{expectedInitERange:n2}]");
	        }
        }
        
        /// <summary>
        /// The range itself is in the collection, so a count above one means another range shares
        /// this EndValue.
        /// </summary>
        public void CheckIfExistDuplicateEndValue(IEnumerable<AdditiveLineSaleRepRange> rangesNotDeleteds, AdditiveLineSaleRepRange range)
        {
        	if (rangesNotDeleteds.Count(c => c.EndValue == range.EndValue) > 1)
        	{
        		throw new Exception($"O valor final [{range.EndValue:n2}] está duplicado, deve existir somente uma vez");
        	}
        }

        /// <summary>
        /// Same rule as the end-value check, applied to InitialValue.
        /// </summary>
        public void CheckIfExistDuplicateInitalValue(IEnumerable<AdditiveLineSaleRepRange> rangesNotDeleteds, AdditiveLineSaleRepRange range)
        {
	        if (rangesNotDeleteds.Count(c => c.InitialValue == range.InitialValue) > 1)
	        {
		        throw new Exception($"O valor inicial [{range.InitialValue:n2}] está duplicado, deve existir somente uma vez");
	        }
        }
        
        /// <summary>
        /// Ranges and a range type must be given together. A type other than none with no ranges
        /// throws, and ranges whose type is none throw too.
        /// </summary>
        public void ValidSaleRepType(ContractAdditiveLine additiveLine)
	    {
		    var asRanges = additiveLine.SaleRepRanges;
		    if (!additiveLine.IsSaleRepRangeTypeNone() && !asRanges.Any())
		    {
			    throw new Exception("Nâo foi encontrada definição de intervalo de valores e percentuais.");
		    }
		    if (asRanges.Any() && additiveLine.IsSaleRepRangeTypeNone())
		    {
			    throw new Exception("Tipo de intervalo de valor não informado.");
		    }
	    }

        /// <summary>
        /// Groups by the date parts of both effective dates using anonymous-type value equality, so
        /// ranges with the same start day and end day form one period. The sequence of periods is
        /// checked before the bands inside each period.
        /// </summary>
        public void Validate(List<AdditiveLineSaleRepRange> additiveLineSaleRepRanges)
        {
	        var rangesGroupedByEffDate = additiveLineSaleRepRanges.GroupBy(c
		        => new { InitialDate = c.EffectiveDateInitial.Date, FinalDate = c.EffectiveDateFinal.Date });
	        
	        ValidateEffectDateGrouped(rangesGroupedByEffDate);
	        
	        Validate(rangesGroupedByEffDate);  
        }
        
        /// <summary>
        /// Takes the first range of each group to represent that period, since all members share
        /// the same two dates, and checks each period against all the others.
        /// </summary>
        public void ValidateEffectDateGrouped(IEnumerable<IGrouping<object, AdditiveLineSaleRepRange>> rangesGroupedRevEffDate)
        {
        	var allEffDateRanges = new List<AdditiveLineSaleRepRange>();
        	foreach (IGrouping<object, AdditiveLineSaleRepRange> revenueTypeIds in rangesGroupedRevEffDate)
        	{
        		allEffDateRanges.Add(revenueTypeIds.FirstOrDefault());
        	}
        
        	foreach (AdditiveLineSaleRepRange range in allEffDateRanges)
        	{
        		CheckIfExistOverlappedDate(allEffDateRanges.ToList(), range); 
        	}
        }
        
        /// <summary>
        /// Two periods with the same start day throw. Otherwise, the period with the smallest start
        /// day after this one must begin on the day after this one ends. For example, a period
        /// ending 31/01 must be followed by one starting 01/02. The latest period has no successor
        /// and passes.
        /// </summary>
        public void CheckIfExistOverlappedDate(IEnumerable<AdditiveLineSaleRepRange> rangesNotDeleteds, AdditiveLineSaleRepRange rangeByEffDate)
        {
        	if (rangesNotDeleteds.Count(c => c.EffectiveDateInitial.Date == rangeByEffDate.EffectiveDateInitial.Date) > 1)
        	{
        		throw new Exception($"A vigência inicial [{rangeByEffDate.EffectiveDateInitial:dd/MM/yyyy}] está duplicada, deve existir somente uma vez");
        	}
        	var nextRange = rangesNotDeleteds.OrderBy(c => c.EffectiveDateInitial).FirstOrDefault(c => c.EffectiveDateInitial.Date > rangeByEffDate.EffectiveDateInitial.Date);
        	if (nextRange == null) return;
        
        	var expectedInitERange = rangeByEffDate.EffectiveDateFinal.AddDays(1);
        	
        	// The comparison uses the full DateTime of the next period's start, including any time
        	// part.
        	if (nextRange.EffectiveDateInitial != expectedInitERange)
        	{
        		throw new Exception($"A vigência inicial do intervalo subsequente à data [{rangeByEffDate.EffectiveDateFinal:dd/MM/yyyy}] deve ser [{expectedInitERange:dd/MM/yyyy}]");
        	}
        }
        
        /// <summary>
        /// Builds a detached copy with dates truncated to the day. The source is then validated, so
        /// invalid input throws instead of returning the copy.
        /// </summary>
        public AdditiveLineSaleRepRange FillByBy(AdditiveLineSaleRepRange additiveRange)
        {
	        var range = new AdditiveLineSaleRepRange();
	        range.InitialValue = additiveRange.InitialValue;
	        range.EndValue = additiveRange.EndValue;
	        range.Percent = additiveRange.Percent;
	        range.RevenueTypeId = additiveRange.RevenueTypeId;
	        range.EffectiveDateInitial = additiveRange.EffectiveDateInitial.Date;
	        range.EffectiveDateFinal = additiveRange.EffectiveDateFinal.Date;

	        Validates(additiveRange);
	        
	        return range;
        }
        
        /// <summary>
        /// Holds the per-range rules shared by the list checks and both FillByBy methods. The first
        /// rule that fails throws.
        /// </summary>
        public void Validates(AdditiveLineSaleRepRange revenueTypeId)
	    {
		    // A RevenueTypeId of zero is treated as not provided.
		    if (revenueTypeId.RevenueTypeId == 0) throw new Exception("Tipo de receita não informado");
            CheckInicialValue(revenueTypeId.InitialValue);
		    CheckFinalValue(revenueTypeId.InitialValue, revenueTypeId.EndValue);
		    ValidEffectiveDates(revenueTypeId);
	    }

	    public void CheckInicialValue(decimal initialValue)
        {
            if (initialValue < 0.01M) throw new Exception("Valor inicial não pode ser menor que 0.01");
        }

        public void CheckFinalValue(decimal initialValue, decimal endValue)
        {
            // Equal bounds are rejected as well, so 10.00–10.00 throws while 10.00–10.01 passes.
            if (endValue <= initialValue) throw new Exception("Valor final não pode ser menor ou igual ao valor inicial");
        }

        public void ValidEffectiveDates(AdditiveLineSaleRepRange revenueTypeId)
	    {
		    // DateTime.MinValue is the default of an unset DateTime, so it is treated as a missing
		    // date.
		    if (DateTime.MinValue.Equals(revenueTypeId.EffectiveDateInitial))
		    {
			    throw new Exception("Vigência inicial não informada");
		    }
		    
		    if (DateTime.MinValue.Equals(revenueTypeId.EffectiveDateFinal))
		    {
			    throw new Exception("Vigência final não informada");
		    }
		    
		    // Only a start after the end is rejected. A one-day period with equal dates passes.
		    if (revenueTypeId.EffectiveDateInitial > revenueTypeId.EffectiveDateFinal)
		    {
			    throw new Exception("Vigência inicial não pode ser superior à vigência final.");
		    }
	    }

	    /// <summary>
	    /// This is an explicit interface implementation. Calls made through
	    /// IAdditiveLineSaleRepRangeService get a ContractLineSaleRepRange built with the same
	    /// copying and validation, while calls on the class type get the AdditiveLineSaleRepRange
	    /// version above.
	    /// </summary>
	    ContractLineSaleRepRange IAdditiveLineSaleRepRangeService.FillByBy(AdditiveLineSaleRepRange additiveRange)
	    {
			var range = new ContractLineSaleRepRange();
			range.InitialValue = additiveRange.InitialValue;
			range.EndValue = additiveRange.EndValue;
			range.Percent = additiveRange.Percent;
			range.RevenueTypeId = additiveRange.RevenueTypeId;
			range.EffectiveDateInitial = additiveRange.EffectiveDateInitial.Date;
			range.EffectiveDateFinal = additiveRange.EffectiveDateFinal.Date;

			Validates(additiveRange);
	        
		    return range;
	    }
}
