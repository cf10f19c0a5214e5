/*
 * Wraps a native object that acts as both a database provider and a record buffer provider, and
 * forwards every call through TelemetryDotNetStaticPINVOKE using the pointer held in swigCPtr.
 * Instances come from the three create overloads. These return null when the native side returns a
 * zero pointer and otherwise take ownership, so Dispose or the finalizer deletes the native object
 * at most once. Every forwarding method except the two interface-pointer getters checks
 * SWIGPendingException after the native call and rethrows it, so native errors surface as managed
 * exceptions. The explicit GetInterfaceCPtr implementations let one instance be passed as either
 * interface to TelemetryDotNetStatic.
 */
using System;
using System.Runtime.InteropServices;

namespace Telemetry {
using Common;

public class SQLiteDatabaseAndRecordBufferProvider : IDatabaseProvider, IRecordBufferProvider, IDisposable {
  /// <summary>
  /// Native address paired with this wrapper, so the wrapper stays reachable until a P/Invoke call
  /// that uses it returns. Dispose resets it to zero, which makes any later Dispose do nothing.
  /// </summary>
  private HandleRef swigCPtr;
  /// <summary>
  /// True when this wrapper must delete the native object. It is cleared before deletion, so
  /// deletion happens at most once.
  /// </summary>
  private bool swigCMemOwnBase;

