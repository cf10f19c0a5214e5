namespace Telemetry {

using System.Runtime.InteropServices;

/// <summary>
/// A native IDatabaseProvider; GetInterfaceCPtr gives the pointer the native side takes for it.
/// </summary>
public interface IDatabaseProvider {
  [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
  HandleRef GetInterfaceCPtr();
}

}
