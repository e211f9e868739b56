/*
 * Reads rows of a workbook stored as a compound document into Model42C records, then writes them
 * out as a semicolon-separated report. GetSheetNames must run first, because it decodes and keeps
 * the workbook that LoadRecords searches. LoadRecords fills the shared records list, and
 * WriteReport passes that list to FIX_Data and writes the converted elements. A failing step
 * returns null or 1 and leaves its reason in ErrorMessage.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.IO;
using System.Linq;
using ExcelLibrary.CompoundDocumentFormat;
using ExcelLibrary.SpreadSheet;

internal class WorkbookImporter
{
    public string filePath = "";

    private CompoundDocument compoundDocument;

    private int headerRowIndex = 0;

    private int rowCount = 0;

    private Workbook workbook;

    private Worksheet worksheet;

    private string errorMessage;

    /// <summary>
    /// Shared between LoadRecords and WriteReport. Rows added before a failing row stay here even
    /// after LoadRecords returns null.
    /// </summary>
    private BindingList<FenneVio.Model42C> records = new BindingList<FenneVio.Model42C>();

    /// <summary>
    /// Keeps the last failure reason, and a later successful call doesn't clear it.
    /// </summary>
    public string ErrorMessage
    {
        get
        {
            return errorMessage;
        }
        set
        {
            errorMessage = value;
        }
    }

    public List<string> GetSheetNames(string fileName)
    {
        filePath = fileName;
        try
        {
            compoundDocument = CompoundDocument.Load(filePath);
        }
        catch (Exception ex)
        {
            ErrorMessage = ex.Message;
            return null;
        }
        // A file that opens but has no stream named Workbook gives null with a message. Exceptions
        // from decoding are not caught here.
        byte[] workbookData = compoundDocument.GetStreamData("Workbook");
        if (workbookData == null)
        {
            ErrorMessage = "Nessun foglio trovato sul file";
            return null;
        }
        workbook = WorkbookDecoder.Decode(new MemoryStream(workbookData));
        return workbook.Worksheets.Select(sheet => sheet.Name).ToList();
    }

    public BindingList<FenneVio.Model42C> LoadRecords(string sheetName)
    {
        // sheetName should be one returned by GetSheetNames. Otherwise worksheet is null and the
        // next line throws.
        worksheet = workbook.Worksheets.FirstOrDefault(sheet => sheet.Name == sheetName);
        rowCount = worksheet.Cells.LastRowIndex + 1;
        headerRowIndex = 0;
        // The header is the first row whose column 1, trimmed, is MARKER or VALIDA. A match on row
        // 0 looks the same as no match and is reported as not found.
        for (int index = 0; index < rowCount; index++)
        {
            if (worksheet.Cells.GetRow(index).GetCell(1).StringValue.Trim() == "MARKER"
                || worksheet.Cells.GetRow(index).GetCell(1).StringValue.Trim() == "VALIDA")
            {
                headerRowIndex = index;
                break;
            }
        }
        // The list is cleared before the header check, so a sheet without a header leaves it
        // empty.
        records.Clear();
        if (headerRowIndex == 0)
        {
            ErrorMessage = "Riga di intestazione non trovata";
            return null;
        }
        for (int rowIndex = headerRowIndex; rowIndex < rowCount; rowIndex++)
        {
            Row row = worksheet.Cells.GetRow(rowIndex);
            FenneVio.Model42C model42C = new FenneVio.Model42C();
            try
            {
                model42C.NomePF = row.GetCell(0).StringValue;
                // A name longer than 10 characters stops the whole load, so an 11-character name
                // makes the method return null.
                if (model42C.NomePF.Length > 10)
                {
                    ErrorMessage = "PF " + model42C.NomePF + " ha un pssizioni che eccede le dimensioni dichiarate nel decueto";
                    return null;
                }
                model42C.PosPF = row.GetCell(1).StringValue;
                model42C.Prog = Convert.ToDouble(row.GetCell(2).StringValue);
                model42C.DistH = Convert.ToDouble(row.GetCell(3).StringValue);
                model42C.DistV = Convert.ToDouble(row.GetCell(4).StringValue);
                model42C.Sopraelev = row.GetCell(7).StringValue == "SSE" ? 0.0 : Convert.ToDouble(row.GetCell(5).StringValue);
                model42C.Rotaia_Sopraelev = row.GetCell(6).StringValue;
            }
            catch (Exception ex)
            {
                ErrorMessage = ex.Message;
                return null;
            }
            records.Add(model42C);
        }
        return records;
    }

    public int WriteReport(string folder)
    {
        if (folder == null)
        {
            folder = Path.GetDirectoryName(filePath);
        }
        string fileName = Path.GetFileNameWithoutExtension(filePath);
        // The report goes next to the workbook unless a folder is given, so for survey.xls it is
        // FIX_survey.csv.
        StreamWriter writer = File.CreateText(string.Concat(folder, "\\FIX_", fileName, ".csv"));
        if (writer == null)
        {
            ErrorMessage = "Impossibile creare il file di report";
            return 1;
        }
        // Italian formatting gives comma decimals, which don't clash with the ';' separator.
        CultureInfo culture = CultureInfo.GetCultureInfo("it-IT");
        writer.WriteLine("DATA;PLANIMETRIA\r");
        writer.WriteLine("PF;PROGR;Dz;Db;DEV;RIF DE;RIF H;RISERVATO;q;qR;dp;qO;qRO;dpO;S;SR;SO;I;IR;IO\r");
        FenneVio.FIX_Data fixData = new FenneVio.FIX_Data();
        fixData.Convert(records);
        foreach (FenneVio.FIX_Element item in fixData.Fix_list)
        {
            string value = string.Format(culture, "{0};{1};{2};{3};{4};{5};{6};{7};{8};{9};{10};{11};{12};{13};{14};{15};{16};{17}", item.progressiva, item.nomePF, item.attivo, item.rif_do, item.rif_Ho, item.riservato, item.do_teorico, item.do_reale, item.do_r_t, item.Ho_teorico, item.Ho_reale, item.Ho_r_t, item.s_teorico, item.s_reale, item.s_r_t, item.dpali_teorico, item.dpali_reale, item.dpali_r_t);
            writer.WriteLine(value);
        }
        writer.WriteLine("LIVELLETTA");
        // Closing flushes the buffered text to the file.
        writer.Close();
        return 0;
    }

    public void CloseDocument()
    {
        // After the first call the field is null, so later calls do nothing.
        if (compoundDocument != null)
        {
            compoundDocument.Dispose();
        }
        compoundDocument = null;
    }
}
