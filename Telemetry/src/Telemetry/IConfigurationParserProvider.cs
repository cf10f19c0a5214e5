namespace Telemetry {

using System.Runtime.InteropServices;

/// <summary>
/// A native IConfigurationParserProvider; GetInterfaceCPtr gives the pointer the native side takes for it.
/// </summary>
public interface IConfigurationParserProvider {
  [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
  HandleRef GetInterfaceCPtr();
}

}