  /// <summary>
  /// The pointer is not checked here. A zero pointer gives a wrapper whose Dispose does nothing.
  /// </summary>
  internal SQLiteDatabaseAndRecordBufferProvider(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwnBase = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  /// <summary>
  /// A null wrapper maps to a zero handle, so the native side receives a null pointer instead of
  /// the managed side throwing.
  /// </summary>
  internal static HandleRef getCPtr(SQLiteDatabaseAndRecordBufferProvider obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  /// <summary>
  /// Runs only when Dispose was not called, because Dispose suppresses finalization.
  /// </summary>
  ~SQLiteDatabaseAndRecordBufferProvider() {
    Dispose(false);
  }

  public void Dispose() {
    Dispose(true);
    System.GC.SuppressFinalize(this);
  }

  /// <summary>
  /// The lock serializes disposal between callers and the finalizer thread. A zero handle means
  /// nothing to do. A non-owned pointer is only forgotten, not deleted; for example, a wrapper
  /// built with cMemoryOwn false just has its handle cleared.
  /// </summary>
  protected virtual void Dispose(bool disposing) {
    lock(this) {
      if(swigCPtr.Handle != IntPtr.Zero) {
        if(swigCMemOwnBase) {
          // Cleared before the delete call so no later pass can delete the same native object
          // again.
          swigCMemOwnBase = false;
          TelemetryDotNetStaticPINVOKE.delete_SQLiteDatabaseAndRecordBufferProvider(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
    }
  }

  [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
  HandleRef IDatabaseProvider.GetInterfaceCPtr() {
        return new HandleRef(this, TelemetryDotNetStaticPINVOKE.SQLiteDatabaseAndRecordBufferProvider_IDatabaseProvider_GetInterfaceCPtr(swigCPtr.Handle));
  }

  [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
  HandleRef IRecordBufferProvider.GetInterfaceCPtr() {
        return new HandleRef(this, TelemetryDotNetStaticPINVOKE.SQLiteDatabaseAndRecordBufferProvider_IRecordBufferProvider_GetInterfaceCPtr(swigCPtr.Handle));
  }

  /// <summary>
  /// A null optSystemId becomes a null native pointer. A zero result pointer yields null, and a
  /// pending native exception is thrown after wrapping.
  /// </summary>
  public static SQLiteDatabaseAndRecordBufferProvider create(string databaseName, optionalString optSystemId, bool defaultOptIn) {
    IntPtr cPtr = TelemetryDotNetStaticPINVOKE.SQLiteDatabaseAndRecordBufferProvider_create__SWIG_0(databaseName, optionalString.getCPtr(optSystemId), defaultOptIn);
    SQLiteDatabaseAndRecordBufferProvider ret = (cPtr == IntPtr.Zero) ? null : new SQLiteDatabaseAndRecordBufferProvider(cPtr, true);
    if (TelemetryDotNetStaticPINVOKE.SWIGPendingException.Pending) throw TelemetryDotNetStaticPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Calls a separate native overload, so whatever opt-in default applies is decided on the native
  /// side.
  /// </summary>
  public static SQLiteDatabaseAndRecordBufferProvider create(string databaseName, optionalString optSystemId) {
    IntPtr cPtr = TelemetryDotNetStaticPINVOKE.SQLiteDatabaseAndRecordBufferProvider_create__SWIG_1(databaseName, optionalString.getCPtr(optSystemId));
    SQLiteDatabaseAndRecordBufferProvider ret = (cPtr == IntPtr.Zero) ? null : new SQLiteDatabaseAndRecordBufferProvider(cPtr, true);
    if (TelemetryDotNetStaticPINVOKE.SWIGPendingException.Pending) throw TelemetryDotNetStaticPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Only the database name is passed; the other settings are left to the native overload.
  /// </summary>
  public static SQLiteDatabaseAndRecordBufferProvider create(string databaseName) {
    IntPtr cPtr = TelemetryDotNetStaticPINVOKE.SQLiteDatabaseAndRecordBufferProvider_create__SWIG_2(databaseName);
    SQLiteDatabaseAndRecordBufferProvider ret = (cPtr == IntPtr.Zero) ? null : new SQLiteDatabaseAndRecordBufferProvider(cPtr, true);
    if (TelemetryDotNetStaticPINVOKE.SWIGPendingException.Pending) throw TelemetryDotNetStaticPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public virtual bool storeData(VectorUint8 data) {
    // A null data wrapper is passed as a null pointer. The returned bool is the native result
    // unchanged.
    bool ret = TelemetryDotNetStaticPINVOKE.SQLiteDatabaseAndRecordBufferProvider_storeData(swigCPtr, VectorUint8.getCPtr(data));
    if (TelemetryDotNetStaticPINVOKE.SWIGPendingException.Pending) throw TelemetryDotNetStaticPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public virtual optionalBool dataUploadEnabled() {
    // The returned optional is wrapped as owned, so disposing it frees the native copy.
    optionalBool ret = new optionalBool(TelemetryDotNetStaticPINVOKE.SQLiteDatabaseAndRecordBufferProvider_dataUploadEnabled(swigCPtr), true);
    if (TelemetryDotNetStaticPINVOKE.SWIGPendingException.Pending) throw TelemetryDotNetStaticPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public virtual bool setDataUploadEnabled(bool dataUploadEnabled) {
    bool ret = TelemetryDotNetStaticPINVOKE.SQLiteDatabaseAndRecordBufferProvider_setDataUploadEnabled(swigCPtr, dataUploadEnabled);
    if (TelemetryDotNetStaticPINVOKE.SWIGPendingException.Pending) throw TelemetryDotNetStaticPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public virtual optionalString systemId() {
    optionalString ret = new optionalString(TelemetryDotNetStaticPINVOKE.SQLiteDatabaseAndRecordBufferProvider_systemId(swigCPtr), true);
    if (TelemetryDotNetStaticPINVOKE.SWIGPendingException.Pending) throw TelemetryDotNetStaticPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public virtual optionalChronoSystemClockTimePoint internalLastRecordBufferReadTime() {
    optionalChronoSystemClockTimePoint ret = new optionalChronoSystemClockTimePoint(TelemetryDotNetStaticPINVOKE.SQLiteDatabaseAndRecordBufferProvider_internalLastRecordBufferReadTime(swigCPtr), true);
    if (TelemetryDotNetStaticPINVOKE.SWIGPendingException.Pending) throw TelemetryDotNetStaticPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// hash is an opaque native pointer wrapper. The result is an owned optional time point returned
  /// from the native lookup.
  /// </summary>
  public optionalChronoSystemClockTimePoint getThrottleHash(SWIGTYPE_p_std__arrayT_long_long_2_t hash) {
    optionalChronoSystemClockTimePoint ret = new optionalChronoSystemClockTimePoint(TelemetryDotNetStaticPINVOKE.SQLiteDatabaseAndRecordBufferProvider_getThrottleHash(swigCPtr, SWIGTYPE_p_std__arrayT_long_long_2_t.getCPtr(hash)), true);
    if (TelemetryDotNetStaticPINVOKE.SWIGPendingException.Pending) throw TelemetryDotNetStaticPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// The expiration is passed as an int count of seconds since the epoch.
  /// </summary>
  public bool storeThrottleHash(SWIGTYPE_p_std__arrayT_long_long_2_t hash, int expirationTimeInSecondsSinceEpoch) {
    bool ret = TelemetryDotNetStaticPINVOKE.SQLiteDatabaseAndRecordBufferProvider_storeThrottleHash(swigCPtr, SWIGTYPE_p_std__arrayT_long_long_2_t.getCPtr(hash), expirationTimeInSecondsSinceEpoch);
    if (TelemetryDotNetStaticPINVOKE.SWIGPendingException.Pending) throw TelemetryDotNetStaticPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public bool storeThrottleConfiguration(string etag, string xmlContent) {
    bool ret = TelemetryDotNetStaticPINVOKE.SQLiteDatabaseAndRecordBufferProvider_storeThrottleConfiguration(swigCPtr, etag, xmlContent);
    if (TelemetryDotNetStaticPINVOKE.SWIGPendingException.Pending) throw TelemetryDotNetStaticPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public optionalDatabaseThrottleConfiguration readThrottleConfiguration() {
    optionalDatabaseThrottleConfiguration ret = new optionalDatabaseThrottleConfiguration(TelemetryDotNetStaticPINVOKE.SQLiteDatabaseAndRecordBufferProvider_readThrottleConfiguration(swigCPtr), true);
    if (TelemetryDotNetStaticPINVOKE.SWIGPendingException.Pending) throw TelemetryDotNetStaticPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Writes one record's bytes. writeBatchRecordData below passes a vector of such byte vectors in
  /// a single native call.
  /// </summary>
  public virtual bool writeRecordData(VectorUint8 data) {
    bool ret = TelemetryDotNetStaticPINVOKE.SQLiteDatabaseAndRecordBufferProvider_writeRecordData(swigCPtr, VectorUint8.getCPtr(data));
    if (TelemetryDotNetStaticPINVOKE.SWIGPendingException.Pending) throw TelemetryDotNetStaticPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public virtual bool writeBatchRecordData(VectorVectorUint8 data) {
    bool ret = TelemetryDotNetStaticPINVOKE.SQLiteDatabaseAndRecordBufferProvider_writeBatchRecordData(swigCPtr, VectorVectorUint8.getCPtr(data));
    if (TelemetryDotNetStaticPINVOKE.SWIGPendingException.Pending) throw TelemetryDotNetStaticPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

}

}
