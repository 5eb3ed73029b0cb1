using System;
using System.Configuration;
using System.Data;
using Mono.Data.Sqlite;

public class DAL
{
    SqliteConnection con = new SqliteConnection(ConfigurationManager.ConnectionStrings["water"].ConnectionString);

    SqliteCommand cmd(string sql, object[] values)
    {
        SqliteCommand c = new SqliteCommand(sql, con);
        for (int i = 0; i < values.Length; i++)
        {
            c.Parameters.AddWithValue("@p" + i, values[i]);
        }
        return c;
    }
    DataTable get(string sql, params object[] values)
    {
        DataTable dt = new DataTable();
        new SqliteDataAdapter(cmd(sql, values)).Fill(dt);
        return dt;
    }
    public string cmppass(string user, string pass)
    {
        if (get("SELECT reg_id FROM reg WHERE reg_uname = @p0 AND reg_pass = @p1", user, pass).Rows.Count > 0)
        {
            return "PASSWORD MATCHED";
        }
        return "PASSWORD NOT MATCHED";
    }
}
