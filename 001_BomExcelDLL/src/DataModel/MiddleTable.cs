namespace BomExcelDLL.DataModel
{
    /// <summary>
    /// One bill-of-materials row. Every field, counts and sizes included, is held as a string, so
    /// the sheet gets the text as it came in and any arithmetic must parse it first; an empty or
    /// non-numeric value is not rejected here. For profiles, Thickness carries two meanings (length
    /// opening and width angle), so it cannot be read as a plain thickness on every row. kLength,
    /// kWidth and kThickness hold the K values for the three sizes, separate from the normal
    /// Length, Width and Thickness. MapDir is 1 horizontal grain, 2 vertical, 3 check. IsShapeCut
    /// is 0 none, 1 outer shape, 2 inner cut-out. OutsourcingPicNo is documented as the outsourcing
    /// flag, though its name suggests a drawing number. The Is* fields flag extra machining (edge
    /// banding, holes, scoring lines, milling, veneer), and DoorHole, DoorSpec and DoorPicNo
    /// describe the door hinges.
    /// </summary>
    public class MiddleTable
    {
        /// <summary>
        /// 合同号
        /// </summary>
        public string OrderCode { get; set; }

        /// <summary>
        /// 组件号
        /// </summary>
        public string ComNo { get; set; }

        /// <summary>
        /// 等级号
        /// </summary>
        public string GradeNo { get; set; }

        /// <summary>
        /// 配件名称
        /// </summary>
        public string ObjectName { get; set; }

        /// <summary>
        /// 部位
        /// </summary>
        public string FullName { get; set; }

        /// <summary>
        /// 正常情况下的数量
        /// </summary>
        public string Count { get; set; }

        /// <summary>
        /// 正常长度
        /// </summary>
        public string Length { get; set; }

        /// <summary>
        /// 正常的宽度
        /// </summary>
        public string Width { get; set; }

        /// <summary>
        /// 厚度
        /// 型材中 长度 1口 宽度 0 角度
        /// </summary>
        public string Thickness { get; set; }

        /// <summary>
        /// K值 长度
        /// </summary>
        public string kLength { get; set; }

        /// <summary>
        /// K值 宽度
        /// </summary>
        public string kWidth { get; set; }

        /// <summary>
        /// K值 厚度
        /// </summary>
        public string kThickness { get; set; }

        /// <summary>
        /// 挂接码
        /// </summary>
        public string LinkCode { get; set; }

        /// <summary>
        /// 基材名称
        /// </summary>
        public string BaseName { get; set; }

        /// <summary>
        /// 颜色名称
        /// </summary>
        public string ColorName { get; set; }

        /// <summary>
        /// 贴图 1 横纹 2 竖纹 3 格纹
        /// </summary>
        public string MapDir { get; set; }

        /// <summary>
        /// 规格
        /// </summary>
        public string Spec { get; set; }

        /// <summary>
        /// 单耗
        /// </summary>
        public string Dosage { get; set; }

        /// <summary>
        /// 配件用途
        /// </summary>
        public string CrmFlow { get; set; }

        /// <summary>
        /// 五金类型
        /// </summary>
        public string HardwareInstallType { get; set; }

        /// <summary>
        /// 需要加工的玻璃工艺
        /// </summary>
        public string GlassProcess { get; set; }

        /// <summary>
        /// 是否外包
        /// </summary>
        public string OutsourcingPicNo { get; set; }

        /// <summary>
        /// 封边设置
        /// </summary>
        public string EdgeSet { get; set; }

        /// <summary>
        /// 配件图号
        /// </summary>
        public string ObjectPicNo { get; set; }

        /// <summary>
        /// CNC编码1
        /// </summary>
        public string CncCode1 { get; set; }

        /// <summary>
        /// CNC编码2
        /// </summary>
        public string CncCode2 { get; set; }

        /// <summary>
        /// 是否有异形的镂空 0 无异型 1 外部异型 2内部异型
        /// </summary>
        public string IsShapeCut { get; set; }

        /// <summary>
        /// 边缘封边设置
        /// </summary>
        public string IsEdgeSet { get; set; }

        /// <summary>
        /// 是否有孔加工
        /// </summary>
        public string IsDrill { get; set; }

        /// <summary>
        /// 是否有刻线加工
        /// </summary>
        public string IsKerve { get; set; }

        /// <summary>
        /// 是否有基材铣型
        /// </summary>
        public string IsTypeMilling { get; set; }

        /// <summary>
        /// 是否有贴皮
        /// </summary>
        public string IsThicken { get; set; }

        /// <summary>
        /// 门铰孔数
        /// </summary>
        public string DoorHole { get; set; }

        /// <summary>
        /// 门铰 规格
        /// </summary>
        public string DoorSpec { get; set; }

        /// <summary>
        /// 门铰图号
        /// </summary>
        public string DoorPicNo { get; set; }

        /// <summary>
        /// 备注
        /// </summary>
        public string Memo { get; set; }

        /// <summary>
        /// 订单下单人名称
        /// </summary>
        public string UserName { get; set; }

        /// <summary>
        /// 配件的类型
        /// </summary>
        public string ObjType { get; set; }
    }
}
