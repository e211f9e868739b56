/*
 * Hosts the main window, which loads Excel worksheets into two side-by-side grids and writes
 * output files from them. The left grid is filled by ReadFile41A through an ExcellMgrRFI_41A, and
 * the right grid by ReadFile44 through a WorkbookImporter; ReadFile42 with a SpreadsheetImporter
 * also targets the right grid. Each reader opens a file, asks which sheet to use when there are
 * several, binds the returned BindingList and sets a loaded flag. The Write button reads those
 * flags to decide which managers write into a folder the user picks, and it clears the grids whose
 * data it wrote successfully. Managers stay open between calls and are closed when they are
 * replaced or when the form closes, and most visible text goes through the Dizionario translator.
 */
using Quatania.CDTranslatorMgd;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Windows.Forms;

namespace FenneVio
{
    public class FormFenneVio : Form
    {
        /// <summary>
        /// Manager for the left-grid workbook. It is kept after loading because
        /// toolStripButtonWrite_Click later calls WriteGEO_File and reads path41A on it. It is
        /// closed when a new load replaces it or when the form closes.
        /// </summary>
        private ExcellMgrRFI_41A mgrExcel;

        /// <summary>
        /// Importer used only by ReadFile42, whose toolbar button the constructor hides. A new
        /// instance is created on every call.
        /// </summary>
        private SpreadsheetImporter mgr42;

        /// <summary>
        /// Manager for the right-grid workbook loaded by ReadFile44. Like mgrExcel, it stays open
        /// so that WriteReport and filePath are still available at write time.
        /// </summary>
        private WorkbookImporter mgr43;

        /// <summary>
        /// True only after a left-grid sheet has been bound. It is reset at the start of each load
        /// and by the Clear menu, and the Write button checks it.
        /// </summary>
        private bool loaded41A = false;

        /// <summary>
        /// Set only by ReadFile42; the Write button never reads it.
        /// </summary>
        private bool loaded42 = false;

        /// <summary>
        /// Right-grid counterpart of loaded41A. ReadFile44 sets it, and
        /// clearToolStripMenuItem2_Click and a new load reset it.
        /// </summary>
        private bool loaded44 = false;

        /// <summary>
        /// msgReady is the idle text of the left status label. CurSheetName43 is put back on the
        /// right label when a right-grid load is cancelled or cleared. CurSheetName42 is used only
        /// by ReadFile42.
        /// </summary>
        private string msgReady, CurSheetName42, CurSheetName43;

        /// <summary>
        /// Mirrors the Dock button's state. Dialogs opened afterwards copy it into TopMost so they
        /// do not end up behind the docked topmost window.
        /// </summary>
        private bool keepOnTop;

        /// <summary>
        /// Translator built in the constructor from an XML file path relative to the current
        /// directory. TrMsg maps a key string to display text.
        /// </summary>
        private IDizionarioMgd Dizionario;

        /// <summary>
        /// Owns the context menus, so Dispose can release them.
        /// </summary>
        private IContainer components;
        private DataGridView dataGridView1;
        private SplitContainer splitContainer1;
        private ToolStrip toolStrip1;
        private ToolStripButton toolStripButton41A;
        private ToolStripButton toolStripButton42;
        private SplitContainer splitContainer2;
        private DataGridView dataGridView2;
        private StatusStrip statusStrip1;
        private ToolStripStatusLabel toolStripStatusLabel1;
        private StatusStrip statusStrip2;
        private ToolStripStatusLabel toolStripStatusLabel2;
        private ContextMenuStrip contextMenuStrip1;
        private ToolStripMenuItem clearToolStripMenuItem1;
        private ContextMenuStrip contextMenuStrip2;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripMenuItem clearToolStripMenuItem2;
        private ToolStripSeparator toolStripSeparator2;
        private ToolStripButton toolStripButtonWrite;
        private ToolStripButton toolStripButton44;
        private ToolStripLabel toolStripLabelWeb;
        private ToolStripButton toolStripButtonInfo;
        private ToolStripButton toolStripButtonGuide;
        private ToolStripButton toolStripButtonDock;
        private SplitContainer splitContainer3;
        private SplitContainer splitContainer4;
        private ToolStripButton toolStripButtonLayer;

        /// <summary>
        /// InitializeComponent must run first, because the lines after it write to the controls it
        /// creates; the designer texts are then replaced with TrMsg results. The four items hidden
        /// here keep their Click handlers wired, so those handlers run only if the items are made
        /// visible again.
        /// </summary>
        public FormFenneVio()
        {
            msgReady = "Ready";
            CurSheetName42 = "42_ExpImpChiodiŘ";
            CurSheetName43 = "43_ExpImpChiodiĹ";
            InitializeComponent();
            Dizionario = IDizionarioFactoryMgd.getFactory().getDizionario(".\\CDTranslator_Icons.xml");
            toolStripStatusLabel1.Text = Dizionario.TrMsg(msgReady);
            toolStripStatusLabel2.Text = Dizionario.TrMsg(CurSheetName43);
            toolStripButton42.Visible = false;
            toolStripLabelWeb.Visible = false;
            toolStripButtonInfo.Visible = false;
            toolStripButtonDock.Visible = false;
            Text = Dizionario.TrMsg("FenneVio");
            toolStripButton41A.Text = Dizionario.TrMsg("Read File Excel 41A");
            toolStripButton44.Text = Dizionario.TrMsg("Read File Excel 42_ExpImpChiodiŘ");
            toolStripButtonWrite.Text = Dizionario.TrMsg("Write GEO");
            toolStripButtonLayer.Text = Dizionario.TrMsg("Generate Layer CSO");
        }

