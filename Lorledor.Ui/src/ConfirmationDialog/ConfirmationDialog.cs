/*
 * Shows a message with a glyph and up to three buttons inside a WPF control, using the Windows
 * Forms MessageBox button sets and icons. Setting Buttons or Icon immediately relabels, shows or
 * hides the three button slots and picks the glyph and its colour. Each click handler maps its
 * slot to a DialogResult for the current button set, stores it in Result, then raises OnClose, so
 * a host listening to OnClose can read Result there.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Forms;
using System.Windows.Media;
using Telerik.Windows.Controls;
using UserControl = System.Windows.Controls.UserControl;

namespace Lorledor.Ui.ConfirmationDialog
{
	using MaterialIcon = Lorledor.Ui.MaterialIcon.MaterialIcon;

	public partial class ConfirmationDialog : UserControl, LorledorWindow.IClosable
	{
		/// <summary>
		/// The default glyph matches the default Asterisk icon of the parameterised constructor.
		/// </summary>
		public static readonly DependencyProperty MessageIconProperty = DependencyProperty.Register(
			nameof(MessageIcon), typeof(MaterialIcon), typeof(ConfirmationDialog),
			new PropertyMetadata(MaterialIcon.information_outline));

		public static readonly DependencyProperty MessageTextProperty = DependencyProperty.Register(
			nameof(MessageText), typeof(string), typeof(ConfirmationDialog), new PropertyMetadata(null));

		private MessageBoxButtons buttons;
		private MessageBoxIcon icon;

		/// <summary>
		/// Shows a dialog with an "OK" button.
		/// </summary>
		public ConfirmationDialog() : this(MessageBoxButtons.OK) { }

		/// <summary>
		/// Shows a window with the specified set of buttons.
		/// </summary>
		public ConfirmationDialog(MessageBoxButtons buttons, MessageBoxIcon icon = MessageBoxIcon.Asterisk)
		{
			// Must run before the Icon and Buttons assignments, because their setters use named
			// elements such as Button0 and MessageIconGlyph that exist only after the markup
			// loads.
			InitializeComponent();

			this.Icon = icon;
			this.Buttons = buttons;
		}

		/// <summary>
		/// Raised after Result is assigned, so handlers see the chosen result.
		/// </summary>
		public event EventHandler<EventArgs> OnClose;

		/// <summary>
		/// Gets or sets the button or buttons to display on the message window.
		/// </summary>
		public MessageBoxButtons Buttons
		{
			get => buttons;
			set
			{
				buttons = value;
				SetButtons();
			}
		}

		/// <summary>
		/// Gets or sets the icon to display in the message window.
		/// </summary>
		public MessageBoxIcon Icon
		{
			get => icon;
			set
			{
				icon = value;
				SetIcon();
			}
		}

		public MaterialIcon MessageIcon
		{
			get { return (MaterialIcon) GetValue(MessageIconProperty); }
			set { SetValue(MessageIconProperty, value); }
		}

		public string MessageText
		{
			get { return (string) GetValue(MessageTextProperty); }
			set { SetValue(MessageTextProperty, value); }
		}

		/// <summary>
		/// Stays DialogResult.None until a button is clicked.
		/// </summary>
		public DialogResult Result { get; private set; }

		/// <summary>
		/// Button0 is visible only for AbortRetryIgnore and YesNoCancel; for the other sets it is
		/// collapsed and its cases report None.
		/// </summary>
		private void Button0_OnClick(object sender, RoutedEventArgs e)
		{
			switch (buttons)
			{
				case MessageBoxButtons.AbortRetryIgnore:
					Result = DialogResult.Abort;
					break;
				case MessageBoxButtons.YesNoCancel:
					Result = DialogResult.Yes;
					break;
				case MessageBoxButtons.OK:
				case MessageBoxButtons.OKCancel:
				case MessageBoxButtons.YesNo:
				case MessageBoxButtons.RetryCancel:
					Result = DialogResult.None;
					break;
			}

			OnClose?.Invoke(this, e);
		}

		/// <summary>
		/// Middle slot; in a two-button set it holds the first choice, e.g. YesNo gives Yes here.
		/// </summary>
		private void Button1_OnClick(object sender, RoutedEventArgs e)
		{
			switch (buttons)
			{
				case MessageBoxButtons.OKCancel:
					Result = DialogResult.OK;
					break;
				case MessageBoxButtons.AbortRetryIgnore:
					Result = DialogResult.Retry;
					break;
				case MessageBoxButtons.YesNoCancel:
					Result = DialogResult.No;
					break;
				case MessageBoxButtons.YesNo:
					Result = DialogResult.Yes;
					break;
				case MessageBoxButtons.RetryCancel:
					Result = DialogResult.Retry;
					break;
				case MessageBoxButtons.OK:
					Result = DialogResult.None;
					break;
			}

			OnClose?.Invoke(this, EventArgs.Empty);
		}

		/// <summary>
		/// Rightmost slot, never collapsed: the lone OK, or the last choice such as Cancel, Ignore
		/// or No.
		/// </summary>
		private void Button2_OnClick(object sender, RoutedEventArgs e)
		{
			switch (buttons)
			{
				case MessageBoxButtons.OKCancel:
					Result = DialogResult.Cancel;
					break;
				case MessageBoxButtons.AbortRetryIgnore:
					Result = DialogResult.Ignore;
					break;
				case MessageBoxButtons.YesNoCancel:
					Result = DialogResult.Cancel;
					break;
				case MessageBoxButtons.YesNo:
					Result = DialogResult.No;
					break;
				case MessageBoxButtons.RetryCancel:
					Result = DialogResult.Cancel;
					break;
				case MessageBoxButtons.OK:
					Result = DialogResult.OK;
					break;
			}

			OnClose?.Invoke(this, EventArgs.Empty);
		}

		private void SetButtons()
		{
			// Reset first so a slot collapsed by an earlier set reappears, e.g. when going from OK
			// to YesNoCancel.
			Button0.Visibility = Visibility.Visible;
			Button1.Visibility = Visibility.Visible;
			Button2.Visibility = Visibility.Visible;

			// Slots fill from the right: fewer buttons collapse Button0 first, then Button1.
			switch (buttons)
			{
				case MessageBoxButtons.OK:
					Button0.Visibility = Visibility.Collapsed;
					Button1.Visibility = Visibility.Collapsed;
					Button2.Content = "OK";
					break;
				case MessageBoxButtons.OKCancel:
					Button0.Visibility = Visibility.Collapsed;
					Button1.Content = "OK";
					Button2.Content = "Cancel";
					break;
				case MessageBoxButtons.AbortRetryIgnore:
					Button0.Content = "Abort";
					Button1.Content = "Retry";
					Button2.Content = "Ignore";
					break;
				case MessageBoxButtons.YesNoCancel:
					Button0.Content = "Yes";
					Button1.Content = "No";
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

		private void SetIcon()
		{
			// Reset so a red or yellow tint from an earlier icon does not carry over;
			// TryFindResource gives null if the brush key is missing.
			MessageIconGlyph.Visibility = Visibility.Visible;
			MessageIconGlyph.Foreground = (Brush)TryFindResource(FluentResourceKey.MarkerBrush);

			// In Windows Forms, Error and Stop share Hand's value, Warning shares Exclamation's
			// and Information shares Asterisk's, so those land in the same cases.
			switch (icon)
			{
				case MessageBoxIcon.Hand:
					MessageIcon = MaterialIcon.alert_octagon;
					MessageIconGlyph.Foreground = Brushes.Red;
					break;
				case MessageBoxIcon.Question:
					MessageIcon = MaterialIcon.help_circle_outline;
					break;
				case MessageBoxIcon.Exclamation:
					MessageIcon = MaterialIcon.alert_outline;
					MessageIconGlyph.Foreground = Brushes.Yellow;
					break;
				case MessageBoxIcon.Asterisk:
					MessageIcon = MaterialIcon.information_outline;
					break;
				// None and any other value hide the glyph; MessageIcon keeps its previous value.
				default:
					MessageIconGlyph.Visibility = Visibility.Collapsed;
					break;
			}
		}
	}
}
