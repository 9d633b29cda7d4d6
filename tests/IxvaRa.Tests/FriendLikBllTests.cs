/*
 * Tests the FriendLik module's WebSiteInfo business layer, which reaches its data layer through
 * DalFactory and the module's base config, over a database rebuilt for each test. The constructor
 * seeds five links, so ids 1 to 5 are fixed, with O'Reilly as 3. The tests cover CRUD, top and
 * paged lists, keyword search, cache invalidation and cache keys, and saving from and filling form
 * controls. Two tests switch the shared config's connection, prefix or data layer type and restore
 * it in finally.
 */
using System;
using System.Collections.Generic;
using System.Web.UI.WebControls;
using IxvaRa.Base.BLL;
using IxvaRa.Modules.FriendLik;
using IxvaRa.Modules.FriendLik.ModuleCore.DAL.DataProfile;
using Xunit;
using Bll = IxvaRa.Modules.FriendLik.ModuleCore.BLL.WebSiteInfo;
using Link = IxvaRa.Modules.FriendLik.ModuleCore.Entity.WebSiteInfo;

namespace IxvaRa.Tests
{
    /// <summary>
    /// The module's BLL as the module joins it: SettingInfo -> DalFactory -> the SqlServer DAL -> the stand-in.
    /// </summary>
    public class FriendLikBllTests : TestDb
    {
        readonly Bll bll = Bll.Instance;

        public FriendLikBllTests()
        {
            foreach (string name in new[] { "Alpha", "Beta", "O'Reilly", "Delta", "Echo" })
                Sql("insert into ix_WebSiteInfo (AddUser, WebName, Url, WebLog, Demo, IsAuditing, AddDate) values ('u', '" + name.Replace("'", "''") + "', 'http://x', '', '', 0, '2026-01-01 00:00:00')");
        }

        static List<int> Ids(List<Link> links)
        {
            // Passes null through, so a rejected search can be asserted as null.
            return links == null ? null : links.ConvertAll(l => l.id);
        }

        static PlaceHolder Form(string webName, string url)
        {
            // Builds the four named text boxes that the save and fill calls work with. Only
            // WebName and Url get text.
            PlaceHolder ph = new PlaceHolder();
            foreach (string id in new[] { "WebName", "Url", "WebLog", "Demo" })
                ph.Controls.Add(new IxvaRa.Control.TextBoxVl { ID = id });
            ((TextBox)ph.Controls[0]).Text = webName;
            ((TextBox)ph.Controls[1]).Text = url;
            return ph;
        }

        [Fact]
        public void AddGetUpdateDeleteAndCount()
        {
            int id = bll.Add(new Link { WebName = "Foxtrot", Url = "http://f", Demo = "d", IsAuditing = true });
            // With five seeded rows, the first add gets id 6.
            Assert.Equal(6, id);
            Link link = bll.GetEntity(id);
            Assert.Equal("Foxtrot", link.WebName);
            Assert.True(link.IsAuditing);
            link.WebName = "Golf";
            bll.Update(link);
            Assert.Equal("Golf", bll.GetEntity(id).WebName);
            Assert.Equal(6, bll.GetCount());
            bll.Delete(id);
            // A deleted id reads back as null rather than throwing.
            Assert.Null(bll.GetEntity(id));
            // Only ids 1 and 2 are below 3.
            Assert.Equal(2, bll.GetCount("id < 3"));
        }

        [Fact]
        public void ListsTopOrderAndPages()
        {
            Assert.Equal(new[] { 5, 4 }, Ids(bll.GetListArray(2, "id desc")));
            int count;
            // Pages start at 1 and run by id descending, and count is the full total of 5.
            Assert.Equal(new[] { 5, 4 }, Ids(bll.GetListPages(1, 2, out count)));
            Assert.Equal(new[] { 3, 2 }, Ids(bll.GetListPages(2, 2, out count)));
            Assert.Equal(5, count);
        }

        [Fact]
        public void SearchLikeQuotesKeywordAndRejectsUnknownColumn()
        {
            int count;
            // The quote in the keyword is handled, and the lower-case column name is accepted.
            Assert.Equal(new[] { 3 }, Ids(bll.SearchLike(1, 10, "", out count, "O'R", "webname")));
            Assert.Equal(1, count);
            // A column outside the known ones gives null and a count of 0 instead of a result
            // list.
            Assert.Null(bll.SearchLike(1, 10, "", out count, "a", "WebName; drop table ix_WebSiteInfo"));
            Assert.Equal(0, count);
        }

        [Fact]
        public void WriteClearsCachedReads()
        {
            Assert.Equal(5, bll.GetListArray("").Count);
            bll.Add(new Link { WebName = "Hotel" });
            // The count rising to 6 shows that Add drops the cached list.
            Assert.Equal(6, bll.GetListArray("").Count);
        }

