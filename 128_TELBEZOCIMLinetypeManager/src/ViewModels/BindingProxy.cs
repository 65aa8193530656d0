/*
 * A Freezable that holds one arbitrary object in its Data dependency property.
 */
using System.Windows;
namespace TELBEZO.CIM.LinetypeManager.ViewModels
{
	internal class BindingProxy : Freezable
	{
		#region Overrides of Freezable

		/// <summary>
		/// Freezable cloning requires an override that returns a fresh instance of this type.
		/// </summary>
		protected override Freezable CreateInstanceCore()
		{
			return new BindingProxy();
		}

		#endregion

		public static readonly DependencyProperty DataProperty = DependencyProperty.Register(Common.GetString(9844), typeof(object), typeof(BindingProxy), new UIPropertyMetadata(null));

		public object Data { get => GetValue(DataProperty); set => SetValue(DataProperty, value); }
	}
}
