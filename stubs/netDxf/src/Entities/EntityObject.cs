// Stand-in for netDxf's entity base class: what 014_GenerateDXF uses, written from its calls and the DXF format.
using System.IO;

namespace netDxf.Entities
{
    public abstract class EntityObject
    {
        internal abstract void Write(TextWriter w);
    }
}
