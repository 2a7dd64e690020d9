/*
 * Describes one updatable file: its id, type, name, numeric version, status, freeze flag, path,
 * file type, memo and update time. Every property carries XmlAttribute with no name, so
 * XmlSerializer writes each one as an attribute named after the property and leaves out any string
 * attribute whose value is null.
 */
using System;
using System.Xml.Serialization;

namespace DataModel.DataModel
{
    public class UpdateFileModel
    {
        private int id;
        [XmlAttribute]
        public int ID
        {
            get { return id; }
            set { id = value; }
        }


        private string type;
        [XmlAttribute]
        public string Type
        {
            get { return type; }
            set { type = value; }
        }



        private string name;
        [XmlAttribute]
        public string Name
        {
            get { return name; }
            set { name = value; }
        }


        /// <summary>
        /// Version is a double, read and written by XmlSerializer in invariant number form; '1.10'
        /// therefore reads back as 1.1 and compares below 1.9.
        /// </summary>
        private double version;
        [XmlAttribute]
        public double Version
        {
            get { return version; }
            set { version = value; }
        }

        private string status;
        [XmlAttribute]
        public string Status
        {
            get { return status; }
            set { status = value; }
        }


        private string freeze;
        [XmlAttribute]
        public string Freeze
        {
            get { return freeze; }
            set { freeze = value; }
        }


        private string filePath;
        [XmlAttribute]
        public string FilePath
        {
            get { return filePath; }
            set { filePath = value; }
        }


        private string fileType;
        [XmlAttribute]
        public string FileType
        {
            get { return fileType; }
            set { fileType = value; }
        }


        private string memo;
        [XmlAttribute]
        public string Memo
        {
            get { return memo; }
            set { memo = value; }
        }


        /// <summary>
        /// UpdateTime is plain text, so no date format is enforced or parsed.
        /// </summary>
        private string updateTime;
        [XmlAttribute]
        public string UpdateTime
        {
            get { return updateTime; }
            set { updateTime = value; }
        }
  
     
    }
}
