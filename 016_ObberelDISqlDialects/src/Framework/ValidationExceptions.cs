using System;

namespace Obberel.Framework
{
    /// <summary>Thrown by ValidationExtention when a number is not a percentage between 0 and 100.</summary>
    public class NotValidPercentException : Exception
    {
        public NotValidPercentException(string message) : base(message) { }
    }

    /// <summary>Thrown by ValidationExtention when a number is less than or equal to zero.</summary>
    public class LessOrEqualZeroException : Exception
    {
        public LessOrEqualZeroException(string message) : base(message) { }
    }
}
