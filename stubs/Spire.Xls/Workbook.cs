// Stand-in for Spire.XLS's Workbook/Worksheet/PageSetup/FileFormat (the library is not served on NuGet).
// Only the members ExcelTemplateDLL.Helper.ExcelToPdfHelper calls: the workbook is read with NPOI and each
// sheet's cell text is written with iTextSharp, one PDF page per sheet.
using System;
using System.Collections.Generic;
using System.IO;
using iTextSharp.text;
using iTextSharp.text.pdf;
using NPOI.SS.UserModel;
using NPOI.SS.Util;
using Spire.Xls.Collections;

namespace Spire.Xls
{
    public enum FileFormat
    {
        PDF
    }

    public class Workbook
    {
        private readonly WorksheetsCollection worksheets = new WorksheetsCollection();

        public WorksheetsCollection Worksheets
        {
            get { return worksheets; }
        }

        public void LoadFromFile(string fileName)
        {
            IWorkbook book;
            using (FileStream fs = File.OpenRead(fileName))
            {
                book = WorkbookFactory.Create(fs);
            }
            worksheets.Clear();
            for (int i = 0; i < book.NumberOfSheets; i++)
            {
                worksheets.Add(new Worksheet(book.GetSheetAt(i)));
            }
        }

        public void SaveToFile(string fileName, FileFormat format)
        {
            if (format != FileFormat.PDF)
            {
                throw new NotSupportedException(format.ToString());
            }
            // Each sheet is written as a plain A4 landscape table of cell text, with a new page
            // per sheet. Spire.XLS, by contrast, lays the sheets out with their formatting and
            // page setup.
            PdfWriterHelper.Write(fileName, worksheets);
        }
    }

    public class PageSetup
    {
        /// <summary>Range such as 'Sheet1'!$A$1:$G$98 or A1:G98; null means the used range.</summary>
        public string PrintArea { get; set; }
    }

    public class Worksheet
    {
        private readonly PageSetup pageSetup = new PageSetup();

        internal Worksheet(ISheet sheet)
        {
            Sheet = sheet;
        }

        internal ISheet Sheet { get; private set; }

        public PageSetup PageSetup
        {
            get { return pageSetup; }
        }

        public void SaveToPdf(string fileName)
        {
            PdfWriterHelper.Write(fileName, new List<Worksheet> { this });
        }

        /// <summary>Rows of cell text inside the print area (or the used range).</summary>
        internal List<List<string>> GetRows()
        {
            int firstRow = Sheet.FirstRowNum, lastRow = Sheet.LastRowNum, firstCol = 0, lastCol = -1;
            for (int r = firstRow; r <= lastRow; r++)
            {
                IRow row = Sheet.GetRow(r);
                if (row != null && row.LastCellNum > lastCol + 1)
                {
                    lastCol = row.LastCellNum - 1;
                }
            }
            if (!string.IsNullOrEmpty(pageSetup.PrintArea))
            {
                string area = pageSetup.PrintArea;
                int bang = area.LastIndexOf('!');
                CellRangeAddress range = CellRangeAddress.ValueOf(bang >= 0 ? area.Substring(bang + 1) : area);
                firstRow = range.FirstRow; lastRow = range.LastRow; firstCol = range.FirstColumn; lastCol = range.LastColumn;
            }
            DataFormatter formatter = new DataFormatter();
            IFormulaEvaluator evaluator = Sheet.Workbook.GetCreationHelper().CreateFormulaEvaluator();
            List<List<string>> rows = new List<List<string>>();
            for (int r = firstRow; r <= lastRow; r++)
            {
                IRow row = Sheet.GetRow(r);
                List<string> texts = new List<string>();
                for (int c = firstCol; c <= lastCol; c++)
                {
                    ICell cell = row == null ? null : row.GetCell(c);
                    string text = "";
                    if (cell != null)
                    {
                        text = formatter.FormatCellValue(cell, evaluator);
                    }
                    texts.Add(text);
                }
                rows.Add(texts);
            }
            return rows;
        }
    }

    internal static class PdfWriterHelper
    {
        // A font with Chinese glyphs where one is installed, else Helvetica.
        private static readonly string[] FontFiles =
        {
            @"C:\Windows\Fonts\simsun.ttc,0",
            "/usr/share/fonts/truetype/wqy/wqy-microhei.ttc,0",
            "/usr/share/fonts/truetype/wqy/wqy-zenhei.ttc,0",
            "/usr/share/fonts/truetype/arphic/uming.ttc,0",
            "/usr/share/fonts/truetype/dejavu/DejaVuSans.ttf",
        };

        private static BaseFont GetFont()
        {
            foreach (string file in FontFiles)
            {
                string path = file.Contains(".ttc,") ? file.Substring(0, file.LastIndexOf(',')) : file;
                if (File.Exists(path))
                {
                    return BaseFont.CreateFont(file, BaseFont.IDENTITY_H, BaseFont.EMBEDDED);
                }
            }
            return BaseFont.CreateFont(BaseFont.HELVETICA, BaseFont.WINANSI, BaseFont.NOT_EMBEDDED);
        }

        internal static void Write(string fileName, IList<Worksheet> sheets)
        {
            Font font = new Font(GetFont(), 8);
            Document document = new Document(PageSize.A4.Rotate(), 20, 20, 20, 20);
            using (FileStream fs = new FileStream(fileName, FileMode.Create))
            {
                PdfWriter.GetInstance(document, fs);
                document.Open();
                for (int i = 0; i < sheets.Count; i++)
                {
                    if (i > 0)
                    {
                        document.NewPage();
                    }
                    List<List<string>> rows = sheets[i].GetRows();
                    int columns = 1;
                    foreach (List<string> row in rows)
                    {
                        columns = Math.Max(columns, row.Count);
                    }
                    PdfPTable table = new PdfPTable(columns);
                    table.WidthPercentage = 100;
                    foreach (List<string> row in rows)
                    {
                        for (int c = 0; c < columns; c++)
                        {
                            table.AddCell(new PdfPCell(new Phrase(c < row.Count ? row[c] : "", font)));
                        }
                    }
                    if (rows.Count == 0)
                    {
                        table.AddCell(new PdfPCell(new Phrase(sheets[i].Sheet.SheetName, font)));
                    }
                    document.Add(table);
                }
                document.Close();
            }
        }
    }
}
