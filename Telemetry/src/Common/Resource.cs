/*
 * Provides static lookups of localized strings, settings and default values from named native
 * resource bases, plus control of the database directory and the set of supported languages. Each
 * lookup comes in a bool form, which writes into a caller-supplied native string object, and a
 * form that returns a copied managed string. Overloads without a locale leave that choice to
 * native code. Errors recorded natively are rethrown through SWIGPendingException after calls that
 * can fail.
 */
namespace Common {
  
using System;
using System.Runtime.InteropServices;

public class Resource : IDisposable {
  /// <summary>
  /// Native pointer paired with this wrapper. It is zeroed after disposal.
  /// </summary>
  private HandleRef swigCPtr;
  /// <summary>
  /// Decides whether Dispose deletes the native object.
  /// </summary>
  protected bool swigCMemOwn;

  internal Resource(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  /// <summary>
  /// A null wrapper becomes a zero handle for native calls.
  /// </summary>
  internal static HandleRef getCPtr(Resource obj) { return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr; }

  ~Resource() {
    Dispose(false);
  }

  public void Dispose() {
    Dispose(true);
    GC.SuppressFinalize(this);
  }

  /// <summary>
  /// Locked so that an explicit Dispose and the finalizer cannot both delete. A zeroed handle turns
  /// later calls into no-ops.
  /// </summary>
  protected virtual void Dispose(bool disposing) {
    lock(this) {
      if(swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          CommonDotNet.delete_Resource(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
    }
  }

  /// <summary>
  /// The text goes into output, a native string wrapper. The bool is the native result flag. A null
  /// locale reaches native code as a zero pointer.
  /// </summary>
  public static bool getString(string baseName, string key, SWIGTYPE_p_meldanix__String output, MELDANIXLocale locale) {
    bool ret = CommonDotNet.Resource_getString__SWIG_0(baseName, key, SWIGTYPE_p_meldanix__String.getCPtr(output), MELDANIXLocale.getCPtr(locale));
    if (CommonDotNet.SWIGPendingException.Pending) throw CommonDotNet.SWIGPendingException.Retrieve();
    return ret;
  }

  public static bool getString(string baseName, string key, SWIGTYPE_p_meldanix__String output) {
    bool ret = CommonDotNet.Resource_getString__SWIG_1(baseName, key, SWIGTYPE_p_meldanix__String.getCPtr(output));
    if (CommonDotNet.SWIGPendingException.Pending) throw CommonDotNet.SWIGPendingException.Retrieve();
    return ret;
  }

  public static string getString(string baseName, string key, MELDANIXLocale locale) {
    // Copies the returned UTF-16 text first and then frees the native buffer. Freeing first would
    // leave PtrToStringUni reading released memory.
    IntPtr cPtr = CommonDotNet.Resource_getString__SWIG_2(baseName, key, MELDANIXLocale.getCPtr(locale));
    string ret = System.Runtime.InteropServices.Marshal.PtrToStringUni(cPtr);
    if (CommonDotNet.SWIGPendingException.Pending) throw CommonDotNet.SWIGPendingException.Retrieve();
    HandleRef p_ret = new HandleRef(null, cPtr);
    CommonDotNet.DeleteArrayMemory(p_ret);
    return ret;
  }

  public static string getString(string baseName, string key) {
    IntPtr cPtr = CommonDotNet.Resource_getString__SWIG_3(baseName, key);
    string ret = System.Runtime.InteropServices.Marshal.PtrToStringUni(cPtr);
    HandleRef p_ret = new HandleRef(null, cPtr);
    CommonDotNet.DeleteArrayMemory(p_ret);
    return ret;
  }

  /// <summary>
  /// Same four overload shapes as getString, but reading settings from the named base.
  /// </summary>
  public static bool getSetting(string baseName, string key, SWIGTYPE_p_meldanix__String output, MELDANIXLocale locale) {
    bool ret = CommonDotNet.Resource_getSetting__SWIG_0(baseName, key, SWIGTYPE_p_meldanix__String.getCPtr(output), MELDANIXLocale.getCPtr(locale));
    if (CommonDotNet.SWIGPendingException.Pending) throw CommonDotNet.SWIGPendingException.Retrieve();
    return ret;
  }

  public static bool getSetting(string baseName, string key, SWIGTYPE_p_meldanix__String output) {
    bool ret = CommonDotNet.Resource_getSetting__SWIG_1(baseName, key, SWIGTYPE_p_meldanix__String.getCPtr(output));
    if (CommonDotNet.SWIGPendingException.Pending) throw CommonDotNet.SWIGPendingException.Retrieve();
    return ret;
  }

  public static string getSetting(string baseName, string key, MELDANIXLocale locale) {
    IntPtr cPtr = CommonDotNet.Resource_getSetting__SWIG_2(baseName, key, MELDANIXLocale.getCPtr(locale));
    string ret = System.Runtime.InteropServices.Marshal.PtrToStringUni(cPtr);
    if (CommonDotNet.SWIGPendingException.Pending) throw CommonDotNet.SWIGPendingException.Retrieve();
    HandleRef p_ret = new HandleRef(null, cPtr);
    CommonDotNet.DeleteArrayMemory(p_ret);
    return ret;
  }

  public static string getSetting(string baseName, string key) {
    IntPtr cPtr = CommonDotNet.Resource_getSetting__SWIG_3(baseName, key);
    string ret = System.Runtime.InteropServices.Marshal.PtrToStringUni(cPtr);
    HandleRef p_ret = new HandleRef(null, cPtr);
    CommonDotNet.DeleteArrayMemory(p_ret);
    return ret;
  }

  /// <summary>
  /// Overload that also takes a customer. The three-argument form leaves it out.
  /// </summary>
  public static bool getDefaultValue(string baseName, string key, SWIGTYPE_p_meldanix__String output, string customer) {
    bool ret = CommonDotNet.Resource_getDefaultValue__SWIG_0(baseName, key, SWIGTYPE_p_meldanix__String.getCPtr(output), customer);
    if (CommonDotNet.SWIGPendingException.Pending) throw CommonDotNet.SWIGPendingException.Retrieve();
    return ret;
  }

  public static bool getDefaultValue(string baseName, string key, SWIGTYPE_p_meldanix__String output) {
    bool ret = CommonDotNet.Resource_getDefaultValue__SWIG_1(baseName, key, SWIGTYPE_p_meldanix__String.getCPtr(output));
    if (CommonDotNet.SWIGPendingException.Pending) throw CommonDotNet.SWIGPendingException.Retrieve();
    return ret;
  }

  public static void changeDefaultDatabaseDirectory(string path) {
    // Passes the new directory to native code. An error recorded there is rethrown.
    CommonDotNet.Resource_changeDefaultDatabaseDirectory(path);
    if (CommonDotNet.SWIGPendingException.Pending) throw CommonDotNet.SWIGPendingException.Retrieve();
  }

  public static string getDefaultDatabaseDirectory() {
    IntPtr cPtr = CommonDotNet.Resource_getDefaultDatabaseDirectory();
    string ret = System.Runtime.InteropServices.Marshal.PtrToStringUni(cPtr);
    HandleRef p_ret = new HandleRef(null, cPtr);
    CommonDotNet.DeleteArrayMemory(p_ret);
    return ret;
  }

  public static bool languageSupported(Language lang) {
    // A null lang is sent as a zero pointer. Native errors are rethrown.
    bool ret = CommonDotNet.Resource_languageSupported(Language.getCPtr(lang));
    if (CommonDotNet.SWIGPendingException.Pending) throw CommonDotNet.SWIGPendingException.Retrieve();
    return ret;
  }

  public static SWIGTYPE_p_std__vectorT_meldanix__Language_t getDatabaseSupportedLanguages() {
    // The vector wrapper is created as owner (true), so disposing it frees the native vector.
    SWIGTYPE_p_std__vectorT_meldanix__Language_t ret = new SWIGTYPE_p_std__vectorT_meldanix__Language_t(CommonDotNet.Resource_getDatabaseSupportedLanguages(), true);
    return ret;
  }

  public static String_Vector getDatabaseSupportedLanguageIDs() {
    // Owning wrapper as well: disposing it releases the native string vector.
    String_Vector ret = new String_Vector(CommonDotNet.Resource_getDatabaseSupportedLanguageIDs(), true);
    return ret;
  }

}

}
