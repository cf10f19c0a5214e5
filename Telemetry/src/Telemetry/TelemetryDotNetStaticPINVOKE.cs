/*
 * Declares the managed entry points into the native TelemetryDotNetStatic library. Each static
 * extern binds through its explicit EntryPoint string to one exported function, so renaming a
 * managed method is harmless, but an EntryPoint string or parameter list has to match the native
 * export exactly. Native objects leave native code as raw IntPtr values and come back in as
 * HandleRef arguments. The recurring pattern is new_X returning a pointer, X_member(handle)
 * reading through it, and delete_X(handle) taking it back; records, configuration, upload,
 * database and out-of-band providers, three vector types and ten optional types all follow it.
 * director_connect entries hand managed delegates to native code, and apart from two static helper
 * fields the class holds no state, so every call's effect lives on the native side.
 */
using System;
using System.Runtime.InteropServices;

namespace Telemetry {
  internal partial class TelemetryDotNetStaticPINVOKE {
    /// <summary>
    /// Declared without an initializer, so it holds null until something assigns it. Being static,
    /// any value is shared by every call in the process, and protected lets derived types read or
    /// replace it.
    /// </summary>
    static protected SWIGExceptionHelper swigExceptionHelper;

    /// <summary>
    /// Same shape as swigExceptionHelper: one static slot per process, null until assigned. None of
    /// the extern declarations in this class read or write it, so no call here depends on whether
    /// it is set.
    /// </summary>
    static protected SWIGStringHelper swigStringHelper;

    /// <summary>
    /// The first call to any method here makes the runtime load TelemetryDotNetStatic. A missing
    /// library throws DllNotFoundException and a missing export throws EntryPointNotFoundException,
    /// both at call time rather than at startup. With no CallingConvention set, DllImport uses
    /// Winapi, which is stdcall on 32-bit Windows and the platform default elsewhere. HandleRef
    /// keeps the wrapper passed in reachable until the native call returns, so its collection and
    /// cleanup cannot overlap the call.
    /// </summary>
    [DllImport("TelemetryDotNetStatic", EntryPoint="CSharp_Telemetry_delete_IConfiguration")]
    public static extern void delete_IConfiguration(HandleRef jarg1);

    /// <summary>
    /// Returns a 32-bit unsigned count by value, unlike the four time accessors below, which return
    /// IntPtr. No conversion happens, so a native value above int.MaxValue stays positive here and
    /// only turns negative if a caller later casts it to int.
    /// </summary>
    [DllImport("TelemetryDotNetStatic", EntryPoint="CSharp_Telemetry_IConfiguration_uploadFailureRetryCount")]
    public static extern uint IConfiguration_uploadFailureRetryCount(HandleRef jarg1);

    /// <summary>
    /// IntPtr carries neither a type nor a lifetime, so the caller has to know which native type
    /// this points at and how long it stays valid. Reading it as the wrong type misinterprets
    /// native memory without any managed error.
    /// </summary>
    [DllImport("TelemetryDotNetStatic", EntryPoint="CSharp_Telemetry_IConfiguration_uploadTimeout")]
    public static extern IntPtr IConfiguration_uploadTimeout(HandleRef jarg1);

    /// <summary>
    /// Same handle-in, IntPtr-out shape as uploadTimeout. The four timeout and threshold accessors
    /// cannot be told apart by signature, so a wrapper that swaps two of them compiles cleanly and
    /// returns the wrong setting.
    /// </summary>
    [DllImport("TelemetryDotNetStatic", EntryPoint="CSharp_Telemetry_IConfiguration_uploadCachedThresholdTime")]
    public static extern IntPtr IConfiguration_uploadCachedThresholdTime(HandleRef jarg1);

    [DllImport("TelemetryDotNetStatic", EntryPoint="CSharp_Telemetry_IConfiguration_storeCachedThresholdTime")]
    public static extern IntPtr IConfiguration_storeCachedThresholdTime(HandleRef jarg1);

    /// <summary>
    /// Last of the four IntPtr-returning accessors on IConfiguration. Together with
    /// uploadFailureRetryCount, that makes five accessor entries.
    /// </summary>
    [DllImport("TelemetryDotNetStatic", EntryPoint="CSharp_Telemetry_IConfiguration_uploadDatabaseThresholdTime")]
    public static extern IntPtr IConfiguration_uploadDatabaseThresholdTime(HandleRef jarg1);

    /// <summary>
    /// The only IConfiguration creation entry, and it takes no arguments. The pointer it returns is
    /// the value that later goes, wrapped in a HandleRef, to director_connect and to each accessor.
    /// </summary>
    [DllImport("TelemetryDotNetStatic", EntryPoint="CSharp_Telemetry_new_IConfiguration")]
    public static extern IntPtr new_IConfiguration();

    /// <summary>
    /// Hands five delegates to native code, the same count as the five IConfiguration accessor
    /// entries above. The marshaller turns each delegate into a native function pointer but does
    /// not keep the delegate object alive once this call returns. If native code stores these
    /// pointers, managed code must keep references to all five delegates for as long as callbacks
    /// can arrive, because a collected delegate turns a later callback into a jump to invalid code.
    /// </summary>
    [DllImport("TelemetryDotNetStatic", EntryPoint="CSharp_Telemetry_IConfiguration_director_connect")]
    public static extern void IConfiguration_director_connect(HandleRef jarg1, IConfiguration.SwigDelegateIConfiguration_0 delegate0, IConfiguration.SwigDelegateIConfiguration_1 delegate1, IConfiguration.SwigDelegateIConfiguration_2 delegate2, IConfiguration.SwigDelegateIConfiguration_3 delegate3, IConfiguration.SwigDelegateIConfiguration_4 delegate4);

    /// <summary>
    /// Takes only the handle. Every ITelemetry_ entry below reads through the same pointer, so none
    /// of them has a valid object to act on once this teardown has run for that handle.
    /// </summary>
    [DllImport("TelemetryDotNetStatic", EntryPoint="CSharp_Telemetry_delete_ITelemetry")]
    public static extern void delete_ITelemetry(HandleRef jarg1);

    /// <summary>
    /// Takes only the instance handle and returns nothing, so the managed side gets no success or
    /// failure signal. Compare fullShutdownTelemetry below, which takes no handle at all and so
    /// cannot be aimed at one instance.
    /// </summary>
    [DllImport("TelemetryDotNetStatic", EntryPoint="CSharp_Telemetry_ITelemetry_shutdown")]
    public static extern void ITelemetry_shutdown(HandleRef jarg1);

    /// <summary>
    /// pushRecord has 28 entry points, __SWIG_0 through __SWIG_27, all with the same managed
    /// signature (HandleRef, HandleRef). The marshaled types cannot tell record kinds apart, so the
    /// wrapper must pick the suffix whose native parameter type matches the object behind jarg2.
    /// Passing a Launch handle to the entry meant for a Click compiles and runs, but native code
    /// then reads the Launch object as a Click.
    /// </summary>
    [DllImport("TelemetryDotNetStatic", EntryPoint="CSharp_Telemetry_ITelemetry_pushRecord__SWIG_0")]
    public static extern void ITelemetry_pushRecord__SWIG_0(HandleRef jarg1, HandleRef jarg2);

    /// <summary>
    /// In every pushRecord overload, jarg1 is the ITelemetry handle, as it is in shutdown and the
    /// work queue calls; only the native type behind jarg2 changes from suffix to suffix.
    /// </summary>
    [DllImport("TelemetryDotNetStatic", EntryPoint="CSharp_Telemetry_ITelemetry_pushRecord__SWIG_1")]
    public static extern void ITelemetry_pushRecord__SWIG_1(HandleRef jarg1, HandleRef jarg2);

    [DllImport("TelemetryDotNetStatic", EntryPoint="CSharp_Telemetry_ITelemetry_pushRecord__SWIG_2")]
    public static extern void ITelemetry_pushRecord__SWIG_2(HandleRef jarg1, HandleRef jarg2);

    [DllImport("TelemetryDotNetStatic", EntryPoint="CSharp_Telemetry_ITelemetry_pushRecord__SWIG_3")]
    public static extern void ITelemetry_pushRecord__SWIG_3(HandleRef jarg1, HandleRef jarg2);

    [DllImport("TelemetryDotNetStatic", EntryPoint="CSharp_Telemetry_ITelemetry_pushRecord__SWIG_4")]
    public static extern void ITelemetry_pushRecord__SWIG_4(HandleRef jarg1, HandleRef jarg2);

    /// <summary>
    /// The suffix in the EntryPoint string is the only link between this managed method and one
    /// particular native overload. If the native overload set is reordered or renumbered, each
    /// managed call lands on a different record type unless these strings change with it.
    /// </summary>
    [DllImport("TelemetryDotNetStatic", EntryPoint="CSharp_Telemetry_ITelemetry_pushRecord__SWIG_5")]
    public static extern void ITelemetry_pushRecord__SWIG_5(HandleRef jarg1, HandleRef jarg2);

    [DllImport("TelemetryDotNetStatic", EntryPoint="CSharp_Telemetry_ITelemetry_pushRecord__SWIG_6")]
    public static extern void ITelemetry_pushRecord__SWIG_6(HandleRef jarg1, HandleRef jarg2);

    [DllImport("TelemetryDotNetStatic", EntryPoint="CSharp_Telemetry_ITelemetry_pushRecord__SWIG_7")]
    public static extern void ITelemetry_pushRecord__SWIG_7(HandleRef jarg1, HandleRef jarg2);

    [DllImport("TelemetryDotNetStatic", EntryPoint="CSharp_Telemetry_ITelemetry_pushRecord__SWIG_8")]
    public static extern void ITelemetry_pushRecord__SWIG_8(HandleRef jarg1, HandleRef jarg2);

    [DllImport("TelemetryDotNetStatic", EntryPoint="CSharp_Telemetry_ITelemetry_pushRecord__SWIG_9")]
    public static extern void ITelemetry_pushRecord__SWIG_9(HandleRef jarg1, HandleRef jarg2);

    [DllImport("TelemetryDotNetStatic", EntryPoint="CSharp_Telemetry_ITelemetry_pushRecord__SWIG_10")]
    public static extern void ITelemetry_pushRecord__SWIG_10(HandleRef jarg1, HandleRef jarg2);

    [DllImport("TelemetryDotNetStatic", EntryPoint="CSharp_Telemetry_ITelemetry_pushRecord__SWIG_11")]
    public static extern void ITelemetry_pushRecord__SWIG_11(HandleRef jarg1, HandleRef jarg2);

    [DllImport("TelemetryDotNetStatic", EntryPoint="CSharp_Telemetry_ITelemetry_pushRecord__SWIG_12")]
    public static extern void ITelemetry_pushRecord__SWIG_12(HandleRef jarg1, HandleRef jarg2);

    /// <summary>
    /// Like the other overloads, this returns void, so a record native code rejects or drops gives
    /// the managed caller no return value to notice.
    /// </summary>
    [DllImport("TelemetryDotNetStatic", EntryPoint="CSharp_Telemetry_ITelemetry_pushRecord__SWIG_13")]
    public static extern void ITelemetry_pushRecord__SWIG_13(HandleRef jarg1, HandleRef jarg2);

    [DllImport("TelemetryDotNetStatic", EntryPoint="CSharp_Telemetry_ITelemetry_pushRecord__SWIG_14")]
    public static extern void ITelemetry_pushRecord__SWIG_14(HandleRef jarg1, HandleRef jarg2);

    [DllImport("TelemetryDotNetStatic", EntryPoint="CSharp_Telemetry_ITelemetry_pushRecord__SWIG_15")]
    public static extern void ITelemetry_pushRecord__SWIG_15(HandleRef jarg1, HandleRef jarg2);

    [DllImport("TelemetryDotNetStatic", EntryPoint="CSharp_Telemetry_ITelemetry_pushRecord__SWIG_16")]
    public static extern void ITelemetry_pushRecord__SWIG_16(HandleRef jarg1, HandleRef jarg2);

    [DllImport("TelemetryDotNetStatic", EntryPoint="CSharp_Telemetry_ITelemetry_pushRecord__SWIG_17")]
    public static extern void ITelemetry_pushRecord__SWIG_17(HandleRef jarg1, HandleRef jarg2);

    [DllImport("TelemetryDotNetStatic", EntryPoint="CSharp_Telemetry_ITelemetry_pushRecord__SWIG_18")]
    public static extern void ITelemetry_pushRecord__SWIG_18(HandleRef jarg1, HandleRef jarg2);

    [DllImport("TelemetryDotNetStatic", EntryPoint="CSharp_Telemetry_ITelemetry_pushRecord__SWIG_19")]
    public static extern void ITelemetry_pushRecord__SWIG_19(HandleRef jarg1, HandleRef jarg2);

    [DllImport("TelemetryDotNetStatic", EntryPoint="CSharp_Telemetry_ITelemetry_pushRecord__SWIG_20")]
    public static extern void ITelemetry_pushRecord__SWIG_20(HandleRef jarg1, HandleRef jarg2);

    /// <summary>
    /// Each managed wrapper holding a record handle stays reachable only while this call runs.
    /// Whether the native side copies the record or keeps a reference to it is not visible here,
    /// and that decides whether the record may be freed right after pushing.
    /// </summary>
    [DllImport("TelemetryDotNetStatic", EntryPoint="CSharp_Telemetry_ITelemetry_pushRecord__SWIG_21")]
    public static extern void ITelemetry_pushRecord__SWIG_21(HandleRef jarg1, HandleRef jarg2);

    [DllImport("TelemetryDotNetStatic", EntryPoint="CSharp_Telemetry_ITelemetry_pushRecord__SWIG_22")]
    public static extern void ITelemetry_pushRecord__SWIG_22(HandleRef jarg1, HandleRef jarg2);

    [DllImport("TelemetryDotNetStatic", EntryPoint="CSharp_Telemetry_ITelemetry_pushRecord__SWIG_23")]
    public static extern void ITelemetry_pushRecord__SWIG_23(HandleRef jarg1, HandleRef jarg2);

    [DllImport("TelemetryDotNetStatic", EntryPoint="CSharp_Telemetry_ITelemetry_pushRecord__SWIG_24")]
    public static extern void ITelemetry_pushRecord__SWIG_24(HandleRef jarg1, HandleRef jarg2);

    [DllImport("TelemetryDotNetStatic", EntryPoint="CSharp_Telemetry_ITelemetry_pushRecord__SWIG_25")]
    public static extern void ITelemetry_pushRecord__SWIG_25(HandleRef jarg1, HandleRef jarg2);

    [DllImport("TelemetryDotNetStatic", EntryPoint="CSharp_Telemetry_ITelemetry_pushRecord__SWIG_26")]
    public static extern void ITelemetry_pushRecord__SWIG_26(HandleRef jarg1, HandleRef jarg2);

    /// <summary>
    /// __SWIG_27 is the last of the 28 overloads. A record type without a matching suffix has no
    /// pushRecord entry that accepts it.
    /// </summary>
    [DllImport("TelemetryDotNetStatic", EntryPoint="CSharp_Telemetry_ITelemetry_pushRecord__SWIG_27")]
    public static extern void ITelemetry_pushRecord__SWIG_27(HandleRef jarg1, HandleRef jarg2);

    /// <summary>
    /// After the ITelemetry handle it takes one LPWStr string and five handles, the same
    /// string-plus-five-handles shape as new_ErrorRecord. No ErrorRecord pointer comes back, so the
    /// caller never owns one. The string is marshaled as a temporary null-terminated UTF-16 copy
    /// freed when the call returns, so native code has to copy it to keep it. A null string arrives
    /// as a null pointer.
    /// </summary>
    [DllImport("TelemetryDotNetStatic", EntryPoint="CSharp_Telemetry_ITelemetry_createAndPushRecordError")]
    public static extern void ITelemetry_createAndPushRecordError(HandleRef jarg1, [MarshalAs(UnmanagedType.LPWStr)] string jarg2, HandleRef jarg3, HandleRef jarg4, HandleRef jarg5, HandleRef jarg6, HandleRef jarg7);

    /// <summary>
    /// A bool with no MarshalAs is marshaled as a four-byte Win32 BOOL, where any nonzero 32-bit
    /// value reads as true. This is the only ITelemetry entry that reports an outcome.
    /// </summary>
    [DllImport("TelemetryDotNetStatic", EntryPoint="CSharp_Telemetry_ITelemetry_uploadStoredRecords")]
    public static extern bool ITelemetry_uploadStoredRecords(HandleRef jarg1);

    /// <summary>
    /// The three work*Queue entries each take only the handle and return void, so progress and
    /// failures stay inside native code. Nothing in their signatures orders them; any required
    /// sequence among the throttle, upload and database store queues is up to native code.
    /// </summary>
    [DllImport("TelemetryDotNetStatic", EntryPoint="CSharp_Telemetry_ITelemetry_workThrottleQueue")]
    public static extern void ITelemetry_workThrottleQueue(HandleRef jarg1);

    [DllImport("TelemetryDotNetStatic", EntryPoint="CSharp_Telemetry_ITelemetry_workUploadQueue")]
    public static extern void ITelemetry_workUploadQueue(HandleRef jarg1);

    [DllImport("TelemetryDotNetStatic", EntryPoint="CSharp_Telemetry_ITelemetry_workDatabaseStoreQueue")]
    public static extern void ITelemetry_workDatabaseStoreQueue(HandleRef jarg1);

    /// <summary>
    /// Two creation overloads that differ only in arity: six handles against seven. Which of the
    /// seven is the extra one is fixed by the native export, not by anything in the managed
    /// signature. Both return a raw pointer that the caller wraps before passing it to the
    /// ITelemetry_ entries.
    /// </summary>
    [DllImport("TelemetryDotNetStatic", EntryPoint="CSharp_Telemetry_createTelemetry__SWIG_0")]
    public static extern IntPtr createTelemetry__SWIG_0(HandleRef jarg1, HandleRef jarg2, HandleRef jarg3, HandleRef jarg4, HandleRef jarg5, HandleRef jarg6);

    [DllImport("TelemetryDotNetStatic", EntryPoint="CSharp_Telemetry_createTelemetry__SWIG_1")]
    public static extern IntPtr createTelemetry__SWIG_1(HandleRef jarg1, HandleRef jarg2, HandleRef jarg3, HandleRef jarg4, HandleRef jarg5, HandleRef jarg6, HandleRef jarg7);

    /// <summary>
    /// Takes no handle, so it acts on native state that no managed argument selects. It is the only
    /// shutdown-style entry that needs no ITelemetry pointer.
    /// </summary>
    [DllImport("TelemetryDotNetStatic", EntryPoint="CSharp_Telemetry_fullShutdownTelemetry")]
    public static extern void fullShutdownTelemetry();

    /// <summary>
    /// The only argument is an LPWStr string. Like every string parameter here, it is copied into a
    /// temporary UTF-16 buffer that lives only for the call, so native code must copy anything it
    /// wants to keep.
    /// </summary>
    [DllImport("TelemetryDotNetStatic", EntryPoint="CSharp_Telemetry_enableLogging")]
    public static extern void enableLogging([MarshalAs(UnmanagedType.LPWStr)] string jarg1);

    /// <summary>
    /// Two strings and two handles, four values for the four non-timestamp accessors component,
    /// event_, description and details. There is no 64-bit integer argument, so the value
    /// utcTimestamp later reports is not passed in as a ulong here.
    /// </summary>
    [DllImport("TelemetryDotNetStatic", EntryPoint="CSharp_Telemetry_new_ClientEvent")]
    public static extern IntPtr new_ClientEvent([MarshalAs(UnmanagedType.LPWStr)] string jarg1, [MarshalAs(UnmanagedType.LPWStr)] string jarg2, HandleRef jarg3, HandleRef jarg4);

    /// <summary>
    /// ulong maps to a 64-bit unsigned integer returned by value, so unlike the IntPtr accessors
    /// there is nothing to wrap or release afterward.
    /// </summary>
    [DllImport("TelemetryDotNetStatic", EntryPoint="CSharp_Telemetry_ClientEvent_utcTimestamp")]
    public static extern ulong ClientEvent_utcTimestamp(HandleRef jarg1);

    [DllImport("TelemetryDotNetStatic", EntryPoint="CSharp_Telemetry_ClientEvent_component")]
    public static extern IntPtr ClientEvent_component(HandleRef jarg1);

    /// <summary>
    /// The trailing underscore in event_ is part of the exported name. Native export lookup is
    /// case- and character-exact, so dropping it from the EntryPoint string makes the call throw
    /// EntryPointNotFoundException.
    /// </summary>
    [DllImport("TelemetryDotNetStatic", EntryPoint="CSharp_Telemetry_ClientEvent_event_")]
    public static extern IntPtr ClientEvent_event_(HandleRef jarg1);

    [DllImport("TelemetryDotNetStatic", EntryPoint="CSharp_Telemetry_ClientEvent_description")]
    public static extern IntPtr ClientEvent_description(HandleRef jarg1);

    /// <summary>
    /// details comes back as a raw pointer like the other text-named accessors. No entry here
    /// converts it to a managed string, so the wrapper has to do that from the pointer.
    /// </summary>
    [DllImport("TelemetryDotNetStatic", EntryPoint="CSharp_Telemetry_ClientEvent_details")]
    public static extern IntPtr ClientEvent_details(HandleRef jarg1);

    /// <summary>
    /// Teardown entry for ClientEvent. Its five accessors above all read through the same pointer,
    /// so none of them has a live object once this has run for that handle.
    /// </summary>
    [DllImport("TelemetryDotNetStatic", EntryPoint="CSharp_Telemetry_delete_ClientEvent")]
    public static extern void delete_ClientEvent(HandleRef jarg1);

    /// <summary>
    /// One string and five handles, six values for the six accessors from component to details.
    /// createAndPushRecordError repeats this shape after its telemetry handle.
    /// </summary>
    [DllImport("TelemetryDotNetStatic", EntryPoint="CSharp_Telemetry_new_ErrorRecord")]
    public static extern IntPtr new_ErrorRecord([MarshalAs(UnmanagedType.LPWStr)] string jarg1, HandleRef jarg2, HandleRef jarg3, HandleRef jarg4, HandleRef jarg5, HandleRef jarg6);

