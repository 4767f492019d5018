/*
 * Builds a small about dialog with one label that shows the product version. The constructor must
 * call InitializeComponent first, because the label it writes to is created there.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;


namespace CALREBEX
{
   #region AboutWindow Class

   /// <summary>
   /// Handles the about window for my program.
   /// </summary>
   public class AboutWindow : Form
   {
      #region GLOBAL Variables

      private Label lblVersion;
      IContainer components = null;

      #endregion GLOBAL Variables

      #region Constructor

      /// <summary>
      /// Constructor for my AboutWindow
      /// </summary>
      public AboutWindow()
      {
			InitializeComponent();
			string[] appVersion = Application.ProductVersion.Split(new char[] { '.' });
			this.lblVersion.Text = "Version: " + appVersion[0] + "." + appVersion[1] + "." + appVersion[2];
			// Replaces the title set in InitializeComponent with one that carries the same three
			// version parts.
			this.Text = "About Garsatix " + appVersion[0] + "." + appVersion[1] + "." + appVersion[2];
      }

      #endregion Constructor

      #region Methods and Properties

      /// <summary>
      /// The main Dispose of this class action.
      /// </summary>
      /// <param name="disposing"></param>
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
         this.lblVersion = new Label();
         this.SuspendLayout();
         //
         // lblVersion
         //
         this.lblVersion.AutoSize = true;
         this.lblVersion.Location = new Point(26, 9);
         this.lblVersion.Name = "lblVersion";
         this.lblVersion.Size = new Size(0, 13);
         this.lblVersion.TabIndex = 0;
         //
         // AboutWindow
         //
         this.AutoScaleDimensions = new SizeF(6F, 13F);
         this.AutoScaleMode = AutoScaleMode.Font;
         this.ClientSize = new Size(293, 38);
         this.Controls.Add(this.lblVersion);
         this.MaximizeBox = false;
         this.Name = "AboutWindow";
         this.Text = "About Garsatix";
         this.ResumeLayout(false);
         this.PerformLayout();
      }

      #endregion Methods and Properties
   }

   #endregion AboutWindow Class
}
