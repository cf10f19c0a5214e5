using System;
using System.Runtime.InteropServices;

namespace Common {
  /// <summary>
  /// Native entry points of the Common module, which lives inside the TelemetryDotNetStatic library.
  /// </summary>
  internal class CommonDotNet {
    /// <summary>
    /// Every import names the library TelemetryDotNetStatic, loaded on the first call; a missing
    /// library throws DllNotFoundException and a missing export EntryPointNotFoundException only
    /// then, not at startup. HandleRef arguments keep the managed wrapper reachable until the call
    /// returns, so its finalizer cannot free the native object mid-call. DeleteArrayMemory frees an
    /// array allocated on the native side.
    /// </summary>
    [DllImport("TelemetryDotNetStatic", EntryPoint="CSharp_Common_DeleteArrayMemory")]
    public static extern void DeleteArrayMemory(HandleRef jarg1);

    /// <summary>
    /// Overloads are separate exports numbered __SWIG_0, __SWIG_1 and so on, since exported C
    /// symbols cannot share a name; here _1 takes one parameter fewer than _0. LPWStr strings go in
    /// as null-terminated UTF-16 that is valid only during the call, and a null string arrives as a
    /// null pointer.
    /// </summary>
    [DllImport("TelemetryDotNetStatic", EntryPoint="CSharp_Common_MELDANIXLocale_compactStringWithoutLanguage__SWIG_0")]
    public static extern IntPtr MELDANIXLocale_compactStringWithoutLanguage__SWIG_0(HandleRef jarg1, [MarshalAs(UnmanagedType.LPWStr)] string jarg2);

    [DllImport("TelemetryDotNetStatic", EntryPoint="CSharp_Common_MELDANIXLocale_compactStringWithoutLanguage__SWIG_1")]
    public static extern IntPtr MELDANIXLocale_compactStringWithoutLanguage__SWIG_1(HandleRef jarg1);

    /// <summary>
    /// IntPtr results are bare native pointers with no ownership attached; whoever wraps one
    /// decides whether it later goes to a delete_ entry point.
    /// </summary>
    [DllImport("TelemetryDotNetStatic", EntryPoint="CSharp_Common_MELDANIXLocale_compactString__SWIG_0")]
    public static extern IntPtr MELDANIXLocale_compactString__SWIG_0(HandleRef jarg1, [MarshalAs(UnmanagedType.LPWStr)] string jarg2);

    [DllImport("TelemetryDotNetStatic", EntryPoint="CSharp_Common_MELDANIXLocale_compactString__SWIG_1")]
    public static extern IntPtr MELDANIXLocale_compactString__SWIG_1(HandleRef jarg1);

    [DllImport("TelemetryDotNetStatic", EntryPoint="CSharp_Common_MELDANIXLocale_fromCompactString__SWIG_0")]
    public static extern void MELDANIXLocale_fromCompactString__SWIG_0(HandleRef jarg1, [MarshalAs(UnmanagedType.LPWStr)] string jarg2, [MarshalAs(UnmanagedType.LPWStr)] string jarg3);

    [DllImport("TelemetryDotNetStatic", EntryPoint="CSharp_Common_MELDANIXLocale_fromCompactString__SWIG_1")]
    public static extern void MELDANIXLocale_fromCompactString__SWIG_1(HandleRef jarg1, [MarshalAs(UnmanagedType.LPWStr)] string jarg2);

    /// <summary>
    /// getCountry, getRegion, getDefaultLocale and getGlobalLocale take no handle, so they read no
    /// particular MELDANIXLocale instance.
    /// </summary>
    [DllImport("TelemetryDotNetStatic", EntryPoint="CSharp_Common_MELDANIXLocale_getCountry")]
    public static extern IntPtr MELDANIXLocale_getCountry();

    [DllImport("TelemetryDotNetStatic", EntryPoint="CSharp_Common_MELDANIXLocale_getCustomer")]
    public static extern IntPtr MELDANIXLocale_getCustomer(HandleRef jarg1);

    [DllImport("TelemetryDotNetStatic", EntryPoint="CSharp_Common_MELDANIXLocale_getDefaultLocale")]
    public static extern IntPtr MELDANIXLocale_getDefaultLocale();

    [DllImport("TelemetryDotNetStatic", EntryPoint="CSharp_Common_MELDANIXLocale_getGlobalLocale")]
    public static extern IntPtr MELDANIXLocale_getGlobalLocale();

