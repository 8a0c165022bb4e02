/*
 * Combo box that lists each member of the enum in Type, shows a localized resource string when one
 * is found, and selects the enum value itself. Changing Type, PrependType or Separator rebuilds
 * the items through one shared callback.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using Telerik.Windows.Controls;

namespace LS20.ExtensionMethods
{
	public class EnumRadComboBox : RadComboBox
	{
		#region Dependency Properties
		public static readonly DependencyProperty TypeProperty =
		DependencyProperty.Register("Type", typeof(Type), typeof(EnumRadComboBox), new PropertyMetadata(PropertyChanged));

		public static readonly DependencyProperty PrependTypeProperty =
		DependencyProperty.Register("PrependType", typeof(bool), typeof(EnumRadComboBox), new PropertyMetadata(false, PropertyChanged));

		public static readonly DependencyProperty SeparatorProperty =
		DependencyProperty.Register("Separator", typeof(string), typeof(EnumRadComboBox), new PropertyMetadata("_", PropertyChanged));

		#endregion

		#region Properties
		[Category("Common")]
		public bool PrependType
		{
			get => (bool) GetValue(PrependTypeProperty);
			set => SetValue(PrependTypeProperty, value);
		}

		[Category("Common")]
		public string Separator
		{
			get => (string) GetValue(SeparatorProperty);
			set => SetValue(SeparatorProperty, value);
		}

		[Category("Common")]
		public Type Type
		{
			get => (Type) GetValue(TypeProperty);
			set => SetValue(TypeProperty, value);
		}
		#endregion

		public EnumRadComboBox()
		{
			DisplayMemberPath = "Display";
			SelectedValuePath = "Value";
			// A derived class does not receive the implicit RadComboBox style, so that style is
			// referenced explicitly.
			SetResourceReference(StyleProperty, typeof(RadComboBox));
		}

		static void PropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
		{
			var comboBox = d as EnumRadComboBox;
			// Items are not built until Type is set, so PrependType or Separator changes made
			// before that have no effect.
			if (comboBox == null || comboBox.Type == null)
				return;

			comboBox.BindItems(comboBox.Type);
		}

		void BindItems(Type type)
		{
			// Display and Value match the paths set in the constructor. With PrependType, the
			// resource key for Red in enum Color is "Color_Red"; otherwise it is "Red". The bare
			// name is shown when no resource is found.
			ItemsSource = Enum.GetNames(type).Select(name => new
			{
				Display = (string) TryFindResource((PrependType ? Type.Name : string.Empty) + (PrependType ? Separator : string.Empty) + name) ?? name,
				Value = Enum.Parse(type, name)
			});
		}
	}
}
