/*
 * Drives the module's widget, model control, settings page and ajax service through a running site
 * with SiteClient. SiteClient posts each form back from the last fetched page, so every Post here
 * follows a Get of the page it submits. The site keeps these settings between tests, so the widget
 * test sets its count back at the end.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text.RegularExpressions;
using Xunit;

namespace IxvaRa.Tests
{
    /// <summary>
    /// The module's widget, model control, settings and ajax service, and the model-control drop-down,
    /// over HTTP against the started site's host pages.
    /// </summary>
    public class ExtensionTests
    {
        readonly SiteClient site = new SiteClient();

        MatchCollection WidgetLinks()
        {
            // Widget items are anchors with single-quoted hrefs. Their encoded ampersands are
            // decoded before the hrefs are requested.
            return Regex.Matches(site.Get("/Default.aspx?p=home"), @"<li><a href='([^']+)'>([^<]+)</a></li>");
        }

        void SaveWidgetCount(string count)
        {
            // Fetching the widget admin page first gives Post the form fields to send back.
            site.Get("/Admin.aspx?c=widget");
            site.Post(new Dictionary<string, string> { { "txtNum", count } }, "btnSave");
        }

        [Fact]
        public void WidgetListsLinksToTheHomeShowAndKeepsItsEditedCount()
        {
            SaveWidgetCount("10");
            MatchCollection links = WidgetLinks();
            // With a count of 10, the widget shows at least the two seeded links.
            Assert.True(links.Count >= 2);
            foreach (Match link in links)
            {
                string href = WebUtility.HtmlDecode(link.Groups[1].Value);
                Assert.Matches(@"^/Default\.aspx\?p=home&mid=305e034e-0925-4c16-995d-a7ca05095791&t=1&id=\d+$", href);
                // Following each link must show the same name as the anchor text.
                Assert.Contains("<dd class=\"WebName\">" + link.Groups[2].Value + "</dd>", site.Get(href));
            }

            SaveWidgetCount("1");
            Assert.Contains("value=\"1\"", site.Get("/Admin.aspx?c=widget"));
            Assert.Equal(1, WidgetLinks().Count);
            // Returns the count to 10, the value the start of this test sets.
            SaveWidgetCount("10");
        }

        [Fact]
        public void ModelControlRendersItsSavedSettingsAndGivesBackItsValue()
        {
            site.Get("/Admin.aspx?c=model&id=2");
            // Box type 1 with a saved height and width renders a textarea sized by them and filled
            // from the v query value.
            site.Post(new Dictionary<string, string> { { "drpBoxType", "1" }, { "txtHeight", "80" }, { "txtWidth", "300" } }, "btnSave");
            string page = site.Get("/Admin.aspx?c=model&id=2&v=hello");
            Assert.Matches(@"<textarea[^>]*name=""ctrl\$txtBox""[^>]*style=""height:80px;width:300px;"">\r?\n?hello</textarea>", page);
            Assert.Contains("<option selected=\"selected\" value=\"1\">", page);

            // Type 0 with empty sizes switches the control to a single-line input.
            site.Post(new Dictionary<string, string> { { "drpBoxType", "0" }, { "txtHeight", "" }, { "txtWidth", "" } }, "btnSave");
            Assert.Contains("<input type=\"text\" value=\"hello\" name=\"ctrl$txtBox\"", site.Get("/Admin.aspx?c=model&id=2&v=hello"));
            // Posting btnValue echoes the control's entered value in the page.
            Assert.Contains("value: world", site.Post(new Dictionary<string, string> { { "txtBox", "world" } }, "btnValue"));
        }

        [Fact]
        public void ModelCtrListsTheRecords()
        {
            string page = site.Get("/Admin.aspx");
            // The drop-down lists the records, with each id as the option value.
            Assert.Contains("<option value=\"1\">友情链接地址</option>", page);
            Assert.Contains("<option value=\"2\">友情链接说明</option>", page);
        }

        [Fact]
        public void SettingSavesIsAllowUserAddToTheModulesConfig()
        {
            // The config file lives under the site folder named by IXVARA_SITE, or under .site
            // when that variable is unset.
            string file = Path.Combine(Environment.GetEnvironmentVariable("IXVARA_SITE") ?? ".site", "Modules/FriendLik/DataStore/Configs/SettingInfo.config");
            site.Get("/Admin.aspx?c=setting");
            Assert.Contains("<IsAllowUserAdd>false</IsAllowUserAdd>", File.ReadAllText(file));
            Assert.Contains("保存成功", site.Post(new Dictionary<string, string> { { "cbIsAllow", "on" } }, "btnSave"));
            Assert.Contains("<IsAllowUserAdd>true</IsAllowUserAdd>", File.ReadAllText(file));
            // A null value drops cbIsAllow from the post, as a browser leaves out an unchecked
            // box, so the setting is saved back as false.
            site.Post(new Dictionary<string, string> { { "cbIsAllow", null } }, "btnSave");
            Assert.Contains("<IsAllowUserAdd>false</IsAllowUserAdd>", File.ReadAllText(file));
        }

        [Fact]
        public void AjaxServiceAnswersForAPostedUsername()
        {
            const string api = "/Modules/FriendLik/Ajaxget/api.asmx/";
            // ASP.NET script services wrap the return value in a "d" member: a string for
            // HelloString, and an object with Success and Message for HelloJson.
            Assert.Equal("{\"d\":\"调用了HelloString这是传来参数值bob\"}", site.Send(api + "HelloString", "application/json; charset=utf-8", "{\"username\":\"bob\"}"));
            Assert.Equal("{\"d\":{\"Success\":true,\"Message\":\"调用了HelloJson这是传来参数值ann\"}}", site.Send(api + "HelloJson", "application/json; charset=utf-8", "{\"username\":\"ann\"}"));
        }
    }
}
