// Stand-in for DevExpress.LookAndFeel.DefaultLookAndFeel: holds the skin name; plain WinForms
// drawing is used whatever the skin.
using System.ComponentModel;

namespace DevExpress.LookAndFeel
{
    public class DefaultLookAndFeel : Component
    {
        public DefaultLookAndFeel()
        {
            LookAndFeel = new UserLookAndFeel();
        }

        public DefaultLookAndFeel(IContainer container) : this()
        {
            container.Add(this);
        }

        public UserLookAndFeel LookAndFeel { get; private set; }
    }

    public class UserLookAndFeel
    {
        public string SkinName { get; set; }
    }
}
