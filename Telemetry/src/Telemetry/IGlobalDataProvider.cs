namespace Telemetry {

using System.Runtime.InteropServices;

/// <summary>
/// A native IGlobalDataProvider; GetInterfaceCPtr gives the pointer the native side takes for it.
/// </summary>
public interface IGlobalDataProvider {
  [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
  HandleRef GetInterfaceCPtr();
}

}
