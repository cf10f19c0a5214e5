/*
 * Lets managed subclasses supply upload and caching settings to native code by overriding five
 * virtual methods. The public constructor creates the native object and connects it to delegates,
 * but only for methods that the runtime type actually overrides; it passes null for the rest. Each
 * delegate calls a private bridge method that invokes the virtual method and, for the time
 * settings, hands back the native handle of the returned wrapper. Calling the virtual methods on a
 * plain instance goes straight to native code and rethrows any pending native error.
 */
namespace Telemetry {
using System;
using System.Runtime.InteropServices;

public class IConfiguration : IDisposable {
  private HandleRef swigCPtr;
  private bool swigCMemOwnBase;
  /// <summary>
  /// These fields keep each connected delegate referenced for as long as this object lives, so the
  /// garbage collector does not collect one that native code may still call.
  /// </summary>
  private SwigDelegateIConfiguration_0 swigDelegate0;
  private SwigDelegateIConfiguration_1 swigDelegate1;
  private SwigDelegateIConfiguration_2 swigDelegate2;
  private SwigDelegateIConfiguration_3 swigDelegate3;
  private SwigDelegateIConfiguration_4 swigDelegate4;

  /// <summary>
  /// The internal constructor wraps an existing pointer without connecting delegates, so overrides
  /// are not called from native code for instances built this way.
  /// </summary>
  internal IConfiguration(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwnBase = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(IConfiguration obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~IConfiguration() {
    Dispose(false);
  }

  public void Dispose() {
    Dispose(true);
    System.GC.SuppressFinalize(this);
  }

  protected virtual void Dispose(bool disposing) {
    lock(this) {
      if(swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwnBase) {
          swigCMemOwnBase = false;
          TelemetryDotNetStaticPINVOKE.delete_IConfiguration(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
    }
  }

  public virtual uint uploadFailureRetryCount() {
    uint ret = TelemetryDotNetStaticPINVOKE.IConfiguration_uploadFailureRetryCount(swigCPtr);
    if (TelemetryDotNetStaticPINVOKE.SWIGPendingException.Pending) throw TelemetryDotNetStaticPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public virtual Common.optionalChronoMilliseconds uploadTimeout() {
    Common.optionalChronoMilliseconds ret = new Common.optionalChronoMilliseconds(TelemetryDotNetStaticPINVOKE.IConfiguration_uploadTimeout(swigCPtr), true);
    if (TelemetryDotNetStaticPINVOKE.SWIGPendingException.Pending) throw TelemetryDotNetStaticPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public virtual Common.optionalChronoMilliseconds uploadCachedThresholdTime() {
    Common.optionalChronoMilliseconds ret = new Common.optionalChronoMilliseconds(TelemetryDotNetStaticPINVOKE.IConfiguration_uploadCachedThresholdTime(swigCPtr), true);
    if (TelemetryDotNetStaticPINVOKE.SWIGPendingException.Pending) throw TelemetryDotNetStaticPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public virtual Common.optionalChronoMilliseconds storeCachedThresholdTime() {
    Common.optionalChronoMilliseconds ret = new Common.optionalChronoMilliseconds(TelemetryDotNetStaticPINVOKE.IConfiguration_storeCachedThresholdTime(swigCPtr), true);
    if (TelemetryDotNetStaticPINVOKE.SWIGPendingException.Pending) throw TelemetryDotNetStaticPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public virtual Common.optionalChronoMilliseconds uploadDatabaseThresholdTime() {
    Common.optionalChronoMilliseconds ret = new Common.optionalChronoMilliseconds(TelemetryDotNetStaticPINVOKE.IConfiguration_uploadDatabaseThresholdTime(swigCPtr), true);
    if (TelemetryDotNetStaticPINVOKE.SWIGPendingException.Pending) throw TelemetryDotNetStaticPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Delegates can only be connected once the native object exists, because director_connect needs
  /// swigCPtr.
  /// </summary>
  public IConfiguration() : this(TelemetryDotNetStaticPINVOKE.new_IConfiguration(), true) {
    SwigDirectorConnect();
  }

  private void SwigDirectorConnect() {
    // Each check decides one delegate. For example, if a subclass overrides only uploadTimeout,
    // swigDelegate1 is set and the other four are still null when passed to native code.
    if (SwigDerivedClassHasMethod("uploadFailureRetryCount", swigMethodTypes0))
      swigDelegate0 = new SwigDelegateIConfiguration_0(SwigDirectoruploadFailureRetryCount);
    if (SwigDerivedClassHasMethod("uploadTimeout", swigMethodTypes1))
      swigDelegate1 = new SwigDelegateIConfiguration_1(SwigDirectoruploadTimeout);
    if (SwigDerivedClassHasMethod("uploadCachedThresholdTime", swigMethodTypes2))
      swigDelegate2 = new SwigDelegateIConfiguration_2(SwigDirectoruploadCachedThresholdTime);
    if (SwigDerivedClassHasMethod("storeCachedThresholdTime", swigMethodTypes3))
      swigDelegate3 = new SwigDelegateIConfiguration_3(SwigDirectorstoreCachedThresholdTime);
    if (SwigDerivedClassHasMethod("uploadDatabaseThresholdTime", swigMethodTypes4))
      swigDelegate4 = new SwigDelegateIConfiguration_4(SwigDirectoruploadDatabaseThresholdTime);
    TelemetryDotNetStaticPINVOKE.IConfiguration_director_connect(swigCPtr, swigDelegate0, swigDelegate1, swigDelegate2, swigDelegate3, swigDelegate4);
  }

  private bool SwigDerivedClassHasMethod(string methodName, Type[] methodTypes) {
    // The empty type arrays select the parameterless overload, and the flags let non-public
    // instance methods match as well.
    System.Reflection.MethodInfo methodInfo = this.GetType().GetMethod(methodName, System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance, null, methodTypes, null);
    // Type.IsSubclassOf is false for the type itself, so a method still declared by IConfiguration
    // counts as not overridden.
    bool hasDerivedMethod = methodInfo.DeclaringType.IsSubclassOf(typeof(IConfiguration));
    return hasDerivedMethod;
  }

  private uint SwigDirectoruploadFailureRetryCount() {
    return uploadFailureRetryCount();
  }

  /// <summary>
  /// Native code receives the raw pointer held by the returned wrapper, not the wrapper itself.
  /// </summary>
  private IntPtr SwigDirectoruploadTimeout() {
    return Common.optionalChronoMilliseconds.getCPtr(uploadTimeout()).Handle;
  }

  private IntPtr SwigDirectoruploadCachedThresholdTime() {
    return Common.optionalChronoMilliseconds.getCPtr(uploadCachedThresholdTime()).Handle;
  }

  private IntPtr SwigDirectorstoreCachedThresholdTime() {
    return Common.optionalChronoMilliseconds.getCPtr(storeCachedThresholdTime()).Handle;
  }

  private IntPtr SwigDirectoruploadDatabaseThresholdTime() {
    return Common.optionalChronoMilliseconds.getCPtr(uploadDatabaseThresholdTime()).Handle;
  }

  /// <summary>
  /// Parameter type lists for the five reflection lookups; all are empty because every bridged
  /// method takes no arguments.
  /// </summary>
  private static Type[] swigMethodTypes0 = new Type[] {  };
  private static Type[] swigMethodTypes1 = new Type[] {  };
  private static Type[] swigMethodTypes2 = new Type[] {  };
  private static Type[] swigMethodTypes3 = new Type[] {  };
  private static Type[] swigMethodTypes4 = new Type[] {  };
  /// <summary>
  /// Delegate signatures handed to native code: the first returns the retry count directly, and the
  /// other four return native pointers to optional millisecond values.
  /// </summary>
  public delegate uint SwigDelegateIConfiguration_0();
  public delegate IntPtr SwigDelegateIConfiguration_1();
  public delegate IntPtr SwigDelegateIConfiguration_2();
  public delegate IntPtr SwigDelegateIConfiguration_3();
  public delegate IntPtr SwigDelegateIConfiguration_4();

}

}
