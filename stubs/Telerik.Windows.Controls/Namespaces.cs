// Stand-in for Telerik UI for WPF namespaces the program only names in using lines; a C# namespace exists only when it holds a type.
namespace Telerik.Windows { internal static class TelerikWindowsNamespace { } }
namespace Telerik.Windows.Media.Imaging { internal static class MediaImagingNamespace { } }
namespace Telerik.Windows.Controls.Data.PropertyGrid { internal static class PropertyGridNamespace { } }
namespace Telerik.Windows.Controls.ColorPicker { internal static class ColorPickerNamespace { } }
namespace Telerik.Windows.Controls.ChartView { internal static class ChartViewNamespace { } }
namespace Telerik.Charting { internal static class ChartingNamespace { } }
namespace Telerik.Charting.Styles { internal static class ChartingStylesNamespace { } }
