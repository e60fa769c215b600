/*
 * Contract for a form bound to a T value, holding its ControleDeTela list, current control and
 * NaoDispararAtualizacao flag.
 */
using System.Collections.Generic;

namespace ContractOne.Services.ControleDeTelas;
public interface IFormulario<T>
{
    T Classe { get; set; }
    List<ControleDeTela<T>> Controles { get; set; }
    ControleDeTela<T> ControleCorrente { get; set; }
    bool NaoDispararAtualizacao { get; set; }
}
