/*
 * Holds a file archive in native memory: an ArchiveFileType, a list of names inside the archive
 * and the raw file bytes. The constructor passes the byte array and its size as separate arguments
 * and owns the new object. Accessors rebuild the type from its integer form and return the names
 * and content as new owned native vector wrappers rather than managed arrays.
 */
namespace Telemetry {

using System;
using System.Runtime.InteropServices;

public class FileArchive : IDisposable {
  private HandleRef swigCPtr;
  protected bool swigCMemOwn;

  internal FileArchive(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(FileArchive obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~FileArchive() {
    Dispose(false);
  }

  public void Dispose() {
    Dispose(true);
    System.GC.SuppressFinalize(this);
  }

  protected virtual void Dispose(bool disposing) {
    lock(this) {
      if(swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          TelemetryDotNetStaticPINVOKE.delete_FileArchive(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
    }
  }

  /// <summary>
  /// fileContentSize is passed as given and is not taken from fileContent.Length, so the caller
  /// keeps the count consistent with the array.
  /// </summary>
  public FileArchive(ArchiveFileType fileType, Common.String_Vector zipFileNames, byte[] fileContent, uint fileContentSize) : this(TelemetryDotNetStaticPINVOKE.new_FileArchive((int)fileType, Common.String_Vector.getCPtr(zipFileNames), fileContent, fileContentSize), true) {
    if (TelemetryDotNetStaticPINVOKE.SWIGPendingException.Pending) throw TelemetryDotNetStaticPINVOKE.SWIGPendingException.Retrieve();
  }

  public ArchiveFileType fileType() {
    // The native integer is cast back without a check that it names an ArchiveFileType member.
    ArchiveFileType ret = (ArchiveFileType)TelemetryDotNetStaticPINVOKE.FileArchive_fileType(swigCPtr);
    return ret;
  }

  public Common.String_Vector zipFileNames() {
    Common.String_Vector ret = new Common.String_Vector(TelemetryDotNetStaticPINVOKE.FileArchive_zipFileNames(swigCPtr), true);
    return ret;
  }

  public Common.VectorUint8 fileContent() {
    // The content comes back as a VectorUint8 wrapper, not as the byte[] type the constructor
    // accepts.
    Common.VectorUint8 ret = new Common.VectorUint8(TelemetryDotNetStaticPINVOKE.FileArchive_fileContent(swigCPtr), true);
    return ret;
  }

}

}
