/*
 * Shows a WebsiteList under a row of buttons, in either a websites view or a links view. Each
 * button handler reads the list's focused item as a virtual directory or as a link, then runs an
 * operation, opens a dialog or launches the item. Every handler that can change data refreshes the
 * list afterwards. Operations go through Run, which shows the operation's error text when it
 * fails. ShowType is the one place where the view is switched, and it keeps the view and share
 * buttons in step with the view.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using BriteLor.ListView;
using BriteLor.Operations;
using BriteLor.Operations.WHS;
using BriteLor.Operations.Website;
using BriteLor.Types.IIs;
using BriteLor.Types.WHS;
using Microsoft.HomeServer.Extensibility;

namespace BriteLor.PrileniaTab
{
  /// <summary>
  /// The add-in's tab in the console: the websites or the links, with buttons for what can be
  /// done to them. The list refreshes after each change.
  /// </summary>
  public class ConsoleTab : UserControl
  {
    private Panel buttonPanel;
    private WHSUtils.Controls.Button buttonAdd;
    private WHSUtils.Controls.Button buttonRemove;
    private WHSUtils.Controls.Button buttonProperties;
    private WHSUtils.Controls.Button buttonOpenWebsite;
    private WHSUtils.Controls.Button buttonOpenShare;
    private WHSUtils.Controls.Button buttonView;
    private WebsiteList websiteList;
    private ToolTip toolTip;
    private System.ComponentModel.IContainer components = null;

    /// <summary>
    /// The console hands the tab its services, through which addresses and shares are opened.
    /// </summary>
    public ConsoleTab(IConsoleServices zServices)
    {
      InitializeComponent();
      // Kept in Globals rather than in a field, where the launch helpers called by the open
      // buttons can reach it.
      Globals.ConsoleServices = zServices;

      buttonAdd.Text = Strings.Panel_Button_Add;
      buttonRemove.Text = Strings.Panel_Button_Remove;
      buttonProperties.Text = Strings.Panel_Button_Props;
      buttonOpenWebsite.Text = Strings.Panel_Button_OpenWebsite;
      buttonOpenShare.Text = Strings.Panel_Button_OpenShare;
      toolTip.SetToolTip(buttonAdd, Strings.Panel_Button_TT_Add);
      toolTip.SetToolTip(buttonRemove, Strings.Panel_Button_TT_Remove);
      toolTip.SetToolTip(buttonProperties, Strings.Panel_Button_TT_Props);

      // ShowType is used rather than setting websiteList.Type directly, because it also labels the
      // view button and sets the share button's state.
      ShowType(DisplayType.Websites);
    }

    /// <summary>
    /// The view button offers the other view; folder shares belong to websites alone.
    /// </summary>
    private void ShowType(DisplayType zType)
    {
      websiteList.Type = zType;

      bool links = zType == DisplayType.Links;
      // The button names the view it switches to. While links are shown, it offers websites.
      buttonView.Text = links ? Strings.Panel_Button_ViewWebsites : Strings.Panel_Button_ViewLinks;
      toolTip.SetToolTip(buttonView, links ? Strings.Panel_Button_TT_ViewWebsites : Strings.Panel_Button_TT_ViewLinks);
      // A link has no folder, so Open Share is disabled in the links view.
      buttonOpenShare.Enabled = !links;
    }

    private bool Confirm(string zText)
    {
      // Any answer but Yes returns false, and the removal is skipped.
      return MessageBox.Show(this, zText, Strings.ConfirmDelete_Title, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes;
    }

    /// <summary>
    /// A failed operation says why.
    /// </summary>
    private bool Run(BaseOp zOp)
    {
      // Only Result.OK counts as success. Any other result shows zOp.ErrorString and returns
      // false.
      if (zOp.Execute() == Result.OK)
        return true;

      MessageBox.Show(this, zOp.ErrorString, "Error", MessageBoxButtons.OK, MessageBoxIcon.Stop);
      return false;
    }

    private void EditLink(WebsiteLink zLink)
    {
      // The dialog's result is not checked. Callers refresh the list afterwards either way.
      using (Properties.Link.Dialog dialog = new Properties.Link.Dialog())
      {
        dialog.Link = zLink;
        dialog.ShowDialog(this);
      }
    }

    private void OnAdd(object sender, EventArgs e)
    {
      // In the websites view Add runs the add-site wizard. In the links view it adds a blank link
      // first and then opens it for editing.
      if (websiteList.Type == DisplayType.Websites)
      {
        using (Wizard.AddSite.Dialog wizard = new Wizard.AddSite.Dialog())
        {
          wizard.ShowDialog(this);
        }
      }
      else
      {
        WebsiteLink link = new WebsiteLink();
        // EditLink runs only when AddLink succeeds, so a failed add shows its error and opens no
        // dialog.
        if (Run(new AddLink(link)))
          EditLink(link);
      }
      // The list is refreshed even when the wizard or the edit was cancelled.
      websiteList.RefreshList();
    }

    private void OnRemove(object sender, EventArgs e)
    {
      VirtualDir dir = websiteList.FocusedItemAsVirtualDir;
      WebsiteLink link = websiteList.FocusedItemAsWebsiteLink;

      // The directory is tried first. With nothing focused, neither branch runs and the list is
      // only refreshed.
      if (dir != null && Confirm(Strings.ConfirmDelete_Website))
        Run(new RemoveWebsite(dir));
      else if (link != null && Confirm(Strings.ConfirmDelete_Link))
        Run(new RemoveLink(link));
      websiteList.RefreshList();
    }

    private void OnProperties(object sender, EventArgs e)
    {
      VirtualDir dir = websiteList.FocusedItemAsVirtualDir;
      WebsiteLink link = websiteList.FocusedItemAsWebsiteLink;

      if (dir != null)
      {
        // The site dialog edits a clone of dir and copies the alias, path and access back into dir
        // only when its apply succeeds.
        using (Properties.Site.Dialog dialog = new Properties.Site.Dialog(dir))
        {
          dialog.ShowDialog(this);
        }
      }
      else if (link != null)
      {
        EditLink(link);
      }
      websiteList.RefreshList();
    }

    private void OnOpenWebsite(object sender, EventArgs e)
    {
      VirtualDir dir = websiteList.FocusedItemAsVirtualDir;
      WebsiteLink link = websiteList.FocusedItemAsWebsiteLink;

      // Opening works in both views, while Open Share below acts only on a website.
      if (dir != null)
        Globals.LaunchWebsite(dir);
      else if (link != null)
        Globals.LaunchWebsite(link);
    }

    private void OnOpenShare(object sender, EventArgs e)
    {
      VirtualDir dir = websiteList.FocusedItemAsVirtualDir;
      if (dir != null)
        Globals.LaunchFolder(dir.Path);
    }

    private void OnView(object sender, EventArgs e)
    {
      ShowType(websiteList.Type == DisplayType.Websites ? DisplayType.Links : DisplayType.Websites);
    }

    protected override void Dispose(bool disposing)
    {
      if (disposing && (components != null))
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    /// <summary>
    /// websiteList is added before buttonPanel, so the panel docks at the top first and the list
    /// fills only the space below it. The view button is anchored right, so it stays at the right
    /// edge when the tab widens.
    /// </summary>
    private void InitializeComponent()
    {
      this.components = new System.ComponentModel.Container();
      this.buttonPanel = new Panel();
      this.buttonAdd = new WHSUtils.Controls.Button();
      this.buttonRemove = new WHSUtils.Controls.Button();
      this.buttonProperties = new WHSUtils.Controls.Button();
      this.buttonOpenWebsite = new WHSUtils.Controls.Button();
      this.buttonOpenShare = new WHSUtils.Controls.Button();
      this.buttonView = new WHSUtils.Controls.Button();
      this.websiteList = new WebsiteList();
      this.toolTip = new ToolTip(this.components);
      this.buttonPanel.SuspendLayout();
      this.SuspendLayout();
      // 
      // buttonPanel
      // 
      this.buttonPanel.Controls.Add(this.buttonAdd);
      this.buttonPanel.Controls.Add(this.buttonRemove);
      this.buttonPanel.Controls.Add(this.buttonProperties);
      this.buttonPanel.Controls.Add(this.buttonOpenWebsite);
      this.buttonPanel.Controls.Add(this.buttonOpenShare);
      this.buttonPanel.Controls.Add(this.buttonView);
      this.buttonPanel.Dock = DockStyle.Top;
      this.buttonPanel.Location = new Point(0, 0);
      this.buttonPanel.Name = "buttonPanel";
      this.buttonPanel.Size = new Size(840, 36);
      this.buttonPanel.TabIndex = 0;
      // 
      // buttonAdd
      // 
      this.buttonAdd.Location = new Point(4, 4);
      this.buttonAdd.Margins = 1;
      this.buttonAdd.Name = "buttonAdd";
      this.buttonAdd.Size = new Size(100, 28);
      this.buttonAdd.TabIndex = 0;
      this.buttonAdd.Click += new EventHandler(this.OnAdd);
      // 
      // buttonRemove
      // 
      this.buttonRemove.Location = new Point(108, 4);
      this.buttonRemove.Margins = 1;
      this.buttonRemove.Name = "buttonRemove";
      this.buttonRemove.Size = new Size(100, 28);
      this.buttonRemove.TabIndex = 1;
      this.buttonRemove.Click += new EventHandler(this.OnRemove);
      // 
      // buttonProperties
      // 
      this.buttonProperties.Location = new Point(212, 4);
      this.buttonProperties.Margins = 1;
      this.buttonProperties.Name = "buttonProperties";
      this.buttonProperties.Size = new Size(100, 28);
      this.buttonProperties.TabIndex = 2;
      this.buttonProperties.Click += new EventHandler(this.OnProperties);
      // 
      // buttonOpenWebsite
      // 
      this.buttonOpenWebsite.Location = new Point(316, 4);
      this.buttonOpenWebsite.Margins = 1;
      this.buttonOpenWebsite.Name = "buttonOpenWebsite";
      this.buttonOpenWebsite.Size = new Size(100, 28);
      this.buttonOpenWebsite.TabIndex = 3;
      this.buttonOpenWebsite.Click += new EventHandler(this.OnOpenWebsite);
      // 
      // buttonOpenShare
      // 
      this.buttonOpenShare.Location = new Point(420, 4);
      this.buttonOpenShare.Margins = 1;
      this.buttonOpenShare.Name = "buttonOpenShare";
      this.buttonOpenShare.Size = new Size(100, 28);
      this.buttonOpenShare.TabIndex = 4;
      this.buttonOpenShare.Click += new EventHandler(this.OnOpenShare);
      // 
      // buttonView
      // 
      this.buttonView.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Right)));
      this.buttonView.Location = new Point(736, 4);
      this.buttonView.Margins = 1;
      this.buttonView.Name = "buttonView";
      this.buttonView.Size = new Size(100, 28);
      this.buttonView.TabIndex = 5;
      this.buttonView.Click += new EventHandler(this.OnView);
      // 
      // websiteList
      // 
      this.websiteList.Dock = DockStyle.Fill;
      this.websiteList.Name = "websiteList";
      this.websiteList.TabIndex = 1;
      // 
      // ConsoleTab
      // 
      this.Controls.Add(this.websiteList);
      this.Controls.Add(this.buttonPanel);
      this.Name = "ConsoleTab";
      this.Size = new Size(840, 480);
      this.buttonPanel.ResumeLayout(false);
      this.ResumeLayout(false);
    }
  }
}
