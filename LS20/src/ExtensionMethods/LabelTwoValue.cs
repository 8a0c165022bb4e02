/*
 * Label whose Content is FormatString filled with ValueOne and ValueTwo through string.Format. The
 * text is recomputed whenever any of the three changes, and booleans are swapped for localized
 * true/false text first.
 */
using System.Windows;
using Telerik.Windows.Controls;

namespace LS20.ExtensionMethods
{
	public class LabelTwoValue : Label
	{
		/// <summary>
		/// Booleans become the application resource LabelTwoValueTrue or LabelTwoValueFalse. A
		/// missing resource yields null, which string.Format renders as empty text. Other values
		/// pass through unchanged.
		/// </summary>
		private static object CheckForSpecialCase(object valueToCheck)
		{
			if (valueToCheck is bool)
			{
				var val = (bool) valueToCheck ;
				valueToCheck = val ? (string)Application.Current.TryFindResource("LabelTwoValueTrue"): (string)Application.Current.TryFindResource("LabelTwoValueFalse");
			}
			return valueToCheck;
		}

		public static readonly DependencyProperty FormatStringProperty =
														DependencyProperty.Register(name: "FormatString", 
																					propertyType: typeof(object), 
																					ownerType: typeof(LabelTwoValue), 
																					typeMetadata: new PropertyMetadata(defaultValue: null, propertyChangedCallback: PropertyChangedCallback)
																					);

		public static readonly DependencyProperty ValueOneProperty =
														DependencyProperty.Register(name: "ValueOne", 
																					propertyType: typeof(object), 
																					ownerType: typeof(LabelTwoValue), 
																					typeMetadata: new PropertyMetadata(defaultValue: null, propertyChangedCallback: PropertyChangedCallback)
																					);
		public static readonly DependencyProperty ValueTwoProperty =
														DependencyProperty.Register(  name: "ValueTwo", 
																					  propertyType: typeof(object), 
																					  ownerType: typeof(LabelTwoValue), 
																					  typeMetadata: new PropertyMetadata(defaultValue: null, propertyChangedCallback: PropertyChangedCallback)
																					  );

		public LabelTwoValue()
		{
			// Keeps the implicit Label style, which a derived type would otherwise not receive.
			SetResourceReference(StyleProperty, typeof(Label));
		}

		public object FormatString
		{
			get => GetValue(FormatStringProperty);

			set => SetValue(FormatStringProperty, value);
		}

		public object ValueOne
		{
			get => GetValue(ValueOneProperty);

			set => SetValue(ValueOneProperty, value);
		}

		public object ValueTwo
		{
			get => GetValue(ValueTwoProperty);

			set => SetValue(ValueTwoProperty, value);
		}

		private static void PropertyChangedCallback(DependencyObject dependencyObject, DependencyPropertyChangedEventArgs dependencyPropertyChangedEventArgs)
		{
			var control = dependencyObject as LabelTwoValue;
			// Content is left as it is until a non-blank format is present, so the three
			// properties can be set in any order and the label fills in once the format arrives.
			if (control != null && !string.IsNullOrWhiteSpace(control.FormatString?.ToString()))
			{//The Default StringFormat Doesnt Do 2 Variables
				object valueOne = CheckForSpecialCase(control.ValueOne);
				object valueTwo = CheckForSpecialCase(control.ValueTwo);
				// The format uses placeholders {0} and {1}: "{0} of {1}" with 3 and 5 gives "3 of
				// 5".
				control.Content = string.Format(control.FormatString.ToString(), valueOne, valueTwo);
			}
		}
	}
}
