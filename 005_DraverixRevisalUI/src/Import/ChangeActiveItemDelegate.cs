/*
 * Declares a callback taking an IScreen and a closePrevious flag that defaults to false.
 */
using Caliburn.PresentationFramework.Screens;

namespace Draverix.Revisal.UI.Import
{
    public delegate void ChangeActiveItemDelegate(IScreen screen, bool closePrevious = false);
}
