/*
 * Groups a UI element, a binding and its target dependency property.
 */
using System.Windows;
using System.Windows.Data;

namespace Draverix.Revisal.UI.Common
{
  public struct ElementBinding
  {
    public UIElement Element { get; set; }

    public Binding Binding { get; set; }

    public DependencyProperty DepencyProperty { get; set; }
  }
}
