/*
 * A Label drawn blue with a hand cursor that turns a left mouse press into a bubbling Click routed
 * event, so it can act like a hyperlink.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;

namespace Commond
{
    /// <summary>
    /// 超链接样式的标签
    /// </summary>
    public class LinkLabel : Label
    {
        public static readonly RoutedEvent ClickEvent = EventManager.RegisterRoutedEvent("Click", RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(LinkLabel));

        public event RoutedEventHandler Click
        {
            add { AddHandler(ClickEvent, value); }
            remove { RemoveHandler(ClickEvent, value); }
        }

        public LinkLabel()
        {
            Foreground = Brushes.Blue;
            Cursor = Cursors.Hand;
        }

        protected override void OnMouseLeftButtonDown(MouseButtonEventArgs e)
        {
            // Marking the press handled stops the mouse event from bubbling further; Click fires
            // on the press, not on release.
            e.Handled = true;
            RaiseEvent(new RoutedEventArgs(ClickEvent, this));
        }
    }
}
