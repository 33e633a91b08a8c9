// Stands in for the Infragistics WPF controls: maps the XAML namespaces the pages use
// (http://infragistics.com/Editors and http://infragistics.com/DataPresenter) to this assembly.
using System.Windows.Markup;

[assembly: XmlnsDefinition("http://infragistics.com/Editors", "Infragistics.Windows.Editors")]
[assembly: XmlnsDefinition("http://infragistics.com/DataPresenter", "Infragistics.Windows.DataPresenter")]
