/*
 * Binds properties of a model object to Obberel UI controls through a fluent list. The list is
 * built by DefinirControlesPara and then Para, each optionally followed by ValorParaControle and
 * ValorParaClasse, which configure the entry Para added most recently. PreencherTela copies values
 * from an instance into the controls, and PreencherPropriedades copies control values back into
 * the instance through reflection with type conversion. LimparControles, AtivarControles and
 * DesativarControles reset, unlock or lock the same list. CasoAlterarValorDoControle hooks one
 * callback to the controls' change events, and IniciarAtualizacao and FinalizarAtualizacao toggle
 * per-entry flags that make that callback return early. The remaining members are date helpers and
 * a button that opens a menu of preset date ranges.
 */
using System.Diagnostics;
using System.Drawing;
using System.Linq.Expressions;
using System.Reflection;
using System.Windows.Forms;
using Obberel.Framework;
using Obberel.UI;
using System.Globalization;
using Button = Obberel.UI.Button;
using CheckBox = Obberel.UI.CheckBox;
using ComboBox = Obberel.UI.ComboBox;
using Control = System.Windows.Forms.Control;
using Form = Obberel.UI.Form;
using PictureBox = Obberel.UI.PictureBox;

namespace ContractOne.Services.ControleDeTelas.Extensoes
{
    
    public static class ExtensoesDoFormulario
    {
        /// <summary>
        /// Starts a fresh binding list with no entries and Classe set to default(TT); the form is
        /// only the extension target and is not read.
        /// </summary>
        public static IFormulario<TT> DefinirControlesPara<TT>(this Form form)
        {
            return new Formulario<TT>()
            {
                Classe = default(TT),
                Controles = new List<ControleDeTela<TT>>()
            };
        }
        
        /// <summary>
        /// The property name comes from the expression's PropertyInfo, so fieldName should be a
        /// plain property access such as x =&gt; x.Nome. The new entry becomes ControleCorrente,
        /// which ValorParaControle and ValorParaClasse act on, so they belong right after the Para
        /// call they refine. Registering the same property twice adds two entries, and both are
        /// processed in list order.
        /// </summary>
        public static IFormulario<TSource> Para<TSource, TProperty>(this IFormulario<TSource> formulario, Expression<Func<TSource, TProperty>> fieldName, Control userControl)
        {
            ControleDeTela<TSource> controle = new()
            {
                NomeDaPropriedade = fieldName.GetPropertyInfo()
                    .Name,
                ControleDaTela = userControl,
            };
            formulario.ControleCorrente = controle;
            formulario.Controles.Add(controle);
            return formulario;
        }
        
        /// <summary>
        /// Replaces the instance-to-control read for the current entry: PreencherControle calls
        /// this function with the instance instead of reading the named property by reflection.
        /// </summary>
        public static IFormulario<TSource> ValorParaControle<TSource>(this IFormulario<TSource> formulario, Func<TSource, object?> valorDoControle)
        {
            formulario.ControleCorrente.ValorDoControle = valorDoControle;
            return formulario;
        }

        /// <summary>
        /// Replaces the control-to-instance read for the current entry: PreencherPropriedade calls
        /// this function with the instance and assigns its result to the named property, instead of
        /// taking the control's own value.
        /// </summary>
        public static IFormulario<TSource> ValorParaClasse<TSource>(this IFormulario<TSource> formulario, Func<TSource, object ?> paraClasse)
        {
            formulario.ControleCorrente.ValorDoPropriedade = paraClasse;
            return formulario;
        }
        
        /// <summary>
        /// Controls are filled in registration order; an exception from one entry stops the loop
        /// and leaves later controls with their previous values.
        /// </summary>
        public static void PreencherTela<TSource>(this IFormulario<TSource> formulario, TSource? instance)
        {
            foreach (var pField in formulario.Controles) 
            {
                PreencherControle(instance, pField);
            }
        }
        
