namespace Telemetry {

using System.Runtime.InteropServices;

/// <summary>
/// A native IRecordBufferProvider; GetInterfaceCPtr gives the pointer the native side takes for it.
/// </summary>
public interface IRecordBufferProvider {
  [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
  HandleRef GetInterfaceCPtr();
}

}
