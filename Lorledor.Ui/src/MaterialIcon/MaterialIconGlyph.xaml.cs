/*
 * Displays a Material icon as a text code: the Icon dependency property is converted to a string
 * through a shared converter, and the result is exposed as IconCode with change notification for
 * bindings.
 */
using System;
using System.Text;
using System.Windows;
using System.Windows.Controls;

namespace Lorledor.Ui.MaterialIcon
{
    /// <summary>
    /// Interaction logic for MaterialIconGlyph.xaml
    /// </summary>
    public partial class MaterialIconGlyph : UserControl, System.ComponentModel.INotifyPropertyChanged
    {
        public static readonly DependencyProperty IconProperty = DependencyProperty.Register("Icon", typeof(MaterialIcon), typeof(MaterialIconGlyph), new PropertyMetadata(MaterialIcon.alert, PropertyChangedCallback));
        public MaterialIcon Icon
        {
            get { return (MaterialIcon)GetValue(IconProperty); }
            set { SetValue(IconProperty, value); }
        }

        private static void PropertyChangedCallback(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var glyph = d as MaterialIconGlyph;
            if (glyph != null && e.Property.Name.Equals("Icon"))
            {
                // IconCode is a plain property, so OnPropertyChanged must be raised for bindings
                // to see the new code.
                glyph.IconCode = glyph.GetIconCode(glyph.Icon);
                glyph.OnPropertyChanged("IconCode");
            }
        }

        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        public string IconCode { get; set; }

        public MaterialIconGlyph()
        {
            // The change callback does not run for the default value, so the code for the default
            // alert icon is computed here before the XAML is loaded.
            this.IconCode = this.GetIconCode(this.Icon);
            this.InitializeComponent();
        }

        protected void OnPropertyChanged(string name)
        {
            PropertyChanged?.Invoke(this, new System.ComponentModel.PropertyChangedEventArgs(name));
        }

        protected string GetIconCode(MaterialIcon icon)
        {
            string iconCharacter = MaterialDesignIconToIconCode.Current.Convert(icon, null, null, null) as string;
            return iconCharacter;
        }
    }
}
