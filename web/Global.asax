<%@ Application Language="C#" %>
<script runat="server">
    // The CMS's install step: a new site gets its database from App_Data/Schema.sql and Seed.sql.
    void Application_Start(object sender, EventArgs e)
    {
        if (!System.IO.File.Exists(Server.MapPath("~/App_Data/IxvaRa.db3")))
        {
            foreach (string file in new[] { "Schema.sql", "Seed.sql" })
                IxvaRa.Data.Profile.DbHelperCms.Instance.ExecuteNonQuery(System.Data.CommandType.Text, System.IO.File.ReadAllText(Server.MapPath("~/App_Data/" + file)));
        }
    }
</script>