    [DllImport("TelemetryDotNetStatic", EntryPoint="CSharp_Common_MELDANIXLocale_getLanguage")]
    public static extern IntPtr MELDANIXLocale_getLanguage(HandleRef jarg1);

    [DllImport("TelemetryDotNetStatic", EntryPoint="CSharp_Common_MELDANIXLocale_getRegion")]
    public static extern IntPtr MELDANIXLocale_getRegion();

    [DllImport("TelemetryDotNetStatic", EntryPoint="CSharp_Common_MELDANIXLocale_getVariant")]
    public static extern IntPtr MELDANIXLocale_getVariant(HandleRef jarg1);

    /// <summary>
    /// A bool result follows the default interop rule: a 4-byte Win32 BOOL where any nonzero value
    /// reads as true.
    /// </summary>
    [DllImport("TelemetryDotNetStatic", EntryPoint="CSharp_Common_MELDANIXLocale_isRTL")]
    public static extern bool MELDANIXLocale_isRTL(HandleRef jarg1);

    [DllImport("TelemetryDotNetStatic", EntryPoint="CSharp_Common_MELDANIXLocale_isRTLArabic")]
    public static extern bool MELDANIXLocale_isRTLArabic(HandleRef jarg1);

    [DllImport("TelemetryDotNetStatic", EntryPoint="CSharp_Common_MELDANIXLocale_setCustomer")]
    public static extern void MELDANIXLocale_setCustomer(HandleRef jarg1, [MarshalAs(UnmanagedType.LPWStr)] string jarg2);

    [DllImport("TelemetryDotNetStatic", EntryPoint="CSharp_Common_MELDANIXLocale_setDefaultLocale")]
    public static extern void MELDANIXLocale_setDefaultLocale(HandleRef jarg1);

    [DllImport("TelemetryDotNetStatic", EntryPoint="CSharp_Common_MELDANIXLocale_setGlobalLocale")]
    public static extern void MELDANIXLocale_setGlobalLocale(HandleRef jarg1);

    [DllImport("TelemetryDotNetStatic", EntryPoint="CSharp_Common_MELDANIXLocale_setLanguage")]
    public static extern void MELDANIXLocale_setLanguage(HandleRef jarg1, HandleRef jarg2);

    [DllImport("TelemetryDotNetStatic", EntryPoint="CSharp_Common_MELDANIXLocale_setVariant")]
    public static extern void MELDANIXLocale_setVariant(HandleRef jarg1, [MarshalAs(UnmanagedType.LPWStr)] string jarg2);

    [DllImport("TelemetryDotNetStatic", EntryPoint="CSharp_Common_MELDANIXLocale_toString")]
    public static extern IntPtr MELDANIXLocale_toString(HandleRef jarg1);

    /// <summary>
    /// _0 takes no arguments and _1 to _3 take three, two and one. Each pointer they return must
    /// reach delete_MELDANIXLocale exactly once; a second delete frees the same memory twice.
    /// </summary>
    [DllImport("TelemetryDotNetStatic", EntryPoint="CSharp_Common_new_MELDANIXLocale__SWIG_0")]
    public static extern IntPtr new_MELDANIXLocale__SWIG_0();

    [DllImport("TelemetryDotNetStatic", EntryPoint="CSharp_Common_new_MELDANIXLocale__SWIG_1")]
    public static extern IntPtr new_MELDANIXLocale__SWIG_1(HandleRef jarg1, [MarshalAs(UnmanagedType.LPWStr)] string jarg2, [MarshalAs(UnmanagedType.LPWStr)] string jarg3);

    [DllImport("TelemetryDotNetStatic", EntryPoint="CSharp_Common_new_MELDANIXLocale__SWIG_2")]
    public static extern IntPtr new_MELDANIXLocale__SWIG_2(HandleRef jarg1, [MarshalAs(UnmanagedType.LPWStr)] string jarg2);

    [DllImport("TelemetryDotNetStatic", EntryPoint="CSharp_Common_new_MELDANIXLocale__SWIG_3")]
    public static extern IntPtr new_MELDANIXLocale__SWIG_3(HandleRef jarg1);

    [DllImport("TelemetryDotNetStatic", EntryPoint="CSharp_Common_delete_MELDANIXLocale")]
    public static extern void delete_MELDANIXLocale(HandleRef jarg1);

