// Stand-in for netDxf's LwPolyline: written out as a DXF LWPOLYLINE entity.
using System.Collections.Generic;
using System.IO;
using netDxf.Tables;

namespace netDxf.Entities
{
    public class LwPolyline : EntityObject
    {
        public List<LwPolylineVertex> Vertexes { get; } = new List<LwPolylineVertex>();

        public bool IsClosed { get; set; }

        internal override void Write(TextWriter w)
        {
            DxfDocument.Pair(w, 0, "LWPOLYLINE");
            DxfDocument.Pair(w, 100, "AcDbEntity");
            // Every polyline goes on layer 0 here, whereas netDxf entities have a settable Layer.
            DxfDocument.Pair(w, 8, Layer.Default);
            DxfDocument.Pair(w, 100, "AcDbPolyline");
            DxfDocument.Pair(w, 90, Vertexes.Count);
            DxfDocument.Pair(w, 70, IsClosed ? 1 : 0);
            foreach (var v in Vertexes)
            {
                DxfDocument.Pair(w, 10, v.X);
                DxfDocument.Pair(w, 20, v.Y);
                if (v.Bulge != 0) DxfDocument.Pair(w, 42, v.Bulge);
            }
        }
    }
}
