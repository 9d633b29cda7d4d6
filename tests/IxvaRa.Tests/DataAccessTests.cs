/*
 * Exercises the CMS data provider, the user-module helper and the role provider against a database
 * that TestDb rebuilds for each test. The constructor seeds five ix_UserNews rows, so IDs 1 to 5
 * are known. Col and Search wrap the custom search so that each assertion states only its filter
 * and page. The remaining tests insert their own rows with Sql and check filtering, top counts,
 * ordering, DataSet relations and provider initialization.
 */
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Configuration.Provider;
using System.Data;
using IxvaRa.BLL.SearchCustom;
using IxvaRa.Data.Access;
using IxvaRa.Data.Profile;
using IxvaRa.Entity.SearchCustom;
using Xunit;

namespace IxvaRa.Tests
{
    /// <summary>
    /// 004's data layer and role provider on the database stand-in, through the calls that build no OleDbParameter.
    /// </summary>
    public class DataAccessTests : TestDb
    {
        readonly DataProviderCms cms = new DataProviderCms();

        public DataAccessTests()
        {
            // Seeds IDs 1 to 5 in this order. The quote in o'neil is doubled so the SQL literal
            // stays valid, and the Like search later checks that a quoted value still matches.
            foreach (string name in new[] { "o'neil", "bob", "carl", "dave", "eve" })
                Sql("insert into ix_UserNews (UserName, NewsInfo, AddDateTime) values ('" + name.Replace("'", "''") + "', 'n', '2026-01-01 00:00:00')");
        }

        /// <summary>
        /// andOr defaults to 0. The OR search case shows that a column marked 1 is joined to the
        /// next condition by OR.
        /// </summary>
        static ColumnModel Col(ESearhWhere where, string column, object value, EColumnDataType type = EColumnDataType.String, int andOr = 0)
        {
            return new ColumnModel { sWhere = where, SearchColumn = column, ColumnValue = value, DataType = type, AndOr = andOr };
        }

        /// <summary>
        /// Runs a paged search over ix_UserNews and collects the ID column in reader order. count
        /// is reset to 0 before the ref call and afterwards holds the total of matching rows, not
        /// the page size. The using block disposes the reader.
        /// </summary>
        List<int> Search(int page, int size, out int count, params ColumnModel[] where)
        {
            SearchModel sm = new SearchModel { TableNames = "ix_UserNews", SelectColumns = "ID,UserName", WhereColumns = new List<ColumnModel>(where) };
            count = 0;
            List<int> ids = new List<int>();
            using (IDataReader r = cms.SearchCustom_GetListPages(page, size, sm, ref count))
                while (r.Read()) ids.Add((int)r["ID"]);
            return ids;
        }

        [Fact]
        public void SearchCustomFiltersJoinsAndPages()
        {
            int count;
            // The value keeps its quote, so "o'n" must match only o'neil, ID 1.
            Assert.Equal(new[] { 1 }, Search(1, 10, out count, Col(ESearhWhere.Like, "UserName", "o'n")));
            Assert.Equal(new[] { 2 }, Search(1, 10, out count, Col(ESearhWhere.Eq, "UserName", "bob")));
            // A Number column accepts its value given as the string "3".
            Assert.Equal(new[] { 3 }, Search(1, 10, out count, Col(ESearhWhere.Eq, "ID", "3", EColumnDataType.Number)));
            // ID > 1 and ID < 4 leave 2 and 3, returned highest first. count is 2, the filtered
            // total.
            Assert.Equal(new[] { 3, 2 }, Search(1, 10, out count, Col(ESearhWhere.GT, "ID", 1), Col(ESearhWhere.LT, "ID", 4)));
            Assert.Equal(2, count);
            // bob OR ID 5 gives 5, then 2.
            Assert.Equal(new[] { 5, 2 }, Search(1, 10, out count, Col(ESearhWhere.Eq, "UserName", "bob", andOr: 1), Col(ESearhWhere.Eq, "ID", 5, EColumnDataType.Number)));
            // With no filter, page 1 of size 2 holds IDs 5 and 4 and page 2 holds 3 and 2, while
            // count is all 5 rows.
            Assert.Equal(new[] { 5, 4 }, Search(1, 2, out count));
            Assert.Equal(new[] { 3, 2 }, Search(2, 2, out count));
            Assert.Equal(5, count);
        }

        [Fact]
        public void UserNewsListsTopWhereAndOrder()
        {
            // Top 2 of the IDs above 1, ordered by UserName: bob (ID 2), then carl.
            List<IxvaRa.Entity.UserNews> news = cms.UserNews_GetList(2, "ID > 1", "UserName");
            Assert.Equal(new[] { "bob", "carl" }, news.ConvertAll(n => n.UserName));
            Assert.Equal(2, news[0].ID);
        }

