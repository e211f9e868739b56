/*
 * A fixed dialog with no control box shows a logo, a message and a button that closes it and
 * returns DialogResult.OK.
 */
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;

namespace FenneVio;

public class FormInfo : Form
{
	private IContainer components;

	private Button btnContinue;

	private Label lblInfo;

	private PictureBox pictureBox1;

	private void InitializeComponent()
	{
		btnContinue = new Button();
		lblInfo = new Label();
		pictureBox1 = new PictureBox();
		((ISupportInitialize)pictureBox1).BeginInit();
		SuspendLayout();
		btnContinue.Location = new Point(340, 61);
		btnContinue.Name = "btnContinue";
		btnContinue.Size = new Size(110, 31);
		btnContinue.TabIndex = 0;
		btnContinue.Text = "Continua";
		btnContinue.UseVisualStyleBackColor = true;
		btnContinue.DialogResult = DialogResult.OK;
		lblInfo.AutoSize = true;
		lblInfo.Location = new Point(238, 27);
		lblInfo.Name = "lblInfo";
		lblInfo.Size = new Size(34, 13);
		lblInfo.TabIndex = 2;
		lblInfo.Text = "label2";
		lblInfo.TextAlign = ContentAlignment.MiddleCenter;
		pictureBox1.BorderStyle = BorderStyle.Fixed3D;
		pictureBox1.Image = LocalizedResources.Logo;
		pictureBox1.Location = new Point(6, 7);
		pictureBox1.Name = "pictureBox1";
		pictureBox1.Size = new Size(185, 93);
		pictureBox1.TabIndex = 3;
		pictureBox1.TabStop = false;
		base.AutoScaleDimensions = new SizeF(6f, 13f);
		base.AutoScaleMode = AutoScaleMode.Font;
		base.ClientSize = new Size(466, 107);
		base.ControlBox = false;
		base.Controls.Add(lblInfo);
		base.Controls.Add(pictureBox1);
		base.Controls.Add(btnContinue);
		base.FormBorderStyle = FormBorderStyle.FixedDialog;
		base.MaximizeBox = false;
		base.MinimizeBox = false;
		base.Name = "FormInfo";
		base.ShowInTaskbar = false;
		StartPosition = FormStartPosition.CenterParent;
		Text = "INFO";
		((ISupportInitialize)pictureBox1).EndInit();
		ResumeLayout();
	}

	public FormInfo(string version)
	{
		InitializeComponent();
		// This runs after InitializeComponent, which creates lblInfo and gives it placeholder
		// text; a null version leaves nothing after the space.
		lblInfo.Text = "Attendi. Programma in esecuzione:" + " " + version;
	}

	protected override void Dispose(bool disposing)
	{
		if (disposing && components != null)
		{
			components.Dispose();
		}
		base.Dispose(disposing);
	}
}
