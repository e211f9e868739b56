using System;
using System.IO;
using NPOI.HSSF.UserModel;

namespace FenneVio.Tests;

/// <summary>
/// Writes old-format workbooks under a .xlsx name, as the program's file filter asks.
/// </summary>
internal static class Workbooks
{
	internal static readonly string Dir = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "FenneVioTests")).FullName;

	/// <summary>
	/// A null row is left out; a string cell is text, any other value a number.
	/// </summary>
	internal static string Xls(params (string Name, object[][] Rows)[] sheets)
	{
		var workbook = new HSSFWorkbook();
		foreach (var (name, rows) in sheets)
		{
			var sheet = workbook.CreateSheet(name);
			for (int r = 0; r < rows.Length; r++)
			{
				if (rows[r] == null)
					continue;
				var row = sheet.CreateRow(r);
				for (int c = 0; c < rows[r].Length; c++)
				{
					if (rows[r][c] is string text)
						row.CreateCell(c).SetCellValue(text);
					else if (rows[r][c] != null)
						row.CreateCell(c).SetCellValue(Convert.ToDouble(rows[r][c]));
				}
			}
		}
		var path = Path.Combine(Dir, Guid.NewGuid() + ".xlsx");
		using (var file = File.Create(path))
			workbook.Write(file);
		return path;
	}

	/// <summary>
	/// A 41A row: plan name, radius, plan offset, cant rail, cant, chainage, gradient, alt name,
	/// alt radius, alt offset in their columns 1, 4, 5, 7, 8, 10, 11, 12, 13, 14.
	/// </summary>
	internal static object[] Row41A(object pn, object r, object sv, object rail, object cant, object prog, object pend, object pnAlt, object rAlt, object svAlt)
		=> new[] { null, pn, null, null, r, sv, null, rail, cant, null, prog, pend, pnAlt, rAlt, svAlt };

	internal static readonly object[] Header41A = { "PN", "PN", null, null, null, null, null, null, null, null, null, null, "PN" };

	internal static (string, object[][]) Sheet41A(string name = "41A") => (name, new[]
	{
		new object[] { "RFI 41A export" },
		Header41A,
		Row41A("P1", 500, 20, "dx", 80, 100, 0, "pf1", 3000, 10),
		null,
		Row41A("P2", 800, 0, "sx", 60, 150.5, 2.5, "pf2", 5000, 20),
	});

	internal static (string, object[][]) Sheet44(string name = "44") => (name, new[]
	{
		new object[] { "PF", "POS" },
		new object[] { "PF1", "MARKER", 1200, 1.5, 0.25, 100, "dx", "" },
		new object[] { "PF2", "VALIDA", 1210.5, 1.6, 0.3, 50, "sx", "SSE" },
	});
}
