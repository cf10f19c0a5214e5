/*
 * Checks and enforces that a directory, such as a folder under ProgramData, can be changed only by
 * LocalSystem and Administrators, while built-in Users may only read and execute. SecureDirectory
 * is the entry point. A missing directory is created with that ACL. An existing one is first
 * rejected if it or anything under it is a reparse point, and is kept if its owner and Users rules
 * pass; otherwise, its running processes are killed and it is deleted and recreated.
 * RestrictDirectoryPermissions instead tightens an existing directory in place. Small helpers
 * report the OS major and minor version.
 */
using NLog;
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Security.AccessControl;
using System.Security.Principal;

namespace Installer
{
    public class Security
    {
        private static NLog.Logger Log = LogManager.GetCurrentClassLogger();

        /// <summary>
        /// Returns (Major, Minor) from Environment.OSVersion, for example (10, 0) on a system
        /// reporting version 10.0.
        /// </summary>
        public static (int, int) getMajorMinorOSVersion()
        {
            var version = Environment.OSVersion.Version;
            return (version.Major, version.Minor);
        }

        /// <summary>
        /// True when the reported major version is below 10, so 6.3 gives true and 10.0 gives
        /// false; the minor version is only logged.
        /// </summary>
        public static bool isPreWin10()
        {
            var tuple = getMajorMinorOSVersion();
            int major_version = tuple.Item1;
            int minor_version = tuple.Item2;
            Log.Info("Major,Minor version: " + major_version.ToString() + "," + minor_version.ToString());
            return major_version < 10;
        }
        /// <summary>
        /// Tests the ReparsePoint attribute, so any reparse point counts, not only symbolic links;
        /// the overload below does the same for directories.
        /// </summary>
        public static bool IsSymLink(FileInfo file)
        {
            return (file.Attributes & FileAttributes.ReparsePoint) == FileAttributes.ReparsePoint;
        }

        public static bool IsSymLink(DirectoryInfo dir)
        {
            return (dir.Attributes & FileAttributes.ReparsePoint) == FileAttributes.ReparsePoint;
        }

        /// <summary>
        /// Scans baseDir itself, then every subdirectory at any depth, then every file at any
        /// depth, and returns on the first reparse point found. A directory hit gives
        /// ReparseDirPointFound, a file hit gives ReparseFilePointFound, and Success is returned
        /// when nothing is found. Any exception, such as a missing baseDir or a denied listing,
        /// gives GeneralReparseFail, so a failed scan is never reported as Success.
        /// </summary>
        public static ExitCode dirContainsReparsePoint(string baseDir)
        {
            try
            {
                #region Check the parent directory for reparse point
                DirectoryInfo baseDirInf = new DirectoryInfo(baseDir);
                if (IsSymLink(baseDirInf))
                {
                    return ExitCode.ReparseDirPointFound;
                }
                #endregion
                #region Check all sub-directories, recursively, for reparse point
                // GetDirectories with AllDirectories lists the whole tree before the loop starts,
                // so the full listing happens even when the first entry is a reparse point.
                var dirList = Directory.GetDirectories(baseDir, "*", SearchOption.AllDirectories);
                foreach (var dir in dirList)
                {
                    DirectoryInfo dirInf = new DirectoryInfo(dir);
                    if (IsSymLink(dirInf))
                    {
                        return ExitCode.ReparseDirPointFound;
                    }
                }
                #endregion
                #region Check all files, recursively, for reparse point
                var fileList = Directory.GetFiles(baseDir, "*", SearchOption.AllDirectories);
                foreach (var file in fileList)
                {
                    FileInfo fileInf = new FileInfo(file);
                    if (IsSymLink(fileInf))
                    {
                        return ExitCode.ReparseFilePointFound;
                    }
                }
                #endregion
                // Success - no reparse point found for this install
                return ExitCode.Success;
            }
            catch
            {
                return ExitCode.GeneralReparseFail;
            }
        }