    /// <summary>
    /// Every record type from ClientEvent onward exposes utcTimestamp as a ulong by value, so
    /// timestamps never need pointer handling.
    /// </summary>
    [DllImport("TelemetryDotNetStatic", EntryPoint="CSharp_Telemetry_ErrorRecord_utcTimestamp")]
    public static extern ulong ErrorRecord_utcTimestamp(HandleRef jarg1);

    [DllImport("TelemetryDotNetStatic", EntryPoint="CSharp_Telemetry_ErrorRecord_component")]
    public static extern IntPtr ErrorRecord_component(HandleRef jarg1);

    [DllImport("TelemetryDotNetStatic", EntryPoint="CSharp_Telemetry_ErrorRecord_source")]
    public static extern IntPtr ErrorRecord_source(HandleRef jarg1);

    [DllImport("TelemetryDotNetStatic", EntryPoint="CSharp_Telemetry_ErrorRecord_code")]
    public static extern IntPtr ErrorRecord_code(HandleRef jarg1);

    [DllImport("TelemetryDotNetStatic", EntryPoint="CSharp_Telemetry_ErrorRecord_message")]
    public static extern IntPtr ErrorRecord_message(HandleRef jarg1);

    [DllImport("TelemetryDotNetStatic", EntryPoint="CSharp_Telemetry_ErrorRecord_description")]
    public static extern IntPtr ErrorRecord_description(HandleRef jarg1);

    [DllImport("TelemetryDotNetStatic", EntryPoint="CSharp_Telemetry_ErrorRecord_details")]
    public static extern IntPtr ErrorRecord_details(HandleRef jarg1);

    /// <summary>
    /// Same teardown pattern as delete_ClientEvent. The HandleRef form keeps the wrapper alive
    /// until native teardown finishes.
    /// </summary>
    [DllImport("TelemetryDotNetStatic", EntryPoint="CSharp_Telemetry_delete_ErrorRecord")]
    public static extern void delete_ErrorRecord(HandleRef jarg1);

    /// <summary>
    /// One string and four handles for the five accessors message, source, stackTrace, data and
    /// sourceDetails. Only one of those can come from the managed string, and which one is fixed by
    /// the native constructor.
    /// </summary>
    [DllImport("TelemetryDotNetStatic", EntryPoint="CSharp_Telemetry_new_ExceptionRecord")]
    public static extern IntPtr new_ExceptionRecord([MarshalAs(UnmanagedType.LPWStr)] string jarg1, HandleRef jarg2, HandleRef jarg3, HandleRef jarg4, HandleRef jarg5);

    [DllImport("TelemetryDotNetStatic", EntryPoint="CSharp_Telemetry_ExceptionRecord_utcTimestamp")]
    public static extern ulong ExceptionRecord_utcTimestamp(HandleRef jarg1);

    [DllImport("TelemetryDotNetStatic", EntryPoint="CSharp_Telemetry_ExceptionRecord_message")]
    public static extern IntPtr ExceptionRecord_message(HandleRef jarg1);

    [DllImport("TelemetryDotNetStatic", EntryPoint="CSharp_Telemetry_ExceptionRecord_source")]
    public static extern IntPtr ExceptionRecord_source(HandleRef jarg1);

    /// <summary>
    /// stackTrace arrives as a raw pointer, not text, so a caller can only read its contents after
    /// converting through whatever native type it addresses.
    /// </summary>
    [DllImport("TelemetryDotNetStatic", EntryPoint="CSharp_Telemetry_ExceptionRecord_stackTrace")]
    public static extern IntPtr ExceptionRecord_stackTrace(HandleRef jarg1);

    [DllImport("TelemetryDotNetStatic", EntryPoint="CSharp_Telemetry_ExceptionRecord_data")]
    public static extern IntPtr ExceptionRecord_data(HandleRef jarg1);

    [DllImport("TelemetryDotNetStatic", EntryPoint="CSharp_Telemetry_ExceptionRecord_sourceDetails")]
    public static extern IntPtr ExceptionRecord_sourceDetails(HandleRef jarg1);

    [DllImport("TelemetryDotNetStatic", EntryPoint="CSharp_Telemetry_delete_ExceptionRecord")]
    public static extern void delete_ExceptionRecord(HandleRef jarg1);

    /// <summary>
    /// Three handles in and three IntPtr accessors out: smbiosT208SysId, ppid and saaVersion. Every
    /// value crosses as a handle, so no string marshaling happens for this type.
    /// </summary>
    [DllImport("TelemetryDotNetStatic", EntryPoint="CSharp_Telemetry_new_Torritix")]
    public static extern IntPtr new_Torritix(HandleRef jarg1, HandleRef jarg2, HandleRef jarg3);

    [DllImport("TelemetryDotNetStatic", EntryPoint="CSharp_Telemetry_Torritix_smbiosT208SysId")]
    public static extern IntPtr Torritix_smbiosT208SysId(HandleRef jarg1);

    [DllImport("TelemetryDotNetStatic", EntryPoint="CSharp_Telemetry_Torritix_ppid")]
    public static extern IntPtr Torritix_ppid(HandleRef jarg1);

    [DllImport("TelemetryDotNetStatic", EntryPoint="CSharp_Telemetry_Torritix_saaVersion")]
    public static extern IntPtr Torritix_saaVersion(HandleRef jarg1);

    [DllImport("TelemetryDotNetStatic", EntryPoint="CSharp_Telemetry_delete_Torritix")]
    public static extern void delete_Torritix(HandleRef jarg1);

    /// <summary>
    /// Windows and Linux each take two handles and expose two IntPtr accessors.
    /// OperatingSystem_windows and OperatingSystem_linux below return raw pointers, not typed
    /// wrappers, so the caller decides which wrapper to build from each.
    /// </summary>
    [DllImport("TelemetryDotNetStatic", EntryPoint="CSharp_Telemetry_new_Windows")]
    public static extern IntPtr new_Windows(HandleRef jarg1, HandleRef jarg2);

    [DllImport("TelemetryDotNetStatic", EntryPoint="CSharp_Telemetry_Windows_releaseVersion")]
    public static extern IntPtr Windows_releaseVersion(HandleRef jarg1);

    [DllImport("TelemetryDotNetStatic", EntryPoint="CSharp_Telemetry_Windows_buildNumber")]
    public static extern IntPtr Windows_buildNumber(HandleRef jarg1);

    [DllImport("TelemetryDotNetStatic", EntryPoint="CSharp_Telemetry_delete_Windows")]
    public static extern void delete_Windows(HandleRef jarg1);

    /// <summary>
    /// Two handles for kernelDate and distribution. Like Windows, there is no string argument, so
    /// any text is already inside native objects before construction.
    /// </summary>
    [DllImport("TelemetryDotNetStatic", EntryPoint="CSharp_Telemetry_new_Linux")]
    public static extern IntPtr new_Linux(HandleRef jarg1, HandleRef jarg2);

    [DllImport("TelemetryDotNetStatic", EntryPoint="CSharp_Telemetry_Linux_kernelDate")]
    public static extern IntPtr Linux_kernelDate(HandleRef jarg1);

    [DllImport("TelemetryDotNetStatic", EntryPoint="CSharp_Telemetry_Linux_distribution")]
    public static extern IntPtr Linux_distribution(HandleRef jarg1);

    [DllImport("TelemetryDotNetStatic", EntryPoint="CSharp_Telemetry_delete_Linux")]
    public static extern void delete_Linux(HandleRef jarg1);

    /// <summary>
    /// The Customer constructor takes one handle, and Customer_torritix returns a pointer to it.
    /// </summary>
    [DllImport("TelemetryDotNetStatic", EntryPoint="CSharp_Telemetry_new_Customer")]
    public static extern IntPtr new_Customer(HandleRef jarg1);

    /// <summary>
    /// Takes the Customer handle and returns a raw pointer. Whether that pointer addresses storage
    /// inside the Customer, and so stops being valid after delete_Customer, is settled natively; a
    /// wrapper that keeps it past the Customer's lifetime relies on behavior the signature does not
    /// show.
    /// </summary>
    [DllImport("TelemetryDotNetStatic", EntryPoint="CSharp_Telemetry_Customer_torritix")]
    public static extern IntPtr Customer_torritix(HandleRef jarg1);

    [DllImport("TelemetryDotNetStatic", EntryPoint="CSharp_Telemetry_delete_Customer")]
    public static extern void delete_Customer(HandleRef jarg1);

    /// <summary>
    /// Six handles, one for each accessor from siteId to dongleStatus. None of them is a string, so
    /// the marshaller does no text conversion for a Site.
    /// </summary>
    [DllImport("TelemetryDotNetStatic", EntryPoint="CSharp_Telemetry_new_Site")]
    public static extern IntPtr new_Site(HandleRef jarg1, HandleRef jarg2, HandleRef jarg3, HandleRef jarg4, HandleRef jarg5, HandleRef jarg6);

    [DllImport("TelemetryDotNetStatic", EntryPoint="CSharp_Telemetry_Site_siteId")]
    public static extern IntPtr Site_siteId(HandleRef jarg1);

    [DllImport("TelemetryDotNetStatic", EntryPoint="CSharp_Telemetry_Site_company")]
    public static extern IntPtr Site_company(HandleRef jarg1);

    [DllImport("TelemetryDotNetStatic", EntryPoint="CSharp_Telemetry_Site_address")]
    public static extern IntPtr Site_address(HandleRef jarg1);

    [DllImport("TelemetryDotNetStatic", EntryPoint="CSharp_Telemetry_Site_repairActivity")]
    public static extern IntPtr Site_repairActivity(HandleRef jarg1);

    [DllImport("TelemetryDotNetStatic", EntryPoint="CSharp_Telemetry_Site_repairActivityDetail")]
    public static extern IntPtr Site_repairActivityDetail(HandleRef jarg1);

    [DllImport("TelemetryDotNetStatic", EntryPoint="CSharp_Telemetry_Site_dongleStatus")]
    public static extern IntPtr Site_dongleStatus(HandleRef jarg1);

    [DllImport("TelemetryDotNetStatic", EntryPoint="CSharp_Telemetry_delete_Site")]
    public static extern void delete_Site(HandleRef jarg1);

    /// <summary>
    /// Five handles for the five accessors version, operatingSystem, group, config and phase.
    /// </summary>
    [DllImport("TelemetryDotNetStatic", EntryPoint="CSharp_Telemetry_new_Server")]
    public static extern IntPtr new_Server(HandleRef jarg1, HandleRef jarg2, HandleRef jarg3, HandleRef jarg4, HandleRef jarg5);

    [DllImport("TelemetryDotNetStatic", EntryPoint="CSharp_Telemetry_Server_version")]
    public static extern IntPtr Server_version(HandleRef jarg1);

    [DllImport("TelemetryDotNetStatic", EntryPoint="CSharp_Telemetry_Server_operatingSystem")]
    public static extern IntPtr Server_operatingSystem(HandleRef jarg1);

    [DllImport("TelemetryDotNetStatic", EntryPoint="CSharp_Telemetry_Server_group")]
    public static extern IntPtr Server_group(HandleRef jarg1);

    [DllImport("TelemetryDotNetStatic", EntryPoint="CSharp_Telemetry_Server_config")]
    public static extern IntPtr Server_config(HandleRef jarg1);

    [DllImport("TelemetryDotNetStatic", EntryPoint="CSharp_Telemetry_Server_phase")]
    public static extern IntPtr Server_phase(HandleRef jarg1);

    [DllImport("TelemetryDotNetStatic", EntryPoint="CSharp_Telemetry_delete_Server")]
    public static extern void delete_Server(HandleRef jarg1);

    /// <summary>
    /// The leading int goes by value with no range check on the managed side, so an out-of-range
    /// enum cast to int reaches native code unchanged. Factory_uploadChannel is the only int
    /// accessor on Factory.
    /// </summary>
    [DllImport("TelemetryDotNetStatic", EntryPoint="CSharp_Telemetry_new_Factory")]
    public static extern IntPtr new_Factory(int jarg1, HandleRef jarg2, HandleRef jarg3);

    [DllImport("TelemetryDotNetStatic", EntryPoint="CSharp_Telemetry_Factory_uploadChannel")]
    public static extern int Factory_uploadChannel(HandleRef jarg1);

    /// <summary>
    /// Site is capitalized here while the sibling accessors are lowercase. Export lookup is
    /// case-sensitive, so the EntryPoint string has to keep that exact spelling.
    /// </summary>
    [DllImport("TelemetryDotNetStatic", EntryPoint="CSharp_Telemetry_Factory_Site")]
    public static extern IntPtr Factory_Site(HandleRef jarg1);

    [DllImport("TelemetryDotNetStatic", EntryPoint="CSharp_Telemetry_Factory_server")]
    public static extern IntPtr Factory_server(HandleRef jarg1);

    [DllImport("TelemetryDotNetStatic", EntryPoint="CSharp_Telemetry_delete_Factory")]
    public static extern void delete_Factory(HandleRef jarg1);

    /// <summary>
    /// Product takes a single handle, and Product_factory is its only accessor.
    /// </summary>
    [DllImport("TelemetryDotNetStatic", EntryPoint="CSharp_Telemetry_new_Product")]
    public static extern IntPtr new_Product(HandleRef jarg1);

    [DllImport("TelemetryDotNetStatic", EntryPoint="CSharp_Telemetry_Product_factory")]
    public static extern IntPtr Product_factory(HandleRef jarg1);

    [DllImport("TelemetryDotNetStatic", EntryPoint="CSharp_Telemetry_delete_Product")]
    public static extern void delete_Product(HandleRef jarg1);

    /// <summary>
    /// Four uint values, two handles and a bool. The four uint accessors major, minor, buildId and
    /// revision and the bool accessor debugBuild are Build's only non-pointer members, so those
    /// scalars cross by value while customer and variant cross as handles. The bool goes as a
    /// four-byte value, 1 for true and 0 for false.
    /// </summary>
    [DllImport("TelemetryDotNetStatic", EntryPoint="CSharp_Telemetry_new_Build")]
    public static extern IntPtr new_Build(uint jarg1, uint jarg2, uint jarg3, uint jarg4, HandleRef jarg5, HandleRef jarg6, bool jarg7);

    [DllImport("TelemetryDotNetStatic", EntryPoint="CSharp_Telemetry_Build_major")]
    public static extern uint Build_major(HandleRef jarg1);

    [DllImport("TelemetryDotNetStatic", EntryPoint="CSharp_Telemetry_Build_minor")]
    public static extern uint Build_minor(HandleRef jarg1);

    [DllImport("TelemetryDotNetStatic", EntryPoint="CSharp_Telemetry_Build_buildId")]
    public static extern uint Build_buildId(HandleRef jarg1);

    [DllImport("TelemetryDotNetStatic", EntryPoint="CSharp_Telemetry_Build_revision")]
    public static extern uint Build_revision(HandleRef jarg1);

    [DllImport("TelemetryDotNetStatic", EntryPoint="CSharp_Telemetry_Build_customer")]
    public static extern IntPtr Build_customer(HandleRef jarg1);

    [DllImport("TelemetryDotNetStatic", EntryPoint="CSharp_Telemetry_Build_variant")]
    public static extern IntPtr Build_variant(HandleRef jarg1);

    /// <summary>
    /// Returns a four-byte BOOL read as true for any nonzero value. It is the only bool member of
    /// Build.
    /// </summary>
    [DllImport("TelemetryDotNetStatic", EntryPoint="CSharp_Telemetry_Build_debugBuild")]
    public static extern bool Build_debugBuild(HandleRef jarg1);

    [DllImport("TelemetryDotNetStatic", EntryPoint="CSharp_Telemetry_delete_Build")]
    public static extern void delete_Build(HandleRef jarg1);

    /// <summary>
    /// Seven handles for the seven accessors platform, majorVersion, minorVersion, architecture,
    /// kernelVersion, windows and linux. The version parts are handles, not integers, so no numeric
    /// conversion happens on this side.
    /// </summary>
    [DllImport("TelemetryDotNetStatic", EntryPoint="CSharp_Telemetry_new_OperatingSystem")]
    public static extern IntPtr new_OperatingSystem(HandleRef jarg1, HandleRef jarg2, HandleRef jarg3, HandleRef jarg4, HandleRef jarg5, HandleRef jarg6, HandleRef jarg7);

    [DllImport("TelemetryDotNetStatic", EntryPoint="CSharp_Telemetry_OperatingSystem_platform")]
    public static extern IntPtr OperatingSystem_platform(HandleRef jarg1);

    [DllImport("TelemetryDotNetStatic", EntryPoint="CSharp_Telemetry_OperatingSystem_majorVersion")]
    public static extern IntPtr OperatingSystem_majorVersion(HandleRef jarg1);

    [DllImport("TelemetryDotNetStatic", EntryPoint="CSharp_Telemetry_OperatingSystem_minorVersion")]
    public static extern IntPtr OperatingSystem_minorVersion(HandleRef jarg1);

    [DllImport("TelemetryDotNetStatic", EntryPoint="CSharp_Telemetry_OperatingSystem_architecture")]
    public static extern IntPtr OperatingSystem_architecture(HandleRef jarg1);

    [DllImport("TelemetryDotNetStatic", EntryPoint="CSharp_Telemetry_OperatingSystem_kernelVersion")]
    public static extern IntPtr OperatingSystem_kernelVersion(HandleRef jarg1);

    [DllImport("TelemetryDotNetStatic", EntryPoint="CSharp_Telemetry_OperatingSystem_windows")]
    public static extern IntPtr OperatingSystem_windows(HandleRef jarg1);

    [DllImport("TelemetryDotNetStatic", EntryPoint="CSharp_Telemetry_OperatingSystem_linux")]
    public static extern IntPtr OperatingSystem_linux(HandleRef jarg1);

    [DllImport("TelemetryDotNetStatic", EntryPoint="CSharp_Telemetry_delete_OperatingSystem")]
    public static extern void delete_OperatingSystem(HandleRef jarg1);

    /// <summary>
    /// Two creation overloads: eleven handles or three. Nothing in the managed signatures shows
    /// which of the eleven values the shorter form leaves out.
    /// </summary>
    [DllImport("TelemetryDotNetStatic", EntryPoint="CSharp_Telemetry_new_Global__SWIG_0")]
    public static extern IntPtr new_Global__SWIG_0(HandleRef jarg1, HandleRef jarg2, HandleRef jarg3, HandleRef jarg4, HandleRef jarg5, HandleRef jarg6, HandleRef jarg7, HandleRef jarg8, HandleRef jarg9, HandleRef jarg10, HandleRef jarg11);

    [DllImport("TelemetryDotNetStatic", EntryPoint="CSharp_Telemetry_new_Global__SWIG_1")]
    public static extern IntPtr new_Global__SWIG_1(HandleRef jarg1, HandleRef jarg2, HandleRef jarg3);

    /// <summary>
    /// Global has twelve IntPtr accessors from build to customerAttributes plus utcTimestamp, the
    /// only one returned by value.
    /// </summary>
    [DllImport("TelemetryDotNetStatic", EntryPoint="CSharp_Telemetry_Global_utcTimestamp")]
    public static extern ulong Global_utcTimestamp(HandleRef jarg1);

    [DllImport("TelemetryDotNetStatic", EntryPoint="CSharp_Telemetry_Global_build")]
    public static extern IntPtr Global_build(HandleRef jarg1);

    [DllImport("TelemetryDotNetStatic", EntryPoint="CSharp_Telemetry_Global_operatingSystem")]
    public static extern IntPtr Global_operatingSystem(HandleRef jarg1);

    [DllImport("TelemetryDotNetStatic", EntryPoint="CSharp_Telemetry_Global_customer")]
    public static extern IntPtr Global_customer(HandleRef jarg1);

    [DllImport("TelemetryDotNetStatic", EntryPoint="CSharp_Telemetry_Global_product")]
    public static extern IntPtr Global_product(HandleRef jarg1);

    [DllImport("TelemetryDotNetStatic", EntryPoint="CSharp_Telemetry_Global_systemGuid")]
    public static extern IntPtr Global_systemGuid(HandleRef jarg1);

    [DllImport("TelemetryDotNetStatic", EntryPoint="CSharp_Telemetry_Global_systemSerial")]
    public static extern IntPtr Global_systemSerial(HandleRef jarg1);

    [DllImport("TelemetryDotNetStatic", EntryPoint="CSharp_Telemetry_Global_systemModel")]
    public static extern IntPtr Global_systemModel(HandleRef jarg1);

    [DllImport("TelemetryDotNetStatic", EntryPoint="CSharp_Telemetry_Global_systemVersion")]
    public static extern IntPtr Global_systemVersion(HandleRef jarg1);

    [DllImport("TelemetryDotNetStatic", EntryPoint="CSharp_Telemetry_Global_systemFirmwareVersion")]
    public static extern IntPtr Global_systemFirmwareVersion(HandleRef jarg1);

    [DllImport("TelemetryDotNetStatic", EntryPoint="CSharp_Telemetry_Global_boardSerial")]
    public static extern IntPtr Global_boardSerial(HandleRef jarg1);

    /// <summary>
    /// otherAttributes and customerAttributes return raw pointers like the rest. Any collection
    /// behind them can only be walked through native calls.
    /// </summary>
    [DllImport("TelemetryDotNetStatic", EntryPoint="CSharp_Telemetry_Global_otherAttributes")]
    public static extern IntPtr Global_otherAttributes(HandleRef jarg1);

    [DllImport("TelemetryDotNetStatic", EntryPoint="CSharp_Telemetry_Global_customerAttributes")]
    public static extern IntPtr Global_customerAttributes(HandleRef jarg1);

    [DllImport("TelemetryDotNetStatic", EntryPoint="CSharp_Telemetry_delete_Global")]
    public static extern void delete_Global(HandleRef jarg1);

