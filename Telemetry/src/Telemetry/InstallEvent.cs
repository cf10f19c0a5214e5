namespace Telemetry {

/// <summary>
/// Names of the install events that the installer records.
/// </summary>
public enum InstallEvent {
  failure_post_install_action_integrity_check
}

}
