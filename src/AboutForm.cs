// File: AboutForm.cs
// Purpose: About box of the sample application that uses PlotControl.

using System.Windows.Forms;

namespace MyNamespace
{
	public class AboutForm : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label labelTitle;
		private System.Windows.Forms.Label labelPurpose;
		/// <summary>
		/// With DialogResult OK and set as AcceptButton, a click or Enter closes the form when
		/// shown as a dialog.
		/// </summary>
		private System.Windows.Forms.Button buttonOK;

		public AboutForm( )
		{
			InitializeComponent();

			// Runs after InitializeComponent, replacing its placeholder texts.
			Text = "About " + Global.title;
			labelTitle.Text = Global.title;
		}

		#region Windows Form Designer generated code

		private void InitializeComponent()
		{
			this.labelTitle = new System.Windows.Forms.Label();
			this.labelPurpose = new System.Windows.Forms.Label();
			this.buttonOK = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// labelTitle
			// 
			this.labelTitle.Location = new System.Drawing.Point(16, 16);
			this.labelTitle.Name = "labelTitle";
			this.labelTitle.Size = new System.Drawing.Size(264, 24);
			this.labelTitle.TabIndex = 0;
			this.labelTitle.Text = "<App.Title>";
			// 
			// labelPurpose
			// 
			this.labelPurpose.Location = new System.Drawing.Point(16, 48);
			this.labelPurpose.Name = "labelPurpose";
			this.labelPurpose.Size = new System.Drawing.Size(264, 32);
			this.labelPurpose.TabIndex = 1;
			this.labelPurpose.Text = "Sample application that uses PlotControl to plot sine and cosine curves.";
			// 
			// buttonOK
			// 
			this.buttonOK.BackColor = System.Drawing.SystemColors.Control;  // for benefit of PockPC
			this.buttonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.buttonOK.Location = new System.Drawing.Point(112, 88);
			this.buttonOK.Name = "buttonOK";
			this.buttonOK.Size = new System.Drawing.Size(72, 24);
			this.buttonOK.TabIndex = 2;
			this.buttonOK.Text = "OK";
			// 
			// AboutForm
			// 
			this.AcceptButton = this.buttonOK;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(296, 128);
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.buttonOK,
																		  this.labelPurpose,
																		  this.labelTitle});
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "AboutForm";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "About";
			this.ResumeLayout( false );

		}
		#endregion
	}
}