    /// <summary>
    /// Each Resource getter comes in four forms: _0 and _1 return bool, _2 and _3 return a pointer,
    /// and within each pair the second takes one parameter fewer.
    /// </summary>
    [DllImport("TelemetryDotNetStatic", EntryPoint="CSharp_Common_Resource_getString__SWIG_0")]
    public static extern bool Resource_getString__SWIG_0([MarshalAs(UnmanagedType.LPWStr)] string jarg1, [MarshalAs(UnmanagedType.LPWStr)] string jarg2, HandleRef jarg3, HandleRef jarg4);

    [DllImport("TelemetryDotNetStatic", EntryPoint="CSharp_Common_Resource_getString__SWIG_1")]
    public static extern bool Resource_getString__SWIG_1([MarshalAs(UnmanagedType.LPWStr)] string jarg1, [MarshalAs(UnmanagedType.LPWStr)] string jarg2, HandleRef jarg3);

    [DllImport("TelemetryDotNetStatic", EntryPoint="CSharp_Common_Resource_getString__SWIG_2")]
    public static extern IntPtr Resource_getString__SWIG_2([MarshalAs(UnmanagedType.LPWStr)] string jarg1, [MarshalAs(UnmanagedType.LPWStr)] string jarg2, HandleRef jarg3);

    [DllImport("TelemetryDotNetStatic", EntryPoint="CSharp_Common_Resource_getString__SWIG_3")]
    public static extern IntPtr Resource_getString__SWIG_3([MarshalAs(UnmanagedType.LPWStr)] string jarg1, [MarshalAs(UnmanagedType.LPWStr)] string jarg2);

    [DllImport("TelemetryDotNetStatic", EntryPoint="CSharp_Common_Resource_getSetting__SWIG_0")]
    public static extern bool Resource_getSetting__SWIG_0([MarshalAs(UnmanagedType.LPWStr)] string jarg1, [MarshalAs(UnmanagedType.LPWStr)] string jarg2, HandleRef jarg3, HandleRef jarg4);

    [DllImport("TelemetryDotNetStatic", EntryPoint="CSharp_Common_Resource_getSetting__SWIG_1")]
    public static extern bool Resource_getSetting__SWIG_1([MarshalAs(UnmanagedType.LPWStr)] string jarg1, [MarshalAs(UnmanagedType.LPWStr)] string jarg2, HandleRef jarg3);

    [DllImport("TelemetryDotNetStatic", EntryPoint="CSharp_Common_Resource_getSetting__SWIG_2")]
    public static extern IntPtr Resource_getSetting__SWIG_2([MarshalAs(UnmanagedType.LPWStr)] string jarg1, [MarshalAs(UnmanagedType.LPWStr)] string jarg2, HandleRef jarg3);

    [DllImport("TelemetryDotNetStatic", EntryPoint="CSharp_Common_Resource_getSetting__SWIG_3")]
    public static extern IntPtr Resource_getSetting__SWIG_3([MarshalAs(UnmanagedType.LPWStr)] string jarg1, [MarshalAs(UnmanagedType.LPWStr)] string jarg2);

    /// <summary>
    /// getDefaultValue has only the two bool forms; _1 drops the trailing string.
    /// </summary>
    [DllImport("TelemetryDotNetStatic", EntryPoint="CSharp_Common_Resource_getDefaultValue__SWIG_0")]
    public static extern bool Resource_getDefaultValue__SWIG_0([MarshalAs(UnmanagedType.LPWStr)] string jarg1, [MarshalAs(UnmanagedType.LPWStr)] string jarg2, HandleRef jarg3, [MarshalAs(UnmanagedType.LPWStr)] string jarg4);

    [DllImport("TelemetryDotNetStatic", EntryPoint="CSharp_Common_Resource_getDefaultValue__SWIG_1")]
    public static extern bool Resource_getDefaultValue__SWIG_1([MarshalAs(UnmanagedType.LPWStr)] string jarg1, [MarshalAs(UnmanagedType.LPWStr)] string jarg2, HandleRef jarg3);

    [DllImport("TelemetryDotNetStatic", EntryPoint="CSharp_Common_Resource_changeDefaultDatabaseDirectory")]
    public static extern void Resource_changeDefaultDatabaseDirectory([MarshalAs(UnmanagedType.LPWStr)] string jarg1);

    [DllImport("TelemetryDotNetStatic", EntryPoint="CSharp_Common_Resource_getDefaultDatabaseDirectory")]
    public static extern IntPtr Resource_getDefaultDatabaseDirectory();

    [DllImport("TelemetryDotNetStatic", EntryPoint="CSharp_Common_Resource_languageSupported")]
    public static extern bool Resource_languageSupported(HandleRef jarg1);