        /// <summary>
        /// Dispatch is by the control's full type name, not by `is`, so a subclass of a supported
        /// control has a different name, reaches the default branch and throws ArgumentException.
        /// </summary>
        public static void PreencherControle<TT>(TT? instance, ControleDeTela<TT> pField)
        {
            Control? control = pField.ControleDaTela;
            // Without a ValorDoControle function the value is read by reflection from the named
            // property, which needs a non-null instance; with one, the function receives the
            // instance as given, even null.
            object? valorClassse = pField.ValorDoControle is null
                ? instance.ObterValorDaPropriedade(pField.NomeDaPropriedade) 
                : pField.ValorDoControle(instance);
            
            switch (control.GetType()
                .FullName)
            {
                case "Obberel.UI.OptionBtn":
                    if (control is OptionBtn optionBtn)
                        optionBtn.Checked = valorClassse.To<bool>();
                    break;
                
                case "Obberel.UI.CheckBox":
                    if (control is CheckBox checkBox)
                        checkBox.Checked = valorClassse.To<bool>();
                    break;
                
                case "Obberel.UI.ComboBox":
                    if (control is ComboBox comboBox)
                    {
                        // A null value leaves the combo as it was. Call LimparControl to reset it.
                        if (valorClassse is null)
                            break;
                        comboBox.SelectedItem = valorClassse;
                    }

                    break;
                
                case "Obberel.UI.ComboBoxSimple":
                    if (control is ComboBoxSimple comboBoxSimple)
                    {
                        if (valorClassse is null)
                            break;
                        // Items are matched on Codigo through the default object comparer, which
                        // calls Equals on the boxed values. For example, a boxed int 3 matches
                        // Codigo 3 but not a long 3 or the string "3". If nothing matches, the
                        // previous selection stays.
                        foreach (ItemComboBox item in comboBoxSimple.Properties.Items)
                        {
                            if (EqualityComparer<object>.Default.Equals(item.Codigo, valorClassse)) 
                            {
                                comboBoxSimple.SelectedItem = item;
                                // This break leaves only the foreach, so the first item with an
                                // equal Codigo is selected.
                                break;
                            }
                        }
                    }

                    break;
                
                case "Obberel.UI.EditDateTime":
                case "Obberel.UI.EditMemo":
                case "Obberel.UI.EditTextButton":
                case "Obberel.UI.EditText":
                    // All four editor types are written through DevExpress BaseEdit.EditValue, and
                    // the value is assigned as is without conversion.
                    if (control is DevExpress.XtraEditors.BaseEdit baseEdit)
                        baseEdit.EditValue = valorClassse;
                    break;
                
                case "Obberel.UI.PictureBox":
                    // A byte array is turned into an image; any other value, including null or a
                    // value of another type, clears the picture.
                    if (control is PictureBox pictureBox)
                        if (valorClassse is byte[] byteImage) 
                            pictureBox.Image = byteImage.ByteArrayToImage();
                        else
                            pictureBox.Image = null!;
                    break;

                default:
                    // The exception message and paramName carry the unsupported control's full
                    // type name.
                    throw new ArgumentException($"Controle não é um controle padrão da obberel: [{control.GetType().FullName}]" , control.GetType().FullName);
            }
        }
        
        public static void LimparControles<TT>(this IFormulario<TT> formulario)
        {
            foreach (var pField in formulario.Controles) 
                LimparControl(pField);
        }
        
        /// <summary>
        /// Mirrors PreencherControle's dispatch by full type name, so the same set of controls is
        /// supported and any other type throws. Each branch puts its control into the empty state:
        /// unchecked, no selection, no edit value or no image.
        /// </summary>
        public static void LimparControl<TT>(ControleDeTela<TT> controle)
        {
            Control? control = controle.ControleDaTela;
            switch (control.GetType()
                .FullName)
            {
                case "Obberel.UI.OptionBtn":
                    if (control is OptionBtn optionBtn)
                        optionBtn.Checked = false;
                    break;

                case "Obberel.UI.CheckBox":
                    if (control is CheckBox checkBox)
                        checkBox.Checked = false;
                    break;

                case "Obberel.UI.ComboBox":
                    if (control is ComboBox comboBox)
                    {
                        // Both Text and EditValue are cleared so that neither typed text nor the
                        // bound value is left behind.
                        comboBox.Text = null;
                        comboBox.EditValue = null;
                    }

                    break;

                case "Obberel.UI.ComboBoxSimple":
                    if (control is ComboBoxSimple comboBoxSimple)
                    {
                        comboBoxSimple.EditValue = null;
                        comboBoxSimple.SelectedItem = null;
                    }

                    break;

                case "Obberel.UI.EditDateTime":
                case "Obberel.UI.EditMemo":
                case "Obberel.UI.EditTextButton":
                case "Obberel.UI.EditText":
                    if (control is DevExpress.XtraEditors.BaseEdit baseEdit)
                        baseEdit.EditValue = null;
                    break;
                
                case "Obberel.UI.PictureBox":
                    if (control is PictureBox pictureBox)
                        pictureBox.Image = null;
                    break;

                default:
                    throw new ArgumentException($"Controle não é um controle padrão da obberel: [{control.GetType().FullName}]" , control.GetType().FullName);
            }
        }
        