        /// <summary>
        /// A non-null fileName (from drag-and-drop) skips the dialog and counts as an accepted
        /// choice; null shows the open dialog. Cancelling returns before anything is reset, so the
        /// current data and loaded41A stay as they were.
        /// </summary>
        private void ReadFile41A(string fileName)
        {
            DialogResult dialogResult = DialogResult.Cancel;
            OpenFileDialog openFileDialog = new OpenFileDialog();
            openFileDialog.Filter = "Excel Files (*.xlsx)|*.xlsx";
            if (fileName != null)
            {
                openFileDialog.FileName = fileName;
                dialogResult = DialogResult.OK;
            }
            else
            {
                openFileDialog.Title = Dizionario.TrMsg("Select File to Open");
                dialogResult = openFileDialog.ShowDialog();
            }

            if (dialogResult != DialogResult.OK)
            {
                toolStripStatusLabel1.Text = msgReady;
                return;
            }

            // From here on loaded41A is false and the previous workbook is closed, so any later
            // failure leaves the Write button ignoring the left side until a load succeeds.
            loaded41A = false;
            if (mgrExcel != null)
            {
                mgrExcel.CloseExcel();
            }

            mgrExcel = new ExcellMgrRFI_41A();
            toolStripStatusLabel1.ToolTipText = openFileDialog.FileName;
            toolStripStatusLabel1.Text = Dizionario.TrMsg("File: ") + openFileDialog.FileName;
            // Initialize returns the sheet names, or null with the reason in MsgErr; on null the
            // new manager is closed straight away.
            List<string> list = mgrExcel.Initialize(openFileDialog.FileName);
            if (list == null)
            {
                MessageBox.Show(Dizionario.TrMsg(mgrExcel.MsgErr), Dizionario.TrMsg("Error"), MessageBoxButtons.OK, MessageBoxIcon.Hand);
                mgrExcel.CloseExcel();
                toolStripStatusLabel1.Text = msgReady;
                return;
            }

            string sheet;
            // A single sheet is used without asking. With several, FormAskSheet offers a suggested
            // name, and cancelling it closes the manager with loaded41A still false.
            if (list.Count <= 1)
            {
                sheet = list[0];
            }
            else
            {
                using FormAskSheet formAskSheet = new FormAskSheet("41A_RfiExportT61C", list);
                formAskSheet.TopMost = keepOnTop;
                if (formAskSheet.ShowDialog() != DialogResult.OK)
                {
                    mgrExcel.CloseExcel();
                    return;
                }

                sheet = formAskSheet.Sheet;
            }

            // Read returns null on failure and leaves the message in MsgErr.
            BindingList<Model41A> bindingList = mgrExcel.Read(sheet);
            if (bindingList == null)
            {
                MessageBox.Show(Dizionario.TrMsg(mgrExcel.MsgErr), Dizionario.TrMsg("Error on loading table"), MessageBoxButtons.OK, MessageBoxIcon.Hand);
                mgrExcel.CloseExcel();
                return;
            }

            // Headers are set by position, so the bound model must produce at least ten columns in
            // this order; with fewer, indexing Columns[9] throws.
            dataGridView1.DataSource = bindingList;
            dataGridView1.Columns[0].HeaderText = Dizionario.TrMsg("Id");
            dataGridView1.Columns[1].HeaderText = Dizionario.TrMsg("Name");
            dataGridView1.Columns[2].HeaderText = Dizionario.TrMsg("Description");
            dataGridView1.Columns[3].HeaderText = Dizionario.TrMsg("Position X");
            dataGridView1.Columns[4].HeaderText = Dizionario.TrMsg("Position Y");
            dataGridView1.Columns[5].HeaderText = Dizionario.TrMsg("Position Z");
            dataGridView1.Columns[6].HeaderText = Dizionario.TrMsg("Chainage");
            dataGridView1.Columns[7].HeaderText = Dizionario.TrMsg("Task");
            dataGridView1.Columns[8].HeaderText = Dizionario.TrMsg("Disk Name");
            dataGridView1.Columns[9].HeaderText = Dizionario.TrMsg("Disk Status");
            // Set last, so the flag is true only once a sheet is actually bound.
            loaded41A = true;
        }

