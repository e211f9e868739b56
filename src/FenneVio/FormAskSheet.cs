/*
 * Modal sheet chooser: the caller gives a title and the sheet names, shows the form, and reads
 * Sheet after OK; each button's DialogResult closes the form without any handler.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace FenneVio;

/// <summary>
/// Modal sheet picker for a workbook with several sheets; OK closes it with DialogResult.OK and
/// Sheet then holds the chosen name, Cancel closes it with DialogResult.Cancel.
/// </summary>
public class FormAskSheet : Form
{
	private IContainer components;

	private ComboBox comboSheets;

	private Button btnOK;

	private Button btnCancel;

	public string Sheet => (string)comboSheets.SelectedItem;

	private void InitializeComponent()
	{
		comboSheets = new ComboBox();
		btnOK = new Button();
		btnCancel = new Button();
		SuspendLayout();
		comboSheets.DropDownStyle = ComboBoxStyle.DropDownList;
		comboSheets.Location = new Point(12, 12);
		comboSheets.Name = "comboSheets";
		comboSheets.Size = new Size(290, 21);
		comboSheets.TabIndex = 0;
		btnOK.Location = new Point(146, 45);
		btnOK.Name = "btnOK";
		btnOK.Size = new Size(75, 27);
		btnOK.TabIndex = 1;
		btnOK.Text = "OK";
		btnOK.UseVisualStyleBackColor = true;
		btnOK.DialogResult = DialogResult.OK;
		btnCancel.Location = new Point(227, 45);
		btnCancel.Name = "btnCancel";
		btnCancel.Size = new Size(75, 27);
		btnCancel.TabIndex = 2;
		btnCancel.Text = "Cancel";
		btnCancel.UseVisualStyleBackColor = true;
		btnCancel.DialogResult = DialogResult.Cancel;
		base.AcceptButton = btnOK;
		base.CancelButton = btnCancel;
		base.AutoScaleDimensions = new SizeF(6f, 13f);
		base.AutoScaleMode = AutoScaleMode.Font;
		base.ClientSize = new Size(314, 84);
		base.Controls.Add(comboSheets);
		base.Controls.Add(btnOK);
		base.Controls.Add(btnCancel);
		base.FormBorderStyle = FormBorderStyle.FixedDialog;
		base.MaximizeBox = false;
		base.MinimizeBox = false;
		base.Name = "FormAskSheet";
		base.ShowInTaskbar = false;
		StartPosition = FormStartPosition.CenterParent;
		ResumeLayout();
	}

	public FormAskSheet(string title, List<string> sheets)
	{
		InitializeComponent();
		Text = title;
		comboSheets.Items.AddRange(sheets.ToArray());
		// Preselects the first name, so the list must not be empty, and pressing OK without a
		// change returns the first sheet.
		comboSheets.SelectedIndex = 0;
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
