// Lets netstandard2.0 and net48 parts compile records and init-only setters.
namespace System.Runtime.CompilerServices
{
    internal static class IsExternalInit { }
}
