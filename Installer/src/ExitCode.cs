/*
 * Defines named numeric exit codes 0 through 16, each value set explicitly so every name keeps a
 * fixed number if members are reordered.
 */
namespace Installer
{
    public enum ExitCode
    {
        Success = 0,
        GeneralFailure = 1,
        InstallerAlreadyRunning = 2,
        BadArguments = 3,
        UserTermination = 4,
        FileExtractionFailure = 5,
        PreActionFailure = 6,
        PostActionFailure = 7,
        InvalidFactoryInstall = 8,
        GeneralSecureDirFail = 9,
        ReparseFilePointFound = 10,
        ReparseDirPointFound = 11,
        GeneralReparseFail = 12,
        CreateSecureDirFail = 13,
        DirAlreadyExists = 14,
        DirDeleteFail = 15,
        PartialSuccess = 16,
    }
}
