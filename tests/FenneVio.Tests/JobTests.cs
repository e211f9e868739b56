/*
 * xUnit tests that drive the main FenneVio window through reflection, calling its private handlers
 * and reading its private fields as the toolbar would leave them. Each test gets a fresh form that
 * is shown and then disposed. Tests run one at a time because they all share
 * Application.OpenForms. Loaders are called either with a workbook path, or with null plus a timer
 * that cancels the file dialog. The tests then check the grids, status labels and manager objects
 * the form holds.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using Xunit;
using static FenneVio.Tests.Workbooks;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace FenneVio.Tests;

/// <summary>
/// One test a job, through the main window's own handlers as its buttons call them.
/// </summary>
public class JobTests : IDisposable
{
	private readonly FormFenneVio form = new FormFenneVio();

	public JobTests() => form.Show();

	public void Dispose() => form.Dispose();

	/// <summary>
	/// Looks up a non-public instance method by name and invokes it on the form; an exception
	/// thrown inside arrives wrapped in TargetInvocationException.
	/// </summary>
	private object Call(string method, params object[] args)
		=> typeof(FormFenneVio).GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(form, args);

	private T Field<T>(string name)
		=> (T)typeof(FormFenneVio).GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(form);

	/// <summary>
	/// Runs a loader as its toolbar button does, and cancels the file dialog once it shows.
	/// </summary>
	private void CallAndCancel(string method)
	{
		// A Windows Forms timer ticks on the UI thread, so it still fires while the loader's modal
		// dialog pumps messages. Setting DialogResult on that dialog closes it.
		using var timer = new Timer { Interval = 100 };
		timer.Tick += (s, e) =>
		{
			foreach (Form open in Application.OpenForms)
				if (open != form)
				{
					open.DialogResult = DialogResult.Cancel;
					break;
				}
		};
		timer.Start();
		// The argument list is wrapped explicitly so the loader receives one null path rather than
		// a null params array.
		Call(method, new object[] { null });
	}

	/// <summary>
	/// The form looks beside Application.ExecutablePath: FenneVio.exe when the program runs, the
	/// test host here, whose build output holds the same files.
	/// </summary>
	private static string BesideExecutable(string name)
		=> Path.Combine(AppDomain.CurrentDomain.BaseDirectory, name);

	[Fact]
	public void Start_MainOpensTheWindowWithItsCaptions()
	{
		// Main must be the assembly's entry point, so the program starts in the method this test
		// names.
		Assert.Equal(typeof(Program).GetMethod("Main"), typeof(Program).Assembly.EntryPoint);
		Assert.Equal("FenneVio", form.Text);
		Assert.Equal("Read File Excel 41A", Field<ToolStripButton>("toolStripButton41A").Text);
		Assert.Equal("Write GEO", Field<ToolStripButton>("toolStripButtonWrite").Text);
		Assert.False(Field<ToolStripButton>("toolStripButton42").Visible);
		Assert.True(Field<ToolStripButton>("toolStripButtonLayer").Visible);
		Assert.Equal("Ready", Field<ToolStripStatusLabel>("toolStripStatusLabel1").Text);
	}

	[Fact]
	public void Read41A_FillsTheLeftGrid()
	{
		var path = Xls(Sheet41A());
		Call("ReadFile41A", path);

		var rows = (BindingList<Model41A>)Field<DataGridView>("dataGridView1").DataSource;
		Assert.Equal(new[] { "P1", "P2" }, new[] { rows[0].PN_plan, rows[1].PN_plan });
		Assert.Equal(150.5, rows[1].Prog);
		Assert.Equal("Chainage", Field<DataGridView>("dataGridView1").Columns[6].HeaderText);
		Assert.Equal("File: " + path, Field<ToolStripStatusLabel>("toolStripStatusLabel1").Text);

		// Keeps the loaded manager to show that cancelling a second load leaves both the previous
		// workbook and the loaded flag in place.
		var loaded = Field<ExcellMgrRFI_41A>("mgrExcel");
		CallAndCancel("ReadFile41A");
		Assert.Same(loaded, Field<ExcellMgrRFI_41A>("mgrExcel"));
		Assert.True(Field<bool>("loaded41A"));
	}

	[Fact]
	public void Read44_FillsTheRightGrid()
	{
		Call("ReadFile44", Xls(Sheet44()));

		var rows = (BindingList<Model42C>)Field<DataGridView>("dataGridView2").DataSource;
		Assert.Equal(2, rows.Count);
		Assert.Equal("MARKER", rows[0].PosPF);
		Assert.Equal(1210.5, rows[1].Prog);

		var loaded = Field<WorkbookImporter>("mgr43");
		CallAndCancel("ReadFile44");
		Assert.Same(loaded, Field<WorkbookImporter>("mgr43"));
		Assert.True(Field<bool>("loaded44"));
	}

	[Fact]
	public void Write_BothTablesGoToOneFolder()
	{
		Call("ReadFile41A", Xls(Sheet41A()));
		Call("ReadFile44", Xls(Sheet44()));
		// Each run gets a fresh folder named by a new Guid, so both output files checked below are
		// the ones this test wrote.
		var folder = Directory.CreateDirectory(Path.Combine(Dir, Guid.NewGuid().ToString())).FullName;

		// Both writers return 0 on success. The output names come from each source file: NAME.GEO
		// and FIX_NAME.csv.
		Assert.Equal(0, Field<ExcellMgrRFI_41A>("mgrExcel").WriteGEO_File(folder));
		Assert.Equal(0, Field<WorkbookImporter>("mgr43").WriteReport(folder));

		var name41A = Path.GetFileNameWithoutExtension(Field<ExcellMgrRFI_41A>("mgrExcel").path41A);
		var name44 = Path.GetFileNameWithoutExtension(Field<WorkbookImporter>("mgr43").filePath);
		Assert.True(File.Exists(Path.Combine(folder, name41A + ".GEO")));
		Assert.True(File.Exists(Path.Combine(folder, "FIX_" + name44 + ".csv")));
	}

	[Fact]
	public void Clear_EmptiesEachGridAndResetsItsLabel()
	{
		Call("ReadFile41A", Xls(Sheet41A()));
		Call("ReadFile44", Xls(Sheet44()));

		Call("clearToolStripMenuItem1_Click", null, EventArgs.Empty);
		Call("clearToolStripMenuItem2_Click", null, EventArgs.Empty);

		Assert.Null(Field<DataGridView>("dataGridView1").DataSource);
		Assert.Null(Field<DataGridView>("dataGridView2").DataSource);
		Assert.Equal("Ready", Field<ToolStripStatusLabel>("toolStripStatusLabel1").Text);
		Assert.Equal("43_ExpImpChiodiĹ", Field<ToolStripStatusLabel>("toolStripStatusLabel2").Text);
	}

	[Fact]
	public void UserGuide_ShipsBesideTheExecutable()
	{
		// Mono's Help.ShowHelp starts this viewer, else it shows a modal box.
		Environment.SetEnvironmentVariable("MONO_HELP_VIEWER", "true");
		Call("toolStripButtonGuide_Click", null, EventArgs.Empty);

		// The guide counts as present when the file beside the executable starts with the PDF
		// header.
		Assert.StartsWith("%PDF", File.ReadAllText(BesideExecutable("FenneVioUserGuide.pdf")));
	}

	[Fact]
	public void GenerateLayer_FindsItsDrawingBesideTheExecutable()
	{
		Assert.True(File.Exists(BesideExecutable("FileFormats\\GEO Data.dgn")));
	}

	[Fact]
	public void Close_ClosesEveryOpenedWorkbook()
	{
		Call("ReadFile41A", Xls(Sheet41A()));
		Call("ReadFile44", Xls(Sheet44()));

		// A null sender and null event args are enough for the closing handler, which must clear
		// both managers' open-workbook fields.
		Call("FormFenneVio_FormClosing", null, null);

		Assert.Null(typeof(ExcellMgrRFI_41A).GetField("xls", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(Field<ExcellMgrRFI_41A>("mgrExcel")));
		Assert.Null(typeof(WorkbookImporter).GetField("compoundDocument", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(Field<WorkbookImporter>("mgr43")));
	}
}
