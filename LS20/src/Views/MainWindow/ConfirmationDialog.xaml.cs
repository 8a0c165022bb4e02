/*
 * Shows a confirmation window in the style of a Windows Forms message box and reports the pressed
 * button as a DialogResult. The constructor takes a button set and an icon, then fits three fixed
 * buttons and four icon elements to them. Each click handler converts its button into a
 * DialogResult for that same button set, stores it in Result and closes the window.
 * ShowOnMainWindow displays an instance that is already set up, while the static Show creates one
 * with header and message text. Both run through the application dispatcher and return Cancel when
 * there is none.
 */
using LS20.ExtensionMethods;
using System;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Forms;
using MessageBox = System.Windows.Forms.MessageBox;

namespace LS20.Views.MainWindow;
/// <summary>
/// Interaction logic for ConfirmationDialog.xaml
/// </summary>
public partial class ConfirmationDialog
{
    /// <summary>
    /// Dependency property behind HeaderText; its default value is null.
    /// </summary>
    public static readonly DependencyProperty HeaderTextProperty = DependencyProperty.Register("HeaderText",
        typeof(string), typeof(ConfirmationDialog), new PropertyMetadata(null));

    public static readonly DependencyProperty MessageTextProperty = DependencyProperty.Register("MessageText",
        typeof(string), typeof(ConfirmationDialog), new PropertyMetadata(null));
    /// <summary>
    /// Button set fixed at construction; SetButtons and all three click handlers switch on it, so
    /// it decides both the layout and what each button means.
    /// </summary>
    private readonly MessageBoxButtons buttons;
    /// <summary>
    /// Holds the boxed MessageBoxIcon passed to the constructor; SetIcon matches it against
    /// MessageBoxIcon constants.
    /// </summary>
    private readonly object icon;


    #region  Constructor

    public ConfirmationDialog(MessageBoxButtons buttons, MessageBoxIcon icon)
    {
        this.icon = icon;
        this.buttons = buttons;
        // The fields are assigned before InitializeComponent, and SetButtons and SetIcon run after
        // it, because those methods read the fields and change named elements that exist only once
        // the markup has loaded.
        InitializeComponent();
        SetButtons();
        SetIcon();
    }

    #endregion

    #region  Props

    public string HeaderText
    {
        get { return (string)GetValue(HeaderTextProperty); }
        set { SetValue(HeaderTextProperty, value); }
    }

    public string MessageText
    {
        get { return (string)GetValue(MessageTextProperty); }
        set { SetValue(MessageTextProperty, value); }
    }

    /// <summary>
    /// Set by a click handler just before Close; if the window is closed any other way, it keeps
    /// its default value, None.
    /// </summary>
    public DialogResult Result { get; set; }

    #endregion

    #region  Public methods

    public async Task<DialogResult> ShowOnMainWindow()
    {
        if (System.Windows.Application.Current.Dispatcher != null)
        {
            // InvokeAsync runs the lambda on the UI thread, so callers on other threads can await
            // it; Result is read once ShowDialogWithMainWindow returns.
            return await System.Windows.Application.Current.Dispatcher.InvokeAsync(() =>
            {
                this.ShowDialogWithMainWindow(true);
                return  Result;
            });
        }

        // Without a dispatcher nothing is shown and the caller gets Cancel.
        return System.Windows.Forms.DialogResult.Cancel;
    }

    #endregion
    #region  Static methods
        internal static async Task<DialogResult> Show(string header, string message, MessageBoxButtons buttons,
            MessageBoxIcon icon)
        {
            if (System.Windows.Application.Current.Dispatcher != null)
            {
                // The dialog is built inside the lambda so that it is created on the dispatcher's
                // thread, which WPF requires before its elements can be used there.
                return await System.Windows.Application.Current.Dispatcher.InvokeAsync(() =>
                {
                    var dialog = new ConfirmationDialog(buttons, icon) { HeaderText = header, MessageText = message };
                    dialog.ShowDialogWithMainWindow(true);
                    return  dialog.Result;
                });
            }

            return System.Windows.Forms.DialogResult.Cancel;
        }

        #endregion


