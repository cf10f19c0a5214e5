/*
 * Wraps a native locale object (a language plus customer and variant strings) behind a disposable
 * managed handle. Each member forwards to a CommonDotNet entry point with the stored pointer.
 * Calls that can fail natively are followed by a SWIGPendingException check, which rethrows the
 * recorded error in managed code. Text from native code arrives as a UTF-16 buffer that is copied
 * into a managed string and then released. Static members read and replace the default and global
 * locales and read region and country without an instance.
 */
namespace Common {
  
using System;
using System.Runtime.InteropServices;

public class MELDANIXLocale : IDisposable {
  /// <summary>
  /// Native pointer paired with this wrapper. HandleRef keeps the wrapper reachable until a native
  /// call that receives it returns, so the finalizer cannot run during that call. It becomes
  /// IntPtr.Zero after disposal.
  /// </summary>
  private HandleRef swigCPtr;
  /// <summary>
  /// True when Dispose must delete the native object. Wrappers built by getDefaultLocale and
  /// getGlobalLocale pass false and never delete it.
  /// </summary>
  protected bool swigCMemOwn;

  /// <summary>
  /// Adopts an existing native pointer. cMemoryOwn decides whether Dispose later deletes it.
  /// </summary>
  internal MELDANIXLocale(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  /// <summary>
  /// A null wrapper maps to a zero handle, so native functions receive a null pointer rather than
  /// the caller getting a NullReferenceException.
  /// </summary>
  internal static HandleRef getCPtr(MELDANIXLocale obj) { return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr; }

  /// <summary>
  /// Finalizer path: releases an owned native object if Dispose was never called.
  /// </summary>
  ~MELDANIXLocale() {
    Dispose(false);
  }

  public void Dispose() {
    Dispose(true);
    // After explicit disposal nothing is left for the finalizer, so it is suppressed.
    GC.SuppressFinalize(this);
  }

  protected virtual void Dispose(bool disposing) {
    // The lock serializes an explicit Dispose and the finalizer. The zero check makes repeated
    // calls do nothing.
    lock(this) {
      if(swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          // Ownership is cleared before the delete. The handle is then zeroed whether or not it
          // was owned, so later member calls pass a null pointer.
          swigCMemOwn = false;
          CommonDotNet.delete_MELDANIXLocale(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
    }
  }

  /// <summary>
  /// Creates a native locale through the parameterless native constructor and owns it.
  /// </summary>
  public MELDANIXLocale() : this(CommonDotNet.new_MELDANIXLocale__SWIG_0(), true) {
  }

  /// <summary>
  /// Creates and owns a locale from a language, customer and variant. If the native constructor
  /// records an error, it is rethrown here after the wrapper has been built.
  /// </summary>
  public MELDANIXLocale(Language language, string customer, string variant) : this(CommonDotNet.new_MELDANIXLocale__SWIG_1(Language.getCPtr(language), customer, variant), true) {
    if (CommonDotNet.SWIGPendingException.Pending) throw CommonDotNet.SWIGPendingException.Retrieve();
  }

  public MELDANIXLocale(Language language, string customer) : this(CommonDotNet.new_MELDANIXLocale__SWIG_2(Language.getCPtr(language), customer), true) {
    if (CommonDotNet.SWIGPendingException.Pending) throw CommonDotNet.SWIGPendingException.Retrieve();
  }

  public MELDANIXLocale(Language language) : this(CommonDotNet.new_MELDANIXLocale__SWIG_3(Language.getCPtr(language)), true) {
    if (CommonDotNet.SWIGPendingException.Pending) throw CommonDotNet.SWIGPendingException.Retrieve();
  }

  public bool isRTL() {
    bool ret = CommonDotNet.MELDANIXLocale_isRTL(swigCPtr);
    return ret;
  }

  public bool isRTLArabic() {
    bool ret = CommonDotNet.MELDANIXLocale_isRTLArabic(swigCPtr);
    return ret;
  }

  public Language getLanguage() {
    // The returned Language wrapper does not own its pointer, so disposing it leaves the native
    // language in place.
    Language ret = new Language(CommonDotNet.MELDANIXLocale_getLanguage(swigCPtr), false);
    return ret;
  }

  public void setLanguage(Language language) {
    CommonDotNet.MELDANIXLocale_setLanguage(swigCPtr, Language.getCPtr(language));
    if (CommonDotNet.SWIGPendingException.Pending) throw CommonDotNet.SWIGPendingException.Retrieve();
  }

  public string getCustomer() {
    // Copies the native UTF-16 text into a managed string before handing the buffer to
    // DeleteArrayMemory. Reversing the order would read freed memory. A zero pointer yields null
    // from PtrToStringUni.
    IntPtr cPtr = CommonDotNet.MELDANIXLocale_getCustomer(swigCPtr);
    string ret = System.Runtime.InteropServices.Marshal.PtrToStringUni(cPtr);
    HandleRef p_ret = new HandleRef(null, cPtr);
    CommonDotNet.DeleteArrayMemory(p_ret);
    return ret;
  }

  public void setCustomer(string customer) {
    CommonDotNet.MELDANIXLocale_setCustomer(swigCPtr, customer);
    if (CommonDotNet.SWIGPendingException.Pending) throw CommonDotNet.SWIGPendingException.Retrieve();
  }

  public string getVariant() {
    IntPtr cPtr = CommonDotNet.MELDANIXLocale_getVariant(swigCPtr);
    string ret = System.Runtime.InteropServices.Marshal.PtrToStringUni(cPtr);
    HandleRef p_ret = new HandleRef(null, cPtr);
    CommonDotNet.DeleteArrayMemory(p_ret);
    return ret;
  }

  public void setVariant(string variant) {
    CommonDotNet.MELDANIXLocale_setVariant(swigCPtr, variant);
    if (CommonDotNet.SWIGPendingException.Pending) throw CommonDotNet.SWIGPendingException.Retrieve();
  }

  public static MELDANIXLocale getDefaultLocale() {
    // The wrapper does not own the native default locale, so disposing it does not delete it. Each
    // call builds a new wrapper around the same native object.
    MELDANIXLocale ret = new MELDANIXLocale(CommonDotNet.MELDANIXLocale_getDefaultLocale(), false);
    return ret;
  }

  public static void setDefaultLocale(MELDANIXLocale locale) {
    // A null argument reaches native code as a zero pointer. Any error recorded there is rethrown.
    CommonDotNet.MELDANIXLocale_setDefaultLocale(MELDANIXLocale.getCPtr(locale));
    if (CommonDotNet.SWIGPendingException.Pending) throw CommonDotNet.SWIGPendingException.Retrieve();
  }

  public static MELDANIXLocale getGlobalLocale() {
    MELDANIXLocale ret = new MELDANIXLocale(CommonDotNet.MELDANIXLocale_getGlobalLocale(), false);
    return ret;
  }

  public static void setGlobalLocale(MELDANIXLocale locale) {
    CommonDotNet.MELDANIXLocale_setGlobalLocale(MELDANIXLocale.getCPtr(locale));
    if (CommonDotNet.SWIGPendingException.Pending) throw CommonDotNet.SWIGPendingException.Retrieve();
  }

  public string toString() {
    IntPtr cPtr = CommonDotNet.MELDANIXLocale_toString(swigCPtr);
    string ret = System.Runtime.InteropServices.Marshal.PtrToStringUni(cPtr);
    HandleRef p_ret = new HandleRef(null, cPtr);
    CommonDotNet.DeleteArrayMemory(p_ret);
    return ret;
  }

  public string compactString(string separator) {
    // Builds a single-string form of the locale with the given separator. The parameterless
    // overload leaves the separator to the native side.
    IntPtr cPtr = CommonDotNet.MELDANIXLocale_compactString__SWIG_0(swigCPtr, separator);
    string ret = System.Runtime.InteropServices.Marshal.PtrToStringUni(cPtr);
    if (CommonDotNet.SWIGPendingException.Pending) throw CommonDotNet.SWIGPendingException.Retrieve();
    HandleRef p_ret = new HandleRef(null, cPtr);
    CommonDotNet.DeleteArrayMemory(p_ret);
    return ret;
  }

  public string compactString() {
    IntPtr cPtr = CommonDotNet.MELDANIXLocale_compactString__SWIG_1(swigCPtr);
    string ret = System.Runtime.InteropServices.Marshal.PtrToStringUni(cPtr);
    HandleRef p_ret = new HandleRef(null, cPtr);
    CommonDotNet.DeleteArrayMemory(p_ret);
    return ret;
  }

  public static void fromCompactString(MELDANIXLocale locale, string compactString, string separator) {
    // Parses compactString into the supplied existing locale rather than returning a new one. The
    // two-argument overload omits the separator.
    CommonDotNet.MELDANIXLocale_fromCompactString__SWIG_0(MELDANIXLocale.getCPtr(locale), compactString, separator);
    if (CommonDotNet.SWIGPendingException.Pending) throw CommonDotNet.SWIGPendingException.Retrieve();
  }

  public static void fromCompactString(MELDANIXLocale locale, string compactString) {
    CommonDotNet.MELDANIXLocale_fromCompactString__SWIG_1(MELDANIXLocale.getCPtr(locale), compactString);
    if (CommonDotNet.SWIGPendingException.Pending) throw CommonDotNet.SWIGPendingException.Retrieve();
  }

  public string compactStringWithoutLanguage(string separator) {
    // Uses the same copy-then-release handling as compactString, for the form that leaves out the
    // language.
    IntPtr cPtr = CommonDotNet.MELDANIXLocale_compactStringWithoutLanguage__SWIG_0(swigCPtr, separator);
    string ret = System.Runtime.InteropServices.Marshal.PtrToStringUni(cPtr);
    if (CommonDotNet.SWIGPendingException.Pending) throw CommonDotNet.SWIGPendingException.Retrieve();
    HandleRef p_ret = new HandleRef(null, cPtr);
    CommonDotNet.DeleteArrayMemory(p_ret);
    return ret;
  }

  public string compactStringWithoutLanguage() {
    IntPtr cPtr = CommonDotNet.MELDANIXLocale_compactStringWithoutLanguage__SWIG_1(swigCPtr);
    string ret = System.Runtime.InteropServices.Marshal.PtrToStringUni(cPtr);
    HandleRef p_ret = new HandleRef(null, cPtr);
    CommonDotNet.DeleteArrayMemory(p_ret);
    return ret;
  }

  public static string getRegion() {
    // Static: reads from native code without any locale instance, using the same copy-then-release
    // handling as the instance string getters.
    IntPtr cPtr = CommonDotNet.MELDANIXLocale_getRegion();
    string ret = System.Runtime.InteropServices.Marshal.PtrToStringUni(cPtr);
    HandleRef p_ret = new HandleRef(null, cPtr);
    CommonDotNet.DeleteArrayMemory(p_ret);
    return ret;
  }

  public static string getCountry() {
    IntPtr cPtr = CommonDotNet.MELDANIXLocale_getCountry();
    string ret = System.Runtime.InteropServices.Marshal.PtrToStringUni(cPtr);
    HandleRef p_ret = new HandleRef(null, cPtr);
    CommonDotNet.DeleteArrayMemory(p_ret);
    return ret;
  }

}

}
