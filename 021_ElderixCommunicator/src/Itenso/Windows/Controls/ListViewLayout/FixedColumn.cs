/*
 * Stores a fixed column width as an attached double property on grid view columns. Layout code can
 * test a column for that width and read it back through base-class helpers.
 */
using System.Windows;
using System.Windows.Controls;

namespace Itenso.Windows.Controls.ListViewLayout {
	public sealed class FixedColumn : LayoutColumn {

		private FixedColumn() {}

		/// <summary>
		/// Registered without metadata, so GetWidth on an unset column returns 0.0, while
		/// IsFixedColumn asks whether a value is present.
		/// </summary>
		public static readonly DependencyProperty WidthProperty =
			DependencyProperty.RegisterAttached(
				"Width",
				typeof(double),
				typeof(FixedColumn));

		public static double GetWidth( DependencyObject obj ) {
			return (double)obj.GetValue( WidthProperty );
		} // </method>

		public static void SetWidth( DependencyObject obj, double width ) {
			obj.SetValue( WidthProperty, width );
		} // </method>

		public static bool IsFixedColumn( GridViewColumn column ) {
			// A null column counts as not fixed and never reaches the base helper.
			if ( column == null ) {
				return false;
			}
			return HasPropertyValue( column, WidthProperty );
		} // </method>

		public static double? GetFixedWidth( GridViewColumn column ) {
			return GetColumnWidth( column, WidthProperty );
		} // </method>

		/// <summary>
		/// Returns the column it was given, so the width can be set inline.
		/// </summary>
		public static GridViewColumn ApplyWidth( GridViewColumn gridViewColumn, double width ) {
			SetWidth( gridViewColumn, width );
			return gridViewColumn;
		} // </method>
	} // </class>

} // </namespace>
