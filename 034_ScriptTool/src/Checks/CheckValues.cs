using TalnoVel;

namespace ScriptTool
{
    /// <summary>
    /// Reads the [SETUP] settings of the checks.
    /// </summary>
    internal class CheckValues
    {
        private CheckValues()
        {
        }

        /// <summary>
        /// The setting as a number; 0 when it is absent or not a number.
        /// </summary>
        public static int Number(string key)
        {
            int value;
            return int.TryParse(Arguments.Instance.GetValue(IniUtil.Section.SETUP, key).Trim(), out value) ? value : 0;
        }
    }
}