        /// <summary>
        /// Looks up the property on the runtime type of the instance, so a property declared on a
        /// derived class is found. The instance must not be null, and an unknown name makes
        /// InvokeMember throw.
        /// </summary>
        public static object? ObterValorDaPropriedade(this object? instance, string name)
        {
            var valor = instance!.GetType()
                .InvokeMember(name, BindingFlags.GetProperty, null, instance, Array.Empty<object?>(), CultureInfo.CurrentCulture);

            return valor;
        }
        
        /// <summary>
        /// Takes the first public property whose name matches exactly, case included. If none
        /// matches, propertyInfo is null and SetValue fails when it reads the property type.
        /// </summary>
        public static void AtribuirValorAPropriedade(this object? instance, string name, object? pValue)
        {
            var propertyInfo = instance!.GetType()
                .GetProperties()
                .FirstOrDefault(c => c.Name == name);
            
            SetValue(instance, propertyInfo!, pValue);
        }
        
        /// <summary>
        /// Assigns sourceValue to the property with conversion. Null becomes the type's default. A
        /// string going into an enum property is parsed by name. Any other value going into an enum
        /// property of a different type is handed to PropertyInfo.SetValue unchanged. Other type
        /// mismatches go through Convert.ChangeType, and equal types are assigned directly.
        /// Conversion failures are rethrown with the property name and both types.
        /// </summary>
        private static void SetValue<TT>(TT destination, PropertyInfo propertyDestination, object? sourceValue)
        {
            var destinationType = propertyDestination.PropertyType;

            // A null value is stored as the type's default, for example 0 or false for
            // non-nullable value types, and null for reference and Nullable<T> properties.
            if (sourceValue is null)
            {
                if (!destinationType.IsByRef)
                {
                    Debug.WriteLine("O campo [{0}] não é anulável. E o valor do banco está nulo", propertyDestination.Name);
                    propertyDestination.SetValue(destination, GetDefaultValue(destinationType), null);
                }
            }
            else
            {
                // This test must come before the general mismatch branch, because
                // Convert.ChangeType cannot build an enum from a string. Parsing ignores case, so
                // "ativo" and "ATIVO" both resolve to a member named Ativo.
                if (sourceValue is string && destinationType.BaseType == typeof(Enum))
                {
                    Debug.WriteLine("O campo [{0}] estão com tipos de dados diferentes. Origem [{1}] e Destino [{2}]", propertyDestination.Name, sourceValue.GetType(), destinationType);
                    try
                    {
                        propertyDestination.SetValue(destination, Enum.Parse(destinationType, sourceValue.ToString()!, true), null);
                    }
                    catch (Exception)
                    {
                       throw new Exception($"Property [{propertyDestination.Name}:{sourceValue}] Não foi possível converter de [{sourceValue.GetType()} para [{destinationType}]]");
                    }
                    return;
                }
                // Only the enum case is handled here; the value is not converted first, and any
                // rejection by SetValue surfaces as the wrapped exception below.
                if (sourceValue.GetType() != destinationType && destinationType.BaseType == typeof(Enum))
                {
                    Debug.WriteLine("O campo [{0}] estão com tipos de dados diferentes. Origem [{1}] e Destino [{2}]", propertyDestination.Name, sourceValue.GetType(), destinationType);
                    try
                    {
                        propertyDestination.SetValue(destination, sourceValue, null);
                    }
                    catch (Exception)
                    {
                        throw new Exception($"Property [{propertyDestination.Name}:{sourceValue}] Não foi possível converter de [{sourceValue.GetType()} para [{destinationType}]]");
                    }
                    return;
                }
                
                // Convert.ChangeType uses the current culture. For example, a decimal 10.5m going
                // into a double property becomes 10.5, and the string "12" going into an int
                // property becomes 12.
                if (sourceValue.GetType() != destinationType)
                {
                    Debug.WriteLine("O campo [{0}] estão com tipos de dados diferentes. Origem [{1}] e Destino [{2}]", propertyDestination.Name, sourceValue.GetType(), destinationType);
                    try
                    {
                        propertyDestination.SetValue(destination, Convert.ChangeType(sourceValue, destinationType), null);
                    }
                    catch (Exception)
                    {
                        throw new Exception($"Property [{propertyDestination.Name}:{sourceValue}] Não foi possível converter de [{sourceValue.GetType()} para [{destinationType}]]");
                    }
                    return;
                }
            }
            // Reached when the runtime type already equals the property type, or when the null
            // branch above did not assign.
            propertyDestination.SetValue(destination, sourceValue, null);
        }
        
