// Replacement for the Infragistics WPF data presenter: the XAML namespace its controls are named by.
using System.Windows.Markup;

[assembly: XmlnsDefinition("http://infragistics.com/DataPresenter", "Infragistics.Windows.DataPresenter")]
[assembly: XmlnsPrefix("http://infragistics.com/DataPresenter", "igDP")]
