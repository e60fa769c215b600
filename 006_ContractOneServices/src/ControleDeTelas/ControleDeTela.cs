using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace ContractOne.Services.ControleDeTelas;

/// <summary>
/// Binds one property of T (by name) to one control of a screen; the optional functions replace
/// the reading of the property for the control and the reading of the control for the property.
/// </summary>
public class ControleDeTela<T>
{
    public string NomeDaPropriedade { get; set; }
    public Control ControleDaTela { get; set; }
    public Func<T, object> ValorDoControle { get; set; }
    public Func<T, object> ValorDoPropriedade { get; set; }
    public bool NaoDispararAtualizacao { get; set; }
}

/// <summary>
/// The bindings of a screen to an instance of T.
/// </summary>
public class Formulario<T> : IFormulario<T>
{
    public T Classe { get; set; }
    public List<ControleDeTela<T>> Controles { get; set; }
    public ControleDeTela<T> ControleCorrente { get; set; }
    public bool NaoDispararAtualizacao { get; set; }
}
