// MProbeMainWindow.UpdateAndAnalysis.cs names these namespaces in using directives; no code uses a type of them.
namespace MasterFormatNameSpace { }
namespace UniFormatNameSpace { }
namespace UniFormatCodeNameSpace { }
