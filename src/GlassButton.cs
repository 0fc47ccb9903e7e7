using System.Windows.Forms;

namespace AnotherEAC3toGUI
{
    /// <summary>
    /// The push button used on every form of the program.
    /// </summary>
    public class GlassButton : Button
    {
    }
}
