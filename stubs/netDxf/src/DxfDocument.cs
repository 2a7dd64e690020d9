// Stand-in for netDxf's DxfDocument: collects entities and saves them as an ASCII DXF file
// (HEADER with $ACADVER, ENTITIES, EOF), numbers in invariant culture.
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;
using netDxf.Entities;
using netDxf.Header;

namespace netDxf
{
    public class DxfDocument
    {
        private readonly List<EntityObject> entities = new List<EntityObject>();

        public void AddEntity(EntityObject entity)
        {
            entities.Add(entity);
        }

        /// <summary>
        /// Only a HEADER and an ENTITIES section are written, and nothing is returned. netDxf's
        /// Save also writes the tables, blocks and objects, and returns whether it succeeded.
        /// </summary>
        public void Save(string file)
        {
            using (var w = new StreamWriter(file, false, new UTF8Encoding(false)))
            {
                w.NewLine = "\r\n";
                Pair(w, 0, "SECTION");
                Pair(w, 2, "HEADER");
                Pair(w, 9, "$ACADVER");
                Pair(w, 1, DxfVersion.AutoCad2000);
                Pair(w, 9, "$DWGCODEPAGE");
                Pair(w, 3, "ANSI_1252");
                Pair(w, 0, "ENDSEC");
                Pair(w, 0, "SECTION");
                Pair(w, 2, "ENTITIES");
                foreach (var e in entities) e.Write(w);
                Pair(w, 0, "ENDSEC");
                Pair(w, 0, "EOF");
            }
        }

        internal static void Pair(TextWriter w, int code, string value)
        {
            w.WriteLine(code.ToString(CultureInfo.InvariantCulture).PadLeft(3));
            w.WriteLine(value);
        }

        internal static void Pair(TextWriter w, int code, int value)
        {
            Pair(w, code, value.ToString(CultureInfo.InvariantCulture));
        }

        internal static void Pair(TextWriter w, int code, double value)
        {
            Pair(w, code, value.ToString("R", CultureInfo.InvariantCulture));
        }
    }
}