    /// <summary>
    /// InstallUninstall and Launch share one shape: two strings and one handle for three accessors.
    /// The strings are temporary UTF-16 copies, so the native constructor has to copy them for the
    /// accessors to return anything after this call.
    /// </summary>
    [DllImport("TelemetryDotNetStatic", EntryPoint="CSharp_Telemetry_new_InstallUninstall")]
    public static extern IntPtr new_InstallUninstall([MarshalAs(UnmanagedType.LPWStr)] string jarg1, [MarshalAs(UnmanagedType.LPWStr)] string jarg2, HandleRef jarg3);

    [DllImport("TelemetryDotNetStatic", EntryPoint="CSharp_Telemetry_InstallUninstall_utcTimestamp")]
    public static extern ulong InstallUninstall_utcTimestamp(HandleRef jarg1);

    [DllImport("TelemetryDotNetStatic", EntryPoint="CSharp_Telemetry_InstallUninstall_type")]
    public static extern IntPtr InstallUninstall_type(HandleRef jarg1);

    [DllImport("TelemetryDotNetStatic", EntryPoint="CSharp_Telemetry_InstallUninstall_evt")]
    public static extern IntPtr InstallUninstall_evt(HandleRef jarg1);

    [DllImport("TelemetryDotNetStatic", EntryPoint="CSharp_Telemetry_InstallUninstall_description")]
    public static extern IntPtr InstallUninstall_description(HandleRef jarg1);

    [DllImport("TelemetryDotNetStatic", EntryPoint="CSharp_Telemetry_delete_InstallUninstall")]
    public static extern void delete_InstallUninstall(HandleRef jarg1);

    /// <summary>
    /// Same two-strings-and-a-handle shape as new_InstallUninstall. Which accessor, component,
    /// method or description, receives the handle is fixed natively.
    /// </summary>
    [DllImport("TelemetryDotNetStatic", EntryPoint="CSharp_Telemetry_new_Launch")]
    public static extern IntPtr new_Launch([MarshalAs(UnmanagedType.LPWStr)] string jarg1, [MarshalAs(UnmanagedType.LPWStr)] string jarg2, HandleRef jarg3);

    [DllImport("TelemetryDotNetStatic", EntryPoint="CSharp_Telemetry_Launch_utcTimestamp")]
    public static extern ulong Launch_utcTimestamp(HandleRef jarg1);

    [DllImport("TelemetryDotNetStatic", EntryPoint="CSharp_Telemetry_Launch_component")]
    public static extern IntPtr Launch_component(HandleRef jarg1);

    [DllImport("TelemetryDotNetStatic", EntryPoint="CSharp_Telemetry_Launch_method")]
    public static extern IntPtr Launch_method(HandleRef jarg1);

    [DllImport("TelemetryDotNetStatic", EntryPoint="CSharp_Telemetry_Launch_description")]
    public static extern IntPtr Launch_description(HandleRef jarg1);

    [DllImport("TelemetryDotNetStatic", EntryPoint="CSharp_Telemetry_delete_Launch")]
    public static extern void delete_Launch(HandleRef jarg1);

    /// <summary>
    /// The leading int matches FileArchive_fileType, the only int accessor. The byte array is
    /// blittable, so the runtime pins it and passes a pointer to its first element, and [In] means
    /// native changes are not copied back. LPArray without SizeParamIndex sends no length, so the
    /// trailing uint is the only channel through which a size can reach native code. A null array
    /// arrives as a null pointer.
    /// </summary>
    [DllImport("TelemetryDotNetStatic", EntryPoint="CSharp_Telemetry_new_FileArchive")]
    public static extern IntPtr new_FileArchive(int jarg1, HandleRef jarg2, [In][MarshalAs(UnmanagedType.LPArray)] byte[] jarg3, uint jarg4);

    [DllImport("TelemetryDotNetStatic", EntryPoint="CSharp_Telemetry_FileArchive_fileType")]
    public static extern int FileArchive_fileType(HandleRef jarg1);

    [DllImport("TelemetryDotNetStatic", EntryPoint="CSharp_Telemetry_FileArchive_zipFileNames")]
    public static extern IntPtr FileArchive_zipFileNames(HandleRef jarg1);

    /// <summary>
    /// fileContent comes back as IntPtr, not byte[]. Returning bytes to managed code would need a
    /// copy from native memory, and this class declares no such conversion.
    /// </summary>
    [DllImport("TelemetryDotNetStatic", EntryPoint="CSharp_Telemetry_FileArchive_fileContent")]
    public static extern IntPtr FileArchive_fileContent(HandleRef jarg1);

    [DllImport("TelemetryDotNetStatic", EntryPoint="CSharp_Telemetry_delete_FileArchive")]
    public static extern void delete_FileArchive(HandleRef jarg1);

    /// <summary>
    /// Three handles for the three accessors addonTrackingId, addonVersion and fileArchives.
    /// </summary>
    [DllImport("TelemetryDotNetStatic", EntryPoint="CSharp_Telemetry_new_SystemInformationCollection")]
    public static extern IntPtr new_SystemInformationCollection(HandleRef jarg1, HandleRef jarg2, HandleRef jarg3);

    [DllImport("TelemetryDotNetStatic", EntryPoint="CSharp_Telemetry_SystemInformationCollection_utcTimestamp")]
    public static extern ulong SystemInformationCollection_utcTimestamp(HandleRef jarg1);

    [DllImport("TelemetryDotNetStatic", EntryPoint="CSharp_Telemetry_SystemInformationCollection_addonTrackingId")]
    public static extern IntPtr SystemInformationCollection_addonTrackingId(HandleRef jarg1);

    [DllImport("TelemetryDotNetStatic", EntryPoint="CSharp_Telemetry_SystemInformationCollection_addonVersion")]
    public static extern IntPtr SystemInformationCollection_addonVersion(HandleRef jarg1);

    /// <summary>
    /// Returns a raw pointer. VectorFileArchive below is the vector type declared for FileArchive
    /// elements, and a wrapper of that kind is one way to read through it.
    /// </summary>
    [DllImport("TelemetryDotNetStatic", EntryPoint="CSharp_Telemetry_SystemInformationCollection_fileArchives")]
    public static extern IntPtr SystemInformationCollection_fileArchives(HandleRef jarg1);

    [DllImport("TelemetryDotNetStatic", EntryPoint="CSharp_Telemetry_delete_SystemInformationCollection")]
    public static extern void delete_SystemInformationCollection(HandleRef jarg1);

    /// <summary>
    /// One string and three handles for four accessors. Only one of awrReturnData, endDate,
    /// shipDate and country can come from the string, and which one is fixed by the native
    /// constructor.
    /// </summary>
    [DllImport("TelemetryDotNetStatic", EntryPoint="CSharp_Telemetry_new_Warranty")]
    public static extern IntPtr new_Warranty([MarshalAs(UnmanagedType.LPWStr)] string jarg1, HandleRef jarg2, HandleRef jarg3, HandleRef jarg4);

    [DllImport("TelemetryDotNetStatic", EntryPoint="CSharp_Telemetry_Warranty_utcTimestamp")]
    public static extern ulong Warranty_utcTimestamp(HandleRef jarg1);

    [DllImport("TelemetryDotNetStatic", EntryPoint="CSharp_Telemetry_Warranty_awrReturnData")]
    public static extern IntPtr Warranty_awrReturnData(HandleRef jarg1);

    [DllImport("TelemetryDotNetStatic", EntryPoint="CSharp_Telemetry_Warranty_endDate")]
    public static extern IntPtr Warranty_endDate(HandleRef jarg1);

    [DllImport("TelemetryDotNetStatic", EntryPoint="CSharp_Telemetry_Warranty_shipDate")]
    public static extern IntPtr Warranty_shipDate(HandleRef jarg1);

    [DllImport("TelemetryDotNetStatic", EntryPoint="CSharp_Telemetry_Warranty_country")]
    public static extern IntPtr Warranty_country(HandleRef jarg1);

    [DllImport("TelemetryDotNetStatic", EntryPoint="CSharp_Telemetry_delete_Warranty")]
    public static extern void delete_Warranty(HandleRef jarg1);

    /// <summary>
    /// JsonError takes a single string and exposes only jsonMessage besides its timestamp. The
    /// marshaled buffer is freed when this call returns, so native code has to copy the string to
    /// keep it.
    /// </summary>
    [DllImport("TelemetryDotNetStatic", EntryPoint="CSharp_Telemetry_new_JsonError")]
    public static extern IntPtr new_JsonError([MarshalAs(UnmanagedType.LPWStr)] string jarg1);

    [DllImport("TelemetryDotNetStatic", EntryPoint="CSharp_Telemetry_JsonError_utcTimestamp")]
    public static extern ulong JsonError_utcTimestamp(HandleRef jarg1);

    [DllImport("TelemetryDotNetStatic", EntryPoint="CSharp_Telemetry_JsonError_jsonMessage")]
    public static extern IntPtr JsonError_jsonMessage(HandleRef jarg1);

    [DllImport("TelemetryDotNetStatic", EntryPoint="CSharp_Telemetry_delete_JsonError")]
    public static extern void delete_JsonError(HandleRef jarg1);

    /// <summary>
    /// An int followed by eight handles. JsonInitAckSettings_context is the only int accessor and
    /// the other eight accessors return IntPtr, so arguments and accessors match one to one by
    /// count and type.
    /// </summary>
    [DllImport("TelemetryDotNetStatic", EntryPoint="CSharp_Telemetry_new_JsonInitAckSettings")]
    public static extern IntPtr new_JsonInitAckSettings(int jarg1, HandleRef jarg2, HandleRef jarg3, HandleRef jarg4, HandleRef jarg5, HandleRef jarg6, HandleRef jarg7, HandleRef jarg8, HandleRef jarg9);

    [DllImport("TelemetryDotNetStatic", EntryPoint="CSharp_Telemetry_JsonInitAckSettings_utcTimestamp")]
    public static extern ulong JsonInitAckSettings_utcTimestamp(HandleRef jarg1);

    /// <summary>
    /// Returned by value as a 32-bit int. It is the scalar that corresponds by type to the leading
    /// int of new_JsonInitAckSettings.
    /// </summary>
    [DllImport("TelemetryDotNetStatic", EntryPoint="CSharp_Telemetry_JsonInitAckSettings_context")]
    public static extern int JsonInitAckSettings_context(HandleRef jarg1);

    [DllImport("TelemetryDotNetStatic", EntryPoint="CSharp_Telemetry_JsonInitAckSettings_locale")]
    public static extern IntPtr JsonInitAckSettings_locale(HandleRef jarg1);

    [DllImport("TelemetryDotNetStatic", EntryPoint="CSharp_Telemetry_JsonInitAckSettings_proxyType")]
    public static extern IntPtr JsonInitAckSettings_proxyType(HandleRef jarg1);

    [DllImport("TelemetryDotNetStatic", EntryPoint="CSharp_Telemetry_JsonInitAckSettings_upload")]
    public static extern IntPtr JsonInitAckSettings_upload(HandleRef jarg1);

    [DllImport("TelemetryDotNetStatic", EntryPoint="CSharp_Telemetry_JsonInitAckSettings_download")]
    public static extern IntPtr JsonInitAckSettings_download(HandleRef jarg1);

    [DllImport("TelemetryDotNetStatic", EntryPoint="CSharp_Telemetry_JsonInitAckSettings_notificationLow")]
    public static extern IntPtr JsonInitAckSettings_notificationLow(HandleRef jarg1);

    [DllImport("TelemetryDotNetStatic", EntryPoint="CSharp_Telemetry_JsonInitAckSettings_notificationMedium")]
    public static extern IntPtr JsonInitAckSettings_notificationMedium(HandleRef jarg1);

    [DllImport("TelemetryDotNetStatic", EntryPoint="CSharp_Telemetry_JsonInitAckSettings_notificationHigh")]
    public static extern IntPtr JsonInitAckSettings_notificationHigh(HandleRef jarg1);

    [DllImport("TelemetryDotNetStatic", EntryPoint="CSharp_Telemetry_JsonInitAckSettings_entitlement")]
    public static extern IntPtr JsonInitAckSettings_entitlement(HandleRef jarg1);

    [DllImport("TelemetryDotNetStatic", EntryPoint="CSharp_Telemetry_delete_JsonInitAckSettings")]
    public static extern void delete_JsonInitAckSettings(HandleRef jarg1);

    /// <summary>
    /// String, handle, int, for the three accessors messageId, command and source. source returns
    /// int, the same type as the trailing argument.
    /// </summary>
    [DllImport("TelemetryDotNetStatic", EntryPoint="CSharp_Telemetry_new_JsonMessage")]
    public static extern IntPtr new_JsonMessage([MarshalAs(UnmanagedType.LPWStr)] string jarg1, HandleRef jarg2, int jarg3);

    [DllImport("TelemetryDotNetStatic", EntryPoint="CSharp_Telemetry_JsonMessage_utcTimestamp")]
    public static extern ulong JsonMessage_utcTimestamp(HandleRef jarg1);

    [DllImport("TelemetryDotNetStatic", EntryPoint="CSharp_Telemetry_JsonMessage_messageId")]
    public static extern IntPtr JsonMessage_messageId(HandleRef jarg1);

    [DllImport("TelemetryDotNetStatic", EntryPoint="CSharp_Telemetry_JsonMessage_command")]
    public static extern IntPtr JsonMessage_command(HandleRef jarg1);

    [DllImport("TelemetryDotNetStatic", EntryPoint="CSharp_Telemetry_JsonMessage_source")]
    public static extern int JsonMessage_source(HandleRef jarg1);

    [DllImport("TelemetryDotNetStatic", EntryPoint="CSharp_Telemetry_delete_JsonMessage")]
    public static extern void delete_JsonMessage(HandleRef jarg1);

    /// <summary>
    /// Five strings, one int and one ulong with an explicit U8 marshal, which is the same
    /// eight-byte unsigned form ulong already has by default. Among the accessors, version is the
    /// only int and triggerTime the only ulong besides utcTimestamp, so the two scalar arguments
    /// line up with them by type.
    /// </summary>
    [DllImport("TelemetryDotNetStatic", EntryPoint="CSharp_Telemetry_new_JsonNotification")]
    public static extern IntPtr new_JsonNotification([MarshalAs(UnmanagedType.LPWStr)] string jarg1, int jarg2, [MarshalAs(UnmanagedType.LPWStr)] string jarg3, [MarshalAs(UnmanagedType.LPWStr)] string jarg4, [MarshalAs(UnmanagedType.LPWStr)] string jarg5, [MarshalAs(UnmanagedType.U8)] ulong jarg6, [MarshalAs(UnmanagedType.LPWStr)] string jarg7);

    [DllImport("TelemetryDotNetStatic", EntryPoint="CSharp_Telemetry_JsonNotification_utcTimestamp")]
    public static extern ulong JsonNotification_utcTimestamp(HandleRef jarg1);

    [DllImport("TelemetryDotNetStatic", EntryPoint="CSharp_Telemetry_JsonNotification_trackingId")]
    public static extern IntPtr JsonNotification_trackingId(HandleRef jarg1);

    [DllImport("TelemetryDotNetStatic", EntryPoint="CSharp_Telemetry_JsonNotification_version")]
    public static extern int JsonNotification_version(HandleRef jarg1);

    [DllImport("TelemetryDotNetStatic", EntryPoint="CSharp_Telemetry_JsonNotification_title")]
    public static extern IntPtr JsonNotification_title(HandleRef jarg1);

    [DllImport("TelemetryDotNetStatic", EntryPoint="CSharp_Telemetry_JsonNotification_shortText")]
    public static extern IntPtr JsonNotification_shortText(HandleRef jarg1);

    [DllImport("TelemetryDotNetStatic", EntryPoint="CSharp_Telemetry_JsonNotification_criticality")]
    public static extern IntPtr JsonNotification_criticality(HandleRef jarg1);

    /// <summary>
    /// triggerTime is returned by value as a 64-bit integer, like utcTimestamp. It is the only
    /// other ulong accessor on JsonNotification.
    /// </summary>
    [DllImport("TelemetryDotNetStatic", EntryPoint="CSharp_Telemetry_JsonNotification_triggerTime")]
    public static extern ulong JsonNotification_triggerTime(HandleRef jarg1);

    [DllImport("TelemetryDotNetStatic", EntryPoint="CSharp_Telemetry_JsonNotification_type")]
    public static extern IntPtr JsonNotification_type(HandleRef jarg1);

    [DllImport("TelemetryDotNetStatic", EntryPoint="CSharp_Telemetry_delete_JsonNotification")]
    public static extern void delete_JsonNotification(HandleRef jarg1);

    /// <summary>
    /// Every record constructor from Alert through OSUnexpectedShutdown starts with an explicitly
    /// U8-marshaled ulong, and for each of those types utcTimestamp is the only ulong accessor.
    /// Alert adds two strings and a handle for its three IntPtr accessors type, key and values.
    /// </summary>
    [DllImport("TelemetryDotNetStatic", EntryPoint="CSharp_Telemetry_new_Alert")]
    public static extern IntPtr new_Alert([MarshalAs(UnmanagedType.U8)] ulong jarg1, [MarshalAs(UnmanagedType.LPWStr)] string jarg2, [MarshalAs(UnmanagedType.LPWStr)] string jarg3, HandleRef jarg4);

    [DllImport("TelemetryDotNetStatic", EntryPoint="CSharp_Telemetry_Alert_utcTimestamp")]
    public static extern ulong Alert_utcTimestamp(HandleRef jarg1);

    [DllImport("TelemetryDotNetStatic", EntryPoint="CSharp_Telemetry_Alert_type")]
    public static extern IntPtr Alert_type(HandleRef jarg1);

    [DllImport("TelemetryDotNetStatic", EntryPoint="CSharp_Telemetry_Alert_key")]
    public static extern IntPtr Alert_key(HandleRef jarg1);

    [DllImport("TelemetryDotNetStatic", EntryPoint="CSharp_Telemetry_Alert_values")]
    public static extern IntPtr Alert_values(HandleRef jarg1);

    [DllImport("TelemetryDotNetStatic", EntryPoint="CSharp_Telemetry_delete_Alert")]
    public static extern void delete_Alert(HandleRef jarg1);

    /// <summary>
    /// A ulong and seven handles for the seven accessors appName through uid, so every descriptive
    /// field of ApplicationCrash crosses as a native object rather than a marshaled string.
    /// </summary>
    [DllImport("TelemetryDotNetStatic", EntryPoint="CSharp_Telemetry_new_ApplicationCrash")]
    public static extern IntPtr new_ApplicationCrash([MarshalAs(UnmanagedType.U8)] ulong jarg1, HandleRef jarg2, HandleRef jarg3, HandleRef jarg4, HandleRef jarg5, HandleRef jarg6, HandleRef jarg7, HandleRef jarg8);

    [DllImport("TelemetryDotNetStatic", EntryPoint="CSharp_Telemetry_ApplicationCrash_utcTimestamp")]
    public static extern ulong ApplicationCrash_utcTimestamp(HandleRef jarg1);

    [DllImport("TelemetryDotNetStatic", EntryPoint="CSharp_Telemetry_ApplicationCrash_appName")]
    public static extern IntPtr ApplicationCrash_appName(HandleRef jarg1);

    [DllImport("TelemetryDotNetStatic", EntryPoint="CSharp_Telemetry_ApplicationCrash_appVersion")]
    public static extern IntPtr ApplicationCrash_appVersion(HandleRef jarg1);

    [DllImport("TelemetryDotNetStatic", EntryPoint="CSharp_Telemetry_ApplicationCrash_moduleName")]
    public static extern IntPtr ApplicationCrash_moduleName(HandleRef jarg1);

    [DllImport("TelemetryDotNetStatic", EntryPoint="CSharp_Telemetry_ApplicationCrash_moduleVersion")]
    public static extern IntPtr ApplicationCrash_moduleVersion(HandleRef jarg1);

    [DllImport("TelemetryDotNetStatic", EntryPoint="CSharp_Telemetry_ApplicationCrash_exceptionCode")]
    public static extern IntPtr ApplicationCrash_exceptionCode(HandleRef jarg1);

    /// <summary>
    /// faultOffset comes back as a raw pointer, not an integer, so its numeric value is only
    /// reachable through the native type it points at.
    /// </summary>
    [DllImport("TelemetryDotNetStatic", EntryPoint="CSharp_Telemetry_ApplicationCrash_faultOffset")]
    public static extern IntPtr ApplicationCrash_faultOffset(HandleRef jarg1);

    [DllImport("TelemetryDotNetStatic", EntryPoint="CSharp_Telemetry_ApplicationCrash_uid")]
    public static extern IntPtr ApplicationCrash_uid(HandleRef jarg1);

    [DllImport("TelemetryDotNetStatic", EntryPoint="CSharp_Telemetry_delete_ApplicationCrash")]
    public static extern void delete_ApplicationCrash(HandleRef jarg1);

    /// <summary>
    /// A ulong, one string and four handles for the five accessors deviceId, driverProblemCode,
    /// driverVendor, driverVersion and driverFilename.
    /// </summary>
    [DllImport("TelemetryDotNetStatic", EntryPoint="CSharp_Telemetry_new_DriverIssue")]
    public static extern IntPtr new_DriverIssue([MarshalAs(UnmanagedType.U8)] ulong jarg1, [MarshalAs(UnmanagedType.LPWStr)] string jarg2, HandleRef jarg3, HandleRef jarg4, HandleRef jarg5, HandleRef jarg6);

    [DllImport("TelemetryDotNetStatic", EntryPoint="CSharp_Telemetry_DriverIssue_utcTimestamp")]
    public static extern ulong DriverIssue_utcTimestamp(HandleRef jarg1);

    [DllImport("TelemetryDotNetStatic", EntryPoint="CSharp_Telemetry_DriverIssue_deviceId")]
    public static extern IntPtr DriverIssue_deviceId(HandleRef jarg1);

    [DllImport("TelemetryDotNetStatic", EntryPoint="CSharp_Telemetry_DriverIssue_driverProblemCode")]
    public static extern IntPtr DriverIssue_driverProblemCode(HandleRef jarg1);

