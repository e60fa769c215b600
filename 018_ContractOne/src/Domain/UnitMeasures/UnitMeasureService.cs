/*
 * Passes symbol lookups, inserts and updates for unit measures straight to the repository given in
 * the constructor, with no checks of its own.
 */
namespace ContractOne.Domain.UnitMeasures
{
    public class UnitMeasureService : IUnitMeasureService
    {
        private readonly IUnitMeasureRepository _repository;

        public UnitMeasureService(IUnitMeasureRepository repository)
        {
            _repository = repository;
        }

        public UnitMeasure GetUnitMeasureBySymbol(string symbol)
        {
            return _repository.GetUnitMeasureBySymbol(symbol);
        }

        public void Add(UnitMeasure unitMeasure)
        {
            _repository.Add(unitMeasure);
        }

        public void Update(UnitMeasure unitMeasure)
        {
            _repository.Update(unitMeasure);
        }
    }
}
