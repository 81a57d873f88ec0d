/*
 * Declares a parameterless delegate used to reset window properties to defaults.
 */
using System.Windows.Forms;

namespace Repl_Ace
{
    public delegate void ForceDefaultWindowPropertiesDelegate();
}