        /// <summary>
        /// Returns a boxed zero value for non-nullable value types and null otherwise. For example,
        /// int gives 0, bool gives false, DateTime gives DateTime.MinValue, and both int? and
        /// string give null.
        /// </summary>
        public static object? GetDefaultValue(Type t)
        {
            if (t.IsValueType && Nullable.GetUnderlyingType(t) == null)
                return Activator.CreateInstance(t);
            return null;
        }
        
        /// <summary>
        /// Entries are written in registration order; if one fails, the properties assigned before
        /// it keep their new values.
        /// </summary>
        public static void PreencherPropriedades<TSource>(this IFormulario<TSource> formulario, TSource instance)
        {
            foreach (ControleDeTela<TSource> controleDeTela in formulario.Controles)
            {
                PreencherPropriedade(controleDeTela, instance);
            }
        }

        /// <summary>
        /// Caso exista nas propriedades do controle o nome da propriedade, preencher o valor do controle na propriedade.
        /// </summary>
        /// <param name="controleDeTela"></param>
        /// <param name="instance"></param>
        /// <exception cref="Exception"></exception>
        static void PreencherPropriedade<TSource>(ControleDeTela<TSource> controleDeTela, TSource instance)
        {
            // Any failure, including conversion errors from SetValue, is rethrown as an Exception
            // whose message names the property, with the original kept as InnerException.
            try
            {
                var valor = controleDeTela.ValorDoPropriedade is null 
                    ? ObterValorDoControle(controleDeTela.ControleDaTela) 
                    : controleDeTela.ValorDoPropriedade(instance);
                
                instance.AtribuirValorAPropriedade(controleDeTela.NomeDaPropriedade, valor); 
            }
            catch (Exception e)
            {
                throw new Exception($"Erro ao atribuir o controle [{controleDeTela.NomeDaPropriedade}] : {e.Message}", e);
            }
        }
        
        /// <summary>
        /// Matching uses exact type equality, so a subclass or an unlisted control returns null,
        /// which SetValue then stores as the property type's default. ComboBoxSimple returns the
        /// selected item's Codigo, the counterpart of PreencherControle's lookup by Codigo, while
        /// ComboBox returns the selected object itself.
        /// </summary>
        private static object? ObterValorDoControle(Control controle)
        {
            if (controle.GetType() == typeof(OptionBtn))
            {
                var option = controle as OptionBtn;
                return option.Checked;
            }

            if (controle.GetType() == typeof(CheckBox))
            {
                var check = controle as CheckBox;
                return check.Checked;
            }

            if (controle.GetType() == typeof(ComboBox))
            {
                var combo = controle as ComboBox;
                return combo.SelectedItem;
            }

            if (controle.GetType() == typeof(ComboBoxSimple))
            {
                var combo = controle as ComboBoxSimple;
                return (combo?.SelectedItem as ItemComboBox)?.Codigo;
            }

            if (controle.GetType() == typeof(EditText))
            {
                var edit = controle as EditText;
                return edit.EditValue;
            }

            if (controle.GetType() == typeof(EditTextButton))
            {
                var edit = controle as EditTextButton;
                return edit.EditValue;
            }

            if (controle.GetType() == typeof(EditMemo))
            {
                var edit = controle as EditMemo;
                
                return edit.EditValue;
            }

            if (controle.GetType() == typeof(EditDateTime))
            {
                var edit = controle as EditDateTime;
                return edit.EditValue;
            }