        [Fact]
        public void QueriesWhosePartsRanTogetherKeepTheirOwnCacheEntries()
        {
            // Top 11 with an empty where and top 1 with where "1" both read "11" when their parts
            // are joined. Each needs its own cache entry, so the second call returns one row, not
            // the five cached by the first.
            Assert.Equal(5, bll.GetListArray(11, "").Count);
            Assert.Equal(new[] { 1 }, Ids(bll.GetListArray(1, "1")));
            int count;
            // Likewise, page 1 of size 20 and page 12 of size 0 both join to "120", and the second
            // must give an empty page.
            Assert.Equal(5, bll.GetListPages(1, 20, out count).Count);
            Assert.Empty(bll.GetListPages(12, 0, out count));
        }

        [Fact]
        public void SavesFromControlsAndFillsThem()
        {
            // With no id among the extra columns, the entity is added, and the extra Url overrides
            // the text box value.
            bll.SaveEntityFromCtr(Form("India", "http://i"), new List<OtherColumn> { new OtherColumn("IsAuditing", "true"), new OtherColumn("Url", "http://other") });
            Link added = bll.GetEntity(6);
            Assert.Equal("India", added.WebName);
            Assert.Equal("http://other", added.Url);
            Assert.True(added.IsAuditing);

            // An id of 2 turns the save into an update of that row, so the count stays at 6.
            bll.SaveEntityFromCtr(Form("Juliett", "http://j"), new List<OtherColumn> { new OtherColumn("id", "2"), new OtherColumn("IsAuditing", "false") });
            Assert.Equal("Juliett", bll.GetEntity(2).WebName);
            Assert.Equal(6, bll.GetCount(""));

            PlaceHolder ph = Form("", "");
            bll.InitModifyCtr("2", ph);
            Assert.Equal("Juliett", ((TextBox)ph.Controls[0]).Text);
            Assert.Equal("http://j", ((TextBox)ph.Controls[1]).Text);
            // An unknown id leaves the boxes as they were.
            bll.InitModifyCtr("99", ph);
            Assert.Equal("Juliett", ((TextBox)ph.Controls[0]).Text);
        }

        [Fact]
        public void ModulesOwnConnectionReadsItsOwnTablePrefixInBothDals()
        {
            // A second table with the fl_ prefix holds two rows, so a max id of 2 proves reads go
            // there rather than to ix_WebSiteInfo, which holds 5.
            Sql("create table fl_WebSiteInfo (id int identity(1,1) primary key, AddUser nvarchar(100), WebName nvarchar(100), Url nvarchar(255), WebLog nvarchar(255), Demo ntext, IsAuditing bit, AddDate datetime)");
            Sql("insert into fl_WebSiteInfo (WebName, IsAuditing) values ('Own1', 0); insert into fl_WebSiteInfo (WebName, IsAuditing) values ('Own2', 0)");
            IxvaRa.Base.Modules.Configs.ModuleBaseConfig config = SettingInfo.Instance.GetBaseConfig.Instance;
            string type = config.DataLayerType, prefix = config.TablePrefix, conn = config.ConnectionString;
            bool sysConn = config.IsUserSysConn;
            // Points the module at its own connection to the same system database, with the fl_
            // prefix. The old values are kept for the finally block.
            config.IsUserSysConn = false;
            config.TablePrefix = "fl_";
            config.ConnectionString = IxvaRa.Base.Host.Instance.GetSysConn;
            try
            {
                Assert.Equal(2, bll.GetMaxId());
                // With the type switched to Access, reads must hit the same prefixed table.
                config.DataLayerType = "Access";
                Assert.Equal(2, bll.GetMaxId());
                int count;
                Assert.Equal(new[] { "Own2", "Own1" }, bll.GetListPages(1, 2, out count).ConvertAll(l => l.WebName));
                Assert.Equal(2, count);
            }
            finally
            {
                config.IsUserSysConn = sysConn;
                config.DataLayerType = type;
                config.TablePrefix = prefix;
                config.ConnectionString = conn;
            }
        }

        [Fact]
        public void UnknownDbtypeGivesTheFactorysMessage()
        {
            string type = SettingInfo.Instance.GetBaseConfig.Instance.DataLayerType;
            SettingInfo.Instance.GetBaseConfig.Instance.DataLayerType = "Oracle";
            try
            {
                // Assert.Throws needs exactly Exception, and the message names the Dbtype setting
                // of Base.config.
                Exception e = Assert.Throws<Exception>(() => DalFactory.DalProvider);
                Assert.Contains("Base.config中Dbtype", e.Message);
            }
            finally
            {
                SettingInfo.Instance.GetBaseConfig.Instance.DataLayerType = type;
            }
        }
    }
}
