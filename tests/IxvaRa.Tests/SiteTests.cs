/*
 * Drives the module's admin list, add, edit, show and delete pages, the user apply pages and the
 * home show over HTTP through SiteClient. The site database persists between tests. Tests
 * therefore read seeded rows (Mono Project as 1, nginx as 2), give each new row a unique name, and
 * find it in the admin list with Row and Id. Sign-in goes through SignIn.axd, and SiteClient keeps
 * its cookie for the requests that follow.
 */
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using Xunit;

namespace IxvaRa.Tests
{
    /// <summary>
    /// The module's admin and user pages and the home show, over HTTP against the started site.
    /// </summary>
    public class SiteTests
    {
        const string Admin = "/Modules/FriendLik/AdminPages/Links.aspx";
        const string Apply = "/Modules/FriendLik/UserPages/apply.aspx";
        const string ModuleID = "305e034e-0925-4c16-995d-a7ca05095791";
        readonly SiteClient site = new SiteClient();

        /// <summary>
        /// The list row of the link with this name, or null.
        /// </summary>
        static string Row(string list, string name)
        {
            // The tempered part keeps the match inside one row, so it cannot start at an earlier
            // <tr> and take in rows before the one whose cell equals the name exactly.
            Match m = Regex.Match(list, @"<tr>(?:(?!</tr>)[\s\S])*<td>" + Regex.Escape(name) + @"</td>[\s\S]*?</tr>");
            return m.Success ? m.Value : null;
        }

        static int Id(string row)
        {
            // Takes the row's first all-digit cell as its id.
            return int.Parse(Regex.Match(row, @"<td>(\d+)</td>").Groups[1].Value);
        }

        /// <summary>
        /// The postback target of the row's delete button.
        /// </summary>
        static string DeleteTarget(string row)
        {
            // The target sits in single quotes that the page encodes as &#39;.
            return Regex.Match(row, @"__doPostBack\(&#39;([^&]+)&#39;").Groups[1].Value;
        }

        static string Unique(string name)
        {
            // Eight hex digits from a new GUID keep names from clashing with rows left by earlier
            // runs.
            return name + " " + Guid.NewGuid().ToString("N").Substring(0, 8);
        }

        static Dictionary<string, string> Link(string name, string url)
        {
            return new Dictionary<string, string> { { "WebName", name }, { "Url", url }, { "Demo", "about " + name } };
        }

        int AddByAdmin(string name)
        {
            // t=0 without an id opens the empty add form that Post submits.
            site.Get(Admin + "?t=0");
            site.Post(Link(name, "http://add.example"), "btnSave");
            return Id(Row(site.Get(Admin), name));
        }

        [Fact]
        public void AdminListShowsTheSeed()
        {
            string list = site.Get(Admin);
            // The seeded row shows its url, the admin user and approved True.
            Assert.Contains("<td>http://www.mono-project.com</td><td>admin</td><td>True</td>", Row(list, "Mono Project"));
            Assert.Contains("?t=0&id=2", Row(list, "nginx"));
        }

        [Fact]
        public void AdminAddSavesAnApprovedLink()
        {
            string name = Unique("Added");
            site.Get(Admin + "?t=0");
            site.Post(Link(name, "http://added.example"), "btnSave");
            // An admin add stores no user, shown as &nbsp;, and is approved at once.
            Assert.Contains("<td>http://added.example</td><td>&nbsp;</td><td>True</td>", Row(site.Get(Admin), name));
        }

        [Fact]
        public void AdminEditUpdatesThatRow()
        {
            string name = Unique("Before"), renamed = Unique("After");
            int id = AddByAdmin(name);
            Assert.Contains("value=\"" + name + "\"", site.Get(Admin + "?t=0&id=" + id));
            // Only WebName changes. The other fields go back with the values the edit form was
            // filled with, so the url stays the same.
            site.Post(new Dictionary<string, string> { { "WebName", renamed } }, "btnSave");
            string list = site.Get(Admin);
            Assert.Null(Row(list, name));
            Assert.Equal(id, Id(Row(list, renamed)));
            Assert.Contains("<td>http://add.example</td>", Row(list, renamed));
        }

