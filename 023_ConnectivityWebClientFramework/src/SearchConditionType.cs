/*
 * Defines the kinds of condition a search criterion can use, with explicit values in separate
 * ranges so that general, date, string and boolean conditions stay apart.
 */
namespace Connectivity.WebClient.Framework
{
    /// <summary>
    /// Enum of SearchConditionType.
    /// </summary>
    [System.Serializable()]
    public enum SearchConditionType
    {
        /// <summary>
        /// General conditions take the values 1 to 10.
        /// </summary>
        CONTAINS = 1,
        DOES_NOT_CONTAIN = 2,
        EQUALS = 3,
        IS_EMPTY = 4,
        IS_NOT_EMPTY = 5,
        GREATER_THAN = 6,
        GREATER_THAN_OR_EQUAL = 7,
        LESS_THAN = 8,
        LESS_THAN_OR_EQUAL = 9,
        NOT_EQUAL = 10,
        /// <summary>
        /// Date conditions start at 1000, and the string and boolean conditions continue that
        /// sequence.
        /// </summary>
        DATE_EQUALS = 1000,
        BEFORE = 1001,
        ON_OR_BEFORE = 1002,
        AFTER = 1003,
        ON_OR_AFTER = 1004,
        YESTERDAY = 1005,
        TODAY = 1006,
        TOMORROW = 1007,
        LAST_N_DAYS = 1008,
        NEXT_N_DAYS = 1009,
        LAST_WEEK = 1010,
        THIS_WEEK = 1011,
        NEXT_WEEK = 1012,
        STRING_EQUALS = 1013,
        STRING_GREATER_THAN = 1014,
        STRING_LESS_THAN = 1015,
        STRING_NOT_EQUAL = 1016,
        IS_TRUE = 1017,
        IS_FALSE = 1018,
    }
}
