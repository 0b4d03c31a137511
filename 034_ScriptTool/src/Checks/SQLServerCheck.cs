using System;
using System.Data.SqlClient;
using TalnoVel;

namespace ScriptTool
{
    /// <summary>
    /// The SQL server SQLSERVERNAME answers: a connection opens, with SQLUSER and SQLPASSWORD
    /// when they are given, else as the current Windows user.
    /// </summary>
    public class SQLServerCheck : BSCheck
    {
        public SQLServerCheck()
        {
            Action = Resources.GetString("SQLServerCheck");
        }

        protected override ErrorCodes DoCheck()
        {
            string server = Arguments.Instance.GetValue(string.Empty, IniUtil.Keyword.SQLSERVERNAME);
            string user = Arguments.Instance.GetValue(string.Empty, IniUtil.Keyword.SQLUSER);

            SqlConnectionStringBuilder builder = new SqlConnectionStringBuilder();
            builder.DataSource = server;
            builder.ConnectTimeout = 5;
            if (user.Length > 0)
            {
                builder.UserID = user;
                builder.Password = Arguments.Instance.GetValue(string.Empty, IniUtil.Keyword.SQLPASSWORD);
            }
            else
            {
                builder.IntegratedSecurity = true;
            }

            try
            {
                using (SqlConnection connection = new SqlConnection(builder.ConnectionString))
                {
                    connection.Open();
                    Message = string.Format(Resources.GetString("SQLServerFound"), server, connection.ServerVersion);
                }
                return ErrorCodes.SUCCESSFUL;
            }
            catch (Exception ex)
            {
                Message = string.Format(Resources.GetString("SQLServerNotFound"), server, ex.Message);
                ToolTip = Resources.GetString("SQLServerHint");
                return ErrorCodes.FAILURE;
            }
        }
    }
}
