// Stand-in for AjaxControlToolkit's TabContainer/TabPanel (not served by NuGet): written here from
// the pages' own usage. It renders plain HTML: a strip of header links, then every panel's content
// one after another. No client-side tab switching; ActiveTabIndex only marks the active header.
using System;
using System.ComponentModel;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace AjaxControlToolkit
{
    /// <summary>Holds TabPanel controls written inside it in the markup.</summary>
    [ParseChildren(false)]
    [PersistChildren(true)]
    public class TabContainer : WebControl, INamingContainer
    {
        public TabContainer() : base(HtmlTextWriterTag.Div)
        {
        }

        [DefaultValue(0)]
        public int ActiveTabIndex
        {
            get { object value = ViewState["ActiveTabIndex"]; return value == null ? 0 : (int)value; }
            set { ViewState["ActiveTabIndex"] = value; }
        }

        protected override void AddParsedSubObject(object obj)
        {
            if (obj is TabPanel)
            {
                Controls.Add((TabPanel)obj);
                return;
            }

            LiteralControl literal = obj as LiteralControl;
            if (literal != null && literal.Text.Trim().Length == 0)
            {
                return;
            }

            throw new HttpException("TabContainer '" + ID + "' may only contain TabPanel controls.");
        }

        protected override void AddAttributesToRender(HtmlTextWriter writer)
        {
            base.AddAttributesToRender(writer);
            if (string.IsNullOrEmpty(CssClass))
            {
                writer.AddAttribute(HtmlTextWriterAttribute.Class, "ajax__tab_container");
            }
        }

        protected override void RenderContents(HtmlTextWriter writer)
        {
            writer.AddAttribute(HtmlTextWriterAttribute.Class, "ajax__tab_header");
            writer.RenderBeginTag(HtmlTextWriterTag.Ul);
            int index = 0;
            foreach (Control control in Controls)
            {
                TabPanel panel = control as TabPanel;
                if (panel == null || !panel.Visible)
                {
                    index++;
                    continue;
                }

                if (index == ActiveTabIndex)
                {
                    writer.AddAttribute(HtmlTextWriterAttribute.Class, "ajax__tab_active");
                }
                writer.RenderBeginTag(HtmlTextWriterTag.Li);
                writer.AddAttribute(HtmlTextWriterAttribute.Href, "#" + panel.ClientID);
                writer.RenderBeginTag(HtmlTextWriterTag.A);
                writer.WriteEncodedText(panel.HeaderText ?? string.Empty);
                writer.RenderEndTag();
                writer.RenderEndTag();
                index++;
            }
            writer.RenderEndTag();

            base.RenderContents(writer);
        }
    }

    /// <summary>One tab: a header text and a ContentTemplate whose controls become page fields.</summary>
    [ParseChildren(true)]
    [PersistChildren(false)]
    public class TabPanel : WebControl, INamingContainer
    {
        public TabPanel() : base(HtmlTextWriterTag.Div)
        {
        }

        [DefaultValue("")]
        public string HeaderText
        {
            get { return (string)ViewState["HeaderText"] ?? string.Empty; }
            set { ViewState["HeaderText"] = value; }
        }

        [Browsable(false)]
        [DefaultValue(null)]
        [PersistenceMode(PersistenceMode.InnerProperty)]
        [TemplateInstance(TemplateInstance.Single)]
        public ITemplate ContentTemplate { get; set; }

        protected override void OnInit(EventArgs e)
        {
            // Build the template's controls now, so that they load view state and raise
            // postback events like controls written straight into the page.
            EnsureChildControls();
            base.OnInit(e);
        }

        protected override void CreateChildControls()
        {
            Controls.Clear();
            if (ContentTemplate != null)
            {
                ContentTemplate.InstantiateIn(this);
            }
        }

        protected override void AddAttributesToRender(HtmlTextWriter writer)
        {
            base.AddAttributesToRender(writer);
            if (string.IsNullOrEmpty(CssClass))
            {
                writer.AddAttribute(HtmlTextWriterAttribute.Class, "ajax__tab_panel");
            }
        }
    }
}
