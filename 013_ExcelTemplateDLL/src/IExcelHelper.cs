/*
 * Contract with two void methods, each taking a SceneBOM and an OrderInfoDataModel; what they
 * produce is left to implementing classes.
 */
using DataModel.DataModel;
using DataModel.DocumentStructModel;
using NPOI;
using NPOI.HSSF.UserModel;
using NPOI.HSSF.Util;
using NPOI.Util;

namespace ExcelTemplateDLL
{
    public interface IExcelHelper
    {
        void creatExcelOfferSTemplate(SceneBOM sceneBom, OrderInfoDataModel orderInfo);

        void createExcelOfferSTemplateStaff(SceneBOM sceneBom, OrderInfoDataModel orderInfo);
    }
}