        [Fact]
        public void RemarkClassListsByWhere()
        {
            Sql("insert into ix_RemarkClass (ClassName, IsSystem) values ('news', 1); insert into ix_RemarkClass (ClassName, IsSystem) values ('mine', 0)");
            // Only the second inserted class has IsSystem 0, so the single row is 'mine' with id
            // 2.
            DataTable t = cms.RemarkClass_GetList("IsSystem = 0").Tables[0];
            Assert.Equal(1, t.Rows.Count);
            Assert.Equal("mine", t.Rows[0]["ClassName"]);
            Assert.Equal(2, t.Rows[0]["id"]);
        }

        [Fact]
        public void SpecialNewsListsNewestFirstByDefault()
        {
            Sql("insert into ix_SpecialNews (NewsID, SpecialClassID, orderid, subclassid) values (10, 1, 0, 0); insert into ix_SpecialNews (NewsID, SpecialClassID, orderid, subclassid) values (11, 1, 0, 0); insert into ix_SpecialNews (NewsID, SpecialClassID, orderid, subclassid) values (12, 2, 0, 0)");
            // Empty where and order with top 2 give the two highest NewsIDs, highest first.
            Assert.Equal(new[] { 12, 11 }, cms.SpecialNews_GetListArray("", 2, "").ConvertAll(s => s.NewsID));
            // Top 0 with a where and order "id" still returns both class-1 rows, in insertion
            // order.
            Assert.Equal(new[] { 10, 11 }, cms.SpecialNews_GetListArray("SpecialClassID = 1", 0, "id").ConvertAll(s => s.NewsID));
        }

        [Fact]
        public void PermissionListRelatesCategoriesToPermissions()
        {
            // 'b add' is inserted before 'a edit', so the expected child order shows the list
            // sorted by Description rather than by insertion.
            Sql("insert into ix_Admin_PermissionClass (Description) values ('News'); insert into ix_Admin_PermissionClass (Description) values ('Users');"
                + "insert into ix_Admin_Permissions (CategoryID, Description) values (1, 'b add'); insert into ix_Admin_Permissions (CategoryID, Description) values (1, 'a edit'); insert into ix_Admin_Permissions (CategoryID, Description) values (2, 'c lock')");
            DataSet ds = cms.AdminUser_GetPermissionList();
            Assert.Equal(2, ds.Tables.Count);
            // Rows.Find needs a primary key on the category table, and the child rows come through
            // the DataSet relation "PermissionCategories".
            DataRow news = ds.Tables[0].Rows.Find(1);
            DataRow[] perms = news.GetChildRows("PermissionCategories");
            Assert.Equal(new object[] { "a edit", "b add" }, new[] { perms[0]["Description"], perms[1]["Description"] });
            // The permission table is keyed too: ID 3 is 'c lock', under category 2.
            Assert.Equal("c lock", ds.Tables[1].Rows.Find(3)["Description"]);
        }

        [Fact]
        public void UserHelperRunsThroughTheUserModulesAccessProvider()
        {
            Sql("insert into ix_Users (UserName) values ('alice'); insert into ix_Users (UserName) values ('bob')");
            Assert.IsType<IxvaRa.Data.User.AccessProvider>(DbHelperUser.Instance.Provider());
            // bob was inserted second, so his UserID is 2, returned as an int.
            Assert.Equal(2, DbHelperUser.Instance.ExecuteScalar(CommandType.Text, "select top 1 UserID from ix_Users where UserName='bob'"));
        }

        [Fact]
        public void RoleProviderInitializesWithDefaultsAndListsRoles()
        {
            DbRoleProvider roles = new DbRoleProvider();
            // An empty name makes the provider take the name DbMembershipProvider, while
            // applicationName is read from the config.
            roles.Initialize("", new NameValueCollection { { "applicationName", "links" } });
            Assert.Equal("DbMembershipProvider", roles.Name);
            Assert.Equal("links", roles.ApplicationName);
            Sql("insert into ix_Roles (Role) values ('Editors'); insert into ix_Roles (Role) values ('Admins')");
            Assert.Equal(new[] { "Editors", "Admins" }, roles.GetAllRoles());

            // tablePrefix is accepted, but colour is not, so Initialize throws a ProviderException
            // that names it.
            NameValueCollection config = new NameValueCollection { { "tablePrefix", "x_" }, { "colour", "red" } };
            ProviderException e = Assert.Throws<ProviderException>(() => new DbRoleProvider().Initialize("roles", config));
            Assert.Equal("Unrecognized attribute: colour", e.Message);
        }
    }
}
