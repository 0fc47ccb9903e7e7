/*
 * Stand-in for kernel32's GetDiskFreeSpaceEx, the one Windows API the program imports. Mono
 * resolves kernel32 imports in its own process, so this is built as a shared library and
 * preloaded (LD_PRELOAD). The figures come from statvfs; on failure errno is left for the
 * caller's SetLastError.
 */
#include <string.h>
#include <sys/statvfs.h>

int GetDiskFreeSpaceEx(const char *directoryName, unsigned long long *freeBytesAvailable,
                       unsigned long long *totalNumberOfBytes, unsigned long long *totalNumberOfFreeBytes)
{
    char path[4096];
    struct statvfs volume;
    char *c;

    /* The program passes Windows paths. */
    strncpy(path, directoryName, sizeof(path) - 1);
    path[sizeof(path) - 1] = '\0';
    for (c = path; *c; c++)
        if (*c == '\\')
            *c = '/';

    if (statvfs(path, &volume) != 0)
        return 0;
    *freeBytesAvailable = (unsigned long long)volume.f_bavail * volume.f_frsize;
    *totalNumberOfBytes = (unsigned long long)volume.f_blocks * volume.f_frsize;
    *totalNumberOfFreeBytes = (unsigned long long)volume.f_bfree * volume.f_frsize;
    return 1;
}
