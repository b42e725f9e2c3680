using System;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using Unbroken.LaunchBox.Plugins;
using Unbroken.LaunchBox.Plugins.Data;

namespace ThemeView
{
    /// <summary>
    /// Does BigBox's part: a view that places the theme elements, hands each plug-in element the
    /// selection once when it opens, and the navigation keys after that.
    /// </summary>
    public partial class ThemeWindow : Window
    {
        public ThemeWindow()
        {
            InitializeComponent();
        }

        void ThemeWindow_Loaded(object sender, RoutedEventArgs e)
        {
            foreach (IBigBoxThemeElementPlugin element in ThemeElements.Children.OfType<IBigBoxThemeElementPlugin>())
            {
                element.OnSelectionChanged(FilterType.None, null, null, null, null, null);
            }
        }

        /// <summary>
        /// A key that no element handled is left to the window.
        /// </summary>
        protected override void OnPreviewKeyDown(KeyEventArgs e)
        {
            e.Handled = ThemeElements.Children.OfType<IBigBoxThemeElementPlugin>().Any(element => HandKey(element, e.Key, e.IsRepeat));
            base.OnPreviewKeyDown(e);
        }

        static bool HandKey(IBigBoxThemeElementPlugin element, Key key, bool held)
        {
            switch (key)
            {
                case Key.Up:
                    return element.OnUp(held);
                case Key.Down:
                    return element.OnDown(held);
                case Key.Left:
                    return element.OnLeft(held);
                case Key.Right:
                    return element.OnRight(held);
                case Key.Enter:
                    return element.OnEnter();
                case Key.Escape:
                    return element.OnEscape();
                case Key.PageUp:
                    return element.OnPageUp();
                case Key.PageDown:
                    return element.OnPageDown();
                default:
                    return false;
            }
        }

        [STAThread]
        static void Main()
        {
            new Application().Run(new ThemeWindow());
        }
    }
}