            if (controle.GetType() == typeof(Obberel.UI.PictureBox))
            {
                var image = controle as Obberel.UI.PictureBox;

                // The picture is returned as a byte array, the same form PreencherControle turns
                // back into an image.
                return image.Image.ImageToByteArray();
            }

            return null;
        }
        
        /// <summary>
        /// Both loops visit each registered entry; how each control is changed is decided in
        /// DesativarOuAtivarControles.
        /// </summary>
        public static void DesativarControles<TSource>(this IFormulario<TSource> formulario)
        {
            foreach (ControleDeTela<TSource> controleDeTela in formulario.Controles)
            {
                DesativarOuAtivarControles(controleDeTela.ControleDaTela, false);
            }
        }
        
        public static void AtivarControles<TSource>(this IFormulario<TSource> formulario)
        {
            foreach (ControleDeTela<TSource> controleDeTela in formulario.Controles)
            {
                DesativarOuAtivarControles(controleDeTela.ControleDaTela, true);
            }
        }
        
        /// <summary>
        /// Only the listed exact types are changed; PictureBox and any other type are left as they
        /// are. Option and check buttons only toggle Enabled, while the editors and combos also set
        /// ReadOnly to the opposite of ativo.
        /// </summary>
        public static void DesativarOuAtivarControles(this Control controle, bool ativo)
        {
            if (controle.GetType() == typeof(OptionBtn))
            {
                var control = controle as OptionBtn;
                control.Enabled = ativo;
            }

            if (controle.GetType() == typeof(CheckBox))
            {
                var control = controle as CheckBox;
                control.Enabled = ativo;
            }

            if (controle.GetType() == typeof(ComboBox))
            {
                var control = controle as ComboBox;
                control.Enabled = ativo;
                control.Properties.ReadOnly = !ativo;
            }
            if (controle.GetType() == typeof(ComboBoxSimple))
            {
                var control = controle as ComboBoxSimple;
                control.Enabled = ativo;
                control.Properties.ReadOnly = !ativo;
            }
            if (controle.GetType() == typeof(EditText))
            {
                var control = controle as EditText;
                control.Enabled = ativo;
                control.Properties.ReadOnly = !ativo;
            }
            if (controle.GetType() == typeof(EditTextButton))
            {
                var control = controle as EditTextButton;
                control.Enabled = ativo;
                control.Properties.ReadOnly = !ativo;
            }
            if (controle.GetType() == typeof(EditMemo))
            {
                var control = controle as EditMemo;
                control.Enabled = ativo;
                control.Properties.ReadOnly = !ativo;
            }
            if (controle.GetType() == typeof(EditDateTime))
            {
                var control = controle as EditDateTime;
                control.Enabled = ativo;
                control.Properties.ReadOnly = !ativo;
            }
        }
        
        /// <summary>
        /// DateTime.MinValue, the default of DateTime, maps to null so an unset date can be stored
        /// as empty; any other value is returned unchanged.
        /// </summary>
        public static DateTime? ObterNullIfDateMin(this DateTime dateTime) 
            => dateTime == DateTime.MinValue ? null : dateTime;
        
        /// <summary>
        /// Same MinValue-to-null mapping; other dates go through FirstHour, and
        /// LastDateOrNullIfDateMin below through LastHour.
        /// </summary>
        public static DateTime? FirstDateOrNullIfDateMin(this DateTime dateTime) 
            => dateTime == DateTime.MinValue ? null : dateTime.FirstHour();
        
        public static DateTime? LastDateOrNullIfDateMin(this DateTime dateTime) 
            => dateTime == DateTime.MinValue ? null : dateTime.LastHour();
        
        /// <summary>
        /// A null EditValue returns valorPadrao, which is default(TT) unless given; otherwise the
        /// value is converted with To&lt;TT&gt;.
        /// </summary>
        public static TT? ObterValor<TT>(this EditText editText, TT? valorPadrao = default) 
            => editText.EditValue == null ? valorPadrao : editText.EditValue.To<TT>();
        
        /// <summary>
        /// Sets the form flag and every entry's flag. The handler installed by
        /// CasoAlterarValorDoControle checks the entry flag, so changes made while it is set, for
        /// example during PreencherTela, do not reach the callback. The calls are not counted, so
        /// the first FinalizarAtualizacao re-enables everything even after nested
        /// IniciarAtualizacao calls. An exception between the two calls leaves the flags set unless
        /// the caller restores them.
        /// </summary>
        public static void IniciarAtualizacao<TSource>(this IFormulario<TSource> formulario)
        {
            formulario.NaoDispararAtualizacao = true;
            formulario.Controles.ForEach(c => c.NaoDispararAtualizacao = true);
        }
        
