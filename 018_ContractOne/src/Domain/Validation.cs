/*
 * Guard helpers for domain rules. The Assert methods raise a ContractOneException whose text comes
 * from MessageService for a MessageSystem code, except AssertIsNotZero, which throws a plain
 * Exception. Several have a boolean twin that reports the same condition without throwing. Date
 * checks treat null, DateTime.MinValue and DateTime.MaxValue as unset, and the comparisons run
 * that check before casting. Inputs arrive as object, so a boxed value of the wrong type can make
 * a cast throw InvalidCastException instead.
 */
using ContractOne.Domain.Exeptions;
using ContractOne.Domain.Helper;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Security.Claims;
using System.Security.Cryptography;

namespace ContractOne.Domain
{
    public static class Validation
    {
        /// <summary>
        /// Extension on object, so it reads as value.AssertNotNull(...). The parameters go to
        /// MessageService.Message along with the code.
        /// </summary>
        public static void AssertNotNull(this object object1, MessageSystem message, params string[] parameters)
        {
            if (object1 == null)
            {
                throw new ContractOneException(MessageService.Message(message, parameters));
            }
        }

        public static void AssertNotIsLessThanOrEqualZero(object value, MessageSystem message)
        {
            // The as casts yield null unless value is a boxed int or decimal, and a lifted
            // comparison with null is false. So null, long or double values pass unchecked, while
            // an int 0 or -5 throws.
            if (((value as int?) <= 0) == true)
            {
                throw new ContractOneException(MessageService.Message(message));
            }
            if (((value as decimal?) <= 0) == true)
            {
                throw new ContractOneException(MessageService.Message(message));
            }
        }

        public static void AssertNotIsEqualNullOrZero(object object1, MessageSystem message)
        {
            // Null is rejected first, then zero or negative int and decimal values, both with the
            // same message.
            AssertNotNull(object1, message);
            AssertNotIsLessThanOrEqualZero(object1, message);
        }

        /// <summary>
        /// A value of another type is checked by its text.
        /// </summary>
        public static void AssertIsNotNullOrEmpty(object value, MessageSystem message, params string[] parameters)
        {
            AssertIsNotNullOrEmpty(value?.ToString(), message, parameters);
        }

        /// <summary>
        /// Whitespace counts as present: " " passes, and only null and "" throw.
        /// </summary>
        public static void AssertIsNotNullOrEmpty(string value, MessageSystem message, params string[] parameters)
        {
            if (string.IsNullOrEmpty(value))
            {
                throw new ContractOneException(MessageService.Message(message, parameters));
            }
        }

        public static void AssertDateIsNotLessThan(object value, object minimum, MessageSystem message)
        {
            // Both dates are checked with the InvalidDate message, not the caller's, and value
            // before minimum. Only a failed comparison uses message.
            AssertIsNotInvalidDate(value, MessageSystem.InvalidDate);
            AssertIsNotInvalidDate(minimum, MessageSystem.InvalidDate);

            var date = (DateTime)value;
            var less = (DateTime)minimum;

            // Compares full date and time, so the same day at a later hour than minimum passes and
            // an earlier hour throws.
            if (date < less)
            {
                throw new ContractOneException(MessageService.Message(message));
            }
        }

        public static bool DateIsLessThan(object value, object minimum)
        {
            // Unset or null dates count as less. For example, null against any minimum returns
            // true, so callers treat it as failing.
            if (IsInvalidDate(value) || IsInvalidDate(minimum))
                return true;

            var date = (DateTime)value;
            var less = (DateTime)minimum;

            if (date < less)
                return true;

            return false;
        }

        public static void AssertDateIsNotGraterThan(object value, object maximum, MessageSystem message)
        {
            AssertIsNotInvalidDate(value, MessageSystem.InvalidDate);
            AssertIsNotInvalidDate(maximum, MessageSystem.InvalidDate);

            var date = (DateTime)value;
            var greater = (DateTime)maximum;

            // Unlike the lower-bound check, both sides go through FirstHour before they are
            // compared.
            if (date.FirstHour() > greater.FirstHour())
            {
                throw new ContractOneException(MessageService.Message(message));
            }
        }


        /// <summary>
        /// The default message is InvalidDate, and MinValue and MaxValue mean an unset date. A
        /// non-null boxed value that is not a DateTime makes the cast throw InvalidCastException.
        /// </summary>
        public static void AssertIsNotInvalidDate(this object value, MessageSystem message=MessageSystem.InvalidDate)
        {
            AssertNotNull(value, message);

            if ((DateTime)value == DateTime.MinValue || (DateTime)value == DateTime.MaxValue)
            {
                throw new ContractOneException(MessageService.Message(message));
            }
        }

        /// <summary>
        /// Same sentinels as AssertIsNotInvalidDate, reported as true instead of thrown.
        /// </summary>
        public static bool IsInvalidDate(object value) 
        {
            if(value == null)
                return true;

            if ((DateTime)value == DateTime.MinValue || (DateTime)value == DateTime.MaxValue)
                return true;

            return false;
        }


        /// <summary>
        /// Uses the raw text, not a MessageSystem code, and tests exact equality: 0.0 and -0.0
        /// throw, but 1e-12 passes.
        /// </summary>
        public static void AssertIsNotZero(double value, string message)
        {
            if (value == 0)
            {
                throw new Exception(message);
            }
        }

        /// <summary>
        /// Null or empty always passes. Surrounding spaces are ignored, so with maximum 3 the value
        /// "  abc  " passes and "abcd" throws.
        /// </summary>
        public static void AssertLength(string value, int maximum, MessageSystem message)
        {
            if (string.IsNullOrEmpty(value))
            {
                return;
            }

            if (value.Trim().Length > maximum)
            {
               throw new ContractOneException(MessageService.Message(message));
            }
        }

        /// <summary>
        /// Non-throwing twin of AssertLength with the same trimming and empty-value rule.
        /// </summary>
        public static bool LengthIsGreaterThan(string value, int maximum)
        {
            if (string.IsNullOrEmpty(value))
            {
                return false;
            }

            return value.Trim().Length > maximum;
        }

        public static void AssertIfLinesIsNotEmpty<T>(IEnumerable<T> list, MessageSystem message)
        {
            // Count() may enumerate the whole sequence; null and zero items both throw.
            if (list == null || list.Count() == 0)
            {
                throw new ContractOneException(MessageService.Message(message));
            }
        }

        public static bool LinesIsEmpty<T>(IEnumerable<T> list)
        {
            return (list == null || list.Count() == 0);
        }

    }
}