    [DllImport("TelemetryDotNetStatic", EntryPoint="CSharp_Telemetry_DriverIssue_driverVendor")]
    public static extern IntPtr DriverIssue_driverVendor(HandleRef jarg1);

    [DllImport("TelemetryDotNetStatic", EntryPoint="CSharp_Telemetry_DriverIssue_driverVersion")]
    public static extern IntPtr DriverIssue_driverVersion(HandleRef jarg1);

    [DllImport("TelemetryDotNetStatic", EntryPoint="CSharp_Telemetry_DriverIssue_driverFilename")]
    public static extern IntPtr DriverIssue_driverFilename(HandleRef jarg1);

    [DllImport("TelemetryDotNetStatic", EntryPoint="CSharp_Telemetry_delete_DriverIssue")]
    public static extern void delete_DriverIssue(HandleRef jarg1);

    /// <summary>
    /// The widest constructor in this class: a ulong, two strings and twelve handles, fifteen
    /// arguments for the fourteen accessors besides utcTimestamp plus the leading ulong. With
    /// twelve positional handles of the same managed type, swapping two adjacent arguments in a
    /// wrapper compiles cleanly and stores each value under the other's accessor.
    /// </summary>
    [DllImport("TelemetryDotNetStatic", EntryPoint="CSharp_Telemetry_new_OSCrash")]
    public static extern IntPtr new_OSCrash([MarshalAs(UnmanagedType.U8)] ulong jarg1, [MarshalAs(UnmanagedType.LPWStr)] string jarg2, [MarshalAs(UnmanagedType.LPWStr)] string jarg3, HandleRef jarg4, HandleRef jarg5, HandleRef jarg6, HandleRef jarg7, HandleRef jarg8, HandleRef jarg9, HandleRef jarg10, HandleRef jarg11, HandleRef jarg12, HandleRef jarg13, HandleRef jarg14, HandleRef jarg15);

    [DllImport("TelemetryDotNetStatic", EntryPoint="CSharp_Telemetry_OSCrash_utcTimestamp")]
    public static extern ulong OSCrash_utcTimestamp(HandleRef jarg1);

    [DllImport("TelemetryDotNetStatic", EntryPoint="CSharp_Telemetry_OSCrash_reportId")]
    public static extern IntPtr OSCrash_reportId(HandleRef jarg1);

    [DllImport("TelemetryDotNetStatic", EntryPoint="CSharp_Telemetry_OSCrash_code")]
    public static extern IntPtr OSCrash_code(HandleRef jarg1);

    [DllImport("TelemetryDotNetStatic", EntryPoint="CSharp_Telemetry_OSCrash_parameters")]
    public static extern IntPtr OSCrash_parameters(HandleRef jarg1);

    [DllImport("TelemetryDotNetStatic", EntryPoint="CSharp_Telemetry_OSCrash_dumpPath")]
    public static extern IntPtr OSCrash_dumpPath(HandleRef jarg1);

    /// <summary>
    /// bsodTimestamp returns IntPtr, unlike utcTimestamp, which returns a ulong by value, so the
    /// two timestamps on this record need different handling.
    /// </summary>
    [DllImport("TelemetryDotNetStatic", EntryPoint="CSharp_Telemetry_OSCrash_bsodTimestamp")]
    public static extern IntPtr OSCrash_bsodTimestamp(HandleRef jarg1);

    [DllImport("TelemetryDotNetStatic", EntryPoint="CSharp_Telemetry_OSCrash_probableCauseDevice")]
    public static extern IntPtr OSCrash_probableCauseDevice(HandleRef jarg1);

    [DllImport("TelemetryDotNetStatic", EntryPoint="CSharp_Telemetry_OSCrash_probableCauseDriver")]
    public static extern IntPtr OSCrash_probableCauseDriver(HandleRef jarg1);

    [DllImport("TelemetryDotNetStatic", EntryPoint="CSharp_Telemetry_OSCrash_probableCauseDriverTimestamp")]
    public static extern IntPtr OSCrash_probableCauseDriverTimestamp(HandleRef jarg1);

    [DllImport("TelemetryDotNetStatic", EntryPoint="CSharp_Telemetry_OSCrash_probableCauseDriverChecksum")]
    public static extern IntPtr OSCrash_probableCauseDriverChecksum(HandleRef jarg1);

    [DllImport("TelemetryDotNetStatic", EntryPoint="CSharp_Telemetry_OSCrash_currentDriver")]
    public static extern IntPtr OSCrash_currentDriver(HandleRef jarg1);

    [DllImport("TelemetryDotNetStatic", EntryPoint="CSharp_Telemetry_OSCrash_currentDriverTimestamp")]
    public static extern IntPtr OSCrash_currentDriverTimestamp(HandleRef jarg1);

    [DllImport("TelemetryDotNetStatic", EntryPoint="CSharp_Telemetry_OSCrash_currentDriverChecksum")]
    public static extern IntPtr OSCrash_currentDriverChecksum(HandleRef jarg1);

    /// <summary>
    /// The five currentDriver accessors mirror the four probableCauseDriver ones plus version and
    /// vendor. All return raw pointers.
    /// </summary>
    [DllImport("TelemetryDotNetStatic", EntryPoint="CSharp_Telemetry_OSCrash_currentDriverVersion")]
    public static extern IntPtr OSCrash_currentDriverVersion(HandleRef jarg1);

    [DllImport("TelemetryDotNetStatic", EntryPoint="CSharp_Telemetry_OSCrash_currentDriverVendor")]
    public static extern IntPtr OSCrash_currentDriverVendor(HandleRef jarg1);

    [DllImport("TelemetryDotNetStatic", EntryPoint="CSharp_Telemetry_delete_OSCrash")]
    public static extern void delete_OSCrash(HandleRef jarg1);

    /// <summary>
    /// OSHibernateTime and OSShutdownTime each take a ulong and four handles for four accessors.
    /// OSSleepTime below takes two handles and OSStartupTime seven, again one handle per accessor.
    /// </summary>
    [DllImport("TelemetryDotNetStatic", EntryPoint="CSharp_Telemetry_new_OSHibernateTime")]
    public static extern IntPtr new_OSHibernateTime([MarshalAs(UnmanagedType.U8)] ulong jarg1, HandleRef jarg2, HandleRef jarg3, HandleRef jarg4, HandleRef jarg5);

    [DllImport("TelemetryDotNetStatic", EntryPoint="CSharp_Telemetry_OSHibernateTime_utcTimestamp")]
    public static extern ulong OSHibernateTime_utcTimestamp(HandleRef jarg1);

    [DllImport("TelemetryDotNetStatic", EntryPoint="CSharp_Telemetry_OSHibernateTime_suspendTime")]
    public static extern IntPtr OSHibernateTime_suspendTime(HandleRef jarg1);

    [DllImport("TelemetryDotNetStatic", EntryPoint="CSharp_Telemetry_OSHibernateTime_resumeTime")]
    public static extern IntPtr OSHibernateTime_resumeTime(HandleRef jarg1);

    [DllImport("TelemetryDotNetStatic", EntryPoint="CSharp_Telemetry_OSHibernateTime_hibernateReadTime")]
    public static extern IntPtr OSHibernateTime_hibernateReadTime(HandleRef jarg1);

    [DllImport("TelemetryDotNetStatic", EntryPoint="CSharp_Telemetry_OSHibernateTime_hibernateWriteTime")]
    public static extern IntPtr OSHibernateTime_hibernateWriteTime(HandleRef jarg1);

    [DllImport("TelemetryDotNetStatic", EntryPoint="CSharp_Telemetry_delete_OSHibernateTime")]
    public static extern void delete_OSHibernateTime(HandleRef jarg1);

    /// <summary>
    /// A ulong and four handles for shutdownTime, shutdownNotificationTime, servicesTime and
    /// kernelTime. The durations cross as handles, not integers.
    /// </summary>
    [DllImport("TelemetryDotNetStatic", EntryPoint="CSharp_Telemetry_new_OSShutdownTime")]
    public static extern IntPtr new_OSShutdownTime([MarshalAs(UnmanagedType.U8)] ulong jarg1, HandleRef jarg2, HandleRef jarg3, HandleRef jarg4, HandleRef jarg5);

    [DllImport("TelemetryDotNetStatic", EntryPoint="CSharp_Telemetry_OSShutdownTime_utcTimestamp")]
    public static extern ulong OSShutdownTime_utcTimestamp(HandleRef jarg1);

    [DllImport("TelemetryDotNetStatic", EntryPoint="CSharp_Telemetry_OSShutdownTime_shutdownTime")]
    public static extern IntPtr OSShutdownTime_shutdownTime(HandleRef jarg1);

    [DllImport("TelemetryDotNetStatic", EntryPoint="CSharp_Telemetry_OSShutdownTime_shutdownNotificationTime")]
    public static extern IntPtr OSShutdownTime_shutdownNotificationTime(HandleRef jarg1);

    [DllImport("TelemetryDotNetStatic", EntryPoint="CSharp_Telemetry_OSShutdownTime_servicesTime")]
    public static extern IntPtr OSShutdownTime_servicesTime(HandleRef jarg1);

    [DllImport("TelemetryDotNetStatic", EntryPoint="CSharp_Telemetry_OSShutdownTime_kernelTime")]
    public static extern IntPtr OSShutdownTime_kernelTime(HandleRef jarg1);

    [DllImport("TelemetryDotNetStatic", EntryPoint="CSharp_Telemetry_delete_OSShutdownTime")]
    public static extern void delete_OSShutdownTime(HandleRef jarg1);

    /// <summary>
    /// The smallest timing record: a ulong and two handles for suspendTime and resumeTime, the same
    /// two accessor names OSHibernateTime starts with.
    /// </summary>
    [DllImport("TelemetryDotNetStatic", EntryPoint="CSharp_Telemetry_new_OSSleepTime")]
    public static extern IntPtr new_OSSleepTime([MarshalAs(UnmanagedType.U8)] ulong jarg1, HandleRef jarg2, HandleRef jarg3);

    [DllImport("TelemetryDotNetStatic", EntryPoint="CSharp_Telemetry_OSSleepTime_utcTimestamp")]
    public static extern ulong OSSleepTime_utcTimestamp(HandleRef jarg1);

    [DllImport("TelemetryDotNetStatic", EntryPoint="CSharp_Telemetry_OSSleepTime_suspendTime")]
    public static extern IntPtr OSSleepTime_suspendTime(HandleRef jarg1);

    [DllImport("TelemetryDotNetStatic", EntryPoint="CSharp_Telemetry_OSSleepTime_resumeTime")]
    public static extern IntPtr OSSleepTime_resumeTime(HandleRef jarg1);

    [DllImport("TelemetryDotNetStatic", EntryPoint="CSharp_Telemetry_delete_OSSleepTime")]
    public static extern void delete_OSSleepTime(HandleRef jarg1);

    /// <summary>
    /// A ulong and seven handles for the seven accessors bootTimeTotal through servicesTime.
    /// bootNumApps is a count by name but still crosses as a handle.
    /// </summary>
    [DllImport("TelemetryDotNetStatic", EntryPoint="CSharp_Telemetry_new_OSStartupTime")]
    public static extern IntPtr new_OSStartupTime([MarshalAs(UnmanagedType.U8)] ulong jarg1, HandleRef jarg2, HandleRef jarg3, HandleRef jarg4, HandleRef jarg5, HandleRef jarg6, HandleRef jarg7, HandleRef jarg8);

    [DllImport("TelemetryDotNetStatic", EntryPoint="CSharp_Telemetry_OSStartupTime_utcTimestamp")]
    public static extern ulong OSStartupTime_utcTimestamp(HandleRef jarg1);

    [DllImport("TelemetryDotNetStatic", EntryPoint="CSharp_Telemetry_OSStartupTime_bootTimeTotal")]
    public static extern IntPtr OSStartupTime_bootTimeTotal(HandleRef jarg1);

    [DllImport("TelemetryDotNetStatic", EntryPoint="CSharp_Telemetry_OSStartupTime_bootTimeToDesktop")]
    public static extern IntPtr OSStartupTime_bootTimeToDesktop(HandleRef jarg1);

    [DllImport("TelemetryDotNetStatic", EntryPoint="CSharp_Telemetry_OSStartupTime_bootTimeToDesktopToIdle")]
    public static extern IntPtr OSStartupTime_bootTimeToDesktopToIdle(HandleRef jarg1);

    [DllImport("TelemetryDotNetStatic", EntryPoint="CSharp_Telemetry_OSStartupTime_bootNumApps")]
    public static extern IntPtr OSStartupTime_bootNumApps(HandleRef jarg1);

    [DllImport("TelemetryDotNetStatic", EntryPoint="CSharp_Telemetry_OSStartupTime_driversTime")]
    public static extern IntPtr OSStartupTime_driversTime(HandleRef jarg1);

    [DllImport("TelemetryDotNetStatic", EntryPoint="CSharp_Telemetry_OSStartupTime_devicesTime")]
    public static extern IntPtr OSStartupTime_devicesTime(HandleRef jarg1);

    [DllImport("TelemetryDotNetStatic", EntryPoint="CSharp_Telemetry_OSStartupTime_servicesTime")]
    public static extern IntPtr OSStartupTime_servicesTime(HandleRef jarg1);

    [DllImport("TelemetryDotNetStatic", EntryPoint="CSharp_Telemetry_delete_OSStartupTime")]
    public static extern void delete_OSStartupTime(HandleRef jarg1);

    /// <summary>
    /// Unlike the other OS records, its two non-timestamp values arrive as strings, not handles.
    /// reportId and uid are therefore built from temporary UTF-16 copies that native code has to
    /// copy for itself.
    /// </summary>
    [DllImport("TelemetryDotNetStatic", EntryPoint="CSharp_Telemetry_new_OSUnexpectedShutdown")]
    public static extern IntPtr new_OSUnexpectedShutdown([MarshalAs(UnmanagedType.U8)] ulong jarg1, [MarshalAs(UnmanagedType.LPWStr)] string jarg2, [MarshalAs(UnmanagedType.LPWStr)] string jarg3);

    [DllImport("TelemetryDotNetStatic", EntryPoint="CSharp_Telemetry_OSUnexpectedShutdown_utcTimestamp")]
    public static extern ulong OSUnexpectedShutdown_utcTimestamp(HandleRef jarg1);

    [DllImport("TelemetryDotNetStatic", EntryPoint="CSharp_Telemetry_OSUnexpectedShutdown_reportId")]
    public static extern IntPtr OSUnexpectedShutdown_reportId(HandleRef jarg1);

    [DllImport("TelemetryDotNetStatic", EntryPoint="CSharp_Telemetry_OSUnexpectedShutdown_uid")]
    public static extern IntPtr OSUnexpectedShutdown_uid(HandleRef jarg1);

    [DllImport("TelemetryDotNetStatic", EntryPoint="CSharp_Telemetry_delete_OSUnexpectedShutdown")]
    public static extern void delete_OSUnexpectedShutdown(HandleRef jarg1);

    /// <summary>
    /// Unlike Build, whose four uint values are fixed by new_Build, UpdaterBuild has a no-argument
    /// constructor and _set/_get pairs, so its fields are written one at a time after creation.
    /// uint passes by value, so values above int.MaxValue stay intact.
    /// </summary>
    [DllImport("TelemetryDotNetStatic", EntryPoint="CSharp_Telemetry_UpdaterBuild_major_set")]
    public static extern void UpdaterBuild_major_set(HandleRef jarg1, uint jarg2);

    /// <summary>
    /// Each _get returns the uint by value, so reading a field right after its _set shows the
    /// stored value with no pointer handling.
    /// </summary>
    [DllImport("TelemetryDotNetStatic", EntryPoint="CSharp_Telemetry_UpdaterBuild_major_get")]
    public static extern uint UpdaterBuild_major_get(HandleRef jarg1);

    [DllImport("TelemetryDotNetStatic", EntryPoint="CSharp_Telemetry_UpdaterBuild_minor_set")]
    public static extern void UpdaterBuild_minor_set(HandleRef jarg1, uint jarg2);

    [DllImport("TelemetryDotNetStatic", EntryPoint="CSharp_Telemetry_UpdaterBuild_minor_get")]
    public static extern uint UpdaterBuild_minor_get(HandleRef jarg1);

    [DllImport("TelemetryDotNetStatic", EntryPoint="CSharp_Telemetry_UpdaterBuild_buildId_set")]
    public static extern void UpdaterBuild_buildId_set(HandleRef jarg1, uint jarg2);

    [DllImport("TelemetryDotNetStatic", EntryPoint="CSharp_Telemetry_UpdaterBuild_buildId_get")]
    public static extern uint UpdaterBuild_buildId_get(HandleRef jarg1);

    [DllImport("TelemetryDotNetStatic", EntryPoint="CSharp_Telemetry_UpdaterBuild_revision_set")]
    public static extern void UpdaterBuild_revision_set(HandleRef jarg1, uint jarg2);

    [DllImport("TelemetryDotNetStatic", EntryPoint="CSharp_Telemetry_UpdaterBuild_revision_get")]
    public static extern uint UpdaterBuild_revision_get(HandleRef jarg1);

    /// <summary>
    /// Takes no inputs. Until the _set calls run, the four getters report whatever values native
    /// construction leaves there.
    /// </summary>
    [DllImport("TelemetryDotNetStatic", EntryPoint="CSharp_Telemetry_new_UpdaterBuild")]
    public static extern IntPtr new_UpdaterBuild();

    [DllImport("TelemetryDotNetStatic", EntryPoint="CSharp_Telemetry_delete_UpdaterBuild")]
    public static extern void delete_UpdaterBuild(HandleRef jarg1);

    /// <summary>
    /// UpdaterLaunched takes nothing and exposes only utcTimestamp, so its one value has to be
    /// produced natively.
    /// </summary>
    [DllImport("TelemetryDotNetStatic", EntryPoint="CSharp_Telemetry_new_UpdaterLaunched")]
    public static extern IntPtr new_UpdaterLaunched();

    [DllImport("TelemetryDotNetStatic", EntryPoint="CSharp_Telemetry_UpdaterLaunched_utcTimestamp")]
    public static extern ulong UpdaterLaunched_utcTimestamp(HandleRef jarg1);

    [DllImport("TelemetryDotNetStatic", EntryPoint="CSharp_Telemetry_delete_UpdaterLaunched")]
    public static extern void delete_UpdaterLaunched(HandleRef jarg1);

    /// <summary>
    /// A string and four handles for five accessors, productName through upgradePath.
    /// installedVersions returns a raw pointer, and VectorUpdaterBuild below is the vector type
    /// declared for UpdaterBuild elements.
    /// </summary>
    [DllImport("TelemetryDotNetStatic", EntryPoint="CSharp_Telemetry_new_UpdaterAvailableProductUpdate")]
    public static extern IntPtr new_UpdaterAvailableProductUpdate([MarshalAs(UnmanagedType.LPWStr)] string jarg1, HandleRef jarg2, HandleRef jarg3, HandleRef jarg4, HandleRef jarg5);

    [DllImport("TelemetryDotNetStatic", EntryPoint="CSharp_Telemetry_UpdaterAvailableProductUpdate_utcTimestamp")]
    public static extern ulong UpdaterAvailableProductUpdate_utcTimestamp(HandleRef jarg1);

    [DllImport("TelemetryDotNetStatic", EntryPoint="CSharp_Telemetry_UpdaterAvailableProductUpdate_productName")]
    public static extern IntPtr UpdaterAvailableProductUpdate_productName(HandleRef jarg1);

    [DllImport("TelemetryDotNetStatic", EntryPoint="CSharp_Telemetry_UpdaterAvailableProductUpdate_installedVersions")]
    public static extern IntPtr UpdaterAvailableProductUpdate_installedVersions(HandleRef jarg1);

    [DllImport("TelemetryDotNetStatic", EntryPoint="CSharp_Telemetry_UpdaterAvailableProductUpdate_latestInstalledVersion")]
    public static extern IntPtr UpdaterAvailableProductUpdate_latestInstalledVersion(HandleRef jarg1);

    [DllImport("TelemetryDotNetStatic", EntryPoint="CSharp_Telemetry_UpdaterAvailableProductUpdate_availableVersionToInstall")]
    public static extern IntPtr UpdaterAvailableProductUpdate_availableVersionToInstall(HandleRef jarg1);

    [DllImport("TelemetryDotNetStatic", EntryPoint="CSharp_Telemetry_UpdaterAvailableProductUpdate_upgradePath")]
    public static extern IntPtr UpdaterAvailableProductUpdate_upgradePath(HandleRef jarg1);

    [DllImport("TelemetryDotNetStatic", EntryPoint="CSharp_Telemetry_delete_UpdaterAvailableProductUpdate")]
    public static extern void delete_UpdaterAvailableProductUpdate(HandleRef jarg1);

    /// <summary>
    /// A string and three handles for event_, description, downloadBytesCompleted and
    /// downloadBytesTotal. The byte counts cross as handles, not integers, so no 32-bit limit
    /// applies on the managed side.
    /// </summary>
    [DllImport("TelemetryDotNetStatic", EntryPoint="CSharp_Telemetry_new_UpdaterDownloadProductUpdate")]
    public static extern IntPtr new_UpdaterDownloadProductUpdate([MarshalAs(UnmanagedType.LPWStr)] string jarg1, HandleRef jarg2, HandleRef jarg3, HandleRef jarg4);

    [DllImport("TelemetryDotNetStatic", EntryPoint="CSharp_Telemetry_UpdaterDownloadProductUpdate_utcTimestamp")]
    public static extern ulong UpdaterDownloadProductUpdate_utcTimestamp(HandleRef jarg1);

    [DllImport("TelemetryDotNetStatic", EntryPoint="CSharp_Telemetry_UpdaterDownloadProductUpdate_event_")]
    public static extern IntPtr UpdaterDownloadProductUpdate_event_(HandleRef jarg1);

    [DllImport("TelemetryDotNetStatic", EntryPoint="CSharp_Telemetry_UpdaterDownloadProductUpdate_description")]
    public static extern IntPtr UpdaterDownloadProductUpdate_description(HandleRef jarg1);