        [Fact]
        public void AdminShowsALinkAndAnEmptyEntryForAMissingId()
        {
            string show = site.Get(Admin + "?t=1&id=2");
            Assert.Contains("<dd class=\"WebName\">nginx</dd>", show);
            Assert.Contains("<dd class=\"Demo\">web server</dd>", show);
            // A missing id still renders the show page, with empty fields.
            Assert.Contains("<dd class=\"WebName\"></dd>", site.Get(Admin + "?t=1&id=99999"));
        }

        [Fact]
        public void AdminDeletesFromTheList()
        {
            string name = Unique("Doomed");
            AddByAdmin(name);
            string target = DeleteTarget(Row(site.Get(Admin), name));
            // The postback response already lacks the row, and a fresh load confirms it.
            Assert.Null(Row(site.Post(null, eventTarget: target), name));
            Assert.Null(Row(site.Get(Admin), name));
        }

        [Fact]
        public void UserApplySavesAnUnapprovedLinkForTheSignedInUserWithLimit()
        {
            // Without sign-in, the add form is refused.
            Assert.Contains("no permission", site.Get(Apply + "?t=0"));
            site.Get("/SignIn.axd?name=alice&id=1");
            string name = Unique("Applied");
            site.Get(Apply + "?t=0");
            Assert.Contains("添加成功", site.Post(Link(name, "http://applied.example"), "btnSave"));
            // A user's link is stored under their name and is unapproved.
            Assert.Contains("<td>http://applied.example</td><td>alice</td><td>False</td>", Row(site.Get(Admin), name));

            site.Get("/SignIn.axd?name=bob&id=2");
            // After signing in as bob, the add form is refused again.
            Assert.Contains("no permission", site.Get(Apply + "?t=0"));
        }

        [Fact]
        public void UserListShowsTheLinks()
        {
            string list = site.Get(Apply);
            Assert.Contains("<td>http://nginx.org</td>", Row(list, "nginx"));
            Assert.Contains("?t=0&box=1", list);
        }

        [Fact]
        public void UserListsDeleteOnlyTheSignedInUsersOwnLinks()
        {
            site.Get("/SignIn.axd?name=alice&id=1");
            string name = Unique("Repeated");
            site.Get(Apply + "?t=0");
            site.Post(Link(name, "http://repeated.example"), "btnSave");
            int id = Id(Row(site.Get(Admin), name));
            Assert.Contains("<li>" + name, site.Get(Apply + "?t=2"));

            site.Get("/SignIn.axd?name=bob&id=2");
            // bob asking by delid to delete alice's link leaves it listed.
            Assert.Contains("<li>" + name, site.Get(Apply + "?t=2&delid=" + id));
            string target = DeleteTarget(Row(site.Get(Apply), name));
            // bob's postback delete from the list does not remove it either.
            Assert.NotNull(Row(site.Post(null, eventTarget: target), name));

            site.Get("/SignIn.axd?name=alice&id=1");
            // alice's own delid removes only her link, and nginx stays.
            string after = site.Get(Apply + "?t=2&delid=" + id);
            Assert.DoesNotContain(name, after);
            Assert.Contains("<li>nginx", after);
            Assert.Null(Row(site.Get(Admin), name));
        }

        [Fact]
        public void UserShowAndHomeShowALink()
        {
            Assert.Contains("<dd class=\"Url\">http://www.mono-project.com</dd>", site.Get(Apply + "?t=1&id=1"));
            // The home show reaches the module through ModuleID in the mid parameter.
            Assert.Contains("<dd class=\"WebName\">nginx</dd>", site.Get("/Default.aspx?p=home&mid=" + ModuleID + "&t=1&id=2"));
        }
    }
}
