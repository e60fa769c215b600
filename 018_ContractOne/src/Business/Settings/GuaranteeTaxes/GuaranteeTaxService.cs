/*
 * Keeps guarantee tax records, each identified for business purposes by WtCode and for storage by
 * Id. Add rejects a code already stored, Update and Remove require the Id to exist, and all three
 * reject null with a plain Exception carrying a system message. SaveFromList syncs the stored set
 * to an incoming list by code, running adds, then updates, then removes through those same checks.
 */
using ContractOne.Domain;
using ContractOne.Domain.Security.Settings.GuaranteeTaxes;
using ContractOne.Domain.Services.Settings.GuaranteeTaxes;
using System;
using System.Collections.Generic;
using System.Linq;

namespace ContractOne.Business.Settings.GuaranteeTaxes
{
    public class GuaranteeTaxService : IGuaranteeTaxService
    {
        private IGuaranteeTaxRepository _guaranteeTaxRepository;

        public GuaranteeTaxService(IGuaranteeTaxRepository guaranteeTaxRepository)
        {
            _guaranteeTaxRepository = guaranteeTaxRepository;
        }

        public void Add(GuaranteeTax guaranteeTax)
        {
            if (guaranteeTax == null)
                throw new Exception(MessageService.Message(MessageSystem.NullGuaranteeTax));

            guaranteeTax.Validate();

            // Uniqueness is checked by loading all records and comparing WtCode, so a record whose
            // code is already stored is refused.
            if (_guaranteeTaxRepository.GetAll().Any(c => c.WtCode == guaranteeTax.WtCode))
                throw new Exception(MessageService.Message(MessageSystem.ExistentGuaranteeTaxCode));

            _guaranteeTaxRepository.Add(guaranteeTax);
        }

        public List<GuaranteeTax> GetAll()
        {
            return _guaranteeTaxRepository.GetAll();
        }

        /// <summary>
        /// Throws NonExistentGuaranteeTax instead of returning null.
        /// </summary>
        public GuaranteeTax GetById(int id)
        {
            var guaranteeTax = _guaranteeTaxRepository.GetById(id);

            if (guaranteeTax == null)
                throw new Exception(MessageService.Message(MessageSystem.NonExistentGuaranteeTax));

            return guaranteeTax;
        }

        public void Remove(GuaranteeTax guaranteeTax)
        {
            if (guaranteeTax == null)
                throw new Exception(MessageService.Message(MessageSystem.NullGuaranteeTax));

            guaranteeTax.Validate();

            if (!_guaranteeTaxRepository.GetAll().Any(c => c.Id == guaranteeTax.Id))
                throw new Exception(MessageService.Message(MessageSystem.NonExistentGuaranteeTax));

            _guaranteeTaxRepository.Remove(guaranteeTax);
        }

        /// <summary>
        /// Example: stored codes A, B and incoming codes B, C give add C, update B under the stored
        /// Id of B, and remove A; an empty incoming list removes every stored record.
        /// </summary>
        public void SaveFromList(List<GuaranteeTax> guaranteeTaxes)
        {
            var guaranteeTaxesInDataBase = GetAll();

            var forRemoveGuarantee = guaranteeTaxesInDataBase.Where(guarantee => !guaranteeTaxes.Any(u => u.WtCode == guarantee.WtCode)).ToList();
            // Matching is by WtCode, so each update takes the stored Id of its matched code
            // before Update checks existence by Id.
            var forUpdateGuarantee = guaranteeTaxes.Where(guarantee => guaranteeTaxesInDataBase.Any(u => u.WtCode == guarantee.WtCode)).ToList();
            var forAddGuarantee = guaranteeTaxes.Where(guarantee => !guaranteeTaxesInDataBase.Any(u => u.WtCode == guarantee.WtCode)).ToList();

             foreach (var guaranteeTaxAdd in forAddGuarantee)
                Add(guaranteeTaxAdd);

             foreach (var guaranteeTaxUpdate in forUpdateGuarantee)
             {
                guaranteeTaxUpdate.Id = guaranteeTaxesInDataBase.First(u => u.WtCode.Equals(guaranteeTaxUpdate.WtCode)).Id;
                Update(guaranteeTaxUpdate);
             }

              // Entries to remove come from the stored list itself, so Remove's Id existence check
              // finds them.
              foreach (var guaranteeTaxRem in forRemoveGuarantee)
                Remove(guaranteeTaxRem);
        }

        /// <summary>
        /// Existence is checked by Id only; the WtCode of the stored row is not compared.
        /// </summary>
        public void Update(GuaranteeTax guaranteeTax)
        {
            if (guaranteeTax == null)
                throw new Exception(MessageService.Message(MessageSystem.NullGuaranteeTax));

            guaranteeTax.Validate();

            if (!_guaranteeTaxRepository.GetAll().Any(c => c.Id == guaranteeTax.Id))
                throw new Exception(MessageService.Message(MessageSystem.NonExistentGuaranteeTax));

            _guaranteeTaxRepository.Update(guaranteeTax);
        }
    }
}
