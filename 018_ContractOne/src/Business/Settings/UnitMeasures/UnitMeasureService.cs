/*
 * Manages unit-of-measure records keyed by symbol and brings the stored set in line with an
 * incoming list. Add, Update and Delete each look the symbol up in the repository, call the
 * repository only when their checks pass, and append error, success or information entries to one
 * shared response instead of throwing. SaveFromList compares the incoming list with the stored
 * units to build removals, updates and inserts. It runs them in that order through the same three
 * methods and returns the shared response with every message gathered along the way.
 */
using ContractOne.Domain;
using ContractOne.Domain.Enums;
using ContractOne.Domain.Exeptions;
using ContractOne.Domain.Security.Settings.UnitMeasures;
using ContractOne.Domain.Services.Settings.UnitMeasures;
using System;
using System.Collections.Generic;
using System.Linq;

namespace ContractOne.Business.Settings.UnitMeasures
{
    public class UnitMeasureService : IUnitMeasureService
    {
        private IUnitMeasureRepository _unitMeasureRepository;
        private IUnitTypeRepository _unitTypeRepository;
        /// <summary>
        /// Created once per service instance and never cleared, so messages from every Add, Update
        /// and Delete call on the same instance build up here and are all returned by SaveFromList.
        /// </summary>
        private readonly ContractOneResultResponse _contractOneResultResponse;

        public UnitMeasureService(
            IUnitMeasureRepository unitMeasureRepository,
            IUnitTypeRepository unitTypeRepository
            )
        {
            _unitMeasureRepository = unitMeasureRepository;
            _unitTypeRepository = unitTypeRepository;
            _contractOneResultResponse = new ContractOneResultResponse();
        }

        public IEnumerable<UnitMeasure> GetAll()
            => _unitMeasureRepository.GetAll();

        public UnitMeasure GetBySymbol(string symbol)
            => _unitMeasureRepository.GetBySymbol(symbol);

        /// <summary>
        /// Records validation errors and duplicate-symbol errors, and inserts only when validation
        /// passed and no stored unit has the symbol; exceptions from the repository insert are
        /// caught and recorded with their message.
        /// </summary>
        public void Add(UnitMeasure unitMeasure)
        {
            var result = unitMeasure.Validate();

            var unitMeasureDB = _unitMeasureRepository.GetBySymbol(unitMeasure.Symbol);
            if (unitMeasureDB != null)
            {
                _contractOneResultResponse.result.Add(new ResultResponse(
                    MessageType.Error.ToString(),
                    MessageService.Message(MessageSystem.UnitSymbolAlreadyExists, new[] { unitMeasure.Symbol }),
                    unitMeasure.Symbol));
            }

            // When the stored symbol equals the incoming one this condition holds as well, so a
            // duplicate symbol produces the same error entry a second time.
            if (unitMeasureDB != null && unitMeasure.Symbol == unitMeasureDB.Symbol)
            {
                _contractOneResultResponse.result.Add(new ResultResponse(
                    MessageType.Error.ToString(),
                    MessageService.Message(MessageSystem.UnitSymbolAlreadyExists, new[] { unitMeasure.Symbol }),
                    unitMeasure.Symbol));
            }

            _contractOneResultResponse.AddRange(result.result);
            try
            {
                // A found record blocks the insert even when validation succeeded; the early
                // return inside try also skips the success message.
                if (result.HasError() || unitMeasureDB != null) return;

                _unitMeasureRepository.Add(unitMeasure);

                _contractOneResultResponse.result.Add(new ResultResponse(
                    MessageType.Success.ToString(),
                    MessageService.Message(MessageSystem.AddSuccessFull),
                    unitMeasure.Symbol));

                return;
            }
            catch (Exception ex)
            {
                _contractOneResultResponse.result.Add(new ResultResponse(
                    MessageType.Error.ToString(), ex.Message, unitMeasure.Symbol));
            }
        }

        public void Update(UnitMeasure unitMeasure)
        {
            var result = unitMeasure.Validate();
            // A missing symbol is recorded in the validation result itself, the same result the
            // HasError check below inspects before the repository update runs.
            if (_unitMeasureRepository.GetBySymbol(unitMeasure.Symbol) == null)
            {
                result.result.Add(new ResultResponse(
                  MessageType.Error.ToString(),
                  MessageService.Message(MessageSystem.UnitMeasureNotFound, new[] { unitMeasure.Symbol }),
                  unitMeasure.Symbol));
            }
            _contractOneResultResponse.result.AddRange(result.result);

            if (result.HasError()) return;

            try
            {
                _unitMeasureRepository.Update(unitMeasure);
                _contractOneResultResponse.result.Add(new ResultResponse(
                  MessageType.Information.ToString(),
                  MessageService.Message(MessageSystem.UpdateSuccessFull, new[] { unitMeasure.Symbol }),
                  unitMeasure.Symbol));

                return;
            }
            catch (Exception ex)
            {
                _contractOneResultResponse.result.Add(new ResultResponse(
                    MessageType.Error.ToString(), ex.Message, unitMeasure.Symbol));
            }
        }