    [DllImport("TelemetryDotNetStatic", EntryPoint="CSharp_Telemetry_UpdaterDownloadProductUpdate_downloadBytesCompleted")]
    public static extern IntPtr UpdaterDownloadProductUpdate_downloadBytesCompleted(HandleRef jarg1);

    [DllImport("TelemetryDotNetStatic", EntryPoint="CSharp_Telemetry_UpdaterDownloadProductUpdate_downloadBytesTotal")]
    public static extern IntPtr UpdaterDownloadProductUpdate_downloadBytesTotal(HandleRef jarg1);

    [DllImport("TelemetryDotNetStatic", EntryPoint="CSharp_Telemetry_delete_UpdaterDownloadProductUpdate")]
    public static extern void delete_UpdaterDownloadProductUpdate(HandleRef jarg1);

    /// <summary>
    /// Two strings and two handles for event_, productName, build and description. build returns a
    /// raw pointer, not an UpdaterBuild wrapper.
    /// </summary>
    [DllImport("TelemetryDotNetStatic", EntryPoint="CSharp_Telemetry_new_UpdaterExecuteInstaller")]
    public static extern IntPtr new_UpdaterExecuteInstaller([MarshalAs(UnmanagedType.LPWStr)] string jarg1, [MarshalAs(UnmanagedType.LPWStr)] string jarg2, HandleRef jarg3, HandleRef jarg4);

    [DllImport("TelemetryDotNetStatic", EntryPoint="CSharp_Telemetry_UpdaterExecuteInstaller_utcTimestamp")]
    public static extern ulong UpdaterExecuteInstaller_utcTimestamp(HandleRef jarg1);

    [DllImport("TelemetryDotNetStatic", EntryPoint="CSharp_Telemetry_UpdaterExecuteInstaller_event_")]
    public static extern IntPtr UpdaterExecuteInstaller_event_(HandleRef jarg1);

    [DllImport("TelemetryDotNetStatic", EntryPoint="CSharp_Telemetry_UpdaterExecuteInstaller_productName")]
    public static extern IntPtr UpdaterExecuteInstaller_productName(HandleRef jarg1);

    [DllImport("TelemetryDotNetStatic", EntryPoint="CSharp_Telemetry_UpdaterExecuteInstaller_build")]
    public static extern IntPtr UpdaterExecuteInstaller_build(HandleRef jarg1);

    [DllImport("TelemetryDotNetStatic", EntryPoint="CSharp_Telemetry_UpdaterExecuteInstaller_description")]
    public static extern IntPtr UpdaterExecuteInstaller_description(HandleRef jarg1);

    [DllImport("TelemetryDotNetStatic", EntryPoint="CSharp_Telemetry_delete_UpdaterExecuteInstaller")]
    public static extern void delete_UpdaterExecuteInstaller(HandleRef jarg1);

    /// <summary>
    /// A string, a uint, two ints and a handle, for trackingId, addonVersion (uint), recordType and
    /// determination (both int), and reason, so each scalar accessor's type matches one argument's
    /// type. AddonAction returns addonVersion as ulong and Click and View return it as IntPtr, so
    /// the same field name has three marshaled forms and values cannot move between them without
    /// conversion.
    /// </summary>
    [DllImport("TelemetryDotNetStatic", EntryPoint="CSharp_Telemetry_new_Addon")]
    public static extern IntPtr new_Addon([MarshalAs(UnmanagedType.LPWStr)] string jarg1, uint jarg2, int jarg3, int jarg4, HandleRef jarg5);

    [DllImport("TelemetryDotNetStatic", EntryPoint="CSharp_Telemetry_Addon_trackingId")]
    public static extern IntPtr Addon_trackingId(HandleRef jarg1);

    [DllImport("TelemetryDotNetStatic", EntryPoint="CSharp_Telemetry_Addon_addonVersion")]
    public static extern uint Addon_addonVersion(HandleRef jarg1);

    [DllImport("TelemetryDotNetStatic", EntryPoint="CSharp_Telemetry_Addon_recordType")]
    public static extern int Addon_recordType(HandleRef jarg1);

    [DllImport("TelemetryDotNetStatic", EntryPoint="CSharp_Telemetry_Addon_determination")]
    public static extern int Addon_determination(HandleRef jarg1);

    [DllImport("TelemetryDotNetStatic", EntryPoint="CSharp_Telemetry_Addon_reason")]
    public static extern IntPtr Addon_reason(HandleRef jarg1);

    [DllImport("TelemetryDotNetStatic", EntryPoint="CSharp_Telemetry_Addon_utcTimestamp")]
    public static extern ulong Addon_utcTimestamp(HandleRef jarg1);

    [DllImport("TelemetryDotNetStatic", EntryPoint="CSharp_Telemetry_delete_Addon")]
    public static extern void delete_Addon(HandleRef jarg1);

    /// <summary>
    /// The ulong has no MarshalAs here, unlike the record constructors from Alert onward. ulong's
    /// default marshaling is already an unsigned 64-bit value, so both forms pass the same bits.
    /// </summary>
    [DllImport("TelemetryDotNetStatic", EntryPoint="CSharp_Telemetry_new_AddonAction")]
    public static extern IntPtr new_AddonAction([MarshalAs(UnmanagedType.LPWStr)] string jarg1, ulong jarg2, [MarshalAs(UnmanagedType.LPWStr)] string jarg3, HandleRef jarg4, HandleRef jarg5);

    [DllImport("TelemetryDotNetStatic", EntryPoint="CSharp_Telemetry_AddonAction_trackingId")]
    public static extern IntPtr AddonAction_trackingId(HandleRef jarg1);

    [DllImport("TelemetryDotNetStatic", EntryPoint="CSharp_Telemetry_AddonAction_addonVersion")]
    public static extern ulong AddonAction_addonVersion(HandleRef jarg1);

    [DllImport("TelemetryDotNetStatic", EntryPoint="CSharp_Telemetry_AddonAction_action")]
    public static extern IntPtr AddonAction_action(HandleRef jarg1);

    [DllImport("TelemetryDotNetStatic", EntryPoint="CSharp_Telemetry_AddonAction_details")]
    public static extern IntPtr AddonAction_details(HandleRef jarg1);

    [DllImport("TelemetryDotNetStatic", EntryPoint="CSharp_Telemetry_AddonAction_utcTimestamp")]
    public static extern ulong AddonAction_utcTimestamp(HandleRef jarg1);

    /// <summary>
    /// metadata returns a raw pointer. Click_metadata below has the same shape.
    /// </summary>
    [DllImport("TelemetryDotNetStatic", EntryPoint="CSharp_Telemetry_AddonAction_metadata")]
    public static extern IntPtr AddonAction_metadata(HandleRef jarg1);

    [DllImport("TelemetryDotNetStatic", EntryPoint="CSharp_Telemetry_delete_AddonAction")]
    public static extern void delete_AddonAction(HandleRef jarg1);

    /// <summary>
    /// Three strings and four handles, seven arguments for the seven accessors objectId through
    /// metadata. The fifth argument is a string between handles, so the arguments are not grouped
    /// by type and wrappers must follow positions exactly.
    /// </summary>
    [DllImport("TelemetryDotNetStatic", EntryPoint="CSharp_Telemetry_new_Click")]
    public static extern IntPtr new_Click([MarshalAs(UnmanagedType.LPWStr)] string jarg1, [MarshalAs(UnmanagedType.LPWStr)] string jarg2, HandleRef jarg3, HandleRef jarg4, [MarshalAs(UnmanagedType.LPWStr)] string jarg5, HandleRef jarg6, HandleRef jarg7);

    [DllImport("TelemetryDotNetStatic", EntryPoint="CSharp_Telemetry_Click_objectId")]
    public static extern IntPtr Click_objectId(HandleRef jarg1);

    [DllImport("TelemetryDotNetStatic", EntryPoint="CSharp_Telemetry_Click_parentId")]
    public static extern IntPtr Click_parentId(HandleRef jarg1);

    [DllImport("TelemetryDotNetStatic", EntryPoint="CSharp_Telemetry_Click_trackingId")]
    public static extern IntPtr Click_trackingId(HandleRef jarg1);

    [DllImport("TelemetryDotNetStatic", EntryPoint="CSharp_Telemetry_Click_addonVersion")]
    public static extern IntPtr Click_addonVersion(HandleRef jarg1);

    [DllImport("TelemetryDotNetStatic", EntryPoint="CSharp_Telemetry_Click_action")]
    public static extern IntPtr Click_action(HandleRef jarg1);

    [DllImport("TelemetryDotNetStatic", EntryPoint="CSharp_Telemetry_Click_description")]
    public static extern IntPtr Click_description(HandleRef jarg1);

    [DllImport("TelemetryDotNetStatic", EntryPoint="CSharp_Telemetry_Click_utcTimestamp")]
    public static extern ulong Click_utcTimestamp(HandleRef jarg1);

    [DllImport("TelemetryDotNetStatic", EntryPoint="CSharp_Telemetry_Click_metadata")]
    public static extern IntPtr Click_metadata(HandleRef jarg1);

    [DllImport("TelemetryDotNetStatic", EntryPoint="CSharp_Telemetry_delete_Click")]
    public static extern void delete_Click(HandleRef jarg1);

    /// <summary>
    /// One string and three handles for four accessors. View has the same identifying accessors as
    /// Click, objectId, parentId, trackingId and addonVersion, without action, description or
    /// metadata.
    /// </summary>
    [DllImport("TelemetryDotNetStatic", EntryPoint="CSharp_Telemetry_new_View")]
    public static extern IntPtr new_View([MarshalAs(UnmanagedType.LPWStr)] string jarg1, HandleRef jarg2, HandleRef jarg3, HandleRef jarg4);

    [DllImport("TelemetryDotNetStatic", EntryPoint="CSharp_Telemetry_View_objectId")]
    public static extern IntPtr View_objectId(HandleRef jarg1);

    [DllImport("TelemetryDotNetStatic", EntryPoint="CSharp_Telemetry_View_trackingId")]
    public static extern IntPtr View_trackingId(HandleRef jarg1);

    [DllImport("TelemetryDotNetStatic", EntryPoint="CSharp_Telemetry_View_addonVersion")]
    public static extern IntPtr View_addonVersion(HandleRef jarg1);

    [DllImport("TelemetryDotNetStatic", EntryPoint="CSharp_Telemetry_View_parentId")]
    public static extern IntPtr View_parentId(HandleRef jarg1);

    [DllImport("TelemetryDotNetStatic", EntryPoint="CSharp_Telemetry_View_utcTimestamp")]
    public static extern ulong View_utcTimestamp(HandleRef jarg1);

    [DllImport("TelemetryDotNetStatic", EntryPoint="CSharp_Telemetry_delete_View")]
    public static extern void delete_View(HandleRef jarg1);

    /// <summary>
    /// The ...SwigImpl types have a delete entry and method entries but no new_ entry here, so
    /// their instances only reach managed code as pointers returned from other calls.
    /// </summary>
    [DllImport("TelemetryDotNetStatic", EntryPoint="CSharp_Telemetry_delete_IConfigurationParserProviderSwigImpl")]
    public static extern void delete_IConfigurationParserProviderSwigImpl(HandleRef jarg1);

    /// <summary>
    /// Takes the parser handle and configuration text as one UTF-16 string and returns IntPtr.
    /// XMLThrottleConfigurationParser_parseConfiguration below has the identical signature.
    /// </summary>
    [DllImport("TelemetryDotNetStatic", EntryPoint="CSharp_Telemetry_IConfigurationParserProviderSwigImpl_parseConfiguration")]
    public static extern IntPtr IConfigurationParserProviderSwigImpl_parseConfiguration(HandleRef jarg1, [MarshalAs(UnmanagedType.LPWStr)] string jarg2);

    /// <summary>
    /// IThrottleConfigurationProvider also has no new_ entry. timeWindow is its only method here,
    /// and XMLThrottleConfigurationProvider exposes the same accessor through its own entry point.
    /// </summary>
    [DllImport("TelemetryDotNetStatic", EntryPoint="CSharp_Telemetry_delete_IThrottleConfigurationProvider")]
    public static extern void delete_IThrottleConfigurationProvider(HandleRef jarg1);

    [DllImport("TelemetryDotNetStatic", EntryPoint="CSharp_Telemetry_IThrottleConfigurationProvider_timeWindow")]
    public static extern IntPtr IThrottleConfigurationProvider_timeWindow(HandleRef jarg1);

    [DllImport("TelemetryDotNetStatic", EntryPoint="CSharp_Telemetry_XMLThrottleConfigurationParser_parseConfiguration")]
    public static extern IntPtr XMLThrottleConfigurationParser_parseConfiguration(HandleRef jarg1, [MarshalAs(UnmanagedType.LPWStr)] string jarg2);

    /// <summary>
    /// A no-argument constructor. The resulting parser handle is what parseConfiguration takes as
    /// jarg1.
    /// </summary>
    [DllImport("TelemetryDotNetStatic", EntryPoint="CSharp_Telemetry_new_XMLThrottleConfigurationParser")]
    public static extern IntPtr new_XMLThrottleConfigurationParser();

    [DllImport("TelemetryDotNetStatic", EntryPoint="CSharp_Telemetry_delete_XMLThrottleConfigurationParser")]
    public static extern void delete_XMLThrottleConfigurationParser(HandleRef jarg1);

    /// <summary>
    /// Takes a handle and a string. createXMLThrottleConfigurationProvider below takes only a
    /// handle, so the two creation paths differ in whether the managed side supplies this string.
    /// </summary>
    [DllImport("TelemetryDotNetStatic", EntryPoint="CSharp_Telemetry_new_XMLThrottleConfigurationProvider")]
    public static extern IntPtr new_XMLThrottleConfigurationProvider(HandleRef jarg1, [MarshalAs(UnmanagedType.LPWStr)] string jarg2);

    [DllImport("TelemetryDotNetStatic", EntryPoint="CSharp_Telemetry_XMLThrottleConfigurationProvider_timeWindow")]
    public static extern IntPtr XMLThrottleConfigurationProvider_timeWindow(HandleRef jarg1);

    [DllImport("TelemetryDotNetStatic", EntryPoint="CSharp_Telemetry_delete_XMLThrottleConfigurationProvider")]
    public static extern void delete_XMLThrottleConfigurationProvider(HandleRef jarg1);

    /// <summary>
    /// Returns IntPtr like new_XMLThrottleConfigurationProvider.
    /// XMLThrottleConfigurationProvider_SWIGSmartPtrUpcast near the end takes a raw pointer of this
    /// type and returns another raw pointer.
    /// </summary>
    [DllImport("TelemetryDotNetStatic", EntryPoint="CSharp_Telemetry_createXMLThrottleConfigurationProvider")]
    public static extern IntPtr createXMLThrottleConfigurationProvider(HandleRef jarg1);

    [DllImport("TelemetryDotNetStatic", EntryPoint="CSharp_Telemetry_delete_IRecordBufferProviderSwigImpl")]
    public static extern void delete_IRecordBufferProviderSwigImpl(HandleRef jarg1);

    /// <summary>
    /// writeRecordData and writeBatchRecordData each take one handle besides the provider, so
    /// single and batch writes differ only in the native type behind jarg2. Both report a four-byte
    /// boolean.
    /// </summary>
    [DllImport("TelemetryDotNetStatic", EntryPoint="CSharp_Telemetry_IRecordBufferProviderSwigImpl_writeRecordData")]
    public static extern bool IRecordBufferProviderSwigImpl_writeRecordData(HandleRef jarg1, HandleRef jarg2);

    [DllImport("TelemetryDotNetStatic", EntryPoint="CSharp_Telemetry_IRecordBufferProviderSwigImpl_writeBatchRecordData")]
    public static extern bool IRecordBufferProviderSwigImpl_writeBatchRecordData(HandleRef jarg1, HandleRef jarg2);

    /// <summary>
    /// Proxy has set/get pairs for Host, Port, UserName and Password, each passing its value as a
    /// HandleRef rather than a string or int, so Port is a native object too. The setter's
    /// HandleRef keeps the value's wrapper alive only for the call; the signature does not show
    /// whether native code copies the value or keeps a reference.
    /// </summary>
    [DllImport("TelemetryDotNetStatic", EntryPoint="CSharp_Telemetry_Proxy_Host_set")]
    public static extern void Proxy_Host_set(HandleRef jarg1, HandleRef jarg2);

    [DllImport("TelemetryDotNetStatic", EntryPoint="CSharp_Telemetry_Proxy_Host_get")]
    public static extern IntPtr Proxy_Host_get(HandleRef jarg1);

    [DllImport("TelemetryDotNetStatic", EntryPoint="CSharp_Telemetry_Proxy_Port_set")]
    public static extern void Proxy_Port_set(HandleRef jarg1, HandleRef jarg2);

    [DllImport("TelemetryDotNetStatic", EntryPoint="CSharp_Telemetry_Proxy_Port_get")]
    public static extern IntPtr Proxy_Port_get(HandleRef jarg1);

    [DllImport("TelemetryDotNetStatic", EntryPoint="CSharp_Telemetry_Proxy_UserName_set")]
    public static extern void Proxy_UserName_set(HandleRef jarg1, HandleRef jarg2);

    [DllImport("TelemetryDotNetStatic", EntryPoint="CSharp_Telemetry_Proxy_UserName_get")]
    public static extern IntPtr Proxy_UserName_get(HandleRef jarg1);

    [DllImport("TelemetryDotNetStatic", EntryPoint="CSharp_Telemetry_Proxy_Password_set")]
    public static extern void Proxy_Password_set(HandleRef jarg1, HandleRef jarg2);

    [DllImport("TelemetryDotNetStatic", EntryPoint="CSharp_Telemetry_Proxy_Password_get")]
    public static extern IntPtr Proxy_Password_get(HandleRef jarg1);

    /// <summary>
    /// Default construction only. The four fields hold native defaults until the _set calls run,
    /// and the three setProxy entries take the resulting handle.
    /// </summary>
    [DllImport("TelemetryDotNetStatic", EntryPoint="CSharp_Telemetry_new_Proxy")]
    public static extern IntPtr new_Proxy();

    [DllImport("TelemetryDotNetStatic", EntryPoint="CSharp_Telemetry_delete_Proxy")]
    public static extern void delete_Proxy(HandleRef jarg1);

    [DllImport("TelemetryDotNetStatic", EntryPoint="CSharp_Telemetry_delete_IUploadProvider")]
    public static extern void delete_IUploadProvider(HandleRef jarg1);

    [DllImport("TelemetryDotNetStatic", EntryPoint="CSharp_Telemetry_IUploadProvider_setProxy")]
    public static extern void IUploadProvider_setProxy(HandleRef jarg1, HandleRef jarg2);

    /// <summary>
    /// uploadData has two overloads, three handles and two, the shorter one without the last
    /// argument. Both return a four-byte boolean.
    /// </summary>
    [DllImport("TelemetryDotNetStatic", EntryPoint="CSharp_Telemetry_IUploadProvider_uploadData__SWIG_0")]
    public static extern bool IUploadProvider_uploadData__SWIG_0(HandleRef jarg1, HandleRef jarg2, HandleRef jarg3);

    [DllImport("TelemetryDotNetStatic", EntryPoint="CSharp_Telemetry_IUploadProvider_uploadData__SWIG_1")]
    public static extern bool IUploadProvider_uploadData__SWIG_1(HandleRef jarg1, HandleRef jarg2);

    /// <summary>
    /// buildUploadDataBatch returns IntPtr from one input handle, and both uploadDataBatch
    /// overloads return IntPtr as well. Batch results are native objects, not a success flag like
    /// uploadData's bool.
    /// </summary>
    [DllImport("TelemetryDotNetStatic", EntryPoint="CSharp_Telemetry_IUploadProvider_buildUploadDataBatch")]
    public static extern IntPtr IUploadProvider_buildUploadDataBatch(HandleRef jarg1, HandleRef jarg2);

    [DllImport("TelemetryDotNetStatic", EntryPoint="CSharp_Telemetry_IUploadProvider_uploadDataBatch__SWIG_0")]
    public static extern IntPtr IUploadProvider_uploadDataBatch__SWIG_0(HandleRef jarg1, HandleRef jarg2, HandleRef jarg3);

    [DllImport("TelemetryDotNetStatic", EntryPoint="CSharp_Telemetry_IUploadProvider_uploadDataBatch__SWIG_1")]
    public static extern IntPtr IUploadProvider_uploadDataBatch__SWIG_1(HandleRef jarg1, HandleRef jarg2);

    /// <summary>
    /// IUploadProvider has both new_ and director_connect, unlike FirehoseUploadProvider and
    /// S3UploadProvider, which have constructors but no connect entry.
    /// </summary>
    [DllImport("TelemetryDotNetStatic", EntryPoint="CSharp_Telemetry_new_IUploadProvider")]
    public static extern IntPtr new_IUploadProvider();

    /// <summary>
    /// Six delegates, the same count as the six IUploadProvider method entries above: setProxy, two
    /// uploadData, buildUploadDataBatch and two uploadDataBatch. As with IConfiguration, this call
    /// does not root the delegates, so managed code must keep them referenced for as long as native
    /// code can invoke them.
    /// </summary>
    [DllImport("TelemetryDotNetStatic", EntryPoint="CSharp_Telemetry_IUploadProvider_director_connect")]
    public static extern void IUploadProvider_director_connect(HandleRef jarg1, IUploadProvider.SwigDelegateIUploadProvider_0 delegate0, IUploadProvider.SwigDelegateIUploadProvider_1 delegate1, IUploadProvider.SwigDelegateIUploadProvider_2 delegate2, IUploadProvider.SwigDelegateIUploadProvider_3 delegate3, IUploadProvider.SwigDelegateIUploadProvider_4 delegate4, IUploadProvider.SwigDelegateIUploadProvider_5 delegate5);

