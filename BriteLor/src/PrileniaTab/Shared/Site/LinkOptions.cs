/*
 * Edits a WebsiteLink in place. OnSetActive copies the link into the controls with mShowingLink
 * set, so the change handlers ignore that load. After that, every edit to the name, address or
 * page writes all three back into the link and tells the parent dialog. Get Icon downloads the
 * site's icon and stores it as the link's image.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using BriteLor.Operations;
using BriteLor.Operations.Misc;
using BriteLor.PrileniaTab.Shared.Base;
using BriteLor.Types.WHS;
using WHSUtils;

namespace BriteLor.PrileniaTab.Shared.Site
{
  /// <summary>
  /// Page that edits a link: its name, its address, the page it is on (public or private) and
  /// its icon. Each change goes straight into the link.
  /// </summary>
  public class LinkOptions : WHSPageContent
  {
    WebsiteLink mLink;
    /// <summary>
    /// True only while OnSetActive fills the controls. OnValueChanged returns early then, so
    /// loading the link doesn't count as a user change.
    /// </summary>
    bool mShowingLink;

    private Label labelInfo;
    private Label labelName;
    private TextBox textName;
    private Label labelUrl;
    private TextBox textUrl;
    private RadioButton radioPublic;
    private RadioButton radioPrivate;
    private Label labelImage;
    private PictureBox pictureIcon;
    private Button buttonGetIcon;
    private Label labelIconStatus;
    private System.ComponentModel.IContainer components = null;

    public LinkOptions(WebsiteLink zLink)
    {
      InitializeComponent();
      mLink = zLink;

      labelInfo.Text = Strings.LinkPage_L2;
      labelImage.Text = Strings.IconSelector_Label;
      radioPublic.Text = Strings.LinkPage_Public;
      radioPrivate.Text = Strings.LinkPage_Private;
    }

    public override string LongTitle { get {
      return Strings.LinkPage_LongTitle; } }

    public override string ShortTitle { get {
      return Strings.LinkPage_ShortTitle; } }

    /// <summary>
    /// Shows the link as it is now, since an earlier page may have changed it.
    /// </summary>
    public override void OnSetActive()
    {
      mShowingLink = true;
      textName.Text = mLink.Name;
      textUrl.Text = mLink.Url;
      // Any location other than Private shows as public. Both radios are set explicitly so that
      // neither keeps an earlier state.
      radioPublic.Checked = mLink.Location != LinkLocation.Private;
      radioPrivate.Checked = mLink.Location == LinkLocation.Private;
      pictureIcon.Image = mLink.Image;
      mShowingLink = false;

      DialogParent.SetToolTip(radioPublic, Strings.LinkPage_TT_Public);
      DialogParent.SetToolTip(radioPrivate, Strings.LinkPage_TT_Private);
      DialogParent.SetToolTip(buttonGetIcon, Strings.LinkPage_TT_GetIcon);
    }

    private void OnValueChanged(object sender, EventArgs e)
    {
      if (mShowingLink) return;

      // All three fields are rewritten on any change, so mLink matches the controls whichever
      // control fired.
      mLink.Name = textName.Text;
      mLink.Url = textUrl.Text;
      // When neither radio is checked, the link counts as public.
      mLink.Location = radioPrivate.Checked ? LinkLocation.Private : LinkLocation.Public;
      DialogParent.OnSettingsChange();
    }

    /// <summary>
    /// Fetches the icon of the link's site; a link that is not absolute is on this server.
    /// </summary>
    private void OnGetIcon(object sender, EventArgs e)
    {
      // A relative address such as "/photos" becomes Helpers.HomeServerURL followed by "/photos"
      // before it is downloaded.
      string url = mLink.Absolute ? mLink.Url : Helpers.HomeServerURL + mLink.Url;
      DownloadFavIcon op = new DownloadFavIcon(url);

      if (op.Execute() == Result.OK)
      {
        // A Bitmap copy, as LoadIcon makes, so that SaveIcon can write it.
        mLink.Image = new Bitmap(op.Image);
        pictureIcon.Image = mLink.Image;
        labelIconStatus.Text = "";
        DialogParent.OnSettingsChange();
      }
      else
      {
        // On failure the link's image and the picture are left as they were, and the dialog is not
        // told of a change.
        labelIconStatus.Text = Strings.IconSelector_DownloadFailed;
      }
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
    /// Both text boxes and both radios share OnValueChanged, so each edit stores the whole set of
    /// values.
    /// </summary>
    private void InitializeComponent()
    {
      this.labelInfo = new Label();
      this.labelName = new Label();
      this.textName = new TextBox();
      this.labelUrl = new Label();
      this.textUrl = new TextBox();
      this.radioPublic = new RadioButton();
      this.radioPrivate = new RadioButton();
      this.labelImage = new Label();
      this.pictureIcon = new PictureBox();
      this.buttonGetIcon = new Button();
      this.labelIconStatus = new Label();
      this.SuspendLayout();
      // 
      // labelInfo
      // 
      this.labelInfo.Location = new Point(12, 12);
      this.labelInfo.Name = "labelInfo";
      this.labelInfo.Size = new Size(420, 44);
      this.labelInfo.TabIndex = 0;
      // 
      // labelName
      // 
      this.labelName.Location = new Point(12, 66);
      this.labelName.Name = "labelName";
      this.labelName.Size = new Size(80, 20);
      this.labelName.TabIndex = 1;
      this.labelName.Text = "Name:";
      // 
      // textName
      // 
      this.textName.Location = new Point(98, 63);
      this.textName.Name = "textName";
      this.textName.Size = new Size(330, 20);
      this.textName.TabIndex = 2;
      this.textName.TextChanged += new EventHandler(this.OnValueChanged);
      // 
      // labelUrl
      // 
      this.labelUrl.Location = new Point(12, 96);
      this.labelUrl.Name = "labelUrl";
      this.labelUrl.Size = new Size(80, 20);
      this.labelUrl.TabIndex = 3;
      this.labelUrl.Text = "Address:";
      // 
      // textUrl
      // 
      this.textUrl.Location = new Point(98, 93);
      this.textUrl.Name = "textUrl";
      this.textUrl.Size = new Size(330, 20);
      this.textUrl.TabIndex = 4;
      this.textUrl.TextChanged += new EventHandler(this.OnValueChanged);
      // 
      // radioPublic
      // 
      this.radioPublic.Location = new Point(98, 123);
      this.radioPublic.Name = "radioPublic";
      this.radioPublic.Size = new Size(150, 20);
      this.radioPublic.TabIndex = 5;
      this.radioPublic.CheckedChanged += new EventHandler(this.OnValueChanged);
      // 
      // radioPrivate
      // 
      this.radioPrivate.Location = new Point(254, 123);
      this.radioPrivate.Name = "radioPrivate";
      this.radioPrivate.Size = new Size(150, 20);
      this.radioPrivate.TabIndex = 6;
      this.radioPrivate.CheckedChanged += new EventHandler(this.OnValueChanged);
      // 
      // labelImage
      // 
      this.labelImage.Location = new Point(12, 160);
      this.labelImage.Name = "labelImage";
      this.labelImage.Size = new Size(80, 20);
      this.labelImage.TabIndex = 7;
      // 
      // pictureIcon
      // 
      this.pictureIcon.BorderStyle = BorderStyle.FixedSingle;
      this.pictureIcon.Location = new Point(98, 153);
      this.pictureIcon.Name = "pictureIcon";
      this.pictureIcon.Size = new Size(34, 34);
      this.pictureIcon.SizeMode = PictureBoxSizeMode.Zoom;
      this.pictureIcon.TabIndex = 8;
      this.pictureIcon.TabStop = false;
      // 
      // buttonGetIcon
      // 
      this.buttonGetIcon.Location = new Point(144, 158);
      this.buttonGetIcon.Name = "buttonGetIcon";
      this.buttonGetIcon.Size = new Size(90, 23);
      this.buttonGetIcon.TabIndex = 9;
      this.buttonGetIcon.Text = "Get Icon";
      this.buttonGetIcon.Click += new EventHandler(this.OnGetIcon);
      // 
      // labelIconStatus
      // 
      this.labelIconStatus.Location = new Point(240, 163);
      this.labelIconStatus.Name = "labelIconStatus";
      this.labelIconStatus.Size = new Size(190, 20);
      this.labelIconStatus.TabIndex = 10;
      // 
      // LinkOptions
      // 
      this.AutoScaleDimensions = new SizeF(6F, 13F);
      this.Controls.Add(this.labelInfo);
      this.Controls.Add(this.labelName);
      this.Controls.Add(this.textName);
      this.Controls.Add(this.labelUrl);
      this.Controls.Add(this.textUrl);
      this.Controls.Add(this.radioPublic);
      this.Controls.Add(this.radioPrivate);
      this.Controls.Add(this.labelImage);
      this.Controls.Add(this.pictureIcon);
      this.Controls.Add(this.buttonGetIcon);
      this.Controls.Add(this.labelIconStatus);
      this.Name = "LinkOptions";
      this.Size = new Size(440, 230);
      this.ResumeLayout(false);
      this.PerformLayout();
    }
  }
}