    [DllImport("TelemetryDotNetStatic", EntryPoint="CSharp_Common_Resource_getDatabaseSupportedLanguages")]
    public static extern IntPtr Resource_getDatabaseSupportedLanguages();

    [DllImport("TelemetryDotNetStatic", EntryPoint="CSharp_Common_Resource_getDatabaseSupportedLanguageIDs")]
    public static extern IntPtr Resource_getDatabaseSupportedLanguageIDs();

    [DllImport("TelemetryDotNetStatic", EntryPoint="CSharp_Common_delete_Resource")]
    public static extern void delete_Resource(HandleRef jarg1);

    [DllImport("TelemetryDotNetStatic", EntryPoint="CSharp_Common_new_SharedFutureOptionalMapStringSeconds")]
    public static extern IntPtr new_SharedFutureOptionalMapStringSeconds();

    [DllImport("TelemetryDotNetStatic", EntryPoint="CSharp_Common_SharedFutureOptionalMapStringSeconds_get")]
    public static extern IntPtr SharedFutureOptionalMapStringSeconds_get(HandleRef jarg1);

    [DllImport("TelemetryDotNetStatic", EntryPoint="CSharp_Common_SharedFutureOptionalMapStringSeconds_wait")]
    public static extern void SharedFutureOptionalMapStringSeconds_wait(HandleRef jarg1);

    [DllImport("TelemetryDotNetStatic", EntryPoint="CSharp_Common_delete_SharedFutureOptionalMapStringSeconds")]
    public static extern void delete_SharedFutureOptionalMapStringSeconds(HandleRef jarg1);

    [DllImport("TelemetryDotNetStatic", EntryPoint="CSharp_Common_new_optionalUint8")]
    public static extern IntPtr new_optionalUint8();

    /// <summary>
    /// byte and ulong match C uint8 and uint64 bit for bit, so values up to 255 and 2^64-1 pass
    /// unchanged. Call isPresent before get when the value may be absent.
    /// </summary>
    [DllImport("TelemetryDotNetStatic", EntryPoint="CSharp_Common_optionalUint8_get")]
    public static extern byte optionalUint8_get(HandleRef jarg1);

    [DllImport("TelemetryDotNetStatic", EntryPoint="CSharp_Common_optionalUint8_isPresent")]
    public static extern bool optionalUint8_isPresent(HandleRef jarg1);

    /// <summary>
    /// makeOptional builds a present value and none an absent one.
    /// </summary>
    [DllImport("TelemetryDotNetStatic", EntryPoint="CSharp_Common_optionalUint8_makeOptional")]
    public static extern IntPtr optionalUint8_makeOptional(byte jarg1);

    [DllImport("TelemetryDotNetStatic", EntryPoint="CSharp_Common_optionalUint8_none")]
    public static extern IntPtr optionalUint8_none();

    [DllImport("TelemetryDotNetStatic", EntryPoint="CSharp_Common_delete_optionalUint8")]
    public static extern void delete_optionalUint8(HandleRef jarg1);

    [DllImport("TelemetryDotNetStatic", EntryPoint="CSharp_Common_new_optionalUint64")]
    public static extern IntPtr new_optionalUint64();

    [DllImport("TelemetryDotNetStatic", EntryPoint="CSharp_Common_optionalUint64_get")]
    public static extern ulong optionalUint64_get(HandleRef jarg1);

    [DllImport("TelemetryDotNetStatic", EntryPoint="CSharp_Common_optionalUint64_isPresent")]
    public static extern bool optionalUint64_isPresent(HandleRef jarg1);

    [DllImport("TelemetryDotNetStatic", EntryPoint="CSharp_Common_optionalUint64_makeOptional")]
    public static extern IntPtr optionalUint64_makeOptional(ulong jarg1);

    [DllImport("TelemetryDotNetStatic", EntryPoint="CSharp_Common_optionalUint64_none")]
    public static extern IntPtr optionalUint64_none();

    [DllImport("TelemetryDotNetStatic", EntryPoint="CSharp_Common_delete_optionalUint64")]
    public static extern void delete_optionalUint64(HandleRef jarg1);

    /// <summary>
    /// optionalString has only makeOptional and none here, with no get, so managed code can build a
    /// value but not read it back.
    /// </summary>
    [DllImport("TelemetryDotNetStatic", EntryPoint="CSharp_Common_optionalString_makeOptional")]
    public static extern IntPtr optionalString_makeOptional([MarshalAs(UnmanagedType.LPWStr)] string jarg1);