    /// <summary>
    /// Two constructors: three strings, or none. The strings are temporary UTF-16 buffers valid
    /// only during the call, so a provider built with them depends on the native constructor
    /// copying all three.
    /// </summary>
    [DllImport("TelemetryDotNetStatic", EntryPoint="CSharp_Telemetry_new_FirehoseUploadProvider__SWIG_0")]
    public static extern IntPtr new_FirehoseUploadProvider__SWIG_0([MarshalAs(UnmanagedType.LPWStr)] string jarg1, [MarshalAs(UnmanagedType.LPWStr)] string jarg2, [MarshalAs(UnmanagedType.LPWStr)] string jarg3);

    [DllImport("TelemetryDotNetStatic", EntryPoint="CSharp_Telemetry_new_FirehoseUploadProvider__SWIG_1")]
    public static extern IntPtr new_FirehoseUploadProvider__SWIG_1();

    [DllImport("TelemetryDotNetStatic", EntryPoint="CSharp_Telemetry_delete_FirehoseUploadProvider")]
    public static extern void delete_FirehoseUploadProvider(HandleRef jarg1);

    /// <summary>
    /// FirehoseUploadProvider repeats the six IUploadProvider method entries with identical
    /// signatures under its own entry names, as S3UploadProvider does below.
    /// </summary>
    [DllImport("TelemetryDotNetStatic", EntryPoint="CSharp_Telemetry_FirehoseUploadProvider_setProxy")]
    public static extern void FirehoseUploadProvider_setProxy(HandleRef jarg1, HandleRef jarg2);

    [DllImport("TelemetryDotNetStatic", EntryPoint="CSharp_Telemetry_FirehoseUploadProvider_uploadData__SWIG_0")]
    public static extern bool FirehoseUploadProvider_uploadData__SWIG_0(HandleRef jarg1, HandleRef jarg2, HandleRef jarg3);

    [DllImport("TelemetryDotNetStatic", EntryPoint="CSharp_Telemetry_FirehoseUploadProvider_uploadData__SWIG_1")]
    public static extern bool FirehoseUploadProvider_uploadData__SWIG_1(HandleRef jarg1, HandleRef jarg2);

    [DllImport("TelemetryDotNetStatic", EntryPoint="CSharp_Telemetry_FirehoseUploadProvider_buildUploadDataBatch")]
    public static extern IntPtr FirehoseUploadProvider_buildUploadDataBatch(HandleRef jarg1, HandleRef jarg2);

    [DllImport("TelemetryDotNetStatic", EntryPoint="CSharp_Telemetry_FirehoseUploadProvider_uploadDataBatch__SWIG_0")]
    public static extern IntPtr FirehoseUploadProvider_uploadDataBatch__SWIG_0(HandleRef jarg1, HandleRef jarg2, HandleRef jarg3);

    [DllImport("TelemetryDotNetStatic", EntryPoint="CSharp_Telemetry_FirehoseUploadProvider_uploadDataBatch__SWIG_1")]
    public static extern IntPtr FirehoseUploadProvider_uploadDataBatch__SWIG_1(HandleRef jarg1, HandleRef jarg2);

    /// <summary>
    /// A default constructor and a five-string one. The five strings match, in count, the five
    /// get/set pairs below: AccessKey, SecretKey, Region, Bucket and KeyPrefix.
    /// </summary>
    [DllImport("TelemetryDotNetStatic", EntryPoint="CSharp_Telemetry_new_S3ConnectionSettings__SWIG_0")]
    public static extern IntPtr new_S3ConnectionSettings__SWIG_0();

    [DllImport("TelemetryDotNetStatic", EntryPoint="CSharp_Telemetry_new_S3ConnectionSettings__SWIG_1")]
    public static extern IntPtr new_S3ConnectionSettings__SWIG_1([MarshalAs(UnmanagedType.LPWStr)] string jarg1, [MarshalAs(UnmanagedType.LPWStr)] string jarg2, [MarshalAs(UnmanagedType.LPWStr)] string jarg3, [MarshalAs(UnmanagedType.LPWStr)] string jarg4, [MarshalAs(UnmanagedType.LPWStr)] string jarg5);

    /// <summary>
    /// The getters return IntPtr while the setters take marshaled strings. Reading a value back
    /// needs a native-to-managed conversion that this class does not declare.
    /// </summary>
    [DllImport("TelemetryDotNetStatic", EntryPoint="CSharp_Telemetry_S3ConnectionSettings_getAccessKey")]
    public static extern IntPtr S3ConnectionSettings_getAccessKey(HandleRef jarg1);

    [DllImport("TelemetryDotNetStatic", EntryPoint="CSharp_Telemetry_S3ConnectionSettings_getSecretKey")]
    public static extern IntPtr S3ConnectionSettings_getSecretKey(HandleRef jarg1);

    [DllImport("TelemetryDotNetStatic", EntryPoint="CSharp_Telemetry_S3ConnectionSettings_getRegion")]
    public static extern IntPtr S3ConnectionSettings_getRegion(HandleRef jarg1);

    [DllImport("TelemetryDotNetStatic", EntryPoint="CSharp_Telemetry_S3ConnectionSettings_getBucket")]
    public static extern IntPtr S3ConnectionSettings_getBucket(HandleRef jarg1);

    [DllImport("TelemetryDotNetStatic", EntryPoint="CSharp_Telemetry_S3ConnectionSettings_getKeyPrefix")]
    public static extern IntPtr S3ConnectionSettings_getKeyPrefix(HandleRef jarg1);

    /// <summary>
    /// The string is freed when this returns, so the native setter has to copy it. A null string
    /// arrives as a null pointer, and the setter's response to that is decided natively.
    /// </summary>
    [DllImport("TelemetryDotNetStatic", EntryPoint="CSharp_Telemetry_S3ConnectionSettings_setAccessKey")]
    public static extern void S3ConnectionSettings_setAccessKey(HandleRef jarg1, [MarshalAs(UnmanagedType.LPWStr)] string jarg2);

    [DllImport("TelemetryDotNetStatic", EntryPoint="CSharp_Telemetry_S3ConnectionSettings_setSecretKey")]
    public static extern void S3ConnectionSettings_setSecretKey(HandleRef jarg1, [MarshalAs(UnmanagedType.LPWStr)] string jarg2);

    [DllImport("TelemetryDotNetStatic", EntryPoint="CSharp_Telemetry_S3ConnectionSettings_setRegion")]
    public static extern void S3ConnectionSettings_setRegion(HandleRef jarg1, [MarshalAs(UnmanagedType.LPWStr)] string jarg2);

    [DllImport("TelemetryDotNetStatic", EntryPoint="CSharp_Telemetry_S3ConnectionSettings_setBucket")]
    public static extern void S3ConnectionSettings_setBucket(HandleRef jarg1, [MarshalAs(UnmanagedType.LPWStr)] string jarg2);

    [DllImport("TelemetryDotNetStatic", EntryPoint="CSharp_Telemetry_S3ConnectionSettings_setKeyPrefix")]
    public static extern void S3ConnectionSettings_setKeyPrefix(HandleRef jarg1, [MarshalAs(UnmanagedType.LPWStr)] string jarg2);

    [DllImport("TelemetryDotNetStatic", EntryPoint="CSharp_Telemetry_delete_S3ConnectionSettings")]
    public static extern void delete_S3ConnectionSettings(HandleRef jarg1);

    /// <summary>
    /// Takes no arguments and returns a new object. Nothing in these signatures ties its lifetime
    /// to an S3UploadProvider, so any required order between creating it and creating a provider is
    /// not expressed here.
    /// </summary>
    [DllImport("TelemetryDotNetStatic", EntryPoint="CSharp_Telemetry_new_S3UploadProviderAWSInitializer")]
    public static extern IntPtr new_S3UploadProviderAWSInitializer();

    [DllImport("TelemetryDotNetStatic", EntryPoint="CSharp_Telemetry_delete_S3UploadProviderAWSInitializer")]
    public static extern void delete_S3UploadProviderAWSInitializer(HandleRef jarg1);

    /// <summary>
    /// One handle in. S3ConnectionSettings is the only settings type declared for S3 here, but the
    /// managed signature accepts any HandleRef, so the caller must pass the type native code
    /// expects.
    /// </summary>
    [DllImport("TelemetryDotNetStatic", EntryPoint="CSharp_Telemetry_new_S3UploadProvider")]
    public static extern IntPtr new_S3UploadProvider(HandleRef jarg1);

    [DllImport("TelemetryDotNetStatic", EntryPoint="CSharp_Telemetry_delete_S3UploadProvider")]
    public static extern void delete_S3UploadProvider(HandleRef jarg1);

    [DllImport("TelemetryDotNetStatic", EntryPoint="CSharp_Telemetry_S3UploadProvider_setProxy")]
    public static extern void S3UploadProvider_setProxy(HandleRef jarg1, HandleRef jarg2);

    [DllImport("TelemetryDotNetStatic", EntryPoint="CSharp_Telemetry_S3UploadProvider_uploadData__SWIG_0")]
    public static extern bool S3UploadProvider_uploadData__SWIG_0(HandleRef jarg1, HandleRef jarg2, HandleRef jarg3);

    [DllImport("TelemetryDotNetStatic", EntryPoint="CSharp_Telemetry_S3UploadProvider_uploadData__SWIG_1")]
    public static extern bool S3UploadProvider_uploadData__SWIG_1(HandleRef jarg1, HandleRef jarg2);

    [DllImport("TelemetryDotNetStatic", EntryPoint="CSharp_Telemetry_S3UploadProvider_buildUploadDataBatch")]
    public static extern IntPtr S3UploadProvider_buildUploadDataBatch(HandleRef jarg1, HandleRef jarg2);

    [DllImport("TelemetryDotNetStatic", EntryPoint="CSharp_Telemetry_S3UploadProvider_uploadDataBatch__SWIG_0")]
    public static extern IntPtr S3UploadProvider_uploadDataBatch__SWIG_0(HandleRef jarg1, HandleRef jarg2, HandleRef jarg3);

    [DllImport("TelemetryDotNetStatic", EntryPoint="CSharp_Telemetry_S3UploadProvider_uploadDataBatch__SWIG_1")]
    public static extern IntPtr S3UploadProvider_uploadDataBatch__SWIG_1(HandleRef jarg1, HandleRef jarg2);

    /// <summary>
    /// DatabaseThrottleConfiguration has two field pairs, optETag and optXMLContent, each set
    /// through a HandleRef, and a no-argument constructor. storeThrottleConfiguration on the SQLite
    /// provider takes two strings instead, so one side of that round trip uses native objects and
    /// the other marshaled text.
    /// </summary>
    [DllImport("TelemetryDotNetStatic", EntryPoint="CSharp_Telemetry_DatabaseThrottleConfiguration_optETag_set")]
    public static extern void DatabaseThrottleConfiguration_optETag_set(HandleRef jarg1, HandleRef jarg2);

    [DllImport("TelemetryDotNetStatic", EntryPoint="CSharp_Telemetry_DatabaseThrottleConfiguration_optETag_get")]
    public static extern IntPtr DatabaseThrottleConfiguration_optETag_get(HandleRef jarg1);

    [DllImport("TelemetryDotNetStatic", EntryPoint="CSharp_Telemetry_DatabaseThrottleConfiguration_optXMLContent_set")]
    public static extern void DatabaseThrottleConfiguration_optXMLContent_set(HandleRef jarg1, HandleRef jarg2);

    [DllImport("TelemetryDotNetStatic", EntryPoint="CSharp_Telemetry_DatabaseThrottleConfiguration_optXMLContent_get")]
    public static extern IntPtr DatabaseThrottleConfiguration_optXMLContent_get(HandleRef jarg1);

    [DllImport("TelemetryDotNetStatic", EntryPoint="CSharp_Telemetry_new_DatabaseThrottleConfiguration")]
    public static extern IntPtr new_DatabaseThrottleConfiguration();

    [DllImport("TelemetryDotNetStatic", EntryPoint="CSharp_Telemetry_delete_DatabaseThrottleConfiguration")]
    public static extern void delete_DatabaseThrottleConfiguration(HandleRef jarg1);

    [DllImport("TelemetryDotNetStatic", EntryPoint="CSharp_Telemetry_delete_IDatabaseProviderSwigImpl")]
    public static extern void delete_IDatabaseProviderSwigImpl(HandleRef jarg1);

    /// <summary>
    /// storeData returns a four-byte boolean. dataUploadEnabled returns IntPtr while
    /// setDataUploadEnabled takes a plain bool, so the getter's result is a native object that has
    /// to be unwrapped before it can be compared with what the setter wrote.
    /// </summary>
    [DllImport("TelemetryDotNetStatic", EntryPoint="CSharp_Telemetry_IDatabaseProviderSwigImpl_storeData")]
    public static extern bool IDatabaseProviderSwigImpl_storeData(HandleRef jarg1, HandleRef jarg2);

    [DllImport("TelemetryDotNetStatic", EntryPoint="CSharp_Telemetry_IDatabaseProviderSwigImpl_dataUploadEnabled")]
    public static extern IntPtr IDatabaseProviderSwigImpl_dataUploadEnabled(HandleRef jarg1);

    /// <summary>
    /// jarg2 is marshaled as a four-byte BOOL, so true arrives as 1 and false as 0. The bool result
    /// comes back in the same four-byte form.
    /// </summary>
    [DllImport("TelemetryDotNetStatic", EntryPoint="CSharp_Telemetry_IDatabaseProviderSwigImpl_setDataUploadEnabled")]
    public static extern bool IDatabaseProviderSwigImpl_setDataUploadEnabled(HandleRef jarg1, bool jarg2);

    [DllImport("TelemetryDotNetStatic", EntryPoint="CSharp_Telemetry_IDatabaseProviderSwigImpl_systemId")]
    public static extern IntPtr IDatabaseProviderSwigImpl_systemId(HandleRef jarg1);

    [DllImport("TelemetryDotNetStatic", EntryPoint="CSharp_Telemetry_IDatabaseProviderSwigImpl_internalLastRecordBufferReadTime")]
    public static extern IntPtr IDatabaseProviderSwigImpl_internalLastRecordBufferReadTime(HandleRef jarg1);

    /// <summary>
    /// IOutOfBandProductParameterProvider has a single method, parameters, and its director_connect
    /// takes a single delegate, matching counts as the other two director types do.
    /// </summary>
    [DllImport("TelemetryDotNetStatic", EntryPoint="CSharp_Telemetry_delete_IOutOfBandProductParameterProvider")]
    public static extern void delete_IOutOfBandProductParameterProvider(HandleRef jarg1);

    [DllImport("TelemetryDotNetStatic", EntryPoint="CSharp_Telemetry_IOutOfBandProductParameterProvider_parameters")]
    public static extern IntPtr IOutOfBandProductParameterProvider_parameters(HandleRef jarg1);

    [DllImport("TelemetryDotNetStatic", EntryPoint="CSharp_Telemetry_new_IOutOfBandProductParameterProvider")]
    public static extern IntPtr new_IOutOfBandProductParameterProvider();

    /// <summary>
    /// The delegate must stay referenced for as long as native code may call it. If it is collected
    /// while native code still holds its pointer, a later callback jumps into invalid code.
    /// </summary>
    [DllImport("TelemetryDotNetStatic", EntryPoint="CSharp_Telemetry_IOutOfBandProductParameterProvider_director_connect")]
    public static extern void IOutOfBandProductParameterProvider_director_connect(HandleRef jarg1, IOutOfBandProductParameterProvider.SwigDelegateIOutOfBandProductParameterProvider_0 delegate0);

    [DllImport("TelemetryDotNetStatic", EntryPoint="CSharp_Telemetry_delete_IOutOfBandProvider")]
    public static extern void delete_IOutOfBandProvider(HandleRef jarg1);

    /// <summary>
    /// checkGetRequestAllowed and issueGetRequest take only the handle and return four-byte
    /// booleans. No argument carries the request itself, so its content comes from native state.
    /// </summary>
    [DllImport("TelemetryDotNetStatic", EntryPoint="CSharp_Telemetry_IOutOfBandProvider_checkGetRequestAllowed")]
    public static extern bool IOutOfBandProvider_checkGetRequestAllowed(HandleRef jarg1);

    [DllImport("TelemetryDotNetStatic", EntryPoint="CSharp_Telemetry_IOutOfBandProvider_issueGetRequest")]
    public static extern bool IOutOfBandProvider_issueGetRequest(HandleRef jarg1);

    /// <summary>
    /// OutOfBandParameters has six set/get pairs, model, os, build, upload, guid and serial, each
    /// passing its value as a handle. new_OutOfBandParameters takes nothing, so a parameter object
    /// is filled by these setters after creation.
    /// </summary>
    [DllImport("TelemetryDotNetStatic", EntryPoint="CSharp_Telemetry_OutOfBandParameters_model_set")]
    public static extern void OutOfBandParameters_model_set(HandleRef jarg1, HandleRef jarg2);

    [DllImport("TelemetryDotNetStatic", EntryPoint="CSharp_Telemetry_OutOfBandParameters_model_get")]
    public static extern IntPtr OutOfBandParameters_model_get(HandleRef jarg1);

    [DllImport("TelemetryDotNetStatic", EntryPoint="CSharp_Telemetry_OutOfBandParameters_os_set")]
    public static extern void OutOfBandParameters_os_set(HandleRef jarg1, HandleRef jarg2);

    [DllImport("TelemetryDotNetStatic", EntryPoint="CSharp_Telemetry_OutOfBandParameters_os_get")]
    public static extern IntPtr OutOfBandParameters_os_get(HandleRef jarg1);

    [DllImport("TelemetryDotNetStatic", EntryPoint="CSharp_Telemetry_OutOfBandParameters_build_set")]
    public static extern void OutOfBandParameters_build_set(HandleRef jarg1, HandleRef jarg2);

    [DllImport("TelemetryDotNetStatic", EntryPoint="CSharp_Telemetry_OutOfBandParameters_build_get")]
    public static extern IntPtr OutOfBandParameters_build_get(HandleRef jarg1);

    [DllImport("TelemetryDotNetStatic", EntryPoint="CSharp_Telemetry_OutOfBandParameters_upload_set")]
    public static extern void OutOfBandParameters_upload_set(HandleRef jarg1, HandleRef jarg2);

    [DllImport("TelemetryDotNetStatic", EntryPoint="CSharp_Telemetry_OutOfBandParameters_upload_get")]
    public static extern IntPtr OutOfBandParameters_upload_get(HandleRef jarg1);

    [DllImport("TelemetryDotNetStatic", EntryPoint="CSharp_Telemetry_OutOfBandParameters_guid_set")]
    public static extern void OutOfBandParameters_guid_set(HandleRef jarg1, HandleRef jarg2);

    [DllImport("TelemetryDotNetStatic", EntryPoint="CSharp_Telemetry_OutOfBandParameters_guid_get")]
    public static extern IntPtr OutOfBandParameters_guid_get(HandleRef jarg1);

    [DllImport("TelemetryDotNetStatic", EntryPoint="CSharp_Telemetry_OutOfBandParameters_serial_set")]
    public static extern void OutOfBandParameters_serial_set(HandleRef jarg1, HandleRef jarg2);

    [DllImport("TelemetryDotNetStatic", EntryPoint="CSharp_Telemetry_OutOfBandParameters_serial_get")]
    public static extern IntPtr OutOfBandParameters_serial_get(HandleRef jarg1);

    [DllImport("TelemetryDotNetStatic", EntryPoint="CSharp_Telemetry_new_OutOfBandParameters")]
    public static extern IntPtr new_OutOfBandParameters();

    [DllImport("TelemetryDotNetStatic", EntryPoint="CSharp_Telemetry_delete_OutOfBandParameters")]
    public static extern void delete_OutOfBandParameters(HandleRef jarg1);

    /// <summary>
    /// Six create overloads in three pairs: two handles, three handles, or three handles plus a
    /// string, each with and without a trailing bool. The form without the bool drops only that
    /// last argument, so the value used in its place is chosen natively.
    /// </summary>
    [DllImport("TelemetryDotNetStatic", EntryPoint="CSharp_Telemetry_OutOfBandProvider_create__SWIG_0")]
    public static extern IntPtr OutOfBandProvider_create__SWIG_0(HandleRef jarg1, HandleRef jarg2, bool jarg3);

    [DllImport("TelemetryDotNetStatic", EntryPoint="CSharp_Telemetry_OutOfBandProvider_create__SWIG_1")]
    public static extern IntPtr OutOfBandProvider_create__SWIG_1(HandleRef jarg1, HandleRef jarg2);

    [DllImport("TelemetryDotNetStatic", EntryPoint="CSharp_Telemetry_OutOfBandProvider_create__SWIG_2")]
    public static extern IntPtr OutOfBandProvider_create__SWIG_2(HandleRef jarg1, HandleRef jarg2, HandleRef jarg3, bool jarg4);

    [DllImport("TelemetryDotNetStatic", EntryPoint="CSharp_Telemetry_OutOfBandProvider_create__SWIG_3")]
    public static extern IntPtr OutOfBandProvider_create__SWIG_3(HandleRef jarg1, HandleRef jarg2, HandleRef jarg3);

    /// <summary>
    /// The string sits between the handles and the bool. Like every LPWStr argument here, it is a
    /// temporary copy freed after the call.
    /// </summary>
    [DllImport("TelemetryDotNetStatic", EntryPoint="CSharp_Telemetry_OutOfBandProvider_create__SWIG_4")]
    public static extern IntPtr OutOfBandProvider_create__SWIG_4(HandleRef jarg1, HandleRef jarg2, HandleRef jarg3, [MarshalAs(UnmanagedType.LPWStr)] string jarg4, bool jarg5);

    [DllImport("TelemetryDotNetStatic", EntryPoint="CSharp_Telemetry_OutOfBandProvider_create__SWIG_5")]
    public static extern IntPtr OutOfBandProvider_create__SWIG_5(HandleRef jarg1, HandleRef jarg2, HandleRef jarg3, [MarshalAs(UnmanagedType.LPWStr)] string jarg4);

    [DllImport("TelemetryDotNetStatic", EntryPoint="CSharp_Telemetry_delete_OutOfBandProvider")]
    public static extern void delete_OutOfBandProvider(HandleRef jarg1);