        /// <summary>
        /// Follows the same flow as ReadFile44, but with SpreadsheetImporter and untranslated
        /// texts. The file filter is applied only when the dialog is shown. The status label shows
        /// the file name only after the table has been bound.
        /// </summary>
        private void ReadFile42(string fileName)
        {
            loaded42 = false;
            mgr42 = new SpreadsheetImporter();
            DialogResult dialogResult = DialogResult.Cancel;
            OpenFileDialog openFileDialog = new OpenFileDialog();
            if (fileName != null)
            {
                openFileDialog.FileName = fileName;
                dialogResult = DialogResult.OK;
            }
            else
            {
                openFileDialog.Filter = "Excel Files (*.xlsx)|*.xlsx";
                openFileDialog.Title = Dizionario.TrMsg("Select File to Open");
                dialogResult = openFileDialog.ShowDialog();
            }

            if (dialogResult != DialogResult.OK)
            {
                return;
            }

            toolStripStatusLabel2.ToolTipText = openFileDialog.FileName;
            // A null list means the workbook could not be read; the label reverts to
            // CurSheetName42 and the importer is closed.
            List<string> list = mgr42.GetWorksheetNames(openFileDialog.FileName);
            if (list == null)
            {
                MessageBox.Show(mgr42.ErrorMessage, "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                toolStripStatusLabel2.Text = CurSheetName42;
                mgr42.CloseDocument();
                return;
            }

            string sheet;
            if (list.Count <= 1)
            {
                sheet = list[0];
            }
            else
            {
                using FormAskSheet formAskSheet = new FormAskSheet("42_ExpImpChiodiŘ", list);
                if (formAskSheet.ShowDialog() != DialogResult.OK)
                {
                    mgr42.CloseDocument();
                    return;
                }

                sheet = formAskSheet.Sheet;
            }

            BindingList<Model41B> bindingList = mgr42.LoadRecords(sheet);
            if (bindingList == null)
            {
                MessageBox.Show(mgr42.ErrorMessage, "Error on loading table", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                mgr42.CloseDocument();
                return;
            }

            // Six headers are assigned by index, matching the column order produced from Model41B.
            dataGridView2.DataSource = bindingList;
            dataGridView2.Columns[0].HeaderText = "Id";
            dataGridView2.Columns[1].HeaderText = "Name";
            dataGridView2.Columns[2].HeaderText = "Description";
            dataGridView2.Columns[3].HeaderText = "X";
            dataGridView2.Columns[4].HeaderText = "Y";
            dataGridView2.Columns[5].HeaderText = "Z";
            loaded42 = true;
            toolStripStatusLabel2.Text = "File: " + openFileDialog.FileName;
        }

        /// <summary>
        /// Loads a sheet into the right grid, replacing whatever ReadFile42 or an earlier call
        /// bound there. The dialog accepts .xlsx and .xlsm, while the right grid's drop handler
        /// passes only .xlsx files here. Both cancel paths restore CurSheetName43 on the status
        /// label, and every failure path closes mgr43.
        /// </summary>
        private void ReadFile44(string fileName)
        {
            DialogResult dialogResult = DialogResult.Cancel;
            OpenFileDialog openFileDialog = new OpenFileDialog();
            openFileDialog.Filter = "Excel Files (*.xlsx;*.xlsm)|*.xlsx;*.xlsm";
            if (fileName != null)
            {
                openFileDialog.FileName = fileName;
                dialogResult = DialogResult.OK;
            }
            else
            {
                openFileDialog.Title = Dizionario.TrMsg("Select File to Open");
                dialogResult = openFileDialog.ShowDialog();
            }

            if (dialogResult != DialogResult.OK)
            {
                toolStripStatusLabel2.Text = CurSheetName43;
                return;
            }

            // As in ReadFile41A, the flag is dropped and the old workbook closed only after a file
            // has been chosen.
            loaded44 = false;
            if (mgr43 != null)
            {
                mgr43.CloseDocument();
            }

            mgr43 = new WorkbookImporter();
            toolStripStatusLabel2.ToolTipText = openFileDialog.FileName;
            toolStripStatusLabel2.Text = Dizionario.TrMsg("File: ") + openFileDialog.FileName;
            List<string> list = mgr43.GetSheetNames(openFileDialog.FileName);
            if (list == null)
            {
                MessageBox.Show(Dizionario.TrMsg(mgr43.ErrorMessage), Dizionario.TrMsg("Attention"), MessageBoxButtons.OK, MessageBoxIcon.Hand);
                mgr43.CloseDocument();
                return;
            }

            string sheet;
            if (list.Count <= 1)
            {
                sheet = list[0];
            }
            else
            {
                using FormAskSheet formAskSheet = new FormAskSheet("42_B04_PuntiDiControlloGPS44", list);
                formAskSheet.TopMost = keepOnTop;
                if (formAskSheet.ShowDialog() != DialogResult.OK)
                {
                    mgr43.CloseDocument();
                    toolStripStatusLabel2.Text = CurSheetName43;
                    return;
                }

                sheet = formAskSheet.Sheet;
            }

            // LoadRecords returns null on failure, with the reason in ErrorMessage.
            BindingList<Model42C> bindingList = mgr43.LoadRecords(sheet);
            if (bindingList == null)
            {
                MessageBox.Show(Dizionario.TrMsg(mgr43.ErrorMessage), Dizionario.TrMsg("Error on loading table"), MessageBoxButtons.OK, MessageBoxIcon.Hand);
                mgr43.CloseDocument();
                return;
            }

            // Seven headers are assigned by index, so Model42C must yield at least seven columns
            // in this order.
            dataGridView2.DataSource = bindingList;
            dataGridView2.Columns[0].HeaderText = Dizionario.TrMsg("Id");
            dataGridView2.Columns[1].HeaderText = Dizionario.TrMsg("Name");
            dataGridView2.Columns[2].HeaderText = Dizionario.TrMsg("Description");
            dataGridView2.Columns[3].HeaderText = Dizionario.TrMsg("Position X");
            dataGridView2.Columns[4].HeaderText = Dizionario.TrMsg("Position Y");
            dataGridView2.Columns[5].HeaderText = Dizionario.TrMsg("Position Z");
            dataGridView2.Columns[6].HeaderText = Dizionario.TrMsg("Chainage");
            loaded44 = true;
        }

        /// <summary>
        /// Releases every manager that has been created. Each one is null until its reader has run
        /// at least once.
        /// </summary>
        private void FormFenneVio_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (mgrExcel != null)
            {
                mgrExcel.CloseExcel();
            }

            if (mgr42 != null)
            {
                mgr42.CloseDocument();
            }

            if (mgr43 != null)
            {
                mgr43.CloseDocument();
            }
        }

        private void toolStripButton41A_Click(object sender, EventArgs e)
        {
            ReadFile41A(null);
        }

        private void toolStripButton42_Click(object sender, EventArgs e)
        {
            ReadFile42(null);
        }

        private void toolStripButton44_Click(object sender, EventArgs e)
        {
            ReadFile44(null);
        }

        /// <summary>
        /// Shows the copy cursor only for file drops. Any other data leaves Effect at None, so
        /// DragDrop is not raised.
        /// </summary>
        private void dataGridView1_DragEnter(object sender, DragEventArgs e)
        {
            if (e.Data.GetDataPresent(DataFormats.FileDrop))
            {
                e.Effect = DragDropEffects.Copy;
            }
        }

        /// <summary>
        /// Uses only the first dropped file, and only if its extension is .xlsx in any letter case;
        /// that file goes to ReadFile41A as a preselected name.
        /// </summary>
        private void dataGridView1_DragDrop(object sender, DragEventArgs e)
        {
            string fileName = ((string[])e.Data.GetData(DataFormats.FileDrop))[0];
            if (Path.GetExtension(fileName).ToLower().Equals(".xlsx"))
            {
                ReadFile41A(fileName);
            }
        }

        /// <summary>
        /// Unbinds the grid and drops the flag so that Write ignores the left side. mgrExcel stays
        /// open until the next load or until the form closes.
        /// </summary>
        private void clearToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            dataGridView1.DataSource = null;
            toolStripStatusLabel1.Text = msgReady;
            loaded41A = false;
        }

