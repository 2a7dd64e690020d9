/*
 * Holds five level colours and two static helpers: one turns a float into text with trailing
 * fractional zeros removed, the other creates a row in an NPOI sheet at a given index or after its
 * last row.
 */
using System;
using System.Drawing;
using System.Text;
using Spire.Xls;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;
using NPOI.SS.Util;
using NPOI.HSSF.Util;
using iTextSharp.text;
using iTextSharp.text.pdf;
using System.Linq;
using DataModel;
using System.Windows.Forms;

namespace ExcelTemplateDLL {
    public partial class ExcelTemplateSELTETEC {
        Color LevelOneColor = Color.FromArgb(143,176, 229);
		Color LevelTwoColor = Color.FromArgb(201, 217, 243);
		Color LevelThreeColor = Color.FromArgb(231, 238, 248);
		Color LevelFourColor = Color.FromArgb(232, 230, 231);
		Color LevelFiveColor = Color.FromArgb(250, 252, 213);

        public static string DealWidthFloat(float value) {     
			string floatValue = value.ToString();
			if (floatValue == "")
				return ""; 
			float floatTest = 0;
			if (!float.TryParse(floatValue, out floatTest)) { 
				return ""; 
			} else if (floatValue.Contains('.') && !floatValue.Contains('E') && !floatValue.Contains('e')) {
				string[] floatValueString = new string[floatValue.Length]; 
				for (int i = 0; i < floatValue.Length; i++) {
					floatValueString[i] = floatValue[i].ToString();
				} 
				// Walks back from the end, blanking each '0'; it stops at a nonzero digit, or
				// blanks the '.' and then stops, so "1.500" becomes "1.5" and "2.00" becomes "2".
				for (int i = floatValueString.Length - 1; i >= 0; i--) {
					if ((floatValueString[i] != "0") && (floatValueString[i] != ".")) {
						break; 
					}
					else if (floatValueString[i] == ".") {
						floatValueString[i] = ""; 
						break;
					} else {
						floatValueString[i] = "";
					} 
				} 
				StringBuilder result = new StringBuilder(); 
				for (int i = 0; i < floatValueString.Length; i++) {
					result.Append(floatValueString[i]);
				} 
				return result.ToString();
			} else {
				return floatValue; 
		    } 
		}  

        private static global::NPOI.SS.UserModel.IRow CreateRow(global::NPOI.SS.UserModel.ISheet sheet,int startIndex,int i=1) {
			global::NPOI.SS.UserModel.IRow row = null;
			//判断使用创建新行的方式
			if (i == 1) {
			row = sheet.CreateRow(startIndex);
			} else {
			row = sheet.CreateRow(sheet.LastRowNum + 1);
			}
			return row;
		}
    }
}
