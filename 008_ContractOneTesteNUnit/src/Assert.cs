/*
 * Each of the ten static methods passes its arguments straight to the ClassicAssert method of the
 * same name, so classic calls resolve here while Throws, That and DoesNotThrow still come from the
 * inherited NUnit Assert; being abstract, the class cannot be instantiated.
 */
using System.Collections;
using NUnit.Framework.Legacy;

namespace ContractOneTesteNUnit;

/// <summary>
/// The fixtures call NUnit 2's assertions (AreEqual, IsTrue...) on Assert beside Throws and That; NUnit 4
/// keeps the former in ClassicAssert, so this Assert, found before NUnit's in the fixtures' namespaces, offers both.
/// </summary>
public abstract class Assert : NUnit.Framework.Assert
{
    /// <summary>
    /// Taking object, this one method serves values of any type, boxed on the way in; message is
    /// optional and args fill its format placeholders.
    /// </summary>
    public static void AreEqual(object expected, object actual, string message = null, params object[] args) => ClassicAssert.AreEqual(expected, actual, message, args);
    public static void AreNotEqual(object expected, object actual, string message = null, params object[] args) => ClassicAssert.AreNotEqual(expected, actual, message, args);
    public static void IsTrue(bool condition, string message = null, params object[] args) => ClassicAssert.IsTrue(condition, message, args);
    /// <summary>
    /// Same check as IsTrue, forwarded to ClassicAssert's shorter alias.
    /// </summary>
    public static void True(bool condition, string message = null, params object[] args) => ClassicAssert.True(condition, message, args);
    public static void IsFalse(bool condition, string message = null, params object[] args) => ClassicAssert.IsFalse(condition, message, args);
    public static void False(bool condition, string message = null, params object[] args) => ClassicAssert.False(condition, message, args);
    public static void IsNotNull(object anObject, string message = null, params object[] args) => ClassicAssert.IsNotNull(anObject, message, args);
    public static void NotNull(object anObject, string message = null, params object[] args) => ClassicAssert.NotNull(anObject, message, args);
    /// <summary>
    /// IsEmpty and IsNotEmpty take IEnumerable, the reason System.Collections is imported.
    /// </summary>
    public static void IsEmpty(IEnumerable collection, string message = null, params object[] args) => ClassicAssert.IsEmpty(collection, message, args);
    public static void IsNotEmpty(IEnumerable collection, string message = null, params object[] args) => ClassicAssert.IsNotEmpty(collection, message, args);
}
