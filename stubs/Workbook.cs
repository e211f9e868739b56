// Stand-in for ExcelLibrary's SpreadSheet classes (not served by any registry): decodes the BIFF
// "Workbook" stream through ExcelDataReader into sheets of rows and cells.
using System;
using System.Collections.Generic;
using System.IO;
using ExcelDataReader;

namespace ExcelLibrary.SpreadSheet
{
    public static class WorkbookDecoder
    {
        public static Workbook Decode(Stream stream)
        {
            var workbook = new Workbook();

            using (var reader = ExcelReaderFactory.CreateBinaryReader(stream))
            {
                do
                {
                    var sheet = new Worksheet { Name = reader.Name };

                    while (reader.Read())
                    {
                        var values = new object[reader.FieldCount];
                        for (int i = 0; i < values.Length; i++)
                            values[i] = reader.GetValue(i);
                        sheet.Cells.Rows.Add(new Row { Values = values });
                    }

                    workbook.Worksheets.Add(sheet);
                } while (reader.NextResult());
            }

            return workbook;
        }
    }

    public class Workbook
    {
        public List<Worksheet> Worksheets { get; } = new List<Worksheet>();
    }

    public class Worksheet
    {
        public string Name { get; set; }

        public CellCollection Cells { get; } = new CellCollection();
    }

    public class CellCollection
    {
        internal List<Row> Rows { get; } = new List<Row>();

        /// <summary>
        /// Zero-based index of the last used row.
        /// </summary>
        public int LastRowIndex => Rows.Count - 1;

        /// <summary>
        /// A row past the sheet's end is empty.
        /// </summary>
        public Row GetRow(int index)
        {
            return index < Rows.Count ? Rows[index] : new Row { Values = new object[0] };
        }
    }

    public class Row
    {
        internal object[] Values { get; set; }

        /// <summary>
        /// A cell past the row's end is empty.
        /// </summary>
        public Cell GetCell(int index)
        {
            return new Cell { Value = index < Values.Length ? Values[index] : null };
        }
    }

    public class Cell
    {
        internal object Value { get; set; }

        /// <summary>
        /// The cell's text; a number in the current culture, "" when the cell is empty.
        /// </summary>
        public string StringValue => Convert.ToString(Value);

        /// <summary>
        /// 0 when the cell is empty; text that is no number throws FormatException.
        /// </summary>
        public double DoubleValue => Convert.ToDouble(Value);
    }
}
