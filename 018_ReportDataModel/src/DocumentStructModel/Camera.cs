/*
 * Holds a camera's field of view, camera position and target position as XML attributes; all three
 * stay unparsed strings, so their number format is left to whoever reads or writes them.
 */
using System.Xml.Serialization;

namespace DataModel.DocumentStructModel
{
    public class Camera
    {
        private string fov;
        [XmlAttribute("Fov")]
        public string Fov
        {
            get { return fov; }
            set { fov = value; }
        }
        private string camPos;
        [XmlAttribute("CamPos")]
        public string CamPos
        {
            get { return camPos; }
            set { camPos = value; }
        }
        private string tarPos;
        [XmlAttribute("TarPos")]
        public string TarPos
        {
            get { return tarPos; }
            set { tarPos = value; }
        }
    }
}
