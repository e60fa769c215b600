// Namespaces of the framework that the add-on's files import (a using directive each) but take no type from.
// A namespace exists only with a type in it, so each holds this one type, which nobody calls.

namespace Obberel.DI.B1.Taxes
{
    public static class NamespaceDoc
    {
    }
}

namespace Obberel.DI.B1.TransactionLog
{
    public static class NamespaceDoc
    {
    }
}

namespace Obberel.DI.B1.Contracts
{
    public static class NamespaceDoc
    {
    }
}

namespace Obberel.DI.B1.UserFields
{
    public static class NamespaceDoc
    {
    }
}

namespace Obberel.DI.B1.DAL
{
    public static class NamespaceDoc
    {
    }
}

namespace Obberel.DI.SboLogin
{
    public static class NamespaceDoc
    {
    }
}

namespace Obberel.DI.Extensions
{
    public static class NamespaceDoc
    {
    }
}

namespace Obberel.DI.Extentions
{
    public static class NamespaceDoc
    {
    }
}

namespace Obberel.DI.Expressions
{
    public static class NamespaceDoc
    {
    }
}

namespace Obberel.DI.Mapping
{
    public static class NamespaceDoc
    {
    }
}

namespace Obberel.DI.Interfaces
{
    public static class NamespaceDoc
    {
    }
}

namespace Obberel.DI.Validators
{
    public static class NamespaceDoc
    {
    }
}

namespace Obberel.DI.Helpers
{
    public static class NamespaceDoc
    {
    }
}

namespace Obberel.Framework.Exceptions
{
    public static class NamespaceDoc
    {
    }
}

namespace Obberel.Framework.Helpers
{
    public static class NamespaceDoc
    {
    }
}
