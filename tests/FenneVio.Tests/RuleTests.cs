/*
 * xUnit tests of the classes the form calls. ExcellMgrRFI_41A reads the 41A sheet and writes the
 * GEO file, GEO_Data turns 41A rows into transversal and longitudinal records, and
 * WorkbookImporter reads the 44 sheet and writes the FIX report. Each reader must be opened with
 * Initialize or GetSheetNames before Read or LoadRecords.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Linq;
using OpenMcdf;
using Xunit;
using static FenneVio.Tests.Workbooks;

namespace FenneVio.Tests;

/// <summary>
/// The rules and error paths that the read and write jobs rest on, through the classes the form
/// calls; what the form would show is MsgErr, ErrorMessage or the return value.
/// </summary>
public class RuleTests
{
	/// <summary>
	/// Plain text under an .xlsx name, so opening fails inside the file library and the message is
	/// whatever that library reports.
	/// </summary>
	private static string TextFileNamedXlsx()
	{
		var path = Path.Combine(Dir, Guid.NewGuid() + ".xlsx");
		File.WriteAllText(path, "no workbook");
		return path;
	}

	/// <summary>
	/// A valid compound file whose only stream is Other, so it opens but holds no workbook stream;
	/// the single byte keeps that stream non-empty.
	/// </summary>
	private static string CompoundFileWithoutWorkbook()
	{
		var path = Path.Combine(Dir, Guid.NewGuid() + ".xlsx");
		using (var root = RootStorage.Create(path))
		using (var stream = root.CreateStream("Other"))
			stream.WriteByte(1);
		return path;
	}

	private static ExcellMgrRFI_41A Open41A(string path)
	{
		var mgr = new ExcellMgrRFI_41A();
		Assert.NotNull(mgr.Initialize(path));
		return mgr;
	}

	private static WorkbookImporter Open44(string path)
	{
		var importer = new WorkbookImporter();
		Assert.NotNull(importer.GetSheetNames(path));
		return importer;
	}

	/// <summary>
	/// Splitting on '\n' alone keeps a trailing \r on CRLF lines and leaves an empty last element
	/// when the file ends with a line break.
	/// </summary>
	private static string[] Lines(string path) => File.ReadAllText(path).Split('\n');

	[Fact]
	public void Read41A_ReadsFromThePNRowAndSkipsRowsThatAreNoPoints()
	{
		var rows = Open41A(Xls(("41A", new[]
		{
			Header41A,
			Row41A("P1", "---", "---", "sx", "(FARE BILANCIAMENTO)", 10, "---", "a", "---", "---"),
			Row41A("", 1, 1, "sx", 1, 20, 0, "b", 1, 1),
			Row41A("PN", null, null, null, null, null, null, "PN", null, null),
			Row41A("P2", 300, 5, "sx", 40, 30, 0, "c", 1, 1),
		}))).Read("41A");

		// Of four data rows only P1 and P2 survive: the row with an empty PN and the row repeating
		// PN are skipped, and the '---' cells in P1 read as 0.
		Assert.Equal(new[] { "P1", "P2" }, rows.Select(r => r.PN_plan));
		Assert.Equal(new[] { 0.0, 0, 0, 0, 0 }, new[] { rows[0].R_plan, rows[0].Sv_plan, rows[0].Pend_livelletta, rows[0].R_alt, rows[0].Sv_alt });
		Assert.Equal(210898452, rows[0].Sopraelev);
		Assert.Equal(40, rows[1].Sopraelev);
	}

	[Fact]
	public void Read41A_ErrorsEndInTheCodesOwnMessages()
	{
		var mgr = new ExcellMgrRFI_41A();
		Assert.Null(mgr.Initialize(TextFileNamedXlsx()));
		Assert.False(string.IsNullOrEmpty(mgr.MsgErr));

		Assert.Null(mgr.Initialize(CompoundFileWithoutWorkbook()));
		Assert.Equal("Incompatible data stream. Please select a file with data.", mgr.MsgErr);

		// The PN row found in one sheet is not taken for another that has none.
		mgr = Open41A(Xls(Sheet41A(), ("NoPN", new[] { new object[] { "title" }, Row41A("P1", 1, 1, "sx", 1, 1, 0, "a", 1, 1) })));
		Assert.Equal(2, mgr.Read("41A").Count);
		Assert.Null(mgr.Read("NoPN"));
		Assert.Equal("Start row not found in the selected sheet.", mgr.MsgErr);

		// A word in a numeric column fails the read; the message comes from the conversion itself,
		// so only its presence is checked.
		mgr = Open41A(Xls(("Text", new[] { Header41A, Row41A("P1", "wide", 1, "sx", 1, 1, 0, "a", 1, 1) })));
		Assert.Null(mgr.Read("Text"));
		Assert.False(string.IsNullOrEmpty(mgr.MsgErr));
	}

	[Fact]
	public void Read41A_ListsEverySheetAndReadsTheChosenOne()
	{
		var mgr = new ExcellMgrRFI_41A();

		Assert.Equal(new[] { "Empty", "Second" }, mgr.Initialize(Xls(("Empty", new[] { new object[] { "x" } }), Sheet41A("Second"))));
		Assert.Equal(2, mgr.Read("Second").Count);
	}

	[Fact]
	public void WriteGEO_WritesTransversalAndLongitudinalLinesFromTheRows()
	{
		var mgr = Open41A(Xls(Sheet41A()));
		mgr.Read("41A");

		// A return of 0 means the file was written as NAME.GEO in the given folder, with its
		// numbers using a comma as the decimal separator.
		Assert.Equal(0, mgr.WriteGEO_File(Dir));

		Assert.Equal(new[]
		{
			"=================================================== R_CalbedorMatic$21",
			"=================================================== TRASVERSALE",
			"100,000R_LP -500,00000   R_LP  S_LP 0,08 S_LP 0  107",
			"150,500R_LP -800,00000   R_LP  S_LP 0,06 S_LP 0  0",
			"=================================================== ",
			"=================================================== LONGITUDINALE",
			"100,000R_LP -3000,00000   Prog  Curva 10,00Pend   0,00000  CodiceLivello 1",
			"150,500R_LP -5000,00000   Prog  Curva 20,00Pend   2,50000  CodiceLivello -1",
			"=================================================== ",
			"",
		}, Lines(Path.Combine(Dir, Path.GetFileNameWithoutExtension(mgr.path41A) + ".GEO")));
	}

	[Fact]
	public void GeoData_TransversalBranchesAndWarnings()
	{
		Model41A Row(string pn, double r, double sv, string rail, double cant, double prog, string pnAlt = "pf")
			=> new Model41A { PN_plan = pn, R_plan = r, Sv_plan = sv, Rotaia_sopraelev = rail, Sopraelev = cant, Prog = prog, PN_alt = pnAlt };
		var geo = new GEO_Data();

		var res = geo.Convert(new BindingList<Model41A>
		{
			Row("rp1", 0, 0.5, "", 0, 1),
			Row("P1", 0.5, 0, "", 120, 2),
			Row("P2", 400, 0, "-1", 0, 3),
			Row("rg1", 600, 2, "sx", 0, 4),
			Row("P3", 700, 3, "sx", -90, 5, "pfa"),
		});

		// Five rows give four records: the row whose rail is -1 adds only its warning, and the
		// rest map in order. For example, P1 with radius 0.5 and cant 120 gives R_LP -0.5 and S_LP
		// -0.12. Convert returns 1 here.
		Assert.Equal(1, res);
		Assert.Equal(new[] { (0.5, 0.5, 1, 107), (-0.5, -0.12, 0, 100), (2.0, 2.0, 1, 107), (3.0, 0.0, 0, 120) },
			geo.Trasversale.Select(t => (t.R_LP, t.S_LP, t.Codice_All, t.Codice_Sopraelev)));
		Assert.Contains("Trovato un 'rp' al progressivo: 1\r\n", geo.MsgErr);
		Assert.Contains("Trovato un sopraelevazione indefinita -1 alla prog.: 3\r\n", geo.MsgErr);
		Assert.Contains("Trovato un 'rg' al progressivo: 4\r\n", geo.MsgErr);
		// Each warning names its progressive and ends with CRLF; P3 raises both the forced-value
		// warning and the pfa warning, since its PN_alt is pfa.
		Assert.Contains("Trovato un 'rg' al progressivo: 5. Forzato a 120", geo.MsgErr);
		Assert.Contains("Trovato un 'pfa' al progressivo: 5\r\n", geo.MsgErr);
	}

	[Fact]
	public void GeoData_EachRowGetsItsOwnLongitudinalRecord()
	{
		Model41A Row(string pnAlt, double prog, double pend, double rAlt, double svAlt)
			=> new Model41A { PN_plan = "P", R_plan = 0, Rotaia_sopraelev = "", PN_alt = pnAlt, Prog = prog, Pend_livelletta = pend, R_alt = rAlt, Sv_alt = svAlt };
		var geo = new GEO_Data();

		// Five rows give five records in order. v2, at 130 with length 40, is followed by a row at
		// 170 with slope 2, so its record sits at 150 with length 20. Only that last sloped row
		// gets Codice_Livello -1.
		geo.Convert(new BindingList<Model41A>
		{
			Row("pf1", 100, 0, 3000, 10),
			Row("v1", 110, 0, 4000, 20),
			Row("pf2", 120, 0, 5000, 30),
			Row("v2", 130, 0, 6000, 40),
			Row("pf3", 170, 2, 7000, 50),
		});

		// The sloped row after "v2" moves v2's record to the midpoint and keeps its own values apart.
		Assert.Equal(new[]
		{
			(100.0, -3000.0, 10.0, 0.0, 1), (110, -4000, 20, 0, 1), (120, -5000, 30, 0, 1),
			(150, -6000, 20, 0, 1), (170, -7000, 50, 2, -1),
		}, geo.Longitudinale.Select(l => (l.Progressiva, l.R_Verticale, l.Lunghezza, l.Pendenza, l.Codice_Livello)));
	}

	[Fact]
	public void Read44_SseZeroesTheCantAndErrorsEndInItsOwnMessages()
	{
		// The first row keeps its cant of 100, while the second comes back as 0.
		Assert.Equal(new[] { 100.0, 0 }, Open44(Xls(Sheet44())).LoadRecords("44").Select(r => r.Sopraelev));

		var importer = new WorkbookImporter();
		Assert.Null(importer.GetSheetNames(TextFileNamedXlsx()));
		Assert.False(string.IsNullOrEmpty(importer.ErrorMessage));

		Assert.Null(importer.GetSheetNames(CompoundFileWithoutWorkbook()));
		Assert.Equal("Nessun foglio trovato sul file", importer.ErrorMessage);

		// These sheets share one header row and differ in single cells: ALTRO in the POS column
		// leaves no header found, while VALIDA passes. After that, an over-long PF name or text in
		// a numeric column fails the load.
		importer = Open44(Xls(("44", new[] { new object[] { "PF", "POS" }, new object[] { "PF1", "ALTRO", 1, 1, 1, 1, "sx", "" } })));
		Assert.Null(importer.LoadRecords("44"));
		Assert.Equal("Riga di intestazione non trovata", importer.ErrorMessage);

		importer = Open44(Xls(("44", new[] { new object[] { "PF", "POS" }, new object[] { "PF_TOO_LONG", "VALIDA", 1, 1, 1, 1, "sx", "" } })));
		Assert.Null(importer.LoadRecords("44"));
		Assert.Equal("PF PF_TOO_LONG ha un pssizioni che eccede le dimensioni dichiarate nel decueto", importer.ErrorMessage);

		importer = Open44(Xls(("44", new[] { new object[] { "PF", "POS" }, new object[] { "PF1", "VALIDA", "km", 1, 1, 1, "sx", "" } })));
		Assert.Null(importer.LoadRecords("44"));
		Assert.False(string.IsNullOrEmpty(importer.ErrorMessage));
	}

	[Fact]
	public void WriteReport_WritesOneFixLinePerRow()
	{
		var importer = Open44(Xls(Sheet44()));
		importer.LoadRecords("44");

		// Header lines end with CRLF and data lines with LF only, which is why only the first two
		// expected lines keep a \r.
		Assert.Equal(0, importer.WriteReport(Dir));

		Assert.Equal(new[]
		{
			"DATA;PLANIMETRIA\r",
			"PF;PROGR;Dz;Db;DEV;RIF DE;RIF H;RISERVATO;q;qR;dp;qO;qRO;dpO;S;SR;SO;I;IR;IO\r",
			"1200;PF1;0;0;0;0;1,5;0;-1,5;0,25;0;-0,25;100;0;-100;0;0;0",
			"1210,5;PF2;1;0;0;0;1,6;0;-1,6;0,3;0;-0,3;0;0;0;10,5;0;-10,5",
			"LIVELLETTA",
			"",
		}, Lines(Path.Combine(Dir, "FIX_" + Path.GetFileNameWithoutExtension(importer.filePath) + ".csv")));
	}
}