        /// <summary>
        /// Looks the unit up by symbol only. A null argument or an unknown symbol records
        /// UnitMeasureNotFound and returns without touching the repository. In the null case an
        /// empty string is used as both the message argument and the key.
        /// </summary>
        public void Delete(UnitMeasure unitMeasure)
        {
            try
            {
                if (unitMeasure == null)
                {
                    _contractOneResultResponse.result.Add(new ResultResponse(
                        MessageType.Error.ToString(),
                        MessageService.Message(MessageSystem.UnitMeasureNotFound, new[] { string.Empty }),
                        string.Empty));
                    return;
                }

                var unitMeasureDB = _unitMeasureRepository.GetBySymbol(unitMeasure.Symbol);
                if (unitMeasureDB == null)
                {
                    _contractOneResultResponse.result.Add(new ResultResponse(
                        MessageType.Error.ToString(),
                        MessageService.Message(MessageSystem.UnitMeasureNotFound, new[] { unitMeasure.Symbol }),
                        unitMeasure.Symbol));
                    return;
                }

                if (unitMeasureDB != null)
                {
                    // The object passed in, not the stored copy found above, is handed to the
                    // repository.
                    _unitMeasureRepository.Delete(unitMeasure);
                }
                _contractOneResultResponse.result.Add(new ResultResponse(
                    MessageType.Information.ToString(),
                    MessageService.Message(MessageSystem.DeletedSuccesFull),
                    unitMeasure.Symbol));

            }
            catch (Exception ex)
            {
                _contractOneResultResponse.result.Add(new ResultResponse(
                    MessageType.Error.ToString(), ex.Message, unitMeasure?.Symbol));
            }
        }

        private void GetUnitMeasureAndValid(string symbol, MessageSystem msgSystem, Exceptions exs)
        {
        }

        public IEnumerable<UnitType> GetUnitTypes()
            => _unitTypeRepository.GetAll();

        /// <summary>
        /// Example: stored kg and m with incoming m and l gives removals [kg], updates [m] and
        /// inserts [l]. Symbols are compared with string.Equals, which is case-sensitive, so KG and
        /// kg count as different units.
        /// </summary>
        public ContractOneResultResponse SaveFromList(List<UnitMeasure> unitsMeasure)
        {
            // Read once; ToList forces all three lists to be built from this snapshot before any
            // removal, update or insert runs.
            var unitsInDb = GetAll();

            //Buscar unidades pendentes de remover na lista do banco de dados
            //Essas unidades nao existe no XML
            var unitsRemovePending = unitsInDb
                   .Where(unit => !unitsMeasure.Any(u => u.Symbol.Equals(unit.Symbol)))
                   .ToList();

            //Buscar unidades existentes no banco pra ser alterada
            var unitsToUpdate = unitsMeasure
                   .Where(unit => unitsInDb.Any(u => u.Symbol.Equals(unit.Symbol)))
                   .ToList();

            //Buscar unidades somente no XML para serem adicionada ao banco
            var unitsToInsert = unitsMeasure
                   .Where(unit => !unitsInDb.Any(u => u.Symbol.Equals(unit.Symbol)))
                   .ToList();

            // Removals run first, then updates, then inserts, and every outcome lands in the
            // shared response returned below.
            RemoveUnits(unitsRemovePending);
            UpdateUnits(unitsToUpdate);
            AddUnits(unitsToInsert);

            return _contractOneResultResponse;
        }

        /// <summary>
        /// Each helper calls the public method per item; repository failures are caught inside
        /// those methods, so the loop carries on with the next unit.
        /// </summary>
        private void RemoveUnits(List<UnitMeasure> unitsMeasure)
        {
            foreach (var unit in unitsMeasure)
            {
                Delete(unit);
            }
        }

        private void UpdateUnits(List<UnitMeasure> unitsMeasure)
        {
            foreach (var unit in unitsMeasure)
            {
                Update(unit);
            }
        }

        private void AddUnits(List<UnitMeasure> unitsMeasure)
        {
            foreach (var unit in unitsMeasure)
            {
                Add(unit);
            }
        }
    }
}
