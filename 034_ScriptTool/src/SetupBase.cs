/*
 * The "setup" script group, whose run list is filled from CommandFactory when constructed.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using TalnoVel;

namespace ScriptTool
{
    /// <summary>
    /// 公共スクリプトクラス
    /// </summary>
    public class SetupBase
        : BSBase
    {
        /// <summary>
        /// Its single string parameter fits BaseFactory's one-argument reflective construction.
        /// </summary>
        public SetupBase(string assembly)
            :
            base("setup", assembly)
        {
            RunScript.AddRange(CommandFactory.GetList());
        }
    }
}
