using System;
using System.Globalization;
using System.Windows.Data;

namespace Lorledor.Ui.MaterialIcon
{
    /// <summary>Icons of the Material Design Icons font, by their names ('-' as '_').</summary>
    public enum MaterialIcon
    {
        alert,
        alert_octagon,
        alert_outline,
        help_circle_outline,
        information_outline
    }

    /// <summary>Converts a MaterialIcon to its glyph in the Material Design Icons font.</summary>
    public class MaterialDesignIconToIconCode : IValueConverter
    {
        public static MaterialDesignIconToIconCode Current { get; } = new MaterialDesignIconToIconCode();

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            switch (value)
            {
                case MaterialIcon.alert:
                    // These code points lie above 0xFFFF, so ConvertFromUtf32 gives a two-char
                    // surrogate pair, not one char.
                    return char.ConvertFromUtf32(0xF0026);
                case MaterialIcon.alert_octagon:
                    return char.ConvertFromUtf32(0xF0028);
                case MaterialIcon.alert_outline:
                    return char.ConvertFromUtf32(0xF002A);
                case MaterialIcon.help_circle_outline:
                    return char.ConvertFromUtf32(0xF0625);
                case MaterialIcon.information_outline:
                    return char.ConvertFromUtf32(0xF02FD);
                default:
                    // Any other value, null or a non-MaterialIcon included, gives null, so no
                    // glyph is shown.
                    return null;
            }
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // One-way only: a TwoWay binding through this converter throws.
            throw new NotSupportedException();
        }
    }
}