        /// <summary>
        /// Tightens an existing directory in place. It converts inherited rules to explicit ones
        /// and stops inheritance, drops every explicit rule whose identity is not LocalSystem or
        /// Administrators, then grants Users read and execute on the directory and everything
        /// below. Returns false when the directory is missing, or when a step throws, in which case
        /// the error is logged and sent as a telemetry record.
        /// </summary>
        public static bool RestrictDirectoryPermissions(string restrictDirPath)
        {
            try
            {
                // Verify directory exists
                if (!Directory.Exists(restrictDirPath))
                {
                    Log.Info("RestrictDirectoryPermissions can't restrict directory that does not exist: {0}", restrictDirPath);
                    return false;
                }

                // Turn off inheritance and apply our new permission settings to the security of the directory
                DirectorySecurity dirSecure = Directory.GetAccessControl(restrictDirPath);

                // Protect the directory from inheritance, keeping the inherited rules as explicit ones
                dirSecure.SetAccessRuleProtection(true, true);

                // The protection change is written and read back before the loop, so the formerly
                // inherited rules now appear as explicit rules that the loop can see and remove.
                Directory.SetAccessControl(restrictDirPath, dirSecure);
                dirSecure = Directory.GetAccessControl(restrictDirPath);

                // remove access roles not SYSTEM or ADMIN
                AuthorizationRuleCollection acl = dirSecure.GetAccessRules(true, false, typeof(NTAccount));
                // acl is a snapshot taken before the loop, so removals do not disturb iteration;
                // each removal is written at once and dirSecure is re-read before the next rule.
                foreach (FileSystemAccessRule rule in acl)
                {
                    // Identities come back as NTAccount and are translated to SIDs for comparison
                    // with the well-known SIDs; a Users rule is removed here too and re-added with
                    // read rights below.
                    SecurityIdentifier sid = (SecurityIdentifier)(rule.IdentityReference.Translate(typeof(SecurityIdentifier)));
                    SecurityIdentifier sidSystem = new SecurityIdentifier(WellKnownSidType.LocalSystemSid, null);
                    SecurityIdentifier sidAdmin = new SecurityIdentifier(WellKnownSidType.BuiltinAdministratorsSid, null);

                    if ((sid != sidSystem) && (sid != sidAdmin))
                    {
                        dirSecure.RemoveAccessRule(rule);
                        Directory.SetAccessControl(restrictDirPath, dirSecure);
                        dirSecure = Directory.GetAccessControl(restrictDirPath);
                    }
                }

                // add in to directories the minimal access (built-in users)
                //  so we can check owner and rights
                SecurityIdentifier sidTargetUsers = new SecurityIdentifier(WellKnownSidType.BuiltinUsersSid, null);
                InheritanceFlags iflags = InheritanceFlags.ContainerInherit | InheritanceFlags.ObjectInherit;
                // SetAccessRule replaces any Allow rule Users already holds, so Users ends with
                // exactly this read and execute grant, inherited by subfolders and files.
                dirSecure.SetAccessRule(new FileSystemAccessRule(sidTargetUsers, FileSystemRights.ReadAndExecute | FileSystemRights.ReadData,
                                                        iflags, PropagationFlags.None, AccessControlType.Allow));
                Directory.SetAccessControl(restrictDirPath, dirSecure);
            }
            catch (Exception e)
            {
                string extraDetailsInfo = "Exception caught when securing directory: " + restrictDirPath;
                Log.Error(e, extraDetailsInfo);
                TelemetryHelper.pushTelemetryExceptionRecord(e, Common.optionalString.makeOptional(extraDetailsInfo));
                return false;
            }
            return true;
        }


        /// <summary>
        /// Creates restrictDirPath with an ACL built from scratch: inheritance from the parent is
        /// blocked, Administrators and LocalSystem get full control, and Users get read and
        /// execute, all inherited by children. Returns DirAlreadyExists without touching an
        /// existing directory, CreateSecureDirFail on any exception, and Success otherwise.
        /// </summary>
        public static ExitCode CreateSecureDirectory(string restrictDirPath)
        {
            try
            {
                // Verify directory does not exist
                if (Directory.Exists(restrictDirPath))
                {
                    return ExitCode.DirAlreadyExists;
                }

                // Create the directory with the permissions we want on it
                SecurityIdentifier sidLocalSystem = new SecurityIdentifier(WellKnownSidType.LocalSystemSid, null);
                SecurityIdentifier sidAdmin = new SecurityIdentifier(WellKnownSidType.BuiltinAdministratorsSid, null);
                SecurityIdentifier sidTargetUsers = new SecurityIdentifier(WellKnownSidType.BuiltinUsersSid, null);
                DirectorySecurity dirSecure = new DirectorySecurity();
                // Blocking inheritance keeps the parent's rules from adding rights beyond the
                // three set here.
                dirSecure.SetAccessRuleProtection(true, true);
                InheritanceFlags iflags = InheritanceFlags.ContainerInherit | InheritanceFlags.ObjectInherit;
                dirSecure.SetAccessRule(new FileSystemAccessRule(sidAdmin, FileSystemRights.FullControl, iflags, PropagationFlags.None, AccessControlType.Allow));
                dirSecure.SetAccessRule(new FileSystemAccessRule(sidLocalSystem, FileSystemRights.FullControl, iflags, PropagationFlags.None, AccessControlType.Allow));
                dirSecure.SetAccessRule(new FileSystemAccessRule(sidTargetUsers, FileSystemRights.ReadAndExecute | FileSystemRights.ReadData,
                                                        iflags, PropagationFlags.None, AccessControlType.Allow));
                // The ACL is passed to the create call rather than set afterwards, so the new
                // directory starts out with it.
                Directory.CreateDirectory(restrictDirPath, dirSecure);
            }
            catch
            {
                return ExitCode.CreateSecureDirFail;
            }
            return ExitCode.Success;
        }


