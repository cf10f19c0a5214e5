namespace Telemetry {

/// <summary>
/// The kind of a FileArchive, passed to the native side as an int.
/// </summary>
public enum ArchiveFileType {
}

}
