/*
 * A welcome page with a white background, a bold title and two text labels, whose placeholder
 * designer text is replaced by localized strings once InitializeComponent has built the controls.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using BriteLor.PrileniaTab.Shared.Base;

namespace BriteLor.PrileniaTab.Wizard.AddSite
{
  public class WelcomePage : WHSPageContent
  {
    private Label Title;
    private Label Label1;
    private Label Label2;
    private System.ComponentModel.IContainer components = null;

    public WelcomePage()
    {
      // Must run before the Text assignments below, since it is what creates the three labels.
      InitializeComponent();

      Title.Text = Strings.AddSiteWizard_Title;
      Label1.Text = Strings.AddSiteWizard_WelcomeL1;
      Label2.Text = Strings.AddSiteWizard_WelcomeL2;

    }

    protected override void Dispose(bool disposing)
    {
      if (disposing && (components != null))
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    private void InitializeComponent()
    {
      this.Title = new Label();
      this.Label1 = new Label();
      this.Label2 = new Label();
      this.SuspendLayout();
      // 
      // Title
      // 
      this.Title.Font = new Font("Verdana", 12F, FontStyle.Bold, GraphicsUnit.Point, 0);
      this.Title.Location = new Point(12, 23);
      this.Title.Name = "Title";
      this.Title.Size = new Size(256, 65);
      this.Title.TabIndex = 3;
      this.Title.Text = "Title String";
      // 
      // Label1
      // 
      this.Label1.Location = new Point(12, 88);
      this.Label1.Name = "Label1";
      this.Label1.Size = new Size(278, 33);
      this.Label1.TabIndex = 5;
      this.Label1.Text = "Label1 Text";
      // 
      // Label2
      // 
      this.Label2.Location = new Point(12, 138);
      this.Label2.Name = "Label2";
      this.Label2.Size = new Size(278, 105);
      this.Label2.TabIndex = 4;
      this.Label2.Text = "Label2 Text";
      // 
      // WelcomePage
      // 
      this.AutoScaleDimensions = new SizeF(6F, 13F);
      this.BackColor = Color.White;
      this.Controls.Add(this.Title);
      this.Controls.Add(this.Label1);
      this.Controls.Add(this.Label2);
      this.Name = "WelcomePage";
      this.Size = new Size(302, 270);
      this.ResumeLayout(false);
    }
  }
}
