/*
 * Keeps a numbering series for one object type: the counters, the prefix and the digit count, plus
 * its table and column names with display labels. NextNumber has a private setter, so it changes
 * only through IncrementNext and AddNext. Validate throws on the first missing value.
 */
namespace ContractOne.Domain.Security.Settings.DocumentNumbers;
using ContractOne.Domain.Enums;
using ContractOne.Domain.Exeptions;


public class DocumentNumber
{
	/// <summary>
	/// Table gives the table name and FieldsName the column names. FieldsDescription holds the
	/// matching labels that Validate puts into its messages.
	/// </summary>
	public static readonly string Table = "IV_C1_DOCNUMBER";

    public struct FieldsName
    {
        public static string Code = "Code";
        public static string InitialNumber = "InitialNumber";
        public static string NextNumber = "NextNumber";
        public static string BeginString = "BeginString";
        public static string NumDigits = "NumDigits";
        public static string ObjType = "ObjType";
    }

    public struct FieldsDescription
    {
        public static string Code = "Código";
        public static string InitialNumber= "Número Inicial";
        public static string NextNumber = "Próximo Número";
        public static string BeginString= "Prefixo";
        public static string NumDigits = "Qantidade de Dígitos";
        public static string ObjType = "Tipo de Documento";
    }

    /// <summary>
    /// Id Da numeração
    /// </summary>
    public int Id { get; set; }

    /// <summary>
    /// Número inícial
    /// </summary>
    public int InitialNumber { get; set; }

    /// <summary>
    /// Próximo Número
    /// </summary>
    public int NextNumber { get; private set; }

    /// <summary>
    /// Prefixo
    /// </summary>
    public string BeginString { get; set; }

    /// <summary>
    /// Quantidade de Digitos
    /// </summary>
    public int NumDigits { get; set; }

    /// <summary>
    /// Objeto em qual a numeração é aplicada
    /// </summary>
    public int ObjType { get; set; }

    /// <summary>
    /// Próximo Número para Adicionar.
    /// </summary>
    public int NextNumberToAdd { get; set; }

    /// <summary>
    /// Casts ObjType directly, so a number with no matching ObjectType member still yields a value
    /// instead of failing.
    /// </summary>
    public ObjectType ObjTypeEnum
    {
        get
        {
            return (ObjectType)this.ObjType;
        }
    }

    public string Code { get; set; }

    /// <summary>
    /// Lifts NextNumber to InitialNumber when it is below, then always adds one: Initial 100 with
    /// Next 0 gives 101, and Next 150 gives 151. Returns this so calls can be chained.
    /// </summary>
    public DocumentNumber IncrementNext ()
    {
        if (this.NextNumber < this.InitialNumber)
        {
            this.NextNumber = this.InitialNumber;
        }

        this.NextNumber ++;

        return this;
    }

    /// <summary>
    /// Copies NextNumberToAdd into NextNumber only when it is positive; zero or a negative value
    /// leaves NextNumber unchanged.
    /// </summary>
    public DocumentNumber AddNext()
    {
        if (this.NextNumberToAdd > 0)
        {
            this.NextNumber = this.NextNumberToAdd;
        }

        return this;
    }

    /// <summary>
    /// Throws at the first failed rule, so only one problem is reported per call. InitialNumber and
    /// NextNumber may be zero, but NumDigits and ObjType must be above zero and BeginString must be
    /// non-empty.
    /// </summary>
    public void Validate()
    {
        if (this.InitialNumber < 0)
        {
            throw new ContractOneException(string.Format(MessageService.Message(MessageSystem.ValueNotInformed), FieldsDescription.InitialNumber));
        }

        if (this.NextNumber < 0)
        {
            throw new ContractOneException(string.Format(MessageService.Message(MessageSystem.ValueNotInformed), FieldsDescription.NextNumber));
        }

        if (string.IsNullOrEmpty(this.BeginString))
        {
            throw new ContractOneException(string.Format(MessageService.Message(MessageSystem.ValueNotInformed), FieldsDescription.BeginString));
        }

        if (this.NumDigits <= 0)
        {
            throw new ContractOneException(string.Format(MessageService.Message(MessageSystem.ValueNotInformed), FieldsDescription.NumDigits));
        }

        if (this.ObjType <= 0)
        {
            throw new ContractOneException(string.Format(MessageService.Message(MessageSystem.ValueNotInformed), FieldsDescription.ObjType));
        }
    }
}