        /// <summary>
        /// SetButtons collapses Button0 for every set except AbortRetryIgnore and YesNoCancel,
        /// where it is the first of three choices; the other cases map to None.
        /// </summary>
        private void Button0_OnClick(object sender, RoutedEventArgs e)
    {
        switch (buttons)
        {
            case MessageBoxButtons.AbortRetryIgnore:
                Result = System.Windows.Forms.DialogResult.Abort;
                break;
            case MessageBoxButtons.YesNoCancel:
                Result = System.Windows.Forms.DialogResult.Yes;
                break;
            case MessageBoxButtons.OK:
            case MessageBoxButtons.OKCancel:
            case MessageBoxButtons.YesNo:
            case MessageBoxButtons.RetryCancel:
                Result = System.Windows.Forms.DialogResult.None;
                break;
        }

        Close();
    }

    /// <summary>
    /// Button1 is the middle of three choices or the first of two, so YesNo gives Yes and
    /// RetryCancel gives Retry; for OK it is collapsed and maps to None.
    /// </summary>
    private void Button1_OnClick(object sender, RoutedEventArgs e)
    {
        switch (buttons)
        {
            case MessageBoxButtons.OKCancel:
                Result = System.Windows.Forms.DialogResult.OK;
                break;
            case MessageBoxButtons.YesNoCancel:
                Result = System.Windows.Forms.DialogResult.No;
                break;
            case MessageBoxButtons.AbortRetryIgnore:
                Result = System.Windows.Forms.DialogResult.Retry;
                break;
            case MessageBoxButtons.RetryCancel:
                Result = System.Windows.Forms.DialogResult.Retry;
                break;
            case MessageBoxButtons.YesNo:
                Result = System.Windows.Forms.DialogResult.Yes;
                break;
            case MessageBoxButtons.OK:
                Result = System.Windows.Forms.DialogResult.None;
                break;
        }

        Close();
    }

    /// <summary>
    /// Button2 is always the last choice, and for OK it is the only one, giving OK; YesNo gives No
    /// here.
    /// </summary>
    private void Button2_OnClick(object sender, RoutedEventArgs e)
    {
        switch (buttons)
        {
            case MessageBoxButtons.OKCancel:
                Result = System.Windows.Forms.DialogResult.Cancel;
                break;
            case MessageBoxButtons.YesNoCancel:
                Result = System.Windows.Forms.DialogResult.Cancel;
                break;
            case MessageBoxButtons.AbortRetryIgnore:
                Result = System.Windows.Forms.DialogResult.Ignore;
                break;
            case MessageBoxButtons.RetryCancel:
                Result = System.Windows.Forms.DialogResult.Cancel;
                break;
            case MessageBoxButtons.YesNo:
                Result = System.Windows.Forms.DialogResult.No;
                break;
            case MessageBoxButtons.OK:
                Result = System.Windows.Forms.DialogResult.OK;
                break;
        }

        Close();
    }

    #region  Private methods

    /// <summary>
    /// AbortRetryIgnore and YesNoCancel have no case, so all three buttons keep the visibility and
    /// content set in the markup.
    /// </summary>
    private void SetButtons()
    {
        switch (buttons)
        {
            case MessageBoxButtons.OK:
                Button0.Visibility = Visibility.Collapsed;
                Button1.Visibility = Visibility.Collapsed;
                Button2.Content = "Ok";
                break;
            case MessageBoxButtons.OKCancel:
                Button0.Visibility = Visibility.Collapsed;
                Button1.Content = "Ok";
                Button2.Content = "Cancel";
                break;
            case MessageBoxButtons.YesNo:
                Button0.Visibility = Visibility.Collapsed;
                Button1.Content = "Yes";
                Button2.Content = "No";
                break;
            case MessageBoxButtons.RetryCancel:
                Button0.Visibility = Visibility.Collapsed;
                Button1.Content = "Retry";
                Button2.Content = "Cancel";
                break;
        }
    }

    /// <summary>
    /// Makes at most one icon visible. Aliases such as Hand, Stop, Exclamation and Asterisk share
    /// values with Error and Warning or Information and match those cases. None shows no icon.
    /// </summary>
    private void SetIcon()
    {
        switch (icon)
        {
            case MessageBoxIcon.Error:
                ErrorIcon.Visibility = Visibility.Visible;
                break;
            case MessageBoxIcon.Question:
                QuestionIcon.Visibility = Visibility.Visible;
                break;
            case MessageBoxIcon.Warning:
                WarningIcon.Visibility = Visibility.Visible;
                break;
            case MessageBoxIcon.None:
                break;
            case MessageBoxIcon.Information:
                InformationIcon.Visibility = Visibility.Visible;
                break;
            default:
                // Any other value, such as an integer cast outside the enum, throws here and
                // aborts construction.
                throw new ArgumentOutOfRangeException(nameof(icon),icon,null);
        }
    }

    #endregion
}
