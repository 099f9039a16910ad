/*
 * Modal Yes/Cancel confirmation asking whether to restore the default button configuration. The
 * caller reads DialogResult, which is Yes from the Yes button and Cancel from the Cancel button.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using org.fentetix.client.common;
using org.fentetix.client.gui;
using log4net;

namespace org.fentetix.client
{
	public class frmRestoreDefaultDialog : System.Windows.Forms.Form
	{
		private static readonly ILog myLog = LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);
		private System.ComponentModel.IContainer components;
		private GraphicalButton mybtnNo;
		private GraphicalButton mybtnYes;
		private System.Windows.Forms.OpenFileDialog myOpenFileDialog;

		public frmRestoreDefaultDialog()
		{
			InitializeComponent();
			
			// Applies the application's shared form setup once the designer controls exist.
			frmFenteTix.InitForm(this);
		}


		private void mybtnYes_Click(object sender, System.EventArgs e)
		{
			this.DialogResult = DialogResult.Yes;
			this.Close();
		}

		private void mybtnCancel_Click(object sender, System.EventArgs e)
		{
			// Cancel is also the designer DialogResult of the Cancel button, so both paths give
			// the same outcome.
			this.DialogResult = DialogResult.Cancel;
			this.Close();
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		private System.Windows.Forms.Label mylblRestoreWarning;

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.myOpenFileDialog = new System.Windows.Forms.OpenFileDialog();
			this.mybtnYes = new GraphicalButton();
			this.mybtnNo = new GraphicalButton();
			this.mylblRestoreWarning = new System.Windows.Forms.Label();
			this.SuspendLayout();

			// 
			// myOpenFileDialog
			// 
			this.myOpenFileDialog.Filter="Images|*.bmp;*.gif;*.png|BMP Image|*.bmp|GIF Image|*.gif|PNG Image|*.png";
			
			//
			// mybtnYes
			//
			this.mybtnYes.Anchor = ((System.Windows.Forms.AnchorStyles) ((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.mybtnYes.BackColor = System.Drawing.SystemColors.Control;
			this.mybtnYes.HotTracking = true;
			this.mybtnYes.Location = new System.Drawing.Point(61, 62);
			this.mybtnYes.Name = "mybtnYes";
			this.mybtnYes.ShowFocusRect = false;
			this.mybtnYes.Size = new System.Drawing.Size(105, 56);
			this.mybtnYes.TabIndex = 3;
			this.mybtnYes.Text = "Yes";
			this.mybtnYes.Click += new System.EventHandler(this.mybtnYes_Click);
			//
			// mybtnNo
			//
			this.mybtnNo.Anchor = ((System.Windows.Forms.AnchorStyles) ((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.mybtnNo.BackColor = System.Drawing.SystemColors.Control;
			this.mybtnNo.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.mybtnNo.HotTracking = true;
			this.mybtnNo.Location = new System.Drawing.Point(195, 62);
			this.mybtnNo.Name = "mybtnNo";
			this.mybtnNo.ShowFocusRect = false;
			this.mybtnNo.Size = new System.Drawing.Size(105, 56);
			this.mybtnNo.TabIndex = 4;
			this.mybtnNo.Text = "Cancel";
			this.mybtnNo.Click += new System.EventHandler(this.mybtnCancel_Click);
			//
			// mylblRestoreWarning
			//
			this.mylblRestoreWarning.Anchor = ((System.Windows.Forms.AnchorStyles) (((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.mylblRestoreWarning.Location = new System.Drawing.Point(4, 10);
			this.mylblRestoreWarning.Name = "mylblRestoreWarning";
			this.mylblRestoreWarning.Size = new System.Drawing.Size(353, 49);
			this.mylblRestoreWarning.TabIndex = 5;
			this.mylblRestoreWarning.Text = "Restore default button configuration?";
			// 
			// frmRestoreDefaultDialog
			//
			this.AutoScaleDimensions = new System.Drawing.SizeF(11F, 24F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(363, 161);
			this.ControlBox = false;
			this.Controls.Add(this.mybtnYes);
			this.Controls.Add(this.mybtnNo);
			this.Controls.Add(this.mylblRestoreWarning);
			this.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Margin = new System.Windows.Forms.Padding(6);
			this.Name = "frmRestoreDefaultDialog";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Restore Default Button Configuration?";
			this.ResumeLayout(false);
		}
		#endregion
	}
}
