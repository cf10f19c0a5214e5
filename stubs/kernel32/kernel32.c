/*
 * Stand-in for the parts of Windows' kernel32.dll that this project imports.
 * Windows is the host and is not rebuilt here: this small library lets the
 * project's code run under Mono on Linux, where it is found as libkernel32.so.
 * It does the real work where this machine has it (dlopen, dlclose, rename).
 */
#include <dlfcn.h>
#include <errno.h>
#include <stdio.h>

#define MOVEFILE_DELAY_UNTIL_REBOOT 0x4

/* There is no System32 here, so restricting the search path always succeeds. */
int SetDefaultDllDirectories(unsigned int directoryFlags)
{
    (void)directoryFlags;
    return 1;
}

/* Loads with dlopen; on failure errno holds the cause for Marshal.GetLastWin32Error. */
void *LoadLibrary(const char *libPath)
{
    errno = 0;
    void *handle = dlopen(libPath, RTLD_NOW);
    if (handle == NULL && errno == 0)
    {
        errno = ENOENT;
    }
    return handle;
}

int FreeLibrary(void *hModule)
{
    return hModule != NULL && dlclose(hModule) == 0;
}

/* A delay-until-reboot move has no equivalent here and fails. */
int MoveFileEx(const char *existingFileName, const char *newFileName, unsigned int flags)
{
    if ((flags & MOVEFILE_DELAY_UNTIL_REBOOT) != 0 || newFileName == NULL)
    {
        errno = ENOSYS;
        return 0;
    }
    return rename(existingFileName, newFileName) == 0;
}
