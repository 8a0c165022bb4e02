using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Input;
using System.Windows.Threading;

namespace LS20.ViewModels.Users
{
    /// <inheritdoc />
    /// <remarks>
    /// Detector class to detect user inactive GUI
    /// </remarks>
    public class IdleDetectorViewModel : INotifyPropertyChanged
    {
        #region Fields

        private readonly IInputElement inputElement;
        private readonly TimeSpan timeOutInterval;
        private readonly DispatcherTimer timer;
        /// <summary>
        /// Reference point for ignoring mouse events. Only a buttonless mouse event at exactly
        /// (0,0) relative to inputElement is ignored.
        /// </summary>
        private readonly Point inactiveMousePosition = new Point(0, 0);
        private DateTime lastActivityTime;
        private TimeSpan idleTime;
        private bool paused;
        #endregion

        #region Constructors
        /// <summary>
        /// Create the detector object that immediately starts tracking user idle time
        /// </summary>
        public IdleDetectorViewModel(IInputElement inputElement, TimeSpan timeOutInterval)
        {
            this.inputElement = inputElement;
            this.lastActivityTime = DateTime.Now;
            this.timeOutInterval = timeOutInterval;
            // InputManager is application-wide, so input to any window of the application resets
            // the idle time. inputElement is used only to measure mouse positions.
            InputManager.Current.PreProcessInput += this.OnActivity;
            // Starts at once and ticks every second on the dispatcher thread, so idle time is
            // measured with one-second resolution.
            this.timer = new DispatcherTimer
            {
                Interval = TimeSpan.FromSeconds(1),
                IsEnabled = true
            };
            this.timer.Tick += OneSecondUpdate;
        }

        /// <summary>
        /// Create the detector object that immediately starts tracking user idle time
        /// </summary>
        /// <param name="idleTime">A timespan specifying the idle time before the OnIdle event is raised</param>
        public IdleDetectorViewModel(TimeSpan idleTime) : this(Application.Current.MainWindow, idleTime)
        {
        }
        #endregion

        /// <summary>
        /// Event raised when the software has been idle for too long
        /// </summary>
        public event EventHandler OnIdle;

        /// <inheritdoc />
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Returns the amount of time that the software has been idle
        /// </summary>
        public TimeSpan IdleTime
        {
            get => this.idleTime;
            set
            {
                if (TimeSpan.Equals(this.idleTime, value))
                {
                    return;
                }
                this.idleTime = value;
                // TimeToLogout is derived from IdleTime, so it is notified as well. Example: a
                // 15-minute interval with 4 minutes idle gives 11 minutes.
                this.OnPropertyChanged(nameof(this.TimeToLogout));
                this.OnPropertyChanged(nameof(this.IdleTime));
            }
        }

        /// <summary>
        /// When true, the auto logout timer is paused
        /// </summary>
        public bool Paused
        {
            get => this.paused;
            set
            {
                if (this.paused == value)
                {
                    return;
                }

                this.paused = value;
                this.OnPropertyChanged(nameof(this.Paused));
            }
        }

        /// <summary>
        /// Returns the amount of time until the OnIdle event will be raised
        /// </summary>
        public TimeSpan TimeToLogout => this.timeOutInterval.Subtract(this.IdleTime);

        /// <summary>
        /// Raises the PropertyChanged event
        /// </summary>
        /// <param name="propertyName"></param>
        protected void OnPropertyChanged(string propertyName)
        {
            this.PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        /// <summary>
        /// When raised, the software is active
        /// </summary>
        private void OnActivity(object sender, PreProcessInputEventArgs e)
        {
            var inputEventArgs = e.StagingItem.Input;

            // Only mouse and keyboard input count as activity
            if (!(inputEventArgs is MouseEventArgs) && !(inputEventArgs is KeyboardEventArgs))
            {
                return;
            }

            // Ignore trivial mouse events
            if (e.StagingItem.Input is MouseEventArgs mouseEventArgs)
            {
                // Any mouse movement away from (0,0), or any pressed button, still counts as
                // activity.
                if (mouseEventArgs.LeftButton == MouseButtonState.Released
                    && mouseEventArgs.RightButton == MouseButtonState.Released
                    && mouseEventArgs.MiddleButton == MouseButtonState.Released
                    && mouseEventArgs.XButton1 == MouseButtonState.Released
                    && mouseEventArgs.XButton2 == MouseButtonState.Released
                    && inactiveMousePosition == mouseEventArgs.GetPosition(this.inputElement))
                {
                    return;
                }
            }

            // Record the event
            this.lastActivityTime = DateTime.Now;
        }

        /// <summary>
        /// Called every second, this determines idle time since last received event and raises the OnIdle event when appropriate
        /// </summary>
        private void OneSecondUpdate(object sender, EventArgs e)
        {
            if (this.Paused)
            {
                // While paused, activity is reset on every tick. After unpausing, the full
                // interval applies again.
                this.lastActivityTime = DateTime.Now;
            }
            this.IdleTime = DateTime.Now - this.lastActivityTime;

            // Check to see if it's time to fire an event
            if (this.IdleTime > this.timeOutInterval)
            {
                // Stopped before OnIdle is raised, so each detector fires at most once. The
                // comparison is strictly greater and is checked once a second, so a 15-minute
                // interval fires on the first tick past 15:00.
                this.timer.Stop();
                this.OnIdle?.Invoke(this, new EventArgs());
            }
        }
    }
}