        /// <summary>
        /// Clears the entry flags first and the form flag last, the reverse of IniciarAtualizacao.
        /// </summary>
        public static void FinalizarAtualizacao<TSource>(this IFormulario<TSource> formulario)
        {
            formulario.Controles.ForEach(c => c.NaoDispararAtualizacao = false);
            formulario.NaoDispararAtualizacao = false;
        }
        
        /// <summary>
        /// Each call adds a new subscription per control, so calling it twice makes disparar run
        /// twice per change. The lambda captures its entry, so NaoDispararAtualizacao is read when
        /// the event fires, not when it is subscribed.
        /// </summary>
        public static void CasoAlterarValorDoControle<TSource>(this IFormulario<TSource> formulario, Action<object?, EventArgs> disparar)
        {
            foreach (ControleDeTela<TSource> controleDeTela in formulario.Controles)
            {
                controleDeTela.ControleDaTela.CasoAlterarValorDoControle((o, args) =>
                {
                    if (controleDeTela.NaoDispararAtualizacao)
                        return;
                    disparar(o, args);
                });
            }
        }
        
        /// <summary>
        /// Picks the change event for each exact type: CheckedChanged for option and check buttons,
        /// SelectedValueChanged for the combos, EditValueChanged for the editors and ImageChanged
        /// for the picture box. Any other type gets no subscription and raises no error.
        /// </summary>
        private static void CasoAlterarValorDoControle(this Control controle, Action<object?, EventArgs> disparar)
        {
            if (controle.GetType() == typeof(OptionBtn))
            {
                var control = controle as OptionBtn;
                control.CheckedChanged += (sender, args) => disparar(sender, args);
            }

            if (controle.GetType() == typeof(CheckBox))
            {
                var control = controle as CheckBox;
                control.CheckedChanged += (sender, args) => disparar(sender, args);
            }

            if (controle.GetType() == typeof(ComboBox))
            {
                var control = controle as ComboBox;
                control.SelectedValueChanged += (sender, args) => disparar(sender, args);
            }
            if (controle.GetType() == typeof(ComboBoxSimple))
            {
                var control = controle as ComboBoxSimple;
                control.SelectedValueChanged += (sender, args) => disparar(sender, args);
            }
            if (controle.GetType() == typeof(EditText))
            {
                var control = controle as EditText;
                control.EditValueChanged += (sender, args) => disparar(sender, args);
            }
            if (controle.GetType() == typeof(EditTextButton))
            {
                var control = controle as EditTextButton;
                control.EditValueChanged += (sender, args) => disparar(sender, args);
            }
            if (controle.GetType() == typeof(EditMemo))
            {
                var control = controle as EditMemo;
                control.EditValueChanged += (sender, args) => disparar(sender, args);
            }
            if (controle.GetType() == typeof(EditDateTime))
            {
                var control = controle as EditDateTime;
                control.EditValueChanged += (sender, args) => disparar(sender, args);
            }
            
            if (controle.GetType() == typeof(Obberel.UI.PictureBox))
            {
                var control = controle as Obberel.UI.PictureBox;
                control.ImageChanged += (sender, args) => disparar(sender, args);
            }
        }
        
        /// <summary>
        /// Uses a DevExpress DateTime mask with the day/month/year pattern. UseMaskAsDisplayFormat
        /// makes the control show the same pattern when it is not being edited.
        /// </summary>
        public static void ComoDataEHora(this EditDateTime editDateTime)
        {
            editDateTime.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.DateTime;
            editDateTime.Properties.Mask.EditMask = "dd/MM/yyyy";
            editDateTime.Properties.Mask.UseMaskAsDisplayFormat = true;
            editDateTime.Properties.Mask.SaveLiteral = false;
        }
        
        public static void FormateParaCpf(this EditText editText)
        {
            
        }
        
