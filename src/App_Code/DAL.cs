/*
 * Runs parameterised SQL through one SQLite connection per instance, built from the "water"
 * connection string. Every public method hands its SQL and values either to get, which fills a
 * DataTable through a data adapter, or to exec, which opens the connection, runs one statement and
 * closes it again. Both bind their values through cmd. Lookups on reg, city, connection and
 * complaint come back as tables or as fixed message strings that callers compare.
 */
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
        // The adapter opens the closed connection for the fill and closes it afterwards, so get
        // needs no Open of its own.
        new SqliteDataAdapter(cmd(sql, values)).Fill(dt);
        return dt;
    }
    void exec(string sql, params object[] values)
    {
        con.Open();
        try
        {
            cmd(sql, values).ExecuteNonQuery();
        }
        finally
        {
            // Closing in finally runs even when the statement throws, so the shared connection is
            // left closed for the next call.
            con.Close();
        }
    }
    public string cmppass(string user, string pass)
    {
        if (get("SELECT reg_id FROM reg WHERE reg_uname = @p0 AND reg_pass = @p1", user, pass).Rows.Count > 0)
        {
            return "PASSWORD MATCHED";
        }
        return "PASSWORD NOT MATCHED";
    }
    public DataTable userprofile(string uname)
    {
        return get("SELECT * FROM reg WHERE reg_uname = @p0", uname);
    }
    public string getuserct(int cityid)
    {
        // Rows[0] throws when no city has that id.
        return get("SELECT cityname FROM city WHERE cityid = @p0", cityid).Rows[0][0].ToString();
    }
    public DataTable ddlcity()
    {
        return get("SELECT cityid, cityname FROM city ORDER BY cityid");
    }
    public void savepropic(int id, string path)
    {
        exec("UPDATE reg SET reg_img = @p1 WHERE reg_id = @p0", id, path);
    }
    public void updtuserprofile(REG_BAL rb)
    {
        // @p0 is the key in WHERE and the rest follow the column order; every column, reg_img
        // included, is overwritten from rb.
        exec("UPDATE reg SET reg_fname = @p1, reg_lname = @p2, reg_age = @p3, reg_uname = @p4, reg_email = @p5, reg_add = @p6, " +
            "reg_pin = @p7, reg_cityid = @p8, reg_cno = @p9, reg_img = @p10 WHERE reg_id = @p0", rb.reg_id, rb.reg_fname,
            rb.reg_lname, rb.reg_age, rb.reg_uname, rb.reg_email, rb.reg_add, rb.reg_pin, rb.reg_cityid, rb.reg_cno, rb.reg_img);
    }
    public string svpass(string user, string newpass)
    {
        exec("UPDATE reg SET reg_pass = @p1 WHERE reg_uname = @p0", user, newpass);
        return "PASSWORD CHANGED";
    }
    public DataTable getusercon(string uname)
    {
        return get("SELECT connection.* FROM connection JOIN reg USING (reg_id) WHERE reg_uname = @p0 ORDER BY ono", uname);
    }
    public DataTable getusercmp(string uname)
    {
        return get("SELECT complaint.* FROM complaint JOIN reg USING (reg_id) WHERE reg_uname = @p0 ORDER BY ono", uname);
    }
    public DataTable conreport(string ono)
    {
        return get("SELECT connection.*, reg_fname, reg_lname, reg_add, reg_pin FROM connection JOIN reg USING (reg_id) WHERE ono = @p0", ono);
    }
    public DataTable cmpreport(string ono)
    {
        return get("SELECT complaint.*, reg_fname, reg_lname, reg_add, reg_pin FROM complaint JOIN reg USING (reg_id) WHERE ono = @p0", ono);
    }
    public string forgetpass(string email)
    {
        DataTable dt = get("SELECT reg_pass FROM reg WHERE reg_email = @p0", email);
        if (dt.Rows.Count == 0)
        {
            return "No Match Found.!!";
        }
        return dt.Rows[0][0].ToString();
    }
}
