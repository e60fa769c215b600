/*
 * Holds a named approval SQL script and checks it with Validate. Chained Replace calls fill its
 * @PROCESS_ID and @USER_CODE placeholders, changing Script in place.
 */
namespace ContractOne.Domain.ScriptsApproval;
using Exceptions = ContractOne.Domain.Exeptions.Exceptions;

using ContractOne.Domain.Exeptions;

public class ScriptApproval
{
    public const string PROCESS_ID = "@PROCESS_ID";
    public const string USER_CODE = "@USER_CODE";

    public int Id { get; set; }

    public string Name { get; set; }

    public string Script { get; set; }

    public bool Enabled { get; set; }

    public Exceptions Validate()
    {
        var exceptions = new Exceptions();

        if (string.IsNullOrEmpty(this.Name))
        {
            exceptions.Add(new ContractOneException(MessageSystem.InvalidScriptApprovalName));
        }

        if (string.IsNullOrEmpty(this.Script))
        {
            exceptions.Add(new ContractOneException(MessageSystem.InvalidScript));
        }

        if (this.Script is null || !this.Script.Contains(PROCESS_ID))
        {
            exceptions.Add(new ContractOneException(MessageSystem.ParamNotFound));
        }

        return exceptions;
    }

    public ScriptApproval ReplaceProcessId(int processId)
    {
        this.Script = this.Script.Replace(PROCESS_ID, processId.ToString());

        return this;
    }

    /// <summary>
    /// Quotes the code and doubles any inner quotes, so a'b becomes 'a''b' and a null code becomes
    /// ''.
    /// </summary>
    public ScriptApproval ReplaceUserCode(string userCode)
    {
        this.Script = this.Script.Replace(USER_CODE, "'" + userCode?.Replace("'", "''") + "'");


        return this;
    }
}