        private void dataGridView2_DragEnter(object sender, DragEventArgs e)
        {
            if (e.Data.GetDataPresent(DataFormats.FileDrop))
            {
                e.Effect = DragDropEffects.Copy;
            }
        }

        /// <summary>
        /// Same rule as the left grid: the first dropped file, if it is .xlsx, goes to ReadFile44.
        /// </summary>
        private void dataGridView2_DragDrop(object sender, DragEventArgs e)
        {
            string fileName = ((string[])e.Data.GetData(DataFormats.FileDrop))[0];
            if (Path.GetExtension(fileName).ToLower().Equals(".xlsx"))
            {
                ReadFile44(fileName);
            }
        }

        /// <summary>
        /// Unbinds the right grid, restores its idle label and clears loaded44. mgr43 stays open.
        /// </summary>
        private void clearToolStripMenuItem2_Click(object sender, EventArgs e)
        {
            dataGridView2.DataSource = null;
            toolStripStatusLabel2.Text = CurSheetName43;
            loaded44 = false;
        }

        /// <summary>
        /// Chooses a path from the two loaded flags. If neither is set, it warns and stops. If both
        /// are set, one folder, starting at the 41A file's directory, receives both outputs. If
        /// only one is set, it warns about the missing side and only that manager writes. A return
        /// value of 0 counts as success. Example: with both loaded, if WriteGEO_File returns 0 and
        /// WriteReport returns 1, only mgr43's error appears and neither grid is cleared.
        /// </summary>
        private void toolStripButtonWrite_Click(object sender, EventArgs e)
        {
            if (!loaded41A && !loaded44)
            {
                MessageBox.Show(Dizionario.TrMsg("No File Excel loaded"), Dizionario.TrMsg("Attention"), MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return;
            }

            if (loaded41A && loaded44)
            {
                string path = SelectOutputFolder(mgrExcel.path41A);
                if (path == null)
                {
                    return;
                }

                // Both writes run even if the first one fails, and each failure gets its own
                // message.
                int resultGEO = mgrExcel.WriteGEO_File(path);
                int resultFIX = mgr43.WriteReport(path);
                if (resultGEO != 0)
                {
                    MessageBox.Show(Dizionario.TrMsg(mgrExcel.MsgErr), Dizionario.TrMsg("Error"), MessageBoxButtons.OK, MessageBoxIcon.Hand);
                }

                if (resultFIX != 0)
                {
                    MessageBox.Show(Dizionario.TrMsg(mgr43.ErrorMessage), Dizionario.TrMsg("Error"), MessageBoxButtons.OK, MessageBoxIcon.Hand);
                }

                // Grids are cleared only when both writes succeeded; clearing also resets both
                // loaded flags.
                if (resultGEO == 0 && resultFIX == 0)
                {
                    MessageBox.Show(null, Dizionario.TrMsg("GEO Commands - Done"), Dizionario.TrMsg("Done"));
                    clearToolStripMenuItem1_Click(sender, e);
                    clearToolStripMenuItem2_Click(sender, e);
                }

                return;
            }

            // Reached with loaded41A alone true, so only mgrExcel is used.
            if (loaded41A)
            {
                MessageBox.Show(Dizionario.TrMsg("No 44 file loaded: only 41A commands will be written"), Dizionario.TrMsg("Warning"), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                string path = SelectOutputFolder(mgrExcel.path41A);
                if (path == null)
                {
                    return;
                }

                if (mgrExcel.WriteGEO_File(path) != 0)
                {
                    MessageBox.Show(Dizionario.TrMsg(mgrExcel.MsgErr), Dizionario.TrMsg("Error on writing GEO commands"), MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    return;
                }

                MessageBox.Show(null, Dizionario.TrMsg("GEO '41A' Commands - Done"), Dizionario.TrMsg("Done"));
                clearToolStripMenuItem1_Click(sender, e);
                return;
            }

            // Reached only when loaded44 alone is true, so the folder picker starts from mgr43's
            // file path.
            MessageBox.Show(Dizionario.TrMsg("No 41A file loaded: only 44 commands will be written"), Dizionario.TrMsg("Warning"), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            string folder = SelectOutputFolder(mgr43.filePath);
            if (folder == null)
            {
                return;
            }

            if (mgr43.WriteReport(folder) == 0)
            {
                MessageBox.Show(null, Dizionario.TrMsg("GEO '44' Commands - Done"), Dizionario.TrMsg("Done"));
                clearToolStripMenuItem2_Click(sender, e);
            }
            else
            {
                MessageBox.Show(Dizionario.TrMsg(mgr43.ErrorMessage), Dizionario.TrMsg("Warning"), MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        /// <summary>
        /// Opens a folder picker starting at filePath's directory. It returns the chosen path, or
        /// null when the user cancels, and every caller stops writing on null.
        /// </summary>
        private string SelectOutputFolder(string filePath)
        {
            string folder = Path.GetDirectoryName(filePath);
            FolderBrowserDialog folderBrowserDialog = new FolderBrowserDialog();
            folderBrowserDialog.Description = Dizionario.TrMsg("No output folder selected");
            folderBrowserDialog.SelectedPath = folder;
            if (folderBrowserDialog.ShowDialog() == DialogResult.OK)
            {
                return folderBrowserDialog.SelectedPath;
            }

            return null;
        }

        /// <summary>
        /// Opens the fixed address through Process.Start and swallows any exception, so a failure
        /// shows nothing.
        /// </summary>
        private void toolStripLabelWeb_Click(object sender, EventArgs e)
        {
            try
            {
                Process.Start("https://www.quatania.it/");
            }
            catch
            {
            }
        }

        /// <summary>
        /// Builds the PDF path beside the executable and passes it to Help.ShowHelp with a
        /// translated keyword string.
        /// </summary>
        private void toolStripButtonGuide_Click(object sender, EventArgs e)
        {
            string path = Path.GetDirectoryName(Application.ExecutablePath);
            path = Path.Combine(path, "FenneVioUserGuide.pdf");
            Help.ShowHelp(this, path, Dizionario.TrMsg("FenneVio User Guide 262247-T1_DDwP_N000005_01 - Rev3.1"));
        }

        /// <summary>
        /// Opens a modeless FormInfo showing the assembly version, with TopMost copied from
        /// keepOnTop.
        /// </summary>
        private void toolStripButtonInfo_Click(object sender, EventArgs e)
        {
            FormInfo formInfo = new FormInfo(Assembly.GetExecutingAssembly().GetName().Version.ToString());
            formInfo.TopMost = keepOnTop;
            formInfo.Show();
        }

        /// <summary>
        /// CheckOnClick toggles Checked before Click fires, so Checked already holds the new state.
        /// When checked, the window becomes a 350×800 topmost strip at the top-left corner. When
        /// unchecked, it is maximized and loses topmost. keepOnTop follows in both cases so later
        /// dialogs match.
        /// </summary>
        private void toolStripButtonDock_Click(object sender, EventArgs e)
        {
            if (toolStripButtonDock.Checked)
            {
                WindowState = FormWindowState.Normal;
                Location = new Point(0, 0);
                Size = new Size(350, 800);
                base.TopMost = true;
                keepOnTop = true;
            }
            else
            {
                WindowState = FormWindowState.Maximized;
                base.TopMost = false;
                keepOnTop = false;
            }
        }

        /// <summary>
        /// Looks for the layer file in the FileFormats folder beside the executable. A missing file
        /// produces a message with its full path. Otherwise the file is passed to Process.Start,
        /// and any exception text is shown in a message box.
        /// </summary>
        private void toolStripButtonLayer_Click(object sender, EventArgs e)
        {
            string path = Path.GetDirectoryName(Application.ExecutablePath);
            path = Path.Combine(path, "FileFormats\\GEO Data.dgn");
            if (!File.Exists(path))
            {
                MessageBox.Show(Dizionario.TrMsg("File not found: " + path));
                return;
            }

            ProcessStartInfo startInfo = new ProcessStartInfo();
            startInfo.FileName = path;
            startInfo.CreateNoWindow = true;
            try
            {
                Process.Start(startInfo);
            }
            catch (Exception ex)
            {
                MessageBox.Show(null, ex.Message, Dizionario.TrMsg("Error on Start Process"));
            }
        }

        /// <summary>
        /// Disposes the designer container, which holds the context menus, only on an explicit
        /// Dispose; the base class then releases the child controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Lays out the window. splitContainer1 separates a fixed 25-pixel toolbar row from the
        /// body, splitContainer2 divides the body into left and right halves, and splitContainer3
        /// and splitContainer4 each put a grid above a status strip. Both grids allow drops and
        /// carry a Clear context menu; the left grid is read-only and the right one is editable.
        /// </summary>
        private void InitializeComponent()
        {
            components = new Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(FormFenneVio));
            dataGridView1 = new DataGridView();
            contextMenuStrip1 = new ContextMenuStrip(components);
            clearToolStripMenuItem1 = new ToolStripMenuItem();
            splitContainer1 = new SplitContainer();
            toolStrip1 = new ToolStrip();
            toolStripButton41A = new ToolStripButton();
            toolStripButton42 = new ToolStripButton();
            toolStripButton44 = new ToolStripButton();
            toolStripSeparator2 = new ToolStripSeparator();
            toolStripButtonWrite = new ToolStripButton();
            toolStripButtonDock = new ToolStripButton();
            toolStripLabelWeb = new ToolStripLabel();
            toolStripButtonInfo = new ToolStripButton();
            toolStripButtonGuide = new ToolStripButton();
            toolStripButtonLayer = new ToolStripButton();
            splitContainer2 = new SplitContainer();
            splitContainer3 = new SplitContainer();
            statusStrip1 = new StatusStrip();
            toolStripStatusLabel1 = new ToolStripStatusLabel();
            splitContainer4 = new SplitContainer();
            dataGridView2 = new DataGridView();
            contextMenuStrip2 = new ContextMenuStrip(components);
            toolStripSeparator1 = new ToolStripSeparator();
            clearToolStripMenuItem2 = new ToolStripMenuItem();
            statusStrip2 = new StatusStrip();
            toolStripStatusLabel2 = new ToolStripStatusLabel();
            ((ISupportInitialize)dataGridView1).BeginInit();
            contextMenuStrip1.SuspendLayout();
            ((ISupportInitialize)splitContainer1).BeginInit();
            splitContainer1.Panel1.SuspendLayout();
            splitContainer1.Panel2.SuspendLayout();
            splitContainer1.SuspendLayout();
            toolStrip1.SuspendLayout();
            ((ISupportInitialize)splitContainer2).BeginInit();
            splitContainer2.Panel1.SuspendLayout();
            splitContainer2.Panel2.SuspendLayout();
            splitContainer2.SuspendLayout();
            ((ISupportInitialize)splitContainer3).BeginInit();
            splitContainer3.Panel1.SuspendLayout();
            splitContainer3.Panel2.SuspendLayout();
            splitContainer3.SuspendLayout();
            statusStrip1.SuspendLayout();
            ((ISupportInitialize)splitContainer4).BeginInit();
            splitContainer4.Panel1.SuspendLayout();
            splitContainer4.Panel2.SuspendLayout();
            splitContainer4.SuspendLayout();
            ((ISupportInitialize)dataGridView2).BeginInit();
            contextMenuStrip2.SuspendLayout();
            statusStrip2.SuspendLayout();
            SuspendLayout();
            // 
            // dataGridView1
            // 
            dataGridView1.AllowDrop = true;
            dataGridView1.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            dataGridView1.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dataGridView1.ContextMenuStrip = contextMenuStrip1;
            dataGridView1.Dock = DockStyle.Fill;
            dataGridView1.Location = new Point(0, 0);
            dataGridView1.Name = "dataGridView1";
            dataGridView1.ReadOnly = true;
            dataGridView1.Size = new Size(630, 622);
            dataGridView1.TabIndex = 1;
            dataGridView1.DragDrop += new DragEventHandler(dataGridView1_DragDrop);
            dataGridView1.DragEnter += new DragEventHandler(dataGridView1_DragEnter);
            // 
            // contextMenuStrip1
            // 
            contextMenuStrip1.Items.AddRange(new ToolStripItem[] { clearToolStripMenuItem1 });
            contextMenuStrip1.Name = "contextMenuStrip1";
            contextMenuStrip1.Size = new Size(102, 26);
            // 
            // clearToolStripMenuItem1
            // 
            clearToolStripMenuItem1.Name = "clearToolStripMenuItem1";
            clearToolStripMenuItem1.Size = new Size(101, 22);
            clearToolStripMenuItem1.Text = "Clear";
            clearToolStripMenuItem1.Click += new EventHandler(clearToolStripMenuItem1_Click);
            // 
            // splitContainer1
            // 
            splitContainer1.Dock = DockStyle.Fill;
            splitContainer1.IsSplitterFixed = true;
            splitContainer1.Location = new Point(0, 0);
            splitContainer1.Name = "splitContainer1";
            splitContainer1.Orientation = Orientation.Horizontal;
            splitContainer1.Panel1.Controls.Add(toolStrip1);
            splitContainer1.Panel2.Controls.Add(splitContainer2);
            splitContainer1.Size = new Size(1264, 681);
            splitContainer1.SplitterDistance = 25;
            splitContainer1.SplitterWidth = 1;
            splitContainer1.TabIndex = 2;
            // 
            // toolStrip1
            // 
            toolStrip1.Dock = DockStyle.Fill;
            toolStrip1.Items.AddRange(new ToolStripItem[] {
                toolStripButton41A,
                toolStripButton42,
                toolStripButton44,
                toolStripSeparator2,
                toolStripButtonWrite,
                toolStripButtonDock,
                toolStripLabelWeb,
                toolStripButtonInfo,
                toolStripButtonGuide,
                toolStripButtonLayer });
            toolStrip1.Location = new Point(0, 0);
            toolStrip1.Name = "toolStrip1";
            toolStrip1.Size = new Size(1264, 25);
            toolStrip1.TabIndex = 0;
            toolStrip1.Text = "toolStrip1";
            // 
            // toolStripButton41A
            // 
            toolStripButton41A.Font = new Font("Segoe UI", 9F, FontStyle.Bold);
            toolStripButton41A.Image = LocalizedResources.ExcelIcon;
            toolStripButton41A.ImageScaling = ToolStripItemImageScaling.None;
            toolStripButton41A.ImageTransparentColor = Color.Magenta;
            toolStripButton41A.Name = "toolStripButton41A";
            toolStripButton41A.Size = new Size(177, 22);
            toolStripButton41A.Text = "Read File Excel 41A";
            toolStripButton41A.Click += new EventHandler(toolStripButton41A_Click);
            // 
            // toolStripButton42
            // 
            toolStripButton42.Image = LocalizedResources.ExcelIcon;
            toolStripButton42.ImageScaling = ToolStripItemImageScaling.None;
            toolStripButton42.ImageTransparentColor = Color.Magenta;
            toolStripButton42.Name = "toolStripButton42";
            toolStripButton42.Size = new Size(177, 22);
            toolStripButton42.Text = "Read File Excel 42";
            toolStripButton42.Click += new EventHandler(toolStripButton42_Click);
            // 
            // toolStripButton44
            // 
            toolStripButton44.Font = new Font("Segoe UI", 9F, FontStyle.Bold);
            toolStripButton44.Image = LocalizedResources.ExcelIcon;
            toolStripButton44.ImageScaling = ToolStripItemImageScaling.None;
            toolStripButton44.ImageTransparentColor = Color.Magenta;
            toolStripButton44.Name = "toolStripButton44";
            toolStripButton44.Size = new Size(177, 22);
            toolStripButton44.Text = "Read File Excel 44";
            toolStripButton44.Click += new EventHandler(toolStripButton44_Click);
            // 
            // toolStripSeparator2
            // 
            toolStripSeparator2.Name = "toolStripSeparator2";
            toolStripSeparator2.Size = new Size(6, 25);
            // 
            // toolStripButtonWrite
            // 
            toolStripButtonWrite.Font = new Font("Segoe UI", 9F, FontStyle.Bold);
            toolStripButtonWrite.ForeColor = Color.Blue;
            toolStripButtonWrite.Image = LocalizedResources.WriteIcon;
            toolStripButtonWrite.ImageScaling = ToolStripItemImageScaling.None;
            toolStripButtonWrite.ImageTransparentColor = Color.Magenta;
            toolStripButtonWrite.Name = "toolStripButtonWrite";
            toolStripButtonWrite.Size = new Size(150, 22);
            toolStripButtonWrite.Text = "Write GEO";
            toolStripButtonWrite.Click += new EventHandler(toolStripButtonWrite_Click);
            // 
            // toolStripButtonDock
            // 
            toolStripButtonDock.Alignment = ToolStripItemAlignment.Right;
            toolStripButtonDock.CheckOnClick = true;
            toolStripButtonDock.DisplayStyle = ToolStripItemDisplayStyle.Image;
            toolStripButtonDock.Image = LocalizedResources.DockIcon;
            toolStripButtonDock.ImageScaling = ToolStripItemImageScaling.None;
            toolStripButtonDock.ImageTransparentColor = Color.Magenta;
            toolStripButtonDock.Name = "toolStripButtonDock";
            toolStripButtonDock.Size = new Size(23, 22);
            toolStripButtonDock.Text = "Dock";
            toolStripButtonDock.Click += new EventHandler(toolStripButtonDock_Click);
            // 
            // toolStripLabelWeb
            // 
            toolStripLabelWeb.Alignment = ToolStripItemAlignment.Right;
            toolStripLabelWeb.DisplayStyle = ToolStripItemDisplayStyle.Image;
            toolStripLabelWeb.Image = LocalizedResources.Logo;
            toolStripLabelWeb.ImageScaling = ToolStripItemImageScaling.None;
            toolStripLabelWeb.Name = "toolStripLabelWeb";
            toolStripLabelWeb.Size = new Size(16, 22);
            toolStripLabelWeb.ToolTipText = "Web site";
            toolStripLabelWeb.Click += new EventHandler(toolStripLabelWeb_Click);
            // 
            // toolStripButtonInfo
            // 
            toolStripButtonInfo.Alignment = ToolStripItemAlignment.Right;
            toolStripButtonInfo.DisplayStyle = ToolStripItemDisplayStyle.Image;
            toolStripButtonInfo.Image = LocalizedResources.InfoIcon;
            toolStripButtonInfo.ImageScaling = ToolStripItemImageScaling.None;
            toolStripButtonInfo.ImageTransparentColor = Color.Magenta;
            toolStripButtonInfo.Name = "toolStripButtonInfo";
            toolStripButtonInfo.Size = new Size(23, 22);
            toolStripButtonInfo.Text = "Info";
            toolStripButtonInfo.Click += new EventHandler(toolStripButtonInfo_Click);
            // 
            // toolStripButtonGuide
            // 
            toolStripButtonGuide.Alignment = ToolStripItemAlignment.Right;
            toolStripButtonGuide.DisplayStyle = ToolStripItemDisplayStyle.Image;
            toolStripButtonGuide.Image = LocalizedResources.GuideIcon;
            toolStripButtonGuide.ImageScaling = ToolStripItemImageScaling.None;
            toolStripButtonGuide.ImageTransparentColor = Color.Magenta;
            toolStripButtonGuide.Name = "toolStripButtonGuide";
            toolStripButtonGuide.Size = new Size(23, 22);
            toolStripButtonGuide.Text = "User Guide";
            toolStripButtonGuide.Click += new EventHandler(toolStripButtonGuide_Click);
            // 
            // toolStripButtonLayer
            // 
            toolStripButtonLayer.Alignment = ToolStripItemAlignment.Right;
            toolStripButtonLayer.DisplayStyle = ToolStripItemDisplayStyle.Text;
            toolStripButtonLayer.Image = (Image)resources.GetObject("toolStripButtonLayer.Image");
            toolStripButtonLayer.ImageTransparentColor = Color.Magenta;
            toolStripButtonLayer.Name = "toolStripButtonLayer";
            toolStripButtonLayer.Size = new Size(130, 22);
            toolStripButtonLayer.Text = "Generate Layer CSO";
            toolStripButtonLayer.Click += new EventHandler(toolStripButtonLayer_Click);
            // 
            // splitContainer2
            // 
            splitContainer2.Dock = DockStyle.Fill;
            splitContainer2.Location = new Point(0, 0);
            splitContainer2.Name = "splitContainer2";
            splitContainer2.Panel1.Controls.Add(splitContainer3);
            splitContainer2.Panel2.Controls.Add(splitContainer4);
            splitContainer2.Size = new Size(1264, 652);
            splitContainer2.SplitterDistance = 630;
            splitContainer2.TabIndex = 2;
            // 
            // splitContainer3
            // 
            splitContainer3.Dock = DockStyle.Fill;
            splitContainer3.FixedPanel = FixedPanel.Panel2;
            splitContainer3.IsSplitterFixed = true;
            splitContainer3.Location = new Point(0, 0);
            splitContainer3.Name = "splitContainer3";
            splitContainer3.Orientation = Orientation.Horizontal;
            splitContainer3.Panel1.Controls.Add(dataGridView1);
            splitContainer3.Panel2.Controls.Add(statusStrip1);
            splitContainer3.Size = new Size(630, 652);
            splitContainer3.SplitterDistance = 622;
            splitContainer3.TabIndex = 0;
            // 
            // statusStrip1
            // 
            statusStrip1.Dock = DockStyle.Fill;
            statusStrip1.Items.AddRange(new ToolStripItem[] { toolStripStatusLabel1 });
            statusStrip1.Location = new Point(0, 0);
            statusStrip1.Name = "statusStrip1";
            statusStrip1.ShowItemToolTips = true;
            statusStrip1.Size = new Size(630, 26);
            statusStrip1.TabIndex = 2;
            statusStrip1.Text = "statusStrip1";
            // 
            // toolStripStatusLabel1
            // 
            toolStripStatusLabel1.DisplayStyle = ToolStripItemDisplayStyle.Text;
            toolStripStatusLabel1.Name = "toolStripStatusLabel1";
            toolStripStatusLabel1.Size = new Size(615, 21);
            toolStripStatusLabel1.Spring = true;
            toolStripStatusLabel1.Text = "Ready";
            // 
            // splitContainer4
            // 
            splitContainer4.Dock = DockStyle.Fill;
            splitContainer4.FixedPanel = FixedPanel.Panel2;
            splitContainer4.IsSplitterFixed = true;
            splitContainer4.Location = new Point(0, 0);
            splitContainer4.Name = "splitContainer4";
            splitContainer4.Orientation = Orientation.Horizontal;
            splitContainer4.Panel1.Controls.Add(dataGridView2);
            splitContainer4.Panel2.Controls.Add(statusStrip2);
            splitContainer4.Size = new Size(630, 652);
            splitContainer4.SplitterDistance = 622;
            splitContainer4.TabIndex = 2;
            // 
            // dataGridView2
            // 
            dataGridView2.AllowDrop = true;
            dataGridView2.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            dataGridView2.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dataGridView2.ContextMenuStrip = contextMenuStrip2;
            dataGridView2.Dock = DockStyle.Fill;
            dataGridView2.Location = new Point(0, 0);
            dataGridView2.Name = "dataGridView2";
            dataGridView2.Size = new Size(630, 622);
            dataGridView2.TabIndex = 0;
            dataGridView2.DragDrop += new DragEventHandler(dataGridView2_DragDrop);
            dataGridView2.DragEnter += new DragEventHandler(dataGridView2_DragEnter);
            // 
            // contextMenuStrip2
            // 
            contextMenuStrip2.Items.AddRange(new ToolStripItem[] { toolStripSeparator1, clearToolStripMenuItem2 });
            contextMenuStrip2.Name = "contextMenuStrip2";
            contextMenuStrip2.Size = new Size(102, 32);
            // 
            // toolStripSeparator1
            // 
            toolStripSeparator1.Name = "toolStripSeparator1";
            toolStripSeparator1.Size = new Size(98, 6);
            // 
            // clearToolStripMenuItem2
            // 
            clearToolStripMenuItem2.Name = "clearToolStripMenuItem2";
            clearToolStripMenuItem2.Size = new Size(101, 22);
            clearToolStripMenuItem2.Text = "Clear";
            clearToolStripMenuItem2.Click += new EventHandler(clearToolStripMenuItem2_Click);
            // 
            // statusStrip2
            // 
            statusStrip2.Dock = DockStyle.Fill;
            statusStrip2.Items.AddRange(new ToolStripItem[] { toolStripStatusLabel2 });
            statusStrip2.Location = new Point(0, 0);
            statusStrip2.Name = "statusStrip2";
            statusStrip2.ShowItemToolTips = true;
            statusStrip2.Size = new Size(630, 26);
            statusStrip2.TabIndex = 1;
            statusStrip2.Text = "statusStrip2";
            // 
            // toolStripStatusLabel2
            // 
            toolStripStatusLabel2.DisplayStyle = ToolStripItemDisplayStyle.Text;
            toolStripStatusLabel2.Name = "toolStripStatusLabel2";
            toolStripStatusLabel2.Size = new Size(615, 21);
            toolStripStatusLabel2.Spring = true;
            toolStripStatusLabel2.Text = "Ready";
            // 
            // FormFenneVio
            // 
            AutoScaleMode = AutoScaleMode.None;
            ClientSize = new Size(1264, 681);
            Controls.Add(splitContainer1);
            Font = new Font("Microsoft Sans Serif", 12F, FontStyle.Regular, GraphicsUnit.Pixel, (byte)0);
            Icon = (Icon)resources.GetObject("$this.Icon");
            Name = "FormFenneVio";
            StartPosition = FormStartPosition.CenterScreen;
            Text = "FenneVio";
            FormClosing += new FormClosingEventHandler(FormFenneVio_FormClosing);
            ((ISupportInitialize)dataGridView1).EndInit();
            contextMenuStrip1.ResumeLayout(false);
            splitContainer1.Panel1.ResumeLayout(false);
            splitContainer1.Panel1.PerformLayout();
            splitContainer1.Panel2.ResumeLayout(false);
            ((ISupportInitialize)splitContainer1).EndInit();
            splitContainer1.ResumeLayout(false);
            toolStrip1.ResumeLayout(false);
            toolStrip1.PerformLayout();
            splitContainer2.Panel1.ResumeLayout(false);
            splitContainer2.Panel2.ResumeLayout(false);
            ((ISupportInitialize)splitContainer2).EndInit();
            splitContainer2.ResumeLayout(false);
            splitContainer3.Panel1.ResumeLayout(false);
            splitContainer3.Panel2.ResumeLayout(false);
            splitContainer3.Panel2.PerformLayout();
            ((ISupportInitialize)splitContainer3).EndInit();
            splitContainer3.ResumeLayout(false);
            statusStrip1.ResumeLayout(false);
            statusStrip1.PerformLayout();
            splitContainer4.Panel1.ResumeLayout(false);
            splitContainer4.Panel2.ResumeLayout(false);
            splitContainer4.Panel2.PerformLayout();
            ((ISupportInitialize)splitContainer4).EndInit();
            splitContainer4.ResumeLayout(false);
            ((ISupportInitialize)dataGridView2).EndInit();
            contextMenuStrip2.ResumeLayout(false);
            statusStrip2.ResumeLayout(false);
            statusStrip2.PerformLayout();
            ResumeLayout(false);
        }
    }
}
