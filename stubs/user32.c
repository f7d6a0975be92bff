/*
 * Stand-in for user32.dll's SystemParametersInfo, for Mono off Windows (libuser32.so beside the
 * exe). There is no Windows desktop here, so SPI_SETDESKWALLPAPER records the wallpaper file it
 * was given (an empty name removes the wallpaper) in $HOME/.user32_wallpaper, where a run can read
 * which file became the wallpaper. Other actions are not supported and return FALSE.
 */
#include <stdio.h>
#include <stdlib.h>

#define SPI_SETDESKWALLPAPER 0x0014

int SystemParametersInfo(unsigned int uiAction, unsigned int uiParam, const char *pvParam, unsigned int fWinIni)
{
    char path[4096];
    const char *home = getenv("HOME");
    FILE *f;

    (void)uiParam;
    (void)fWinIni;
    if (uiAction != SPI_SETDESKWALLPAPER || home == NULL)
        return 0;
    snprintf(path, sizeof path, "%s/.user32_wallpaper", home);
    f = fopen(path, "w");
    if (f == NULL)
        return 0;
    fputs(pvParam != NULL ? pvParam : "", f);
    fclose(f);
    return 1;
}
