/*
 * Holds one alert recipient as a row of three text fields (address, code and name), each declared
 * with its column name, a translated caption and a size, and read and written through its
 * property.
 */
using ContractOne.Common.Localizations;
using Obberel.DI;
using System.Data;
using System.Text;

namespace ContractOne.DI.Settings.EmailManagers.Results;

/// <summary>
/// One recipient of an alert: the e-mail address with the code and name of the user, partner or contact it belongs to.
/// </summary>
public class EmailManagerEmailResult : TableAdapter
{
    /// <summary>
    /// Sizes are 100 for the address, 50 for the code and 200 for the name; names and captions come
    /// from the two structs below.
    /// </summary>
    readonly TableAdapterField
        m_Email = new(FieldsName.Email, FieldsDescription.Email, 100),
        m_UserCode = new(FieldsName.UserCode, FieldsDescription.UserCode, 50),
        m_UserName = new(FieldsName.UserName, FieldsDescription.UserName, 200);

    public override void Create()
    {
    }

    public struct FieldsName
    {
        public static readonly string
            Email = "Email",
            UserCode = "UserCode",
            UserName = "UserName";
    }

    public struct FieldsDescription
    {
        /// <summary>
        /// Each caption goes through i18n once, when these static fields are first initialised, so
        /// it keeps the language in force at that moment.
        /// </summary>
        public static readonly string
            Email = "E-mail".i18n(),
            UserCode = "Código do Usuário".i18n(),
            UserName = "Nome do Usuário".i18n();
    }

    public string Email
    {
        // Read through the field's GetString, while the setter stores the value as given.
        get => m_Email.GetString();
        set => m_Email.Value = value;
    }

    public string UserCode
    {
        get => m_UserCode.GetString();
        set => m_UserCode.Value = value;
    }

    public string UserName
    {
        get => m_UserName.GetString();
        set => m_UserName.Value = value;
    }
}
