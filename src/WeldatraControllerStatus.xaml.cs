/*
 * Shows an icon for each of up to four XInput game pads in a Big Box theme, with three lights that
 * track a wireless pad's battery level. It draws once on load, then a one-second dispatcher timer
 * redraws until unload stops it. Each redraw asks one manager per player slot for connection,
 * battery type and level, then sets visibility and light brushes on named XAML elements. Themes
 * set the three brushes through dependency properties; the light brushes are read at each redraw.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Threading;
using Unbroken.LaunchBox.Plugins;
using Unbroken.LaunchBox.Plugins.Data;
using SlimDX.XInput;

namespace BrareNex
{
    public partial class WeldatraControllerStatus : UserControl, IBigBoxThemeElementPlugin
    {
        /// <summary>
        /// The registered name must match the Binding path used by the Path Fill in the XAML. The
        /// declared type is Brush, like the wrapper's, so any Brush can be set through it.
        /// </summary>
        public static DependencyProperty ControllerColorProperty = DependencyProperty.Register("WeldatraControllerColor", typeof(Brush), typeof(WeldatraControllerStatus), new UIPropertyMetadata(Brushes.Black));
        /// <summary>
        /// Brush for a lit battery light, Lime unless the theme sets another.
        /// </summary>
        public static DependencyProperty ControllerLightOnColorProperty = DependencyProperty.Register("WeldatraControllerLightOnColor", typeof(Brush), typeof(WeldatraControllerStatus), new UIPropertyMetadata(Brushes.Lime));
        /// <summary>
        /// Brush for an unlit light, Black by default, the same as the default icon colour.
        /// </summary>
        public static DependencyProperty ControllerLightOffColorProperty = DependencyProperty.Register("WeldatraControllerLightOffColor", typeof(Brush), typeof(WeldatraControllerStatus), new UIPropertyMetadata(Brushes.Black));

        /// <summary>
        /// Created in the Loaded handler, so it stays null until the control has loaded once.
        /// </summary>
        DispatcherTimer ControllerUpdateTimer;
        /// <summary>
        /// One manager per player slot; controller1 is only asked through its ...1 methods,
        /// controller2 through its ...2 methods, and so on.
        /// </summary>
        WeldatraControllerManager controller1;
        WeldatraControllerManager controller2;
        WeldatraControllerManager controller3;
        WeldatraControllerManager controller4;

        public WeldatraControllerStatus()
        {
            // Must run first: it creates the named XAML elements that UpdateUI sets.
            InitializeComponent();

            controller1 = new WeldatraControllerManager();
            controller2 = new WeldatraControllerManager();
            controller3 = new WeldatraControllerManager();
            controller4 = new WeldatraControllerManager();

            // Polling is tied to the visual tree: it starts when the control is loaded and stops
            // when it is unloaded.
            this.Loaded += WeldatraControllerStatus_Loaded;
            this.Unloaded += WeldatraControllerStatus_Unloaded;
        }

        void WeldatraControllerStatus_Loaded(object sender, RoutedEventArgs e)
        {
            // Draws at once so the icons are right before the first tick, one second later.
            UpdateUI();

            // This DispatcherTimer constructor starts the timer itself, so no Start call is
            // needed; ticks run on the control's Dispatcher, which lets UpdateUI set UI elements
            // directly.
            ControllerUpdateTimer = new DispatcherTimer(new TimeSpan(0, 0, 1), DispatcherPriority.Normal, delegate (object d, EventArgs f)
            {
                UpdateUI();
            }, Dispatcher);
        }

        void WeldatraControllerStatus_Unloaded(object sender, RoutedEventArgs e)
        {
            // Stops polling while unloaded; a later load builds a new timer rather than restarting
            // this one.
            ControllerUpdateTimer.Stop();
        }

        /// <summary>
        /// Applies the same three-way test to each slot: connected and not wired shows the icon
        /// with lights, connected and wired shows the icon with the lights hidden, and anything
        /// else collapses the icon.
        /// </summary>
        public void UpdateUI()
        {
            // Player 1's controller
            if (controller1.IsConnected1() == true && controller1.GetBatteryType1() != BatteryType.Wired)
            {
                Controller1Element.Visibility = Visibility.Visible;
                // Set visible again here because a wired reading on an earlier tick may have
                // hidden the lights.
                Controller1Lights.Visibility = Visibility.Visible;

                // Maps the four levels to zero to three lit lights, counted from light 1 up; for
                // example Medium lights 1 and 2 and leaves 3 off. With no default case, any other
                // value keeps the fills from the previous tick.
                switch (controller1.GetBatteryLevel1())
                {
                    case BatteryLevel.Full:
                        Controller1Lights1.Fill = WeldatraControllerLightOnColor;
                        Controller1Lights2.Fill = WeldatraControllerLightOnColor;
                        Controller1Lights3.Fill = WeldatraControllerLightOnColor;
                        break;
                    case BatteryLevel.Medium:
                        Controller1Lights1.Fill = WeldatraControllerLightOnColor;
                        Controller1Lights2.Fill = WeldatraControllerLightOnColor;
                        Controller1Lights3.Fill = WeldatraControllerLightOffColor;
                        break;
                    case BatteryLevel.Low:
                        Controller1Lights1.Fill = WeldatraControllerLightOnColor;
                        Controller1Lights2.Fill = WeldatraControllerLightOffColor;
                        Controller1Lights3.Fill = WeldatraControllerLightOffColor;
                        break;
                    case BatteryLevel.Empty:
                        Controller1Lights1.Fill = WeldatraControllerLightOffColor;
                        Controller1Lights2.Fill = WeldatraControllerLightOffColor;
                        Controller1Lights3.Fill = WeldatraControllerLightOffColor;
                        break;
                }
            }
            else if (controller1.IsConnected1() == true && controller1.GetBatteryType1() == BatteryType.Wired)
            {
                // Reached when the pad reports the Wired type; the else-if test reads connection
                // and type from XInput again instead of reusing the first answer.
                Controller1Element.Visibility = Visibility.Visible;
                // Hidden rather than Collapsed, so the lights keep their layout space and the
                // surrounding layout does not shift.
                Controller1Lights.Visibility = Visibility.Hidden;
            }
            else
            {
                // Collapsed removes the icon from layout, so the other players' icons close up;
                // the light fills are not reset and are overwritten on the next wireless read.
                Controller1Element.Visibility = Visibility.Collapsed;
            }

            // Player 2's controller
            if (controller2.IsConnected2() == true && controller2.GetBatteryType2() != BatteryType.Wired)
            {
                // Players 2 to 4 repeat player 1's logic with their own manager, slot methods and
                // named elements, so a change to one block must be copied to the other three.
                Controller2Element.Visibility = Visibility.Visible;
                Controller2Lights.Visibility = Visibility.Visible;

                switch (controller2.GetBatteryLevel2())
                {
                    case BatteryLevel.Full:
                        Controller2Lights1.Fill = WeldatraControllerLightOnColor;
                        Controller2Lights2.Fill = WeldatraControllerLightOnColor;
                        Controller2Lights3.Fill = WeldatraControllerLightOnColor;
                        break;
                    case BatteryLevel.Medium:
                        Controller2Lights1.Fill = WeldatraControllerLightOnColor;
                        Controller2Lights2.Fill = WeldatraControllerLightOnColor;
                        Controller2Lights3.Fill = WeldatraControllerLightOffColor;
                        break;
                    case BatteryLevel.Low:
                        Controller2Lights1.Fill = WeldatraControllerLightOnColor;
                        Controller2Lights2.Fill = WeldatraControllerLightOffColor;
                        Controller2Lights3.Fill = WeldatraControllerLightOffColor;
                        break;
                    case BatteryLevel.Empty:
                        Controller2Lights1.Fill = WeldatraControllerLightOffColor;
                        Controller2Lights2.Fill = WeldatraControllerLightOffColor;
                        Controller2Lights3.Fill = WeldatraControllerLightOffColor;
                        break;
                }
            }
            else if (controller2.IsConnected2() == true && controller2.GetBatteryType2() == BatteryType.Wired)
            {
                Controller2Element.Visibility = Visibility.Visible;
                Controller2Lights.Visibility = Visibility.Hidden;
            }
            else
            {
                Controller2Element.Visibility = Visibility.Collapsed;
            }

            // Player 3's controller
            if (controller3.IsConnected3() == true && controller3.GetBatteryType3() != BatteryType.Wired)
            {
                Controller3Element.Visibility = Visibility.Visible;
                Controller3Lights.Visibility = Visibility.Visible;

                switch (controller3.GetBatteryLevel3())
                {
                    case BatteryLevel.Full:
                        Controller3Lights1.Fill = WeldatraControllerLightOnColor;
                        Controller3Lights2.Fill = WeldatraControllerLightOnColor;
                        Controller3Lights3.Fill = WeldatraControllerLightOnColor;
                        break;
                    case BatteryLevel.Medium:
                        Controller3Lights1.Fill = WeldatraControllerLightOnColor;
                        Controller3Lights2.Fill = WeldatraControllerLightOnColor;
                        Controller3Lights3.Fill = WeldatraControllerLightOffColor;
                        break;
                    case BatteryLevel.Low:
                        Controller3Lights1.Fill = WeldatraControllerLightOnColor;
                        Controller3Lights2.Fill = WeldatraControllerLightOffColor;
                        Controller3Lights3.Fill = WeldatraControllerLightOffColor;
                        break;
                    case BatteryLevel.Empty:
                        Controller3Lights1.Fill = WeldatraControllerLightOffColor;
                        Controller3Lights2.Fill = WeldatraControllerLightOffColor;
                        Controller3Lights3.Fill = WeldatraControllerLightOffColor;
                        break;
                }
            }
            else if (controller3.IsConnected3() == true && controller3.GetBatteryType3() == BatteryType.Wired)
            {
                Controller3Element.Visibility = Visibility.Visible;
                Controller3Lights.Visibility = Visibility.Hidden;
            }
            else
            {
                Controller3Element.Visibility = Visibility.Collapsed;
            }

            // Player 4's controller
            if (controller4.IsConnected4() == true && controller4.GetBatteryType4() != BatteryType.Wired)
            {
                Controller4Element.Visibility = Visibility.Visible;
                Controller4Lights.Visibility = Visibility.Visible;

                switch (controller4.GetBatteryLevel4())
                {
                    case BatteryLevel.Full:
                        Controller4Lights1.Fill = WeldatraControllerLightOnColor;
                        Controller4Lights2.Fill = WeldatraControllerLightOnColor;
                        Controller4Lights3.Fill = WeldatraControllerLightOnColor;
                        break;
                    case BatteryLevel.Medium:
                        Controller4Lights1.Fill = WeldatraControllerLightOnColor;
                        Controller4Lights2.Fill = WeldatraControllerLightOnColor;
                        Controller4Lights3.Fill = WeldatraControllerLightOffColor;
                        break;
                    case BatteryLevel.Low:
                        Controller4Lights1.Fill = WeldatraControllerLightOnColor;
                        Controller4Lights2.Fill = WeldatraControllerLightOffColor;
                        Controller4Lights3.Fill = WeldatraControllerLightOffColor;
                        break;
                    case BatteryLevel.Empty:
                        Controller4Lights1.Fill = WeldatraControllerLightOffColor;
                        Controller4Lights2.Fill = WeldatraControllerLightOffColor;
                        Controller4Lights3.Fill = WeldatraControllerLightOffColor;
                        break;
                }
            }
            else if (controller4.IsConnected4() == true && controller4.GetBatteryType4() == BatteryType.Wired)
            {
                Controller4Element.Visibility = Visibility.Visible;
                Controller4Lights.Visibility = Visibility.Hidden;
            }
            else
            {
                Controller4Element.Visibility = Visibility.Collapsed;
            }
        }

        /// <summary>
        /// The XAML reaches this brush through its binding, so setting it recolours the icon at
        /// once, unlike the light brushes.
        /// </summary>
        public Brush WeldatraControllerColor
        {
            get { return (Brush)GetValue(ControllerColorProperty); }
            set { SetValue(ControllerColorProperty, value); }
        }

        /// <summary>
        /// Assigning this does not repaint the lights by itself; the next tick applies it.
        /// </summary>
        public Brush WeldatraControllerLightOnColor
        {
            get { return (Brush)GetValue(ControllerLightOnColorProperty); }
            set { SetValue(ControllerLightOnColorProperty, value); }
        }

        /// <summary>
        /// Read by UpdateUI for every unlit light on each tick.
        /// </summary>
        public Brush WeldatraControllerLightOffColor
        {
            get { return (Brush)GetValue(ControllerLightOffColorProperty); }
            set { SetValue(ControllerLightOffColorProperty, value); }
        }

        /// <summary>
        /// Every navigation hook returns false and does nothing, so the element changes only on its
        /// own timer, never on input.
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

        /// <summary>
        /// Nothing in the display depends on the selected game, platform or playlist, so the body
        /// is empty.
        /// </summary>
        public void OnSelectionChanged(FilterType filterType, string filterValue, IPlatform platform, IPlatformCategory category, IPlaylist playlist, IGame game)
        {

        }

        public bool OnUp(bool held)
        {
            return false;
        }
    }
}
