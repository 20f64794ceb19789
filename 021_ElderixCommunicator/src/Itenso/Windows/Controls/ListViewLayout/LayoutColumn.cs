namespace Itenso.Windows.Controls.ListViewLayout {

	#region Using Directives

	using System;
	using System.Windows;
	using System.Windows.Controls;

	#endregion

	// provide common layout column functions
	[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1052:StaticHolderTypesShouldBeSealed", Justification = "From external source")]
	public abstract class LayoutColumn {

		#region Protected Methods

		/// <summary>
		/// ReadLocalValue returns DependencyProperty.UnsetValue, or a binding expression, when no
		/// plain local value exists. The type check then fails, so only a directly assigned value
		/// counts.
		/// </summary>
		protected static bool HasPropertyValue(GridViewColumn column, DependencyProperty dp) {
			if (column == null) throw new ArgumentNullException("column");
			// a bit weird to compare the type, but there is no easy way to do it any better
			object val = column.ReadLocalValue(dp);
			if (val != null && val.GetType() == dp.PropertyType) return true;
			return false;
		}

		protected static double? GetColumnWidth(GridViewColumn column, DependencyProperty dp) {
			if (column == null) throw new ArgumentNullException("column");
			// a bit weird to compare the type, but there is no easy way to do it any better
			object val = column.ReadLocalValue(dp);
			// The unboxing cast assumes dp is a double-typed property. For any other property type
			// it throws InvalidCastException.
			if (val != null && val.GetType() == dp.PropertyType) return (double)val;
			return null;
		}

		#endregion
	}
}
