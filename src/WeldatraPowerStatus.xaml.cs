/*
 * Shows the machine's battery as a progress bar plus either a plug or a charge bolt, read from
 * Windows Forms power status once on load and every second after, until unload. A machine that
 * reports no system battery hides all three parts. The public properties pass theme brushes,
 * borders and margins straight through to named XAML parts, so they apply at once.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Forms;
using System.Windows.Media;
using System.Windows.Threading;

namespace BrareNex
{
    public partial class WeldatraPowerStatus : System.Windows.Controls.UserControl
    {
        /// <summary>
        /// Null until Loaded runs; Unloaded stops it, and a later load builds a new one.
        /// </summary>
        DispatcherTimer PowerStatusUpdateTimer;

        public WeldatraPowerStatus()
        {
            InitializeComponent();

            this.Loaded += WeldatraPowerStatus_Loaded;
            this.Unloaded += WeldatraPowerStatus_Unloaded;
        }

        void WeldatraPowerStatus_Loaded(object sender, RoutedEventArgs e)
        {
            UpdateUI();

            // Starts on construction and ticks on the control's Dispatcher, so UpdateUI can set
            // element properties directly.
            PowerStatusUpdateTimer = new DispatcherTimer(new TimeSpan(0, 0, 1), DispatcherPriority.Normal, delegate (object d, EventArgs f)
            {
                UpdateUI();
            }, Dispatcher);
        }

        void WeldatraPowerStatus_Unloaded(object sender, RoutedEventArgs e)
        {
            PowerStatusUpdateTimer.Stop();
        }

        void UpdateUI()
        {
            // Read fresh on each call, so every redraw uses the current power state.
            PowerStatus status = SystemInformation.PowerStatus;

            // Compared with ==, so this matches only when NoSystemBattery is the sole flag set;
            // the return skips the rest.
            if (status.BatteryChargeStatus == BatteryChargeStatus.NoSystemBattery)
            {
                PlugElement.Visibility = Visibility.Collapsed;
                ChargeElement.Visibility = Visibility.Collapsed;
                BatteryElement.Visibility = Visibility.Collapsed;
                return;
            }

            if (status.PowerLineStatus == System.Windows.Forms.PowerLineStatus.Online)
            {
                // The charge bolt shows only while on mains power and below 100 percent. At
                // exactly 1.0 the device is taken as full, so the bolt is hidden and the plug shows.
                if (status.BatteryLifePercent == 1f)
                {
                    PlugElement.Visibility = Visibility.Visible;
                    ChargeElement.Visibility = Visibility.Collapsed;

                    BatteryElement.Visibility = Visibility.Visible;
                    // Always 1.0 on this branch, so the bar is set to 100.
                    BatteryPercentProgress.Value = (int)(status.BatteryLifePercent * 100);
                }
                else
                {
                    PlugElement.Visibility = Visibility.Collapsed;
                    ChargeElement.Visibility = Visibility.Visible;

                    BatteryElement.Visibility = Visibility.Visible;
                    // The fraction is scaled by 100 and cast to int, which truncates, so 0.755
                    // gives 75, not 76.
                    BatteryPercentProgress.Value = (int)(status.BatteryLifePercent * 100);
                }
            }
            else
            {
                // Covers both Offline and Unknown line status.
                PlugElement.Visibility = Visibility.Collapsed;
                ChargeElement.Visibility = Visibility.Collapsed;

                BatteryElement.Visibility = Visibility.Visible;
                // Same conversion, for example 0.5 gives 50; the bar alone shows the charge here.
                BatteryPercentProgress.Value = (int)(status.BatteryLifePercent * 100);
            }
        }

        /// <summary>
        /// These properties read and write properties of named XAML parts directly, with no
        /// dependency property behind them, so they cannot be a binding target.
        /// </summary>
        public Brush WeldatraBatteryBorderColor
        {
            get
            {
                return BatteryOutline.BorderBrush;
            }
            set
            {
                BatteryOutline.BorderBrush = value;
            }
        }

        public Thickness WeldatraBatteryBorderThickness
        {
            get
            {
                return BatteryOutline.BorderThickness;
            }
            set
            {
                BatteryOutline.BorderThickness = value;
            }
        }

        public CornerRadius WeldatraBatteryCornerRadius
        {
            get
            {
                return BatteryOutline.CornerRadius;
            }
            set
            {
                BatteryOutline.CornerRadius = value;
            }
        }

        public Brush WeldatraBatteryProgressForeground
        {
            get
            {
                return BatteryPercentProgress.Foreground;
            }
            set
            {
                BatteryPercentProgress.Foreground = value;
            }
        }

        public Brush WeldatraBatteryProgressBackground
        {
            get
            {
                return BatteryPercentProgress.Background;
            }
            set
            {
                BatteryPercentProgress.Background = value;
            }
        }

        public Thickness WeldatraBatteryProgressMargin
        {
            get
            {
                return BatteryPercentProgress.Margin;
            }
            set
            {
                BatteryPercentProgress.Margin = value;
            }
        }

        /// <summary>
        /// Sets the bolt shape's Fill directly; it shows only while charging below full.
        /// </summary>
        public Brush WeldatraChargeIconForeground
        {
            get
            {
                return ChargeSymbol.Fill;
            }
            set
            {
                ChargeSymbol.Fill = value;
            }
        }

        /// <summary>
        /// Sets the plug shape's Fill directly; it shows only on mains power at full charge.
        /// </summary>
        public Brush WeldatraPlugIconForeground
        {
            get
            {
                return PlugSymbol.Fill;
            }
            set
            {
                PlugSymbol.Fill = value;
            }
        }
    }
}
