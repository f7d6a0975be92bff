/*
 * Stand-in for shlwapi.dll's StrCmpLogicalW, for Mono off Windows (libshlwapi.so beside the exe;
 * ImgList sorts names with it). Explorer's order: runs of digits are compared by their value,
 * other characters one by one without case. Strings are UTF-16, as Mono passes them.
 */
#include <stdint.h>
#include <stddef.h>

static int is_digit(uint16_t c) { return c >= '0' && c <= '9'; }

static uint16_t fold(uint16_t c)
{
    if ((c >= 'A' && c <= 'Z') || (c >= 0xC0 && c <= 0xDE && c != 0xD7)) return c + 32;
    return c;
}

int StrCmpLogicalW(const uint16_t *a, const uint16_t *b)
{
    if (a == NULL || b == NULL) return (a == b) ? 0 : (a == NULL ? -1 : 1);
    while (*a && *b) {
        if (is_digit(*a) && is_digit(*b)) {
            const uint16_t *ea, *eb;
            size_t la, lb;
            while (*a == '0' && is_digit(a[1])) a++;
            while (*b == '0' && is_digit(b[1])) b++;
            for (ea = a; is_digit(*ea); ea++);
            for (eb = b; is_digit(*eb); eb++);
            la = (size_t)(ea - a);
            lb = (size_t)(eb - b);
            if (la != lb) return la < lb ? -1 : 1;
            for (; a < ea; a++, b++)
                if (*a != *b) return *a < *b ? -1 : 1;
            continue;
        }
        if (fold(*a) != fold(*b)) return fold(*a) < fold(*b) ? -1 : 1;
        a++;
        b++;
    }
    return *a ? 1 : (*b ? -1 : 0);
}
