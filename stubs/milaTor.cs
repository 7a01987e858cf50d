// Stand-in for the widget package (milaTor.Widget), which is not rebuilt: it records the widgets pushed.
using System.Collections.Generic;

namespace milaTor.Widget
{
    public enum WidgetName { ShopPanle }

    public class WidgetManager
    {
        public static readonly WidgetManager Instance = new WidgetManager();

        public readonly List<WidgetName> pushed = new List<WidgetName>();

        public void Push(WidgetName widget, bool show, bool hideOthers, bool addToStack, bool animate) => pushed.Add(widget);
    }
}
