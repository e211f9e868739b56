/*
 * Loads a legacy binary Excel workbook from a compound document, lists its sheet names, parses
 * rows of a chosen sheet into Model41A records, and writes them out as a text .GEO file.
 * Initialize must run first because it sets the source path and the decoded workbook that Read
 * depends on. Read refills the shared binding list, and WriteGEO_File passes that list to
 * GEO_Data.Convert. Failures are reported by returning null or a nonzero code and setting MsgErr,
 * and CloseExcel releases the loaded document.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using ExcelLibrary.SpreadSheet;
using ExcelLibrary.CompoundDocumentFormat;
using System.ComponentModel;
using System.IO;
using System.Globalization;

namespace FenneVio
{
    public class ExcellMgrRFI_41A
    {
        public string path41A = "";
        CompoundDocument xls;
        Workbook wb;
        Worksheet sh;

        /// <summary>
        /// indice holds the row where parsing starts, and the value 100 serves as the not-found
        /// marker, which is why Read resets it before each scan.
        /// </summary>
        int indice = 100;
        int end = 100;
        /// <summary>
        /// Read clears and refills this same instance instead of replacing it, so a caller holding
        /// the returned list sees the results of later reads.
        /// </summary>
        BindingList<Model41A> mydatabind = new BindingList<Model41A>();
        string MsgErr_;
        public string MsgErr { get => MsgErr_; set => MsgErr_ = value; }

        public List<string> Initialize(string filename)
        {
            path41A = filename;

            try
            {
                xls = CompoundDocument.Load(path41A);
            }
            catch (Exception e)
            {
                MsgErr = e.Message;
                return null;
            }

            // The sheet data is read from the compound document stream named "Workbook", and a
            // null result means the file has no such stream.
            byte[] bytes = xls.GetStreamData("Workbook");

            if (bytes == null)
            {
                MsgErr = "Incompatible data stream. Please select a file with data.";
                return null;
            }

            wb = WorkbookDecoder.Decode(new MemoryStream(bytes));

            return wb.Worksheets.Select(sheet => sheet.Name).ToList();
        }

        public BindingList<Model41A> Read(string sheetName)
        {
            mydatabind.Clear();
            indice = 100;

            sh = wb.Worksheets.FirstOrDefault(sheet => sheet.Name == sheetName);

            // end is one past the last row index, so both loops below include the last row.
            end = sh.Cells.LastRowIndex + 1;

            // Scans column 0 from the top for the first cell containing "PN", and that row becomes
            // the first one parsed.
            for (int i = 0; i < end; i++)
            {
                if (sh.Cells.GetRow(i).GetCell(0).StringValue.Trim().Contains("PN"))
                {
                    indice = i;
                    break;
                }
            }

            if (indice == 100)
            {
                MsgErr = "Start row not found in the selected sheet.";
                return null;
            }

            Row r;

            for (int riga = indice; riga < end; riga++)
            {
                r = sh.Cells.GetRow(riga);
                var rm = new Model41A();

                try
                {
                    rm.PN_plan = r.GetCell(1).StringValue;
                    // A cell holding "---" maps to 0 and any other content is read as a double;
                    // the other numeric columns follow the same rule except column 8.
                    rm.R_plan = r.GetCell(4).StringValue == "---" ? 0 : r.GetCell(4).DoubleValue;
                    rm.Sv_plan = r.GetCell(5).StringValue == "---" ? 0 : r.GetCell(5).DoubleValue;
                    rm.Rotaia_sopraelev = r.GetCell(7).StringValue;
                    // Column 8 holding the text "(FARE BILANCIAMENTO)" is stored as the fixed
                    // value 210898452 instead of a parsed number.
                    rm.Sopraelev = r.GetCell(8).StringValue == "(FARE BILANCIAMENTO)" ? 210898452 : r.GetCell(8).DoubleValue;
                    rm.Prog = r.GetCell(10).StringValue == "---" ? 0 : r.GetCell(10).DoubleValue;
                    rm.Pend_livelletta = r.GetCell(11).StringValue == "---" ? 0 : r.GetCell(11).DoubleValue;
                    rm.PN_alt = r.GetCell(12).StringValue;
                    rm.R_alt = r.GetCell(13).StringValue == "---" ? 0 : r.GetCell(13).DoubleValue;
                    rm.Sv_alt = r.GetCell(14).StringValue == "---" ? 0 : r.GetCell(14).DoubleValue;
                }
                catch (Exception er)
                {
                    MsgErr = er.Message;
                    return null;
                }

                // Rows with an empty column 1 are skipped.
                if (string.IsNullOrEmpty(rm.PN_plan))
                {
                    continue;
                }

                // Rows whose column 12 text contains "PN" are not added to the result.
                if (!rm.PN_alt.Contains("PN"))
                {
                    mydatabind.Add(rm);
                }
            }

            return mydatabind;
        }


        /// <summary>
        /// When path is null, the file goes into the workbook's folder and is named after the
        /// workbook. The method returns 1 if the file cannot be created, and otherwise the result
        /// of GEO_Data.Convert.
        /// </summary>
        public int WriteGEO_File(string path)
        {
            if (path == null)
            {
                path = Path.GetDirectoryName(path41A);
            }

            string name = Path.GetFileNameWithoutExtension(path41A);

            StreamWriter sb;

            sb = File.CreateText(String.Concat(path, "\\", name, ".GEO"));

            if (sb == null)
            {
                MsgErr = "Unable to create the GEO file.";
                return 1;
            }

            // Italian culture makes the F formats use a comma as the decimal separator, so 12.5
            // formatted with {0:F3} becomes "12,500".
            CultureInfo c = CultureInfo.GetCultureInfo("it-IT");
            GEO_Data pp = new GEO_Data();
            // The file is written whatever this result is, and a nonzero value only copies the
            // converter's message into MsgErr after closing.
            int res = pp.Convert(mydatabind);

            sb.WriteLine("=================================================== R_CalbedorMatic$21");
            sb.WriteLine("=================================================== TRASVERSALE");

            foreach (var v in pp.Trasversale)
            {
                // {2,-5:F2} left-aligns S_LP in a five-character field, so 1.5 prints as "1,50 "
                // before the "S_LP" label.
                string p = String.Format(c, "{0:F3}R_LP {1:F5}   R_LP  S_LP {2,-5:F2}S_LP {3}  {4}",
                       v.Progressiva, v.R_LP, v.S_LP, v.Codice_All, v.Codice_Sopraelev);

                sb.WriteLine(p);
            }

            sb.WriteLine("=================================================== ");
            sb.WriteLine("=================================================== LONGITUDINALE");

            foreach (var v in pp.Longitudinale)
            {
                string p = String.Format(c,
                    "{0:F3}R_LP {1:F5}   Prog  Curva {2,-5:F2}Pend   {3:F5}  CodiceLivello {4}",
                    v.Progressiva, v.R_Verticale, v.Lunghezza, v.Pendenza, v.Codice_Livello);
                sb.WriteLine(p);
            }

            sb.WriteLine("=================================================== ");

            // Closing the writer flushes the buffered text to disk.
            sb.Close();

            if (res != 0)
            {
                MsgErr = pp.MsgErr;
            }
            return res;
        }


        /// <summary>
        /// A second call does nothing, because xls is set to null after it is disposed.
        /// </summary>
        public void CloseExcel()
        {
            if (xls != null)
                xls.Dispose();

            xls = null;
        }

    }
}
