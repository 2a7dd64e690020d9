/*
 * Defines four scene object kinds built on DrawObject: a furniture model, a ceiling opening, a
 * suspended ceiling and a platform. Each constructor sets the class name that goes into XML, the
 * object type and a default fill color. Each class also overrides instance, so DrawObject.clone
 * builds the right subclass before CopyBase fills it in. The extra values (3D id, image path,
 * owning ceiling id, elevation) live in the inherited N_Attributes dictionary, so they survive
 * load and save with no extra XML code.
 */
using System.Collections.Generic;
using System.Drawing;
using ScenseBase;

namespace CXMTFurniture
{
    /// <summary>
    /// 家具（模型）：轮廓矩形，pid3d 与平面图片（img 属性）
    /// </summary>
    public class Furniture : DrawObject
    {
        /// <summary>
        /// Bitmap loaded from the "img" attribute. It stays null until New_ReLoadImg is called, so
        /// a freshly loaded piece draws only its outline.
        /// </summary>
        private Image m_img = null;

        public Furniture(Scene sc, string name)
            : base(sc, name)
        {
            ClassName = "model";
            settype(Object_Type.OBJ_FURNITURE);
            m_fillcolor = Color.FromArgb(220, 235, 250);
        }

        public override DrawObject instance(Scene sc, string name)
        {
            return new Furniture(sc, name);
        }

        public string getpid3D()
        {
            return GetAttribute("pid3d");
        }

        public void New_ReLoadImg()
        {
            // Call this after the "img" attribute changes. ReLoadImg disposes the previous bitmap
            // before loading, so the field must take the returned value.
            m_img = ReLoadImg(m_img);
        }

        public override void draw()
        {
            // Base draw sets m_g from the scene, so the image must be drawn after it. The image is
            // stretched over the outline's bounding rectangle.
            base.draw();
            if (m_img != null)
            {
                m_g.DrawImage(m_img, getRect());
            }
        }
    }
}

namespace CXMT_CeilingHole
{
    /// <summary>吊顶洞口，属于 Y_Suspend_Id 指向的吊顶</summary>
    public class CeilingHole : DrawObject
    {
        public CeilingHole(Scene sc, string name)
            : base(sc, name)
        {
            ClassName = "ceilinghole";
            settype(Object_Type.OBJ_Hold);
            m_fillcolor = Color.FromArgb(255, 255, 255);
        }

        public override DrawObject instance(Scene sc, string name)
        {
            return new CeilingHole(sc, name);
        }

        public List<PointH> Points { get { return m_points; } set { m_points = value; } }

        /// <summary>
        /// Points hands out the live list, while this returns copies that can be edited without
        /// moving the hole.
        /// </summary>
        public List<PointH> Clone_Points() { return ClonePoints(m_points); }

        public long Y_Suspend_Id
        {
            // A missing or non-numeric "suspendid" reads as 0.
            get { long id; return long.TryParse(GetAttribute("suspendid"), out id) ? id : 0; }
            set { N_Attributes["suspendid"] = value.ToString(); }
        }
    }
}

namespace CXMT_SuspendedCeiling
{
    /// <summary>吊顶：轮廓和离地高度 Y_elev</summary>
    public class SuspendedCeiling : DrawObject
    {
        public SuspendedCeiling(Scene sc, string name)
            : base(sc, name)
        {
            ClassName = "suspendedceiling";
            settype(Object_Type.OBJ_SuspendedCeiling);
            m_fillcolor = Color.FromArgb(80, 200, 200, 240);
        }

        public override DrawObject instance(Scene sc, string name)
        {
            return new SuspendedCeiling(sc, name);
        }

        public List<PointH> Points { get { return m_points; } set { m_points = value; } }

        public List<PointH> Clone_Points() { return ClonePoints(m_points); }

        public float Y_elev
        {
            // A missing or unparsable "elev" reads as 0. The setter stores the value as
            // invariant-culture text.
            get { return GetAttributeFloat("elev", 0); }
            set { SetAttribute("elev", value); }
        }
    }
}

namespace CXMT_Platform
{
    /// <summary>平台</summary>
    public class Platform : DrawObject
    {
        public Platform(Scene sc, string name)
            : base(sc, name)
        {
            ClassName = "platform";
            settype(Object_Type.OBJ_Platform);
            m_fillcolor = Color.FromArgb(230, 230, 210);
        }

        public override DrawObject instance(Scene sc, string name)
        {
            return new Platform(sc, name);
        }

        public List<PointH> Points { get { return m_points; } set { m_points = value; } }

        public List<PointH> Clone_Points() { return ClonePoints(m_points); }
    }
}
