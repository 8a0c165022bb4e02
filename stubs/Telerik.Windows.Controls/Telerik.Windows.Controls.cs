// Stand-in for Telerik UI for WPF (not served here): plain WPF subclasses holding only the members
// that Lorledor.Ui and LS20 use, mapped to the Telerik XAML namespace. No Telerik theming.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Globalization;
using System.IO;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;
using System.Windows.Media;

// Themes/Generic.xaml holds the theme resources, as the theme assemblies do.
[assembly: ThemeInfo(ResourceDictionaryLocation.None, ResourceDictionaryLocation.SourceAssembly)]
[assembly: XmlnsDefinition("http://schemas.telerik.com/2008/xaml/presentation", "Telerik.Windows.Controls")]

namespace Telerik.Windows.Controls
{
    /// <summary>A window with a Header (shown as its title) and a cancellable PreviewClosed.</summary>
    public class RadWindow : Window
    {
        /// <summary>
        /// Header only sets the window title here. In Telerik UI for WPF, RadWindow is not a WPF
        /// Window and shows Header in its own title bar.
        /// </summary>
        public static readonly DependencyProperty HeaderProperty = DependencyProperty.Register(
            nameof(Header), typeof(object), typeof(RadWindow),
            new PropertyMetadata(null, (d, e) => ((Window)d).Title = e.NewValue?.ToString()));

        public event EventHandler<WindowPreviewClosedEventArgs> PreviewClosed;

        public object Header
        {
            get => this.GetValue(HeaderProperty);
            set => this.SetValue(HeaderProperty, value);
        }

        public new object Icon { get; set; }

        protected override void OnClosing(CancelEventArgs e)
        {
            var args = new WindowPreviewClosedEventArgs();
            this.PreviewClosed?.Invoke(this, args);
            e.Cancel = args.Cancel == true;
            base.OnClosing(e);
        }
    }

    public class WindowPreviewClosedEventArgs : EventArgs
    {
        public bool? Cancel { get; set; }
    }

    public class RadButton : Button
    {
    }

    public class RadTabControl : TabControl
    {
    }

    public class RadTabItem : TabItem
    {
    }

    public class Label : System.Windows.Controls.Label
    {
    }

    public class RadComboBox : ComboBox
    {
    }

    public class RadWatermarkTextBox : TextBox
    {
        /// <summary>
        /// The watermark appears only as a tool tip here, while Telerik's RadWatermarkTextBox draws
        /// it inside the box while the box is empty.
        /// </summary>
        public static readonly DependencyProperty WatermarkContentProperty = DependencyProperty.Register(
            nameof(WatermarkContent), typeof(object), typeof(RadWatermarkTextBox), new PropertyMetadata(null, (d, e) => ((TextBox)d).ToolTip = e.NewValue));

        public object WatermarkContent
        {
            get => this.GetValue(WatermarkContentProperty);
            set => this.SetValue(WatermarkContentProperty, value);
        }
    }

    /// <summary>A text box whose Value is its text as a number: null when it is empty or no number.</summary>
    public class RadNumericUpDown : TextBox
    {
        /// <summary>
        /// This stub has no spin buttons and no minimum or maximum, unlike Telerik's
        /// RadNumericUpDown.
        /// </summary>
        public double? Value
        {
            get => double.TryParse(this.Text, NumberStyles.Float, CultureInfo.CurrentCulture, out var value) ? value : null;
            set => this.Text = Convert.ToString(value, CultureInfo.CurrentCulture);
        }
    }

    /// <summary>A text box whose text is the password.</summary>
    public class RadPasswordBox : RadWatermarkTextBox
    {
        /// <summary>
        /// Input is not masked here: the password is the box's visible text, while Telerik's
        /// RadPasswordBox hides the characters that are typed.
        /// </summary>
        public string Password => this.Text;
    }

    /// <summary>A data grid with a Telerik-shaped SelectionChanged, Items and OnPropertyChanged.</summary>
    [ContentProperty("Columns")]
    public class RadGridView : DataGrid, INotifyPropertyChanged
    {
        public RadGridView()
        {
            this.Items = new DataItemCollection(base.Items);
        }

        public new event EventHandler<SelectionChangeEventArgs> SelectionChanged;

        public event PropertyChangedEventHandler PropertyChanged;

        public new DataItemCollection Items { get; }

        protected override void OnSelectionChanged(SelectionChangedEventArgs e)
        {
            base.OnSelectionChanged(e);
            // The arguments carry no added or removed items here, unlike Telerik's
            // SelectionChangeEventArgs, which has AddedItems and RemovedItems.
            this.SelectionChanged?.Invoke(this, new SelectionChangeEventArgs());
        }

        protected virtual void OnPropertyChanged(string propertyName)
        {
            this.PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }

    /// <summary>The grid's items, with a public CollectionChanged.</summary>
    public class DataItemCollection : IEnumerable
    {
        private readonly ItemCollection items;

        public DataItemCollection(ItemCollection items)
        {
            this.items = items;
        }

        public event NotifyCollectionChangedEventHandler CollectionChanged
        {
            add => ((INotifyCollectionChanged)this.items).CollectionChanged += value;
            remove => ((INotifyCollectionChanged)this.items).CollectionChanged -= value;
        }

        public int Count => this.items.Count;

        public IEnumerator GetEnumerator() => ((IEnumerable)this.items).GetEnumerator();
    }

    public class SelectionChangeEventArgs : EventArgs
    {
    }

    /// <summary>Holds the document to show; this stand-in renders no PDF.</summary>
    public class RadPdfViewer : Control
    {
        public Telerik.Windows.Documents.Fixed.FixedDocumentStreamSource DocumentSource { get; set; }

        public Telerik.Windows.Documents.Fixed.UI.ScaleMode ScaleMode { get; set; }
    }

    public static class FluentResourceKey
    {
        public static ResourceKey MarkerBrush { get; } = new ComponentResourceKey(typeof(FluentResourceKey), nameof(MarkerBrush));
    }

    public static class ParentOfTypeExtensions
    {
        /// <summary>The element itself when it is a T, else its nearest visual or logical parent that is.</summary>
        public static T ParentOfType<T>(this DependencyObject element)
            where T : DependencyObject
        {
            while (element != null && !(element is T))
            {
                element = (element is Visual ? VisualTreeHelper.GetParent(element) : null) ?? LogicalTreeHelper.GetParent(element);
            }

            return element as T;
        }
    }

    public static class ChildrenOfTypeExtensions
    {
        public static IEnumerable<T> ChildrenOfType<T>(this DependencyObject element)
            where T : DependencyObject
        {
            for (var i = 0; i < VisualTreeHelper.GetChildrenCount(element); i++)
            {
                var child = VisualTreeHelper.GetChild(element, i);
                if (child is T found)
                {
                    yield return found;
                }

                foreach (var grandChild in child.ChildrenOfType<T>())
                {
                    yield return grandChild;
                }
            }
        }
    }
}

namespace Telerik.Windows.Documents.Fixed
{
    public class FixedDocumentStreamSource
    {
        public FixedDocumentStreamSource(Stream stream)
        {
            this.Stream = stream;
        }

        public Stream Stream { get; }
    }

    public class PdfDocumentSource : FixedDocumentStreamSource
    {
        public PdfDocumentSource(Stream stream)
            : base(stream)
        {
        }
    }
}

namespace Telerik.Windows.Documents.Fixed.UI
{
    public enum ScaleMode
    {
        Normal,
        FitToWidth,
        FitToPage
    }
}
