// Stand-in for DevExpress.XtraEditors (XtraForm, SimpleButton): plain WinForms Form and Button
// with only the members the project uses.
using System.Drawing;
using System.Windows.Forms;

namespace DevExpress.XtraEditors
{
    public class XtraForm : Form
    {
    }

    public class SimpleButton : Button
    {
        public SimpleButton()
        {
            Appearance = new AppearanceObject(this);
        }

        public new AppearanceObject Appearance { get; private set; }
    }

    /// <summary>Font settings of a SimpleButton; the font is applied when UseFont is set.</summary>
    public class AppearanceObject
    {
        private readonly Control owner;
        private Font font;

        public AppearanceObject(Control owner)
        {
            this.owner = owner;
            Options = new AppearanceOptions(this);
        }

        public AppearanceOptions Options { get; private set; }

        public Font Font
        {
            get { return font ?? owner.Font; }
            set { font = value; Apply(); }
        }

        internal void Apply()
        {
            if (Options.UseFont && font != null)
                owner.Font = font;
        }
    }

    public class AppearanceOptions
    {
        private readonly AppearanceObject appearance;
        private bool useFont;

        public AppearanceOptions(AppearanceObject appearance)
        {
            this.appearance = appearance;
        }

        public bool UseFont
        {
            get { return useFont; }
            set { useFont = value; appearance.Apply(); }
        }
    }
}
