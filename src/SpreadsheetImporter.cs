/*
 * Reads a legacy Excel compound document, lists its worksheets, turns rows of a chosen sheet into
 * Model41B records and writes those records as formatted text lines to a file beside the source.
 * Calls depend on order: GetWorksheetNames stores the path, document and decoded workbook,
 * LoadRecords reads that workbook and refills the shared records list, and ExportRecordsToFile
 * writes whatever that list holds. Load and parse failures set ErrorMessage and return null rather
 * than throwing, and CloseDocument releases the document.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.IO;
using ExcelLibrary.CompoundDocumentFormat;
using ExcelLibrary.SpreadSheet;

internal class SpreadsheetImporter {
	public string ErrorMessage {
		get {
			return errorMessage;
		}
		set {
			errorMessage = value;
		}
	}

	public List<string> GetWorksheetNames(string fileName)
	{
		// FilePath is assigned before the load attempt, so it holds the new name even when loading
		// fails, and the export later builds its output path from it.
		FilePath = fileName;
		try
		{
			document = CompoundDocument.Load(FilePath);
		}
		catch (Exception ex)
		{
			ErrorMessage = ex.Message;
			return null;
		}
		// A document that loads but lacks the expected stream gives null plus an error message
		// instead of an exception.
		byte[] workbookData = document.GetStreamData(Module1.gu<string>(462501836));
		if (workbookData == null)
		{
			ErrorMessage = Module1.gw<string>(509861909);
			return null;
		}
		workbook = WorkbookDecoder.Decode(new MemoryStream(workbookData));
		return workbook.Worksheets.Select(sheet => sheet.Name).ToList();
	}

	public BindingList<FenneVio.Model41B> LoadRecords(string sheetName)
	{
		// Reads the workbook field, so GetWorksheetNames must have succeeded first.
		worksheet = workbook.Worksheets.FirstOrDefault(sheet => sheet.Name == sheetName);
		rowCount = worksheet.Cells.LastRowIndex + Module1.gt<int>(1495819982);
		startRowIndex = Module1.gv<int>(-1733952671);
		// Takes the first row whose checked cell, trimmed, matches either header text as the start
		// of data.
		for (int row = Module1.gw<int>(1462617839); row < rowCount; row += Module1.gu<int>(-3947332))
		{
			if (worksheet.Cells.GetRow(row).GetCell(Module1.gu<int>(-3947332)).StringValue.Trim() == Module1.gw<string>(-1702354914)
				|| worksheet.Cells.GetRow(row).GetCell(Module1.gx<int>(-714980731)).StringValue.Trim() == Module1.gx<string>(-556225996))
			{
				startRowIndex = row;
				break;
			}
		}
		// The list is cleared before the header check, so a failed load also leaves it empty; on
		// success the same BindingList instance is returned, so bound views see the refill.
		records.Clear();
		// The start-row field is reset to the sentinel this compares against before the search; a
		// sheet where neither header check matches leaves it unchanged and the load fails.
		if (startRowIndex == Module1.gv<int>(-1733952671))
		{
			ErrorMessage = Module1.gv<string>(1609653364);
			return null;
		}
		for (int rowIndex = startRowIndex; rowIndex < rowCount; rowIndex += Module1.gt<int>(1495819982))
		{
			Row row = worksheet.Cells.GetRow(rowIndex);
			FenneVio.Model41B record = new FenneVio.Model41B();
			// A conversion failure in any row aborts the whole load, yet rows added before it
			// remain in the list even though null is returned.
			try
			{
				record.NomePF = row.GetCell(Module1.gw<int>(1462617839)).StringValue;
				record.PosPF = row.GetCell(Module1.gv<int>(1014175404)).StringValue;
				record.Prog = Convert.ToDouble(row.GetCell(Module1.gt<int>(-2102826460)).StringValue);
				record.DistH = Convert.ToDouble(row.GetCell(Module1.gw<int>(1656634395)).StringValue);
				record.DistV = Convert.ToDouble(row.GetCell(Module1.gu<int>(-1596077382)).StringValue);
				record.Sopraelev = Convert.ToDouble(row.GetCell(Module1.gv<int>(383795852)).StringValue);
			}
			catch (Exception ex)
			{
				ErrorMessage = ex.Message;
				return null;
			}
			records.Add(record);
		}
		return records;
	}

	public int ExportRecordsToFile()
	{
		string directory = Path.GetDirectoryName(FilePath);
		string fileName = Path.GetFileNameWithoutExtension(FilePath);
		// File.CreateText overwrites any existing file at the built path.
		StreamWriter writer = File.CreateText(string.Concat(directory, Module1.gw<string>(1559443148), fileName, Module1.gt<string>(62477102)));
		if (writer == null)
		{
			ErrorMessage = Module1.gt<string>(-1678748760);
			return Module1.gt<int>(-1116018811);
		}
		writer.WriteLine(Module1.gx<string>(1272164094));
		writer.WriteLine(Module1.gu<string>(-688986905));
		IEnumerator<FenneVio.Model41B> enumerator = records.GetEnumerator();
		try
		{
			while (enumerator.MoveNext())
			{
				FenneVio.Model41B record = enumerator.Current;
				string name = record.NomePF;
				// Names longer than the limit are cut with Substring to a fixed length.
				if (record.NomePF.Length > Module1.gu<int>(-174253182))
				{
					name = record.NomePF.Substring(Module1.gt<int>(-1116018811), Module1.gv<int>(1524988990));
				}
				string firstPositionField;
				string secondPositionField;
				// Both position fields get the same value, chosen by whether the trimmed PosPF
				// matches one text.
				if (record.PosPF.Trim() == Module1.gt<string>(824522401))
				{
					firstPositionField = secondPositionField = Module1.gv<string>(393340581);
				}
				else
				{
					firstPositionField = secondPositionField = Module1.gw<string>(138606740);
				}
				string format = Module1.gx<string>(-168714236);
				// Slots are filled by index and passed to string.Format, so the format's
				// placeholders must line up with these indexes.
				object[] values = new object[Module1.gt<int>(-1520157962)];
				values[Module1.gx<int>(845567936)] = record.Prog;
				values[Module1.gx<int>(-714980731)] = name;
				values[Module1.gv<int>(-1779024458)] = Module1.gv<string>(706341226);
				values[Module1.gv<int>(-562711675)] = firstPositionField;
				values[Module1.gx<int>(1056407861)] = secondPositionField;
				values[Module1.gx<int>(16042083)] = Module1.gv<string>(1639701222);
				values[Module1.gx<int>(2096773639)] = record.DistH;
				values[Module1.gu<int>(-1992217975)] = Module1.gt<string>(1688355700);
				values[Module1.gx<int>(1653926491)] = Module1.gx<string>(-1883934385);
				values[Module1.gu<int>(144172828)] = record.DistV;
				values[Module1.gv<int>(1524988990)] = Module1.gx<string>(-1883934385);
				values[Module1.gx<int>(-1143994032)] = Module1.gx<string>(-1883934385);
				// Sopraelev is divided by a constant before writing, so the file holds a scaled
				// value.
				values[Module1.gw<int>(1656634395)] = record.Sopraelev / Module1.gv<double>(1751598857);
				values[Module1.gv<int>(774418006)] = Module1.gw<string>(301628976);
				values[Module1.gt<int>(2075946118)] = Module1.gw<string>(301628976);
				values[Module1.gt<int>(510707241)] = Module1.gx<string>(-1883934385);
				values[Module1.gw<int>(1398067633)] = Module1.gu<string>(707061770);
				values[Module1.gx<int>(1478087711)] = Module1.gw<string>(301628976);
				string line = string.Format(format, values);
				writer.WriteLine(line);
			}
		}
		finally
		{
			// The finally block disposes the enumerator even if a write throws.
			if (enumerator != null)
			{
				enumerator.Dispose();
			}
		}
		// A closing line follows all records; closing the writer then flushes everything to disk.
		writer.WriteLine(Module1.gw<string>(737434351));
		writer.Close();
		return Module1.gx<int>(-714980731);
	}

	public void CloseDocument()
	{
		if (document != null)
		{
			document.Dispose();
		}
		// Clearing the field makes a repeated call do nothing.
		document = null;
	}

	private ExcelLibrary.CompoundDocumentFormat.CompoundDocument document;

	private ExcelLibrary.SpreadSheet.Workbook workbook;

	private ExcelLibrary.SpreadSheet.Worksheet worksheet;

	private string errorMessage;

	public string FilePath = Module1.gu<string>(-1596045048);

	private int startRowIndex = Module1.gv<int>(-1733952671);

	private int rowCount = Module1.gv<int>(-1733952671);

	private BindingList<FenneVio.Model41B> records = new BindingList<FenneVio.Model41B>();
}
