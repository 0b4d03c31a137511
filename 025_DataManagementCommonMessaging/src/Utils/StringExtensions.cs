/*
 * Extension forms of string checks: IsNullOrWhiteSpace wraps the static method, and Contains finds
 * a part under a chosen comparison, such as ignoring case.
 */
using System;

namespace DataManagement.Common.Messaging.Utils
{
    public static class StringExtensions
    {
        public static bool IsNullOrWhiteSpace(this string value)
        {
            return string.IsNullOrWhiteSpace(value);
        }

        public static bool Contains(this string value, string part, StringComparison comparisonType)
        {
            return value.IndexOf(part, comparisonType) >= 0;
        }
    }
}
