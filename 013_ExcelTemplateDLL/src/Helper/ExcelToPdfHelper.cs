/*
 * Converts Excel workbooks to PDF with Spire.Xls: the whole workbook, one worksheet picked by
 * zero-based index, or one worksheet cut to a print area. Each method loads the file into a new
 * Workbook, so calls share no state. ExportPDF chains the private helpers. It writes the whole
 * workbook to a temporary PDF in dir, then stamps an image from the same dir onto every page with
 * iTextSharp, writing the result to pdfName. Finally it deletes the temporary file.
 */
using Spire.Xls;
using System.Drawing;
using System.IO;

namespace ExcelTemplateDLL.Helper
{
    public class ExcelToPdfHelper
    {
        /// <summary>
        /// excel文件转换到pdf
        /// </summary>
        /// <param name="excel">excel路径</param>
        /// <param name="pdf">pdf保存路径</param>
        public static void ExcelToPdfAll(string excel, string pdf)
        {

            Spire.Xls.Workbook workbook = new Workbook(); //创建workbook对象
            workbook.LoadFromFile(excel);//加载excel文档

            workbook.SaveToFile(pdf, FileFormat.PDF);//save to PDF file

        }

        /// <summary>
        /// 转换excel文件的某个sheet
        /// </summary>
        /// <param name="index">sheet顺序下标</param>
        /// <param name="excel">excel路径</param>
        /// <param name="pdf">pdf保存路径</param>
        public static void ExcelToPdfRegion(int index, string excel, string pdf)
        {
            Spire.Xls.Workbook workbook = new Workbook();

            workbook.LoadFromFile(excel);
            // Zero-based, so 0 is the first sheet; SaveToPdf then writes only this one sheet.
            Spire.Xls.Worksheet sheet = workbook.Worksheets[index];//Worksheets集合中下标为index的sheet
            sheet.SaveToPdf(pdf);



        }

        /// <summary>
        /// 转换excel文件的某个sheet
        /// </summary>
        /// <param name="printArea">sheet中要转换的打印区域，例如'Sheet1'!$A$1:$G$98</param>
        /// <param name="index">sheet顺序</param>
        /// <param name="excel">excel路径</param>
        /// <param name="pdf">pdf保存路径</param>
        public static void ExcelToPdfRegion(string printArea, int index, string excel, string pdf)
        {
            Spire.Xls.Workbook workbook = new Workbook();
            workbook.LoadFromFile(excel);
            Spire.Xls.Worksheet sheet = workbook.Worksheets[index];//Worksheets集合中下标为index的sheet

            // Set before SaveToPdf so the export is limited to that cell range.
            sheet.PageSetup.PrintArea = printArea;
            sheet.SaveToPdf(pdf);



        }


        /// <summary>
        /// excel文件转换到pdf，index为-1时转换整个文件，否则只转换第一个sheet
        /// </summary>
        /// <param name="excel">excel路径</param>
        /// <param name="pdfPath">pdf保存路径</param>
        /// <param name="index">-1表示转换全部sheet</param>
        private static void Excel2PDF(string excel, string pdfPath, int index)
        {


            Spire.Xls.Workbook workbook = new Workbook();
            workbook.LoadFromFile(excel);
            if(index == -1)
            {
                workbook.SaveToFile(pdfPath, FileFormat.PDF);//save to PDF file
            }
            else
            {
                // Any index other than -1 lands here and exports the first sheet whatever its
                // value, e.g. index 3 still gives Worksheets[0].
                Spire.Xls.Worksheet sheet = workbook.Worksheets[0];//Worksheets集合的第一个sheet
                sheet.SaveToPdf(pdfPath);//save to PDF file
            }
           
        }

        private static void AddImgToPDF(string resourcePdfPath, string savePdfPath, string blackImgPath)
        {

            iTextSharp.text.pdf.PdfReader pdfReader = new iTextSharp.text.pdf.PdfReader(resourcePdfPath);
            iTextSharp.text.pdf.PdfStamper pdfStamper = new iTextSharp.text.pdf.PdfStamper(pdfReader, new FileStream(savePdfPath, FileMode.Create));
            int totalPage = pdfReader.NumberOfPages;
            iTextSharp.text.pdf.AcroFields form = pdfStamper.AcroFields;

            string imgPath = blackImgPath;
            iTextSharp.text.Image image = iTextSharp.text.Image.GetInstance(imgPath);
            // PDF coordinates start at the bottom-left, so y = 800 puts the image's lower-left
            // corner 800 points above the page bottom, at the left edge.
            image.SetAbsolutePosition(0, 800);


            // iTextSharp numbers pages from 1, so the loop runs from 1 to NumberOfPages inclusive.
            for (int page = 1; page <= totalPage; page++)
            {
                // Over content is drawn on top of the existing page, so the image covers whatever
                // lies beneath it.
                iTextSharp.text.pdf.PdfContentByte content = pdfStamper.GetOverContent(page);
                content.AddImage(image);
            }

            // The stamper writes the output file on Close, so it is closed before the reader it
            // takes pages from.
            pdfStamper.Close();
            pdfReader.Close();
        }





        public static string ExportPDF(string excel, string pdfName,string dir, int index)
        {
            // The name is fixed, so each call with the same dir overwrites the previous temp file.
            string tempPdf = Path.Combine(dir, "定制家居报价temp.pdf");
            // Passing -1 selects the whole-workbook branch of Excel2PDF.
            Excel2PDF(excel, tempPdf, -1);
            // The image must already exist in dir, because Image.GetInstance reads it during
            // stamping.
            string black = Path.Combine(dir, "black.png");
            AddImgToPDF(tempPdf, pdfName, black);

            // Deleted only after AddImgToPDF has closed its reader on this file.
            FileInfo f = new FileInfo(tempPdf);
            f.Delete();

            return pdfName;
        }

    }
}