    /// <summary>
    /// The same two bool entries as IOutOfBandProvider, under OutOfBandProvider names with
    /// identical signatures.
    /// </summary>
    [DllImport("TelemetryDotNetStatic", EntryPoint="CSharp_Telemetry_OutOfBandProvider_checkGetRequestAllowed")]
    public static extern bool OutOfBandProvider_checkGetRequestAllowed(HandleRef jarg1);

    [DllImport("TelemetryDotNetStatic", EntryPoint="CSharp_Telemetry_OutOfBandProvider_issueGetRequest")]
    public static extern bool OutOfBandProvider_issueGetRequest(HandleRef jarg1);

    [DllImport("TelemetryDotNetStatic", EntryPoint="CSharp_Telemetry_delete_IGlobalDataProviderSwigImpl")]
    public static extern void delete_IGlobalDataProviderSwigImpl(HandleRef jarg1);

    /// <summary>
    /// IGlobalDataProviderSwigImpl and DefaultGlobalDataProvider both expose globalData with the
    /// same handle-in, pointer-out shape. Each has its own GetInterfaceCPtr entry at the end that
    /// yields an IGlobalDataProvider pointer.
    /// </summary>
    [DllImport("TelemetryDotNetStatic", EntryPoint="CSharp_Telemetry_IGlobalDataProviderSwigImpl_globalData")]
    public static extern IntPtr IGlobalDataProviderSwigImpl_globalData(HandleRef jarg1);

    /// <summary>
    /// Takes one handle and returns the new provider pointer. DefaultGlobalDataProvider has no new_
    /// entry, so this is its only creation path here.
    /// </summary>
    [DllImport("TelemetryDotNetStatic", EntryPoint="CSharp_Telemetry_DefaultGlobalDataProvider_create")]
    public static extern IntPtr DefaultGlobalDataProvider_create(HandleRef jarg1);

    [DllImport("TelemetryDotNetStatic", EntryPoint="CSharp_Telemetry_DefaultGlobalDataProvider_globalData")]
    public static extern IntPtr DefaultGlobalDataProvider_globalData(HandleRef jarg1);

    [DllImport("TelemetryDotNetStatic", EntryPoint="CSharp_Telemetry_delete_DefaultGlobalDataProvider")]
    public static extern void delete_DefaultGlobalDataProvider(HandleRef jarg1);

    /// <summary>
    /// Three create overloads: string, handle and bool; string and handle; string alone. Each
    /// shorter form drops trailing arguments, and the string is a temporary UTF-16 copy that the
    /// provider must copy if it keeps it.
    /// </summary>
    [DllImport("TelemetryDotNetStatic", EntryPoint="CSharp_Telemetry_SQLiteDatabaseAndRecordBufferProvider_create__SWIG_0")]
    public static extern IntPtr SQLiteDatabaseAndRecordBufferProvider_create__SWIG_0([MarshalAs(UnmanagedType.LPWStr)] string jarg1, HandleRef jarg2, bool jarg3);

    [DllImport("TelemetryDotNetStatic", EntryPoint="CSharp_Telemetry_SQLiteDatabaseAndRecordBufferProvider_create__SWIG_1")]
    public static extern IntPtr SQLiteDatabaseAndRecordBufferProvider_create__SWIG_1([MarshalAs(UnmanagedType.LPWStr)] string jarg1, HandleRef jarg2);

    [DllImport("TelemetryDotNetStatic", EntryPoint="CSharp_Telemetry_SQLiteDatabaseAndRecordBufferProvider_create__SWIG_2")]
    public static extern IntPtr SQLiteDatabaseAndRecordBufferProvider_create__SWIG_2([MarshalAs(UnmanagedType.LPWStr)] string jarg1);

    /// <summary>
    /// The SQLite provider exposes the database methods storeData through
    /// internalLastRecordBufferReadTime with the same shapes as IDatabaseProviderSwigImpl, the two
    /// record buffer writes, and four throttle methods of its own.
    /// </summary>
    [DllImport("TelemetryDotNetStatic", EntryPoint="CSharp_Telemetry_SQLiteDatabaseAndRecordBufferProvider_storeData")]
    public static extern bool SQLiteDatabaseAndRecordBufferProvider_storeData(HandleRef jarg1, HandleRef jarg2);

    [DllImport("TelemetryDotNetStatic", EntryPoint="CSharp_Telemetry_SQLiteDatabaseAndRecordBufferProvider_dataUploadEnabled")]
    public static extern IntPtr SQLiteDatabaseAndRecordBufferProvider_dataUploadEnabled(HandleRef jarg1);

    [DllImport("TelemetryDotNetStatic", EntryPoint="CSharp_Telemetry_SQLiteDatabaseAndRecordBufferProvider_setDataUploadEnabled")]
    public static extern bool SQLiteDatabaseAndRecordBufferProvider_setDataUploadEnabled(HandleRef jarg1, bool jarg2);

    [DllImport("TelemetryDotNetStatic", EntryPoint="CSharp_Telemetry_SQLiteDatabaseAndRecordBufferProvider_systemId")]
    public static extern IntPtr SQLiteDatabaseAndRecordBufferProvider_systemId(HandleRef jarg1);

    [DllImport("TelemetryDotNetStatic", EntryPoint="CSharp_Telemetry_SQLiteDatabaseAndRecordBufferProvider_internalLastRecordBufferReadTime")]
    public static extern IntPtr SQLiteDatabaseAndRecordBufferProvider_internalLastRecordBufferReadTime(HandleRef jarg1);

    /// <summary>
    /// getThrottleHash takes one handle and returns a pointer. storeThrottleHash takes a handle and
    /// an int, so the hash value crosses as a native object in both directions while the int goes
    /// by value.
    /// </summary>
    [DllImport("TelemetryDotNetStatic", EntryPoint="CSharp_Telemetry_SQLiteDatabaseAndRecordBufferProvider_getThrottleHash")]
    public static extern IntPtr SQLiteDatabaseAndRecordBufferProvider_getThrottleHash(HandleRef jarg1, HandleRef jarg2);

    [DllImport("TelemetryDotNetStatic", EntryPoint="CSharp_Telemetry_SQLiteDatabaseAndRecordBufferProvider_storeThrottleHash")]
    public static extern bool SQLiteDatabaseAndRecordBufferProvider_storeThrottleHash(HandleRef jarg1, HandleRef jarg2, int jarg3);

    /// <summary>
    /// Takes two UTF-16 strings, while DatabaseThrottleConfiguration's fields are set through
    /// handles. readThrottleConfiguration returns IntPtr, and optionalDatabaseThrottleConfiguration
    /// is the optional type declared for that configuration.
    /// </summary>
    [DllImport("TelemetryDotNetStatic", EntryPoint="CSharp_Telemetry_SQLiteDatabaseAndRecordBufferProvider_storeThrottleConfiguration")]
    public static extern bool SQLiteDatabaseAndRecordBufferProvider_storeThrottleConfiguration(HandleRef jarg1, [MarshalAs(UnmanagedType.LPWStr)] string jarg2, [MarshalAs(UnmanagedType.LPWStr)] string jarg3);

    [DllImport("TelemetryDotNetStatic", EntryPoint="CSharp_Telemetry_SQLiteDatabaseAndRecordBufferProvider_readThrottleConfiguration")]
    public static extern IntPtr SQLiteDatabaseAndRecordBufferProvider_readThrottleConfiguration(HandleRef jarg1);

    [DllImport("TelemetryDotNetStatic", EntryPoint="CSharp_Telemetry_SQLiteDatabaseAndRecordBufferProvider_writeRecordData")]
    public static extern bool SQLiteDatabaseAndRecordBufferProvider_writeRecordData(HandleRef jarg1, HandleRef jarg2);

    [DllImport("TelemetryDotNetStatic", EntryPoint="CSharp_Telemetry_SQLiteDatabaseAndRecordBufferProvider_writeBatchRecordData")]
    public static extern bool SQLiteDatabaseAndRecordBufferProvider_writeBatchRecordData(HandleRef jarg1, HandleRef jarg2);

    [DllImport("TelemetryDotNetStatic", EntryPoint="CSharp_Telemetry_delete_SQLiteDatabaseAndRecordBufferProvider")]
    public static extern void delete_SQLiteDatabaseAndRecordBufferProvider(HandleRef jarg1);

    /// <summary>
    /// VectorUpdaterBuild, VectorFileArchive and VectorVectorUint8 expose the same operations:
    /// Clear, Add, size, capacity, reserve, three constructors, getitemcopy, getitem, setitem,
    /// AddRange, GetRange, Insert, InsertRange, RemoveAt, RemoveRange, Repeat, two Reverse forms,
    /// SetRange and delete.
    /// </summary>
    [DllImport("TelemetryDotNetStatic", EntryPoint="CSharp_Telemetry_VectorUpdaterBuild_Clear")]
    public static extern void VectorUpdaterBuild_Clear(HandleRef jarg1);

    [DllImport("TelemetryDotNetStatic", EntryPoint="CSharp_Telemetry_VectorUpdaterBuild_Add")]
    public static extern void VectorUpdaterBuild_Add(HandleRef jarg1, HandleRef jarg2);

    /// <summary>
    /// size and capacity return uint while every index and count parameter is int, so managed code
    /// can reach indexes only up to int.MaxValue. With a size of 3, the in-range indexes for
    /// getitem, setitem and RemoveAt are 0, 1 and 2.
    /// </summary>
    [DllImport("TelemetryDotNetStatic", EntryPoint="CSharp_Telemetry_VectorUpdaterBuild_size")]
    public static extern uint VectorUpdaterBuild_size(HandleRef jarg1);

    [DllImport("TelemetryDotNetStatic", EntryPoint="CSharp_Telemetry_VectorUpdaterBuild_capacity")]
    public static extern uint VectorUpdaterBuild_capacity(HandleRef jarg1);

    /// <summary>
    /// reserve takes uint, the same type capacity returns, while new_VectorUpdaterBuild__SWIG_2
    /// takes an int for its single argument.
    /// </summary>
    [DllImport("TelemetryDotNetStatic", EntryPoint="CSharp_Telemetry_VectorUpdaterBuild_reserve")]
    public static extern void VectorUpdaterBuild_reserve(HandleRef jarg1, uint jarg2);

    /// <summary>
    /// Three constructors: empty, from another vector handle, and from an int. The signature alone
    /// does not show whether the int is a capacity or an element count.
    /// </summary>
    [DllImport("TelemetryDotNetStatic", EntryPoint="CSharp_Telemetry_new_VectorUpdaterBuild__SWIG_0")]
    public static extern IntPtr new_VectorUpdaterBuild__SWIG_0();

    [DllImport("TelemetryDotNetStatic", EntryPoint="CSharp_Telemetry_new_VectorUpdaterBuild__SWIG_1")]
    public static extern IntPtr new_VectorUpdaterBuild__SWIG_1(HandleRef jarg1);

    [DllImport("TelemetryDotNetStatic", EntryPoint="CSharp_Telemetry_new_VectorUpdaterBuild__SWIG_2")]
    public static extern IntPtr new_VectorUpdaterBuild__SWIG_2(int jarg1);

    /// <summary>
    /// getitemcopy and getitem share a signature, handle and index in and pointer out. Their names
    /// are the only sign of which returns a separate copy and which refers into the vector, and
    /// wrappers must not swap the two.
    /// </summary>
    [DllImport("TelemetryDotNetStatic", EntryPoint="CSharp_Telemetry_VectorUpdaterBuild_getitemcopy")]
    public static extern IntPtr VectorUpdaterBuild_getitemcopy(HandleRef jarg1, int jarg2);

    [DllImport("TelemetryDotNetStatic", EntryPoint="CSharp_Telemetry_VectorUpdaterBuild_getitem")]
    public static extern IntPtr VectorUpdaterBuild_getitem(HandleRef jarg1, int jarg2);

    [DllImport("TelemetryDotNetStatic", EntryPoint="CSharp_Telemetry_VectorUpdaterBuild_setitem")]
    public static extern void VectorUpdaterBuild_setitem(HandleRef jarg1, int jarg2, HandleRef jarg3);

    /// <summary>
    /// AddRange and InsertRange take another vector as a handle. The source vector's wrapper is
    /// kept alive only for the call.
    /// </summary>
    [DllImport("TelemetryDotNetStatic", EntryPoint="CSharp_Telemetry_VectorUpdaterBuild_AddRange")]
    public static extern void VectorUpdaterBuild_AddRange(HandleRef jarg1, HandleRef jarg2);

    [DllImport("TelemetryDotNetStatic", EntryPoint="CSharp_Telemetry_VectorUpdaterBuild_GetRange")]
    public static extern IntPtr VectorUpdaterBuild_GetRange(HandleRef jarg1, int jarg2, int jarg3);

    [DllImport("TelemetryDotNetStatic", EntryPoint="CSharp_Telemetry_VectorUpdaterBuild_Insert")]
    public static extern void VectorUpdaterBuild_Insert(HandleRef jarg1, int jarg2, HandleRef jarg3);

    [DllImport("TelemetryDotNetStatic", EntryPoint="CSharp_Telemetry_VectorUpdaterBuild_InsertRange")]
    public static extern void VectorUpdaterBuild_InsertRange(HandleRef jarg1, int jarg2, HandleRef jarg3);

    [DllImport("TelemetryDotNetStatic", EntryPoint="CSharp_Telemetry_VectorUpdaterBuild_RemoveAt")]
    public static extern void VectorUpdaterBuild_RemoveAt(HandleRef jarg1, int jarg2);

    [DllImport("TelemetryDotNetStatic", EntryPoint="CSharp_Telemetry_VectorUpdaterBuild_RemoveRange")]
    public static extern void VectorUpdaterBuild_RemoveRange(HandleRef jarg1, int jarg2, int jarg3);

    /// <summary>
    /// Repeat and GetRange are the only vector operations besides the constructors that return a
    /// new pointer the caller has to wrap. Reverse, SetRange, RemoveRange and the others return
    /// void.
    /// </summary>
    [DllImport("TelemetryDotNetStatic", EntryPoint="CSharp_Telemetry_VectorUpdaterBuild_Repeat")]
    public static extern IntPtr VectorUpdaterBuild_Repeat(HandleRef jarg1, int jarg2);

    [DllImport("TelemetryDotNetStatic", EntryPoint="CSharp_Telemetry_VectorUpdaterBuild_Reverse__SWIG_0")]
    public static extern void VectorUpdaterBuild_Reverse__SWIG_0(HandleRef jarg1);

    [DllImport("TelemetryDotNetStatic", EntryPoint="CSharp_Telemetry_VectorUpdaterBuild_Reverse__SWIG_1")]
    public static extern void VectorUpdaterBuild_Reverse__SWIG_1(HandleRef jarg1, int jarg2, int jarg3);

    [DllImport("TelemetryDotNetStatic", EntryPoint="CSharp_Telemetry_VectorUpdaterBuild_SetRange")]
    public static extern void VectorUpdaterBuild_SetRange(HandleRef jarg1, int jarg2, HandleRef jarg3);

    [DllImport("TelemetryDotNetStatic", EntryPoint="CSharp_Telemetry_delete_VectorUpdaterBuild")]
    public static extern void delete_VectorUpdaterBuild(HandleRef jarg1);

    /// <summary>
    /// Same operations as VectorUpdaterBuild, with FileArchive elements, and each element crosses
    /// as a HandleRef.
    /// </summary>
    [DllImport("TelemetryDotNetStatic", EntryPoint="CSharp_Telemetry_VectorFileArchive_Clear")]
    public static extern void VectorFileArchive_Clear(HandleRef jarg1);

    [DllImport("TelemetryDotNetStatic", EntryPoint="CSharp_Telemetry_VectorFileArchive_Add")]
    public static extern void VectorFileArchive_Add(HandleRef jarg1, HandleRef jarg2);

    [DllImport("TelemetryDotNetStatic", EntryPoint="CSharp_Telemetry_VectorFileArchive_size")]
    public static extern uint VectorFileArchive_size(HandleRef jarg1);

    [DllImport("TelemetryDotNetStatic", EntryPoint="CSharp_Telemetry_VectorFileArchive_capacity")]
    public static extern uint VectorFileArchive_capacity(HandleRef jarg1);

    [DllImport("TelemetryDotNetStatic", EntryPoint="CSharp_Telemetry_VectorFileArchive_reserve")]
    public static extern void VectorFileArchive_reserve(HandleRef jarg1, uint jarg2);

    [DllImport("TelemetryDotNetStatic", EntryPoint="CSharp_Telemetry_new_VectorFileArchive__SWIG_0")]
    public static extern IntPtr new_VectorFileArchive__SWIG_0();

    [DllImport("TelemetryDotNetStatic", EntryPoint="CSharp_Telemetry_new_VectorFileArchive__SWIG_1")]
    public static extern IntPtr new_VectorFileArchive__SWIG_1(HandleRef jarg1);

    [DllImport("TelemetryDotNetStatic", EntryPoint="CSharp_Telemetry_new_VectorFileArchive__SWIG_2")]
    public static extern IntPtr new_VectorFileArchive__SWIG_2(int jarg1);

    [DllImport("TelemetryDotNetStatic", EntryPoint="CSharp_Telemetry_VectorFileArchive_getitemcopy")]
    public static extern IntPtr VectorFileArchive_getitemcopy(HandleRef jarg1, int jarg2);

    [DllImport("TelemetryDotNetStatic", EntryPoint="CSharp_Telemetry_VectorFileArchive_getitem")]
    public static extern IntPtr VectorFileArchive_getitem(HandleRef jarg1, int jarg2);

    [DllImport("TelemetryDotNetStatic", EntryPoint="CSharp_Telemetry_VectorFileArchive_setitem")]
    public static extern void VectorFileArchive_setitem(HandleRef jarg1, int jarg2, HandleRef jarg3);

    [DllImport("TelemetryDotNetStatic", EntryPoint="CSharp_Telemetry_VectorFileArchive_AddRange")]
    public static extern void VectorFileArchive_AddRange(HandleRef jarg1, HandleRef jarg2);

    [DllImport("TelemetryDotNetStatic", EntryPoint="CSharp_Telemetry_VectorFileArchive_GetRange")]
    public static extern IntPtr VectorFileArchive_GetRange(HandleRef jarg1, int jarg2, int jarg3);

    [DllImport("TelemetryDotNetStatic", EntryPoint="CSharp_Telemetry_VectorFileArchive_Insert")]
    public static extern void VectorFileArchive_Insert(HandleRef jarg1, int jarg2, HandleRef jarg3);

    [DllImport("TelemetryDotNetStatic", EntryPoint="CSharp_Telemetry_VectorFileArchive_InsertRange")]
    public static extern void VectorFileArchive_InsertRange(HandleRef jarg1, int jarg2, HandleRef jarg3);

    [DllImport("TelemetryDotNetStatic", EntryPoint="CSharp_Telemetry_VectorFileArchive_RemoveAt")]
    public static extern void VectorFileArchive_RemoveAt(HandleRef jarg1, int jarg2);

    [DllImport("TelemetryDotNetStatic", EntryPoint="CSharp_Telemetry_VectorFileArchive_RemoveRange")]
    public static extern void VectorFileArchive_RemoveRange(HandleRef jarg1, int jarg2, int jarg3);

    [DllImport("TelemetryDotNetStatic", EntryPoint="CSharp_Telemetry_VectorFileArchive_Repeat")]
    public static extern IntPtr VectorFileArchive_Repeat(HandleRef jarg1, int jarg2);

    [DllImport("TelemetryDotNetStatic", EntryPoint="CSharp_Telemetry_VectorFileArchive_Reverse__SWIG_0")]
    public static extern void VectorFileArchive_Reverse__SWIG_0(HandleRef jarg1);

    [DllImport("TelemetryDotNetStatic", EntryPoint="CSharp_Telemetry_VectorFileArchive_Reverse__SWIG_1")]
    public static extern void VectorFileArchive_Reverse__SWIG_1(HandleRef jarg1, int jarg2, int jarg3);

    [DllImport("TelemetryDotNetStatic", EntryPoint="CSharp_Telemetry_VectorFileArchive_SetRange")]
    public static extern void VectorFileArchive_SetRange(HandleRef jarg1, int jarg2, HandleRef jarg3);

    [DllImport("TelemetryDotNetStatic", EntryPoint="CSharp_Telemetry_delete_VectorFileArchive")]
    public static extern void delete_VectorFileArchive(HandleRef jarg1);

    /// <summary>
    /// Add and setitem take the element as a HandleRef, so no managed byte[] can be passed
    /// directly; new_FileArchive is the only entry in this class that takes a byte[].
    /// </summary>
    [DllImport("TelemetryDotNetStatic", EntryPoint="CSharp_Telemetry_VectorVectorUint8_Clear")]
    public static extern void VectorVectorUint8_Clear(HandleRef jarg1);

    [DllImport("TelemetryDotNetStatic", EntryPoint="CSharp_Telemetry_VectorVectorUint8_Add")]
    public static extern void VectorVectorUint8_Add(HandleRef jarg1, HandleRef jarg2);

    [DllImport("TelemetryDotNetStatic", EntryPoint="CSharp_Telemetry_VectorVectorUint8_size")]
    public static extern uint VectorVectorUint8_size(HandleRef jarg1);

    [DllImport("TelemetryDotNetStatic", EntryPoint="CSharp_Telemetry_VectorVectorUint8_capacity")]
    public static extern uint VectorVectorUint8_capacity(HandleRef jarg1);

    [DllImport("TelemetryDotNetStatic", EntryPoint="CSharp_Telemetry_VectorVectorUint8_reserve")]
    public static extern void VectorVectorUint8_reserve(HandleRef jarg1, uint jarg2);

    [DllImport("TelemetryDotNetStatic", EntryPoint="CSharp_Telemetry_new_VectorVectorUint8__SWIG_0")]
    public static extern IntPtr new_VectorVectorUint8__SWIG_0();

    [DllImport("TelemetryDotNetStatic", EntryPoint="CSharp_Telemetry_new_VectorVectorUint8__SWIG_1")]
    public static extern IntPtr new_VectorVectorUint8__SWIG_1(HandleRef jarg1);

