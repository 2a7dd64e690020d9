/*
 * A WinForms tree node that carries extra data beside its display text: a document type string, a
 * goods type string, two XmlNode references, a face model and a drill model. Each property is a
 * plain get/set over a private field with no checks or side effects. Each value stays null until
 * the code that builds or fills the tree assigns it. Readers of these properties must therefore
 * handle null.
 */
using System.Windows.Forms;
using System.Xml;
using CNCFileTranslate.DataModel;
using BomExcelDLL.DataModel;

namespace CNCFileTranslate.ComponentGallery
{
    /// <summary>
    /// 添加了自定义属性的树形节点
    /// </summary>
    public class CustomTreeNode : TreeNode
    {
        /// <summary>
        /// Only the text is passed to the TreeNode base, so every custom property starts null.
        /// </summary>
        public CustomTreeNode(string text)
            : base(text)
        {

        }

        private string _nodeClass;
        /// <summary>
        /// 节点所在文档的类型
        /// </summary>
        public string NodeClass
        {
            get
            {
                return _nodeClass;
            }
            set
            {
                _nodeClass = value;
            }
        }

        private string _goodsType;
        /// <summary>
        /// 客户订单商品类型，用于组装CAD 生成过程文件
        /// </summary>
        public string GoodsType
        {
            get
            {
                return _goodsType;
            }
            set
            {
                _goodsType = value;
            }
        }

        /// <summary>
        /// Nothing links XmlParent to CurrentNode. Setting one does not update or check the other,
        /// so callers must keep them consistent themselves.
        /// </summary>
        private XmlNode _xmlParent;
        public XmlNode XmlParent
        {
            get
            {
                return _xmlParent;
            }
            set
            {
                _xmlParent = value;
            }
        }

        private XmlNode _currentNode;
        /// <summary>
        /// 当前节点
        /// </summary>
        public XmlNode CurrentNode
        {
            get
            {
                return _currentNode;
            }
            set
            {
                _currentNode = value;
            }
        }

        /// <summary>
        /// The face model is held by reference, so changes made through another holder of the same
        /// object show here.
        /// </summary>
        private FaceDataModel _faceModel;
        /// <summary>
        /// 表示该节点存储的面信息模型
        /// </summary>
        public FaceDataModel FaceModel
        {
            get
            {
                return _faceModel;
            }
            set
            {
                _faceModel = value;
            }
        }

        /// <summary>
        /// This drill model is stored apart from FaceModel.DrillDataList. Nothing here keeps the
        /// two in step.
        /// </summary>
        private DrillDataMode _drillMode;
        /// <summary>
        /// 表示该节点存储的孔信息模型
        /// </summary>
        public DrillDataMode DrillMode
        {
            get
            {
                return _drillMode;
            }
            set
            {
                _drillMode = value;
            }
        }
    }
}
