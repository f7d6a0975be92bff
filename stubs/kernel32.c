/*
 * Stand-in for kernel32.dll's module loading on Mono under Linux (Susie plug-in host):
 * LoadLibraryA, GetProcAddress and FreeLibrary over the system loader (dlopen, dlsym, dlclose).
 * Mono reaches it through the dllmap in Program.exe.config. On Windows the real kernel32 is used.
 */
#include <dlfcn.h>

void *LoadLibraryA(const char *fileName)
{
    return dlopen(fileName, RTLD_NOW | RTLD_LOCAL);
}

void *GetProcAddress(void *module, const char *procName)
{
    return module ? dlsym(module, procName) : 0;
}

int FreeLibrary(void *module)
{
    return module && dlclose(module) == 0;
}