        /// <summary>
        /// Turns the button into a period picker. It sets the icon from the embedded Base64 image
        /// and opens the menu at offset (5, 5) from the button on click. Each menu item computes a
        /// start and an end date and hands them to atribuirData. The optional flags apply a range
        /// right away.
        /// </summary>
        public static void IncluirMenuComSleecaoDePeriodos(this Button button, EditDateTime editDateInicial, EditDateTime editDateFinal, bool aplicarSemanaAtual = false, bool aplicarMesAtual = false)
        {
            const string img = "iVBORw0KGgoAAAANSUhEUgAAABAAAAAQCAYAAAAf8/9hAAAAAXNSR0IArs4c6QAAAARnQU1BAACxjwv8YQUAAAAddEVYdFRpdGxlAENhbGVuZGFyO1NjaGVkdWxlcjtWaWV3hakyUgAAAphJREFUOE99kvtLU2Ech09UdtHuf0pIGiIVIpWNiNLoYqWtpaJlhqmpmWJe8pLlNEW8tExLu3gDkUxzmmUoBmGk7qLbznbc3FaS7uLs0/u+W61f9MDD8z2H8304h3M4cmwg+PzHpjXY7IHOGwnrOHm4aOBDuAiDJ8MwcOIo+o8fRp8oFG/DQhg9Rw6hO/QAukKC0XkwCG3B+/E6KBDPA/zlJODDDUeIYG2uhLWpAubGcphlZTDXP4CppohhrCqAseIeDA9zYCjJAl+YCT4/DS8D/UECW7ih8GOwkEX93Xjo7sRBlx4DTaoEs8mXGTNJUVBdvwBl/HkoYs9iSnIayiQxWgNYYCtHH32+rgTaDM/iLTFbUideZKjiI8niOUxLzmBKHIHJ6FNQJEShZd9eGvDlpM/G4XL9hsOx8g+7k+CxzeHyYveel8lGacCPK3syxgJP279ArbVC1jbO3PDG7fpXY8xCwU2Y9HMw5N3Aom0ZRbUjNLCNKyaDy7UChcayJka9ACMvYE4nYGHJibyqYXcgv+ojnMsrqG0dxfSMBTUvPjNXN48wVzZ+YuazEyBoBegy4/DjlxPZ5UM0sJ3LkQ7C6XRhUm3Gd8Jq1mv0DJ5gWXAgo/Q9DezgMsngIAGpbBjfVGY8ahhiLq2TMxfXDDDPplyBboYnXygapp92pBT20sBOLpUMdhKYUJowoZhf1Vo1Dw1FxWPOYkdSbo87QIcl+zLuV/fj65QJBY/7mPMq3jHnSnuZlQmRmFXq2M9kMNtwLaubBnZxdFgkAVqlCFYbBIsXerOesQT9vBueEJve5Q6Ik1vksRld5EInYii3/9LhJo3MaR24SkmltENCuJTYNEgCvgTyP9N3oTUvu1dhjwc6+3Ect/4PJf+aAJgzihAAAAAASUVORK5CYII=";
         
            // Every item goes through this helper, so the start editor always gets the first hour
            // of its day and the end editor the last hour of its day, whatever time of day the
            // computed dates carry.
            Action<DateTime, DateTime> atribuirData = (inicial, final) =>
            {
                editDateInicial.DateTime = inicial.FirstHour();
                editDateFinal.DateTime = final.LastHour();
            };
            
            ContextMenuStrip dataMenu = new ContextMenuStrip();
            
            button.Image = img.Base64ToImage();
            button.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.UltraFlat;
            button.Click += (s, e) =>
            {
                dataMenu.Show(button, 5, 5);
            };

            var mesAtual = new ToolStripMenuItem("Mês Atual");
            mesAtual.Click += (object? sender, EventArgs args) =>
            {
                var inicial = DateTime.Now.FirstDayOfMonth();
                var final = inicial.LastDayOfMonth();
                atribuirData(inicial, final);
            };
            
            var mesPassado = new ToolStripMenuItem("Mês Passado");
            mesPassado.Click += (object? sender, EventArgs args) =>
            {
                var inicial = DateTime.Now.AddMonths(-1).FirstDayOfMonth();
                var final = inicial.LastDayOfMonth();
                atribuirData(inicial, final);
            };
            
            var separator1 = new ToolStripSeparator();
            
            var semestreAtual = new ToolStripMenuItem("Semestre Atual");
            semestreAtual.Click += (object? sender, EventArgs args) =>
            {
                DateTime inicial; 
                DateTime final;
                // Months 1 to 6 give the first half of the year: AddMonths(5) moves January 1 to
                // June 1, and the end of that month closes the range. Later months give the second
                // half, starting at the first day of July.
                if (DateTime.Now.Month < 7)
                {
                    inicial = DateTime.Now.FirstDayOfYear();
                    final = inicial.AddMonths(5).LastDayOfMonth();
                }
                else
                {
                    inicial = DateTime.Now.FirstDayOfYear().AddMonths(6).FirstDayOfMonth();
                    final = DateTime.Now.LastDayOfYear();
                }

                atribuirData(inicial, final);
            };
            

            var anoAtual = new ToolStripMenuItem("Ano Atual");
            anoAtual.Click += (object? sender, EventArgs args) =>
            {
                var inicial = DateTime.Now.FirstDayOfYear();
                var final = inicial.LastDayOfYear();
                atribuirData(inicial, final);
            };

            var separator2 = new ToolStripMenuItem("Ano Passado");
            separator2.Click += (object? sender, EventArgs args) =>
            {
                var inicial = DateTime.Now.AddYears(-1).FirstDayOfYear();
                var final = inicial.LastDayOfYear();
                atribuirData(inicial, final);
            };
            
            var separator3 = new ToolStripSeparator();
            
            var semanaAtual = new ToolStripMenuItem("Semana Atual");
            semanaAtual.Click += (object? sender, EventArgs args) =>
            {
                var dt = DateTime.Now;
                DateTime inicial;
                DateTime final;
                // Steps back to the start of the week as set by the current culture. For example,
                // a Wednesday (3) with a Sunday-first culture (0) goes back 3 days, and with a
                // Monday-first culture (1) back 2 days. The +7 keeps the value non-negative: a
                // Sunday (0) with Monday first gives (0 - 1 + 7) % 7 = 6 days back.
                dt = dt.AddDays(-1 * (( (int)DateTime.Now.DayOfWeek - (int)Thread.CurrentThread.CurrentCulture.DateTimeFormat.FirstDayOfWeek + 7) % 7));
                inicial = dt;
                // The week runs seven days, from its start to six days later.
                final = dt.AddDays(6);
                atribuirData(inicial, final);
            };
            
            var semanaPassada = new ToolStripMenuItem("Semana Passada");
            semanaPassada.Click += (object? sender, EventArgs args) =>
            {
                var dt = DateTime.Now;
                DateTime inicial;
                DateTime final;
                dt = dt.AddDays(-1 * (( (int)DateTime.Now.DayOfWeek - (int)Thread.CurrentThread.CurrentCulture.DateTimeFormat.FirstDayOfWeek + 7) % 7) );
                // Last week starts seven days before the current week's start and also spans seven
                // days.
                inicial = dt.AddDays(-7);
                final = inicial.AddDays(6);
                atribuirData(inicial, final);
            };
            

            var separator4 = new ToolStripSeparator();
            
            var hoje = new ToolStripMenuItem("Hoje");
            hoje.Click += (object? sender, EventArgs args) =>
            {
                // Today is both bounds, so atribuirData produces today's first hour to today's
                // last hour.
                var inicial = DateTime.Now;
                atribuirData(inicial, inicial);
            };
            
            var ontem = new ToolStripMenuItem("Ontem");
            ontem.Click += (object? sender, EventArgs args) =>
            {
                // Yesterday is likewise used as both bounds of a single-day range.
                var inicial = DateTime.Now.FirstHour().AddDays(-1);
                atribuirData(inicial, inicial);
            };
            

            // The menu shows its items in this order, and each ToolStripSeparator draws a dividing
            // line between groups.
            dataMenu.Items.AddRange(new ToolStripItem[]
            {
                mesAtual,
                mesPassado,
                separator1,
                semestreAtual,
                anoAtual,
                separator2,
                semestreAtual,
                separator3,
                semanaAtual,
                semanaPassada,
                separator4,
                hoje,
                ontem,
            });

            // PerformClick runs the same handler as a user click, so the editors are filled
            // immediately. If both flags are true, the month range is applied last and is the one
            // that remains.
            if (aplicarSemanaAtual)
            {
                semanaAtual.PerformClick();
            }
            if (aplicarMesAtual)
            {
                mesAtual.PerformClick();
            }
        }
    }
}
