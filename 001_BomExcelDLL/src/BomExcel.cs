/*
 * Converts a BOM file into a spreadsheet at savePath by passing it to one of four ExcelHelper
 * classes. The Cynenor and Seltetec entry points first load an MLSet from mlpath through
 * LocalCacheFactoy and fall back to a fresh MLSet when no file exists there.
 */
using System.IO;
using BomExcelDLL.Excel;
using BomExcelDLL.DataModel.MLSetting;
using BomExcelDLL.LocalCache;


namespace BomExcelDLL
{
    public class BomExcel
    {
        public static void ToBomExcelCynenor(string bomfile, string savePath, string mlpath)
        {

            var set = new MLSet();
            if (File.Exists(mlpath))
            {
                set = LocalCacheFactoy.FromFile<MLSet>(mlpath);
            }
            ExcelHelperCYNENOR.CreateTableFromDataNew(bomfile, savePath, set);
        }

        public static void ToBomExcelSeltetec(string bomfile, string savePath, string mlpath)
        {
            var set = new MLSet();
            if (File.Exists(mlpath))
            {
                set = LocalCacheFactoy.FromFile<MLSet>(mlpath);
            }
            ExcelHelperSELTETEC.CreateTableFromDataNew(bomfile, savePath, set);
        }


        /// <summary>
        /// mlpath is accepted but never read here; this helper takes only the BOM file and save
        /// path, and ToBomExcelEvlaDex does the same.
        /// </summary>
        public static void ToBomExcelCalrorex(string bomfile, string savePath, string mlpath)
        {

            ExcelHelperCALROREX.CreateTableFromDataNew(bomfile, savePath);
        }


        public static void ToBomExcelEvlaDex(string bomfile, string savePath, string mlpath)
        {

            ExcelHelperEvlaDex.CreateTableFromDataNew(bomfile, savePath);
        }

    }
}
