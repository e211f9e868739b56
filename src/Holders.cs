using System;
using System.Collections;
using System.Globalization;
using System.IO;
using System.Windows.Forms;
using ExcelLibrary.CompoundDocumentFormat;
using ExcelLibrary.SpreadSheet;

namespace Holders
{
    /// <summary>
    /// Each holder stands for one library call, kept as a delegate so that callers may write
    /// either X.Instance(a) or X.Instance.Invoke(a).
    /// </summary>
    public static class HarborHolder
    {
        public static readonly Action<Form> Head = Application.Run;
    }

    public static class KudzuHolder
    {
        public static readonly Func<string, CompoundDocument> Instance = CompoundDocument.Load;
    }

    public static class ElderHolder
    {
        public static readonly Func<CompoundDocument, string, byte[]> Instance = (document, name) => document.GetStreamData(name);
    }

    public static class ValleyHolder
    {
        public static readonly Func<byte[], Stream> Instance = bytes => new MemoryStream(bytes);
    }

    public static class QuinceHolder
    {
        public static readonly Func<Stream, Workbook> Instance = WorkbookDecoder.Decode;
    }

    public static class HemlockHolder
    {
        public static readonly Action<CompoundDocument> Instance = document => document.Dispose();
    }

    public static class SorrelHolder
    {
        public static readonly Func<Exception, string> Instance = ex => ex.Message;
    }

    public static class AspenHolder
    {
        public static readonly Func<string, string, bool> Ink = (a, b) => a == b;
    }

    public static class XylemHolder
    {
        public static readonly Func<string, string> Secondary = text => text.Trim();

        public static readonly Func<string, string> Tertiary = Path.GetDirectoryName;

        public static readonly Func<string, string> Quaternary = text => text.ToString();

        public static readonly Func<string, string> Quinary = Path.GetFileNameWithoutExtension;
    }

    public static class JulietHolder
    {
        public static readonly Func<CellCollection, int, Row> Instance = (cells, index) => cells.GetRow(index);
    }

    public static class BellHolder
    {
        public static readonly Func<Row, int, Cell> Instance = (row, index) => row.GetCell(index);
    }

    public static class BravoHolder
    {
        public static readonly Func<Cell, string> Instance = cell => cell.StringValue;
    }

    public static class YucaHolder
    {
        public static readonly Func<string, double> Instance = Convert.ToDouble;
    }

    public static class FactoryHolder
    {
        public static readonly Func<string, int> Factory = text => text.Length;
    }

    public static class ConverterHolder
    {
        public static readonly Func<string, int, int, string> Converter = (text, start, length) => text.Substring(start, length);
    }

    public static class HotelHolder
    {
        public static readonly Func<string, string, string, string> Instance = string.Concat;
    }

    public static class ZinniaHolder
    {
        public static readonly Func<string, string, string, string, string> Instance = string.Concat;
    }

    public static class QuartzHolder
    {
        public static readonly Func<string, StreamWriter> Instance = File.CreateText;
    }

    public static class YewHolder
    {
        public static readonly Action<StreamWriter, string> Instance = (writer, line) => writer.WriteLine(line);
    }

    public static class ElmHolder
    {
        public static readonly Action<StreamWriter> Instance = writer => writer.Close();
    }

    public static class QuarryHolder
    {
        public static readonly Func<string, CultureInfo> Instance = CultureInfo.GetCultureInfo;
    }

    public static class LarkspurHolder
    {
        public static readonly Func<IEnumerator, bool> Instance = enumerator => enumerator.MoveNext();
    }

    public static class BasilHolder
    {
        public static readonly Action<IDisposable> Instance = disposable => disposable.Dispose();
    }

    public static class ProviderHolder
    {
        public static readonly Func<string, object[], string> wb = string.Format;
    }
}
