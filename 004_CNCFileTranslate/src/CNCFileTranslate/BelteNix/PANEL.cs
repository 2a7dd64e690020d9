/*
 * Holds a panel's finished length, finished width and thickness as strings, each written by
 * XmlSerializer as its own XML element; nothing here parses the values or checks their units.
 */
using System;
using System.Xml.Serialization;

namespace CNCFileTranslate.BelteNix
{
    /// <summary>
    /// 作 用：基础_板件信息.
    /// </summary>
    public class PANEL
    {
        #region Model

        /// <summary>
        /// These fields stay null until set, and XmlSerializer leaves out the element of a property
        /// that is null.
        /// </summary>
        private String panelLength;
        private String panelWidth;
        private String panelThickness;
        /// <summary>
        /// 成品长
        /// </summary>
        [XmlElement]
        public String PanelLength
        {
            set { panelLength = value; }
            get { return panelLength; }
        }
        /// <summary>
        /// 成品宽
        /// </summary>
        [XmlElement]
        public String PanelWidth
        {
            set { panelWidth = value; }
            get { return panelWidth; }
        }
        /// <summary>
        /// 厚度
        /// </summary>
        [XmlElement]
        public String PanelThickness
        {
            set { panelThickness = value; }
            get { return panelThickness; }
        }
        #endregion Model

    }
}