        /// <summary>
        /// Checks the MelvaTo folder under ProgramData. Any failure counts as not restricted.
        /// </summary>
        public static bool IsProgramDataRestricted()
        {
            try
            {
                // CommonApplicationData is the machine-wide ProgramData folder, so every user's
                // check targets the same directory.
                string melvato = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "MelvaTo");
                return IsDirRestricted(melvato);
            }
            catch
            {
                return false;
            }
        }
        /// <summary>
        /// Returns true only when no Allow rule for built-in Users, explicit or inherited, grants
        /// any of the write, create, delete, permission-change or ownership rights tested below.
        /// Deny rules and rules for any other identity are not examined. Any exception returns
        /// false.
        /// </summary>
        public static bool IsDirRestricted(string melvato)
        {
            try
            {
                var directory = Directory.GetAccessControl(melvato);

                var userSID = new SecurityIdentifier(WellKnownSidType.BuiltinUsersSid, null);

                foreach (FileSystemAccessRule myAccessRule in directory.GetAccessRules(true, true, typeof(NTAccount)))
                {
                    var sid = (SecurityIdentifier)myAccessRule.IdentityReference.Translate(typeof(SecurityIdentifier));

                    // HasFlag needs every bit of its argument, so composite rights such as Modify
                    // and Write match only in full, while single-bit checks such as AppendData
                    // catch a partial grant. A Users rule of ReadAndExecute matches none of these;
                    // adding AppendData sets hasAppendData and makes the method return false.
                    var hasModify = myAccessRule.FileSystemRights.HasFlag(FileSystemRights.Modify);
                    var hasAppendData = myAccessRule.FileSystemRights.HasFlag(FileSystemRights.AppendData);
                    var hasChangePermissions = myAccessRule.FileSystemRights.HasFlag(FileSystemRights.ChangePermissions);
                    var hasCreateDirectories = myAccessRule.FileSystemRights.HasFlag(FileSystemRights.CreateDirectories);
                    var hasCreateFiles = myAccessRule.FileSystemRights.HasFlag(FileSystemRights.CreateFiles);
                    var hasDelete = myAccessRule.FileSystemRights.HasFlag(FileSystemRights.Delete);
                    var hasDeleteSubdirectoriesAndFiles = myAccessRule.FileSystemRights.HasFlag(FileSystemRights.DeleteSubdirectoriesAndFiles);
                    var hasTakeOwnership = myAccessRule.FileSystemRights.HasFlag(FileSystemRights.TakeOwnership);
                    var hasWrite = myAccessRule.FileSystemRights.HasFlag(FileSystemRights.Write);
                    var hasWriteAttributes = myAccessRule.FileSystemRights.HasFlag(FileSystemRights.WriteAttributes);
                    var hasWriteData = myAccessRule.FileSystemRights.HasFlag(FileSystemRights.WriteData);
                    var hasWriteExtendedAttributes = myAccessRule.FileSystemRights.HasFlag(FileSystemRights.WriteExtendedAttributes);

                    bool isAllowed = (myAccessRule.AccessControlType == AccessControlType.Allow);
                    

                    // The non-short-circuit & and | evaluate every operand, which changes nothing
                    // here because each is an already computed bool.
                    if ((sid == userSID) &
                        isAllowed &
                        (hasModify |
                        hasAppendData |
                        hasChangePermissions |
                        hasCreateDirectories |
                        hasCreateFiles |
                        hasDelete |
                        hasDeleteSubdirectoriesAndFiles |
                        hasTakeOwnership |
                        hasWrite |
                        hasWriteAttributes |
                        hasWriteData |
                        hasWriteExtendedAttributes) == true)
                    {
                        return false;
                    }
                }

                // success - we didn't find any issues with this directory
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// True only when the owner SID is LocalSystem or Administrators; any other owner, or an
        /// exception such as a missing directory, gives false.
        /// </summary>
        public static bool isDirOwnerCorrect(string melvato)
        {
            try
            {
                // find the directory permissions
                var directory = Directory.GetAccessControl(melvato);

                // get the owner
                var ownerSID = (SecurityIdentifier)directory.GetOwner(typeof(SecurityIdentifier));

                var sidSystem = new SecurityIdentifier(WellKnownSidType.LocalSystemSid, null);
                var sidAdmin = new SecurityIdentifier(WellKnownSidType.BuiltinAdministratorsSid, null);

                //verify the owner is the local system/administrator
                if ((ownerSID != sidSystem) && (ownerSID != sidAdmin))
                {
                    return false;
                }
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Returns CreateSecureDirectory's code when the directory is created or recreated, and the
        /// scan's code when the reparse check does not succeed. An existing directory that survives
        /// deletion gives DirDeleteFail, any exception gives GeneralSecureDirFail, and an existing
        /// directory that already passes gives Success.
        /// </summary>
        public static ExitCode SecureDirectory(string melvato)
        {
            try
            {

                // check if directory exists
                if (!Directory.Exists(melvato))
                {
                    // Doesn't exist, so create it with correct permissions for this installation
                    return CreateSecureDirectory(melvato);
                }
                else
                {
                    // check if directory contains reparse points
                    var reparsePointCheckExitCode = dirContainsReparsePoint(melvato);
                    // The reparse check runs before any deletion, so a directory containing a
                    // reparse point is reported and never deleted.
                    if (reparsePointCheckExitCode != ExitCode.Success)
                    {
                        return reparsePointCheckExitCode;
                    }

                    // Check if the directory owner is correct
                    bool isOwner = isDirOwnerCorrect(melvato);
                    bool isRestricted = IsDirRestricted(melvato);
                    // Both checks always run, and only when both pass is the existing directory
                    // kept unchanged.
                    if (isOwner & isRestricted)
                    {
                        // Our checks for permissions on the directory, so we don't need to do anything to it
                        return ExitCode.Success;
                    }

                    // Set protection on the directory
                    killAllRunningProcsInDir(melvato);
                    DirectoryDeletor.DeleteDirectoryWithRetry(melvato);
                    // 3 ms to let deletion on older os'es sync
                    System.Threading.Thread.Sleep(3);
                    // Existence is re-checked rather than relying on the delete call; a directory
                    // that survives gives DirDeleteFail and is left as it is.
                    if (Directory.Exists(melvato))
                    {
                        // Failed to delete the directory
                        return ExitCode.DirDeleteFail;
                    }
                    else
                    {
                        // Directory was successfully deleted, so recreate it with correct permissions
                        return CreateSecureDirectory(melvato);
                    }
                }
            }
            catch
            {
                return ExitCode.GeneralSecureDirFail;
            }
        }

        /// <summary>
        /// Ends every process whose main module path lies inside oldBuildDirPath. A trailing
        /// separator is added before the prefix test, so for C:\A\B a process at C:\A\B\x.exe
        /// matches but one at C:\A\BC\y.exe does not. Each match costs at least one second and at
        /// most six. No error leaves the method.
        /// </summary>
        private static void killAllRunningProcsInDir(string oldBuildDirPath)
        {
            try
            {
                int procId = -1;
                string procPath = "";
                // Get a list of processes 
                var fullProcList = Process.GetProcesses();
                foreach (Process proc in fullProcList)
                {
                    try
                    {
                        try
                        {
                            // Id and MainModule are read in separate tries, so a process whose
                            // value cannot be read gets -1 or an empty path and is skipped by the
                            // test below.
                            procId = proc.Id;
                        }
                        catch
                        {
                            procId = -1;
                        }
                        try
                        {
                            procPath = proc.MainModule.FileName;
                        }
                        catch
                        {
                            procPath = "";
                        }
                        if (
                            !String.IsNullOrWhiteSpace(procPath) &&
                            (procId != -1) &&
                            procPath.StartsWith( oldBuildDirPath.TrimEnd(Path.DirectorySeparatorChar) + Path.DirectorySeparatorChar, StringComparison.OrdinalIgnoreCase )
                        )
                        {
                            try
                            {
                                proc.Kill();
                            }
                            catch
                            {
                                // dont fail
                            }
                            // 1 sec for OS to kill proc
                            System.Threading.Thread.Sleep(1000);

                            // if we were not able to kill the proc, we wait for it longer
                            if (!proc.HasExited)
                            {
                                // The extra wait is capped at 5000 ms and its result is ignored,
                                // so a process still running afterwards does not stop the loop.
                                proc.WaitForExit(5000);
                            }
                        }
                    }
                    catch
                    {
                        // dont fail
                    }
                    finally
                    {
                        // Every Process returned by GetProcesses is disposed, matched or not, to
                        // release its handle.
                        proc.Dispose();
                    }
                }
            }
            catch
            {
                // dont fail
            }
        }
    }
}
