/*
 * Builds a script-group object by name through reflection: the command configuration maps the
 * group name, or its default, to a class in this assembly and an assembly string, and that class
 * is constructed with the string as its sole argument; failures yield null.
 */
using System;
using System.Text;
using System.Reflection;
using TalnoVel;

namespace ScriptTool
{
    /// <summary>
    /// 各種ファクトリクラスを提供します。
    /// </summary>
    public class BaseFactory
    {
        /// <summary>
        /// オブジェクトが生成できないようプライベートコンストラクタを定義
        /// </summary>
        private BaseFactory(){}

        /// <summary>
        /// BSBaseクラスを取得
        /// </summary>
        /// <param name="groupname">グループ名</param>
        /// <returns>BSBaseクラス</returns>
        public static BSBase GetBaseObject(string groupname)
        {
            return CreateBase(groupname);
        }

        /// <summary>
        /// BSBaseクラスを生成
        /// </summary>
        /// <param name="groupname">グループ名</param>
        /// <returns>BSBaseクラス</returns>
        private static BSBase CreateBase(string groupname)
        {
            try
            {
                // Null or empty names fall back to the configured default group.
                if (groupname == null || groupname == string.Empty)
                {
                    groupname = Connectivity.Install.Configuration.CommandConfiguration.GetConfiguration().CommandGroupDefault;
                }

                Assembly assembly = Assembly.GetExecutingAssembly();
                string classname = Connectivity.Install.Configuration.CommandConfiguration.GetConfiguration().CommandGroupClass(groupname);

                // Case-insensitive lookup that throws when absent, landing in the catch; e.g.
                // assembly "ScriptTool" with class "SetupBase" gives "ScriptTool.SetupBase".
                Type type = assembly.GetType(assembly.GetName().Name + "." + classname, true, true);

                object[] args = { Connectivity.Install.Configuration.CommandConfiguration.GetConfiguration().CommandGroupAssembly(groupname) };

                // Matches an instance constructor, public or not, taking one argument; "as" gives
                // null for types not deriving from BSBase.
                return type.InvokeMember(null, BindingFlags.DeclaredOnly
                    | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance
                    | BindingFlags.CreateInstance, null, null, args) as BSBase;
            }
            catch (Exception exception)
            {
                Utility.ShowExceptionMessage(exception, Resources.GetString("Exception"));
            }
            // Reached only after an exception, so callers must expect null.
            return default(BSBase);
        }
    }
}
