/*
 * A small Susie image plug-in (00IN) for trying the plug-in host on this machine: it answers
 * GetPluginInfo for a format of its own, "Sample image (*.smp)". It decodes nothing.
 */
#include <string.h>

static const char *const info[] = { "00IN", "Sample plug-in", "*.smp", "Sample image (*.smp)" };

int GetPluginInfo(int infono, char *buf, int buflen)
{
    if (infono < 0 || infono >= (int)(sizeof(info) / sizeof(info[0])) || buflen <= 0)
        return 0;
    strncpy(buf, info[infono], buflen - 1);
    buf[buflen - 1] = 0;
    return (int)strlen(buf);
}