    [DllImport("TelemetryDotNetStatic", EntryPoint="CSharp_Telemetry_new_VectorVectorUint8__SWIG_2")]
    public static extern IntPtr new_VectorVectorUint8__SWIG_2(int jarg1);

    [DllImport("TelemetryDotNetStatic", EntryPoint="CSharp_Telemetry_VectorVectorUint8_getitemcopy")]
    public static extern IntPtr VectorVectorUint8_getitemcopy(HandleRef jarg1, int jarg2);

    [DllImport("TelemetryDotNetStatic", EntryPoint="CSharp_Telemetry_VectorVectorUint8_getitem")]
    public static extern IntPtr VectorVectorUint8_getitem(HandleRef jarg1, int jarg2);

    [DllImport("TelemetryDotNetStatic", EntryPoint="CSharp_Telemetry_VectorVectorUint8_setitem")]
    public static extern void VectorVectorUint8_setitem(HandleRef jarg1, int jarg2, HandleRef jarg3);

    [DllImport("TelemetryDotNetStatic", EntryPoint="CSharp_Telemetry_VectorVectorUint8_AddRange")]
    public static extern void VectorVectorUint8_AddRange(HandleRef jarg1, HandleRef jarg2);

    [DllImport("TelemetryDotNetStatic", EntryPoint="CSharp_Telemetry_VectorVectorUint8_GetRange")]
    public static extern IntPtr VectorVectorUint8_GetRange(HandleRef jarg1, int jarg2, int jarg3);

    [DllImport("TelemetryDotNetStatic", EntryPoint="CSharp_Telemetry_VectorVectorUint8_Insert")]
    public static extern void VectorVectorUint8_Insert(HandleRef jarg1, int jarg2, HandleRef jarg3);

    [DllImport("TelemetryDotNetStatic", EntryPoint="CSharp_Telemetry_VectorVectorUint8_InsertRange")]
    public static extern void VectorVectorUint8_InsertRange(HandleRef jarg1, int jarg2, HandleRef jarg3);

    [DllImport("TelemetryDotNetStatic", EntryPoint="CSharp_Telemetry_VectorVectorUint8_RemoveAt")]
    public static extern void VectorVectorUint8_RemoveAt(HandleRef jarg1, int jarg2);

    [DllImport("TelemetryDotNetStatic", EntryPoint="CSharp_Telemetry_VectorVectorUint8_RemoveRange")]
    public static extern void VectorVectorUint8_RemoveRange(HandleRef jarg1, int jarg2, int jarg3);

    [DllImport("TelemetryDotNetStatic", EntryPoint="CSharp_Telemetry_VectorVectorUint8_Repeat")]
    public static extern IntPtr VectorVectorUint8_Repeat(HandleRef jarg1, int jarg2);

    [DllImport("TelemetryDotNetStatic", EntryPoint="CSharp_Telemetry_VectorVectorUint8_Reverse__SWIG_0")]
    public static extern void VectorVectorUint8_Reverse__SWIG_0(HandleRef jarg1);

    [DllImport("TelemetryDotNetStatic", EntryPoint="CSharp_Telemetry_VectorVectorUint8_Reverse__SWIG_1")]
    public static extern void VectorVectorUint8_Reverse__SWIG_1(HandleRef jarg1, int jarg2, int jarg3);

    [DllImport("TelemetryDotNetStatic", EntryPoint="CSharp_Telemetry_VectorVectorUint8_SetRange")]
    public static extern void VectorVectorUint8_SetRange(HandleRef jarg1, int jarg2, HandleRef jarg3);

    [DllImport("TelemetryDotNetStatic", EntryPoint="CSharp_Telemetry_delete_VectorVectorUint8")]
    public static extern void delete_VectorVectorUint8(HandleRef jarg1);

    /// <summary>
    /// Every optional type has the same six entries: get, isPresent, makeOptional, none, a
    /// no-argument constructor and delete. get returns a raw pointer with no presence flag in its
    /// signature, so only isPresent tells a caller whether there is a value to read.
    /// </summary>
    [DllImport("TelemetryDotNetStatic", EntryPoint="CSharp_Telemetry_optionalBuild_get")]
    public static extern IntPtr optionalBuild_get(HandleRef jarg1);

    /// <summary>
    /// isPresent is the only bool entry for each optional type, returned as a four-byte BOOL.
    /// </summary>
    [DllImport("TelemetryDotNetStatic", EntryPoint="CSharp_Telemetry_optionalBuild_isPresent")]
    public static extern bool optionalBuild_isPresent(HandleRef jarg1);

    /// <summary>
    /// makeOptional takes a value handle and returns a new optional pointer, while none takes
    /// nothing. Both are factories, so neither needs an existing optional.
    /// </summary>
    [DllImport("TelemetryDotNetStatic", EntryPoint="CSharp_Telemetry_optionalBuild_makeOptional")]
    public static extern IntPtr optionalBuild_makeOptional(HandleRef jarg1);

    [DllImport("TelemetryDotNetStatic", EntryPoint="CSharp_Telemetry_optionalBuild_none")]
    public static extern IntPtr optionalBuild_none();

    /// <summary>
    /// Takes no value, so whether a default-constructed optional reports present is decided
    /// natively; makeOptional and none are the entries that state intent by name.
    /// </summary>
    [DllImport("TelemetryDotNetStatic", EntryPoint="CSharp_Telemetry_new_optionalBuild")]
    public static extern IntPtr new_optionalBuild();

    [DllImport("TelemetryDotNetStatic", EntryPoint="CSharp_Telemetry_delete_optionalBuild")]
    public static extern void delete_optionalBuild(HandleRef jarg1);

    /// <summary>
    /// Same six-entry shape for Customer values. makeOptional accepts any HandleRef, so the caller
    /// must pass a handle to the native type this optional holds.
    /// </summary>
    [DllImport("TelemetryDotNetStatic", EntryPoint="CSharp_Telemetry_optionalCustomer_get")]
    public static extern IntPtr optionalCustomer_get(HandleRef jarg1);

    [DllImport("TelemetryDotNetStatic", EntryPoint="CSharp_Telemetry_optionalCustomer_isPresent")]
    public static extern bool optionalCustomer_isPresent(HandleRef jarg1);

    [DllImport("TelemetryDotNetStatic", EntryPoint="CSharp_Telemetry_optionalCustomer_makeOptional")]
    public static extern IntPtr optionalCustomer_makeOptional(HandleRef jarg1);

    [DllImport("TelemetryDotNetStatic", EntryPoint="CSharp_Telemetry_optionalCustomer_none")]
    public static extern IntPtr optionalCustomer_none();

    [DllImport("TelemetryDotNetStatic", EntryPoint="CSharp_Telemetry_new_optionalCustomer")]
    public static extern IntPtr new_optionalCustomer();

    [DllImport("TelemetryDotNetStatic", EntryPoint="CSharp_Telemetry_delete_optionalCustomer")]
    public static extern void delete_optionalCustomer(HandleRef jarg1);

    /// <summary>
    /// The CustomerTorritix optional follows the same pattern, and its get result, like the others,
    /// is a raw pointer the caller wraps.
    /// </summary>
    [DllImport("TelemetryDotNetStatic", EntryPoint="CSharp_Telemetry_optionalCustomerTorritix_get")]
    public static extern IntPtr optionalCustomerTorritix_get(HandleRef jarg1);

    [DllImport("TelemetryDotNetStatic", EntryPoint="CSharp_Telemetry_optionalCustomerTorritix_isPresent")]
    public static extern bool optionalCustomerTorritix_isPresent(HandleRef jarg1);

    [DllImport("TelemetryDotNetStatic", EntryPoint="CSharp_Telemetry_optionalCustomerTorritix_makeOptional")]
    public static extern IntPtr optionalCustomerTorritix_makeOptional(HandleRef jarg1);

    [DllImport("TelemetryDotNetStatic", EntryPoint="CSharp_Telemetry_optionalCustomerTorritix_none")]
    public static extern IntPtr optionalCustomerTorritix_none();

    [DllImport("TelemetryDotNetStatic", EntryPoint="CSharp_Telemetry_new_optionalCustomerTorritix")]
    public static extern IntPtr new_optionalCustomerTorritix();

    [DllImport("TelemetryDotNetStatic", EntryPoint="CSharp_Telemetry_delete_optionalCustomerTorritix")]
    public static extern void delete_optionalCustomerTorritix(HandleRef jarg1);

    /// <summary>
    /// Same pattern for OperatingSystem. optionalOSWindows below is a separate optional type with
    /// its own six entries.
    /// </summary>
    [DllImport("TelemetryDotNetStatic", EntryPoint="CSharp_Telemetry_optionalOperatingSystem_get")]
    public static extern IntPtr optionalOperatingSystem_get(HandleRef jarg1);

    [DllImport("TelemetryDotNetStatic", EntryPoint="CSharp_Telemetry_optionalOperatingSystem_isPresent")]
    public static extern bool optionalOperatingSystem_isPresent(HandleRef jarg1);

    [DllImport("TelemetryDotNetStatic", EntryPoint="CSharp_Telemetry_optionalOperatingSystem_makeOptional")]
    public static extern IntPtr optionalOperatingSystem_makeOptional(HandleRef jarg1);

    [DllImport("TelemetryDotNetStatic", EntryPoint="CSharp_Telemetry_optionalOperatingSystem_none")]
    public static extern IntPtr optionalOperatingSystem_none();

    [DllImport("TelemetryDotNetStatic", EntryPoint="CSharp_Telemetry_new_optionalOperatingSystem")]
    public static extern IntPtr new_optionalOperatingSystem();

    [DllImport("TelemetryDotNetStatic", EntryPoint="CSharp_Telemetry_delete_optionalOperatingSystem")]
    public static extern void delete_optionalOperatingSystem(HandleRef jarg1);

    [DllImport("TelemetryDotNetStatic", EntryPoint="CSharp_Telemetry_optionalOSWindows_get")]
    public static extern IntPtr optionalOSWindows_get(HandleRef jarg1);

    [DllImport("TelemetryDotNetStatic", EntryPoint="CSharp_Telemetry_optionalOSWindows_isPresent")]
    public static extern bool optionalOSWindows_isPresent(HandleRef jarg1);

    [DllImport("TelemetryDotNetStatic", EntryPoint="CSharp_Telemetry_optionalOSWindows_makeOptional")]
    public static extern IntPtr optionalOSWindows_makeOptional(HandleRef jarg1);

    [DllImport("TelemetryDotNetStatic", EntryPoint="CSharp_Telemetry_optionalOSWindows_none")]
    public static extern IntPtr optionalOSWindows_none();

    [DllImport("TelemetryDotNetStatic", EntryPoint="CSharp_Telemetry_new_optionalOSWindows")]
    public static extern IntPtr new_optionalOSWindows();

    [DllImport("TelemetryDotNetStatic", EntryPoint="CSharp_Telemetry_delete_optionalOSWindows")]
    public static extern void delete_optionalOSWindows(HandleRef jarg1);

    /// <summary>
    /// Same six entries, for the configuration that readThrottleConfiguration and the
    /// DatabaseThrottleConfiguration field pairs deal in.
    /// </summary>
    [DllImport("TelemetryDotNetStatic", EntryPoint="CSharp_Telemetry_optionalDatabaseThrottleConfiguration_get")]
    public static extern IntPtr optionalDatabaseThrottleConfiguration_get(HandleRef jarg1);

    [DllImport("TelemetryDotNetStatic", EntryPoint="CSharp_Telemetry_optionalDatabaseThrottleConfiguration_isPresent")]
    public static extern bool optionalDatabaseThrottleConfiguration_isPresent(HandleRef jarg1);

    [DllImport("TelemetryDotNetStatic", EntryPoint="CSharp_Telemetry_optionalDatabaseThrottleConfiguration_makeOptional")]
    public static extern IntPtr optionalDatabaseThrottleConfiguration_makeOptional(HandleRef jarg1);

    [DllImport("TelemetryDotNetStatic", EntryPoint="CSharp_Telemetry_optionalDatabaseThrottleConfiguration_none")]
    public static extern IntPtr optionalDatabaseThrottleConfiguration_none();

    [DllImport("TelemetryDotNetStatic", EntryPoint="CSharp_Telemetry_new_optionalDatabaseThrottleConfiguration")]
    public static extern IntPtr new_optionalDatabaseThrottleConfiguration();

    [DllImport("TelemetryDotNetStatic", EntryPoint="CSharp_Telemetry_delete_optionalDatabaseThrottleConfiguration")]
    public static extern void delete_optionalDatabaseThrottleConfiguration(HandleRef jarg1);

    /// <summary>
    /// Product has its own optional type, and so do Product factory, factory site and factory
    /// server, each with the same six entries.
    /// </summary>
    [DllImport("TelemetryDotNetStatic", EntryPoint="CSharp_Telemetry_optionalProduct_get")]
    public static extern IntPtr optionalProduct_get(HandleRef jarg1);

    [DllImport("TelemetryDotNetStatic", EntryPoint="CSharp_Telemetry_optionalProduct_isPresent")]
    public static extern bool optionalProduct_isPresent(HandleRef jarg1);

    [DllImport("TelemetryDotNetStatic", EntryPoint="CSharp_Telemetry_optionalProduct_makeOptional")]
    public static extern IntPtr optionalProduct_makeOptional(HandleRef jarg1);

    [DllImport("TelemetryDotNetStatic", EntryPoint="CSharp_Telemetry_optionalProduct_none")]
    public static extern IntPtr optionalProduct_none();

    [DllImport("TelemetryDotNetStatic", EntryPoint="CSharp_Telemetry_new_optionalProduct")]
    public static extern IntPtr new_optionalProduct();

    [DllImport("TelemetryDotNetStatic", EntryPoint="CSharp_Telemetry_delete_optionalProduct")]
    public static extern void delete_optionalProduct(HandleRef jarg1);

    [DllImport("TelemetryDotNetStatic", EntryPoint="CSharp_Telemetry_optionalProductFactoryServer_get")]
    public static extern IntPtr optionalProductFactoryServer_get(HandleRef jarg1);

    [DllImport("TelemetryDotNetStatic", EntryPoint="CSharp_Telemetry_optionalProductFactoryServer_isPresent")]
    public static extern bool optionalProductFactoryServer_isPresent(HandleRef jarg1);

    [DllImport("TelemetryDotNetStatic", EntryPoint="CSharp_Telemetry_optionalProductFactoryServer_makeOptional")]
    public static extern IntPtr optionalProductFactoryServer_makeOptional(HandleRef jarg1);

    [DllImport("TelemetryDotNetStatic", EntryPoint="CSharp_Telemetry_optionalProductFactoryServer_none")]
    public static extern IntPtr optionalProductFactoryServer_none();

    [DllImport("TelemetryDotNetStatic", EntryPoint="CSharp_Telemetry_new_optionalProductFactoryServer")]
    public static extern IntPtr new_optionalProductFactoryServer();

    [DllImport("TelemetryDotNetStatic", EntryPoint="CSharp_Telemetry_delete_optionalProductFactoryServer")]
    public static extern void delete_optionalProductFactoryServer(HandleRef jarg1);

    [DllImport("TelemetryDotNetStatic", EntryPoint="CSharp_Telemetry_optionalProductFactorySite_get")]
    public static extern IntPtr optionalProductFactorySite_get(HandleRef jarg1);

    [DllImport("TelemetryDotNetStatic", EntryPoint="CSharp_Telemetry_optionalProductFactorySite_isPresent")]
    public static extern bool optionalProductFactorySite_isPresent(HandleRef jarg1);

    [DllImport("TelemetryDotNetStatic", EntryPoint="CSharp_Telemetry_optionalProductFactorySite_makeOptional")]
    public static extern IntPtr optionalProductFactorySite_makeOptional(HandleRef jarg1);

    [DllImport("TelemetryDotNetStatic", EntryPoint="CSharp_Telemetry_optionalProductFactorySite_none")]
    public static extern IntPtr optionalProductFactorySite_none();

    [DllImport("TelemetryDotNetStatic", EntryPoint="CSharp_Telemetry_new_optionalProductFactorySite")]
    public static extern IntPtr new_optionalProductFactorySite();

    [DllImport("TelemetryDotNetStatic", EntryPoint="CSharp_Telemetry_delete_optionalProductFactorySite")]
    public static extern void delete_optionalProductFactorySite(HandleRef jarg1);

    /// <summary>
    /// The last optional type. As with the others, none and new_ take no arguments while
    /// makeOptional needs a value handle.
    /// </summary>
    [DllImport("TelemetryDotNetStatic", EntryPoint="CSharp_Telemetry_optionalProductFactory_get")]
    public static extern IntPtr optionalProductFactory_get(HandleRef jarg1);

    [DllImport("TelemetryDotNetStatic", EntryPoint="CSharp_Telemetry_optionalProductFactory_isPresent")]
    public static extern bool optionalProductFactory_isPresent(HandleRef jarg1);

    [DllImport("TelemetryDotNetStatic", EntryPoint="CSharp_Telemetry_optionalProductFactory_makeOptional")]
    public static extern IntPtr optionalProductFactory_makeOptional(HandleRef jarg1);

    [DllImport("TelemetryDotNetStatic", EntryPoint="CSharp_Telemetry_optionalProductFactory_none")]
    public static extern IntPtr optionalProductFactory_none();

    [DllImport("TelemetryDotNetStatic", EntryPoint="CSharp_Telemetry_new_optionalProductFactory")]
    public static extern IntPtr new_optionalProductFactory();

    [DllImport("TelemetryDotNetStatic", EntryPoint="CSharp_Telemetry_delete_optionalProductFactory")]
    public static extern void delete_optionalProductFactory(HandleRef jarg1);

    /// <summary>
    /// The GetInterfaceCPtr and SWIGSmartPtrUpcast entries take and return plain IntPtr, not
    /// HandleRef, so nothing keeps the owning managed wrapper alive during the call. The caller has
    /// to keep that wrapper reachable, for example with GC.KeepAlive after the call, or its cleanup
    /// could free the object while the pointer is being converted.
    /// </summary>
    [DllImport("TelemetryDotNetStatic", EntryPoint="CSharp_Telemetry_IConfigurationParserProviderSwigImpl_IConfigurationParserProvider_GetInterfaceCPtr")]
    public static extern IntPtr IConfigurationParserProviderSwigImpl_IConfigurationParserProvider_GetInterfaceCPtr(IntPtr jarg1);

    /// <summary>
    /// Upcast entries turn a pointer of the derived type into the pointer native code expects for a
    /// base. With multiple inheritance that base pointer can sit at a different address, so reusing
    /// the derived IntPtr in place of the upcast result is not equivalent.
    /// </summary>
    [DllImport("TelemetryDotNetStatic", EntryPoint="CSharp_Telemetry_XMLThrottleConfigurationProvider_SWIGSmartPtrUpcast")]
    public static extern IntPtr XMLThrottleConfigurationProvider_SWIGSmartPtrUpcast(IntPtr jarg1);

    [DllImport("TelemetryDotNetStatic", EntryPoint="CSharp_Telemetry_IRecordBufferProviderSwigImpl_IRecordBufferProvider_GetInterfaceCPtr")]
    public static extern IntPtr IRecordBufferProviderSwigImpl_IRecordBufferProvider_GetInterfaceCPtr(IntPtr jarg1);

    [DllImport("TelemetryDotNetStatic", EntryPoint="CSharp_Telemetry_FirehoseUploadProvider_SWIGSmartPtrUpcast")]
    public static extern IntPtr FirehoseUploadProvider_SWIGSmartPtrUpcast(IntPtr jarg1);

    [DllImport("TelemetryDotNetStatic", EntryPoint="CSharp_Telemetry_S3UploadProvider_SWIGSmartPtrUpcast")]
    public static extern IntPtr S3UploadProvider_SWIGSmartPtrUpcast(IntPtr jarg1);

    [DllImport("TelemetryDotNetStatic", EntryPoint="CSharp_Telemetry_IDatabaseProviderSwigImpl_IDatabaseProvider_GetInterfaceCPtr")]
    public static extern IntPtr IDatabaseProviderSwigImpl_IDatabaseProvider_GetInterfaceCPtr(IntPtr jarg1);

    [DllImport("TelemetryDotNetStatic", EntryPoint="CSharp_Telemetry_OutOfBandProvider_SWIGSmartPtrUpcast")]
    public static extern IntPtr OutOfBandProvider_SWIGSmartPtrUpcast(IntPtr jarg1);

    [DllImport("TelemetryDotNetStatic", EntryPoint="CSharp_Telemetry_IGlobalDataProviderSwigImpl_IGlobalDataProvider_GetInterfaceCPtr")]
    public static extern IntPtr IGlobalDataProviderSwigImpl_IGlobalDataProvider_GetInterfaceCPtr(IntPtr jarg1);

    [DllImport("TelemetryDotNetStatic", EntryPoint="CSharp_Telemetry_DefaultGlobalDataProvider_IGlobalDataProvider_GetInterfaceCPtr")]
    public static extern IntPtr DefaultGlobalDataProvider_IGlobalDataProvider_GetInterfaceCPtr(IntPtr jarg1);

    /// <summary>
    /// The SQLite provider has two interface pointer entries, one for IDatabaseProvider and one for
    /// IRecordBufferProvider. For the same object the two results can differ, so each must come
    /// from its own entry and go only to entries that expect that interface.
    /// </summary>
    [DllImport("TelemetryDotNetStatic", EntryPoint="CSharp_Telemetry_SQLiteDatabaseAndRecordBufferProvider_IDatabaseProvider_GetInterfaceCPtr")]
    public static extern IntPtr SQLiteDatabaseAndRecordBufferProvider_IDatabaseProvider_GetInterfaceCPtr(IntPtr jarg1);

    [DllImport("TelemetryDotNetStatic", EntryPoint="CSharp_Telemetry_SQLiteDatabaseAndRecordBufferProvider_IRecordBufferProvider_GetInterfaceCPtr")]
    public static extern IntPtr SQLiteDatabaseAndRecordBufferProvider_IRecordBufferProvider_GetInterfaceCPtr(IntPtr jarg1);
  }
}
