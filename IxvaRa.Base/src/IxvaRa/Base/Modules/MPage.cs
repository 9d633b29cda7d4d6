/*
 * Module page base that takes its user controls from a folder under Controls named after the page
 * file. During Init it loads one control into phControls, by default the first *_List.ascx in that
 * folder. PageType reads the t query value that the list links produce.
 */
using System;
using System.IO;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace IxvaRa.Base.Modules
{
    /// <summary>
    /// 模块页面：在 Init 中把 Controls/&lt;页面名&gt;/ 下的控件加入 phControls，回发可以到达
    /// </summary>
    public class MPage : Page
    {
        protected PlaceHolder phControls;

        /// <summary>
        /// 页面标题
        /// </summary>
        public virtual string PageName
        {
            get { return ""; }
        }

        /// <summary>
        /// 页面类型：查询串 t，没有时为-1
        /// </summary>
        protected int PageType
        {
            get
            {
                int t;
                // ?t=1 gives 1; a missing or non-numeric t gives -1.
                return int.TryParse(Request.QueryString["t"], out t) ? t : -1;
            }
        }

        /// <summary>
        /// 本页面的控件目录（名称不分大小写）
        /// </summary>
        private string ControlsFolder
        {
            get
            {
                string name = Path.GetFileNameWithoutExtension(Request.PhysicalPath);
                // A Controls folder beside the page must exist, or GetDirectories throws;
                // "News.aspx" matches a folder named "news", and the folder's own casing is
                // returned.
                foreach (string dir in Directory.GetDirectories(MapPath("Controls")))
                {
                    if (string.Equals(Path.GetFileName(dir), name, StringComparison.OrdinalIgnoreCase))
                        return dir;
                }
                // With no matching folder the expected path is still returned, and listing files
                // in it then throws.
                return Path.Combine(MapPath("Controls"), name);
            }
        }

        /// <summary>
        /// 加载控件目录中的一个控件
        /// </summary>
        protected void LoadAControl(string file)
        {
            phControls.Controls.Add(LoadControl("Controls/" + Path.GetFileName(ControlsFolder) + "/" + file));
        }

        /// <summary>
        /// 默认加载本页面的 *_List.ascx
        /// </summary>
        protected virtual void AddControl()
        {
            foreach (string file in Directory.GetFiles(ControlsFolder, "*_List.ascx"))
            {
                LoadAControl(Path.GetFileName(file));
                // Returns after the first match, so only one list control is loaded; which one is
                // undefined when several exist, because GetFiles has no guaranteed order.
                return;
            }
        }

        protected override void OnInit(EventArgs e)
        {
            base.OnInit(e);
            AddControl();
        }

        protected override void OnLoad(EventArgs e)
        {
            // Set before base.OnLoad so that Load handlers already see the title.
            if (!string.IsNullOrEmpty(PageName))
                Title = PageName;
            base.OnLoad(e);
        }
    }

    /// <summary>
    /// 用户模块页面
    /// </summary>
    public class MPageForUer : MPage
    {
    }
}
