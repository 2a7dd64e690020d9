/*
 * Records one hit-test result: its state, the hit object, room and house, the hit point, and a
 * link to a further Hitinfo.
 */
using System.Windows.Forms;

namespace ScenseBase
{
    public class Hitinfo
    {
        public HIT_STATE  m_hitstate = HIT_STATE.OBJ_UNHIT;
        public DrawObject  m_hitobject = null;
        public DrawObject  m_hitroom = null;
        public DrawObject  m_hithouse = null;
        public Hitinfo  m_next = null;
        public PointH  m_hitpoint;

        /// <summary>
        /// Shallow copy: the new instance shares the same DrawObject references and m_next chain as
        /// the original.
        /// </summary>
        public Hitinfo clong()
        {
            Hitinfo hitinfo = new Hitinfo()
            {
                m_hithouse = m_hithouse,
                m_hitobject = m_hitobject,
                m_hitstate = m_hitstate,
                m_next = m_next,
                m_hitpoint = m_hitpoint,
                m_hitroom = m_hitroom,
            };
            return hitinfo;
        }
    }
}