    [DllImport("TelemetryDotNetStatic", EntryPoint="CSharp_Common_optionalString_none")]
    public static extern IntPtr optionalString_none();

    /// <summary>
    /// String_Vector_Add appends one string per call; the pointer from new_String_Vector goes to
    /// delete_String_Vector.
    /// </summary>
    [DllImport("TelemetryDotNetStatic", EntryPoint="CSharp_Common_new_String_Vector")]
    public static extern IntPtr new_String_Vector();

    [DllImport("TelemetryDotNetStatic", EntryPoint="CSharp_Common_String_Vector_Add")]
    public static extern void String_Vector_Add(HandleRef jarg1, [MarshalAs(UnmanagedType.LPWStr)] string jarg2);

    [DllImport("TelemetryDotNetStatic", EntryPoint="CSharp_Common_delete_optionalString")]
    public static extern void delete_optionalString(HandleRef jarg1);

    /// <summary>
    /// These types have only a delete_ entry point: their objects come from other native calls as
    /// pointers and are freed here.
    /// </summary>
    [DllImport("TelemetryDotNetStatic", EntryPoint="CSharp_Common_delete_optionalChronoMilliseconds")]
    public static extern void delete_optionalChronoMilliseconds(HandleRef jarg1);

    [DllImport("TelemetryDotNetStatic", EntryPoint="CSharp_Common_delete_optionalUint32")]
    public static extern void delete_optionalUint32(HandleRef jarg1);

    [DllImport("TelemetryDotNetStatic", EntryPoint="CSharp_Common_delete_MapUint32VectorUint8")]
    public static extern void delete_MapUint32VectorUint8(HandleRef jarg1);

    [DllImport("TelemetryDotNetStatic", EntryPoint="CSharp_Common_delete_VectorUint8")]
    public static extern void delete_VectorUint8(HandleRef jarg1);

    [DllImport("TelemetryDotNetStatic", EntryPoint="CSharp_Common_delete_String_Vector")]
    public static extern void delete_String_Vector(HandleRef jarg1);

    [DllImport("TelemetryDotNetStatic", EntryPoint="CSharp_Common_delete_MapStringString")]
    public static extern void delete_MapStringString(HandleRef jarg1);

    [DllImport("TelemetryDotNetStatic", EntryPoint="CSharp_Common_delete_VectorUint32")]
    public static extern void delete_VectorUint32(HandleRef jarg1);

    [DllImport("TelemetryDotNetStatic", EntryPoint="CSharp_Common_delete_optionalInt64")]
    public static extern void delete_optionalInt64(HandleRef jarg1);

    [DllImport("TelemetryDotNetStatic", EntryPoint="CSharp_Common_delete_optionalMapStringString")]
    public static extern void delete_optionalMapStringString(HandleRef jarg1);

    [DllImport("TelemetryDotNetStatic", EntryPoint="CSharp_Common_delete_optionalChronoSystemClockTimePoint")]
    public static extern void delete_optionalChronoSystemClockTimePoint(HandleRef jarg1);

    [DllImport("TelemetryDotNetStatic", EntryPoint="CSharp_Common_delete_optionalBool")]
    public static extern void delete_optionalBool(HandleRef jarg1);

    [DllImport("TelemetryDotNetStatic", EntryPoint="CSharp_Common_delete_optionalMapStringSeconds")]
    public static extern void delete_optionalMapStringSeconds(HandleRef jarg1);

    [DllImport("TelemetryDotNetStatic", EntryPoint="CSharp_Common_delete_Language")]
    public static extern void delete_Language(HandleRef jarg1);

    /// <summary>
    /// An exception raised on the native side during a call, held for the calling thread until the
    /// wrapper rethrows it.
    /// </summary>
    public class SWIGPendingException {
      /// <summary>
      /// ThreadStatic gives each thread its own slot, so an exception pending from one thread's
      /// native call never surfaces on another. The null initializer runs once, but every other
      /// thread's slot also starts as null.
      /// </summary>
      [ThreadStatic]
      private static Exception pendingException = null;

      public static bool Pending {
        // Pending only looks; the exception stays in place for Retrieve.
        get { return pendingException != null; }
      }

      /// <summary>
      /// Clearing the slot means an exception is handed out once and later calls on this thread
      /// start clean; null comes back when nothing is pending.
      /// </summary>
      public static Exception Retrieve() {
        Exception e = pendingException;
        pendingException = null;
        return e;
      }
    }
  }
}
