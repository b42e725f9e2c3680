/*
 * Shows the current local time as text in a Big Box theme, formatted with a .NET date format
 * string the theme can change. It renders once on load, then every second on a dispatcher timer
 * that stops on unload.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;
using Unbroken.LaunchBox.Plugins;
using Unbroken.LaunchBox.Plugins.Data;

namespace BrareNex
{
    public partial class WeldatraTime : UserControl, IBigBoxThemeElementPlugin
    {
        DispatcherTimer TimeUpdateTimer;
        /// <summary>
        /// The default gives, for example, 2:05 PM for 14:05 under an English culture; the AM/PM
        /// designator comes from the current culture.
        /// </summary>
        public string GTFormatString = "h:mm tt";

        public WeldatraTime()
        {
            InitializeComponent();

            this.Loaded += WeldatraTime_Loaded;
            this.Unloaded += WeldatraTime_Unloaded;
        }

        void WeldatraTime_Loaded(object sender, RoutedEventArgs e)
        {
            UpdateUI();

            // A one-second tick keeps the shown minute within a second of the clock.
            TimeUpdateTimer = new DispatcherTimer(new TimeSpan(0, 0, 1), DispatcherPriority.Normal, delegate (object d, EventArgs f)
            {
                UpdateUI();
            }, Dispatcher);
        }

        void WeldatraTime_Unloaded(object sender, RoutedEventArgs e)
        {
            TimeUpdateTimer.Stop();
        }

        void UpdateUI()
        {
            // A single-character format that is not a standard specifier throws FormatException
            // here, inside the timer tick.
            txtWeldatraTime.Text = DateTime.Now.ToString(GTFormatString);
        }

        /// <summary>
        /// The setter does not redraw, so a new format shows at the next tick.
        /// </summary>
        public string WeldatraTimeFormat
        {
            get
            {
                return GTFormatString;
            }
            set
            {
                GTFormatString = value;
            }
        }

        /// <summary>
        /// All hooks return false or do nothing, so the clock ignores input and selection.
        /// </summary>
        public bool OnDown(bool held)
        {
            return false;
        }

        public bool OnEnter()
        {
            return false;
        }

        public bool OnEscape()
        {
            return false;
        }

        public bool OnLeft(bool held)
        {
            return false;
        }

        public bool OnPageDown()
        {
            return false;
        }

        public bool OnPageUp()
        {
            return false;
        }

        public bool OnRight(bool held)
        {
            return false;
        }

        public void OnSelectionChanged(FilterType filterType, string filterValue, IPlatform platform, IPlatformCategory category, IPlaylist playlist, IGame game)
        {

        }

        public bool OnUp(bool held)
        {
            return false;
        }
    }
}
