/* Stand-in for the one Windows kernel32.dll call SettingsController makes:
 * GetPrivateProfileString, reading a key of a section from an INI file.
 * Mono's dllmap points kernel32.dll at this library; strings are UTF-8 (the
 * P/Invoke's default char* marshalling). Section and key names match without
 * regard to ASCII case; the value is trimmed and one pair of enclosing quotes
 * dropped; a missing file, section or key gives the default. */
#include <ctype.h>
#include <stdio.h>
#include <string.h>
#include <strings.h>

static char *kirp(char *s)
{
    char *e;
    while (isspace((unsigned char)*s)) s++;
    e = s + strlen(s);
    while (e > s && isspace((unsigned char)e[-1])) *--e = 0;
    return s;
}

static unsigned int kopyala(char *hedef, int boyut, const char *kaynak)
{
    size_t n = strlen(kaynak);
    if (boyut <= 0 || !hedef) return 0;
    if (n > (size_t)boyut - 1) {
        n = boyut - 1;
        while (n > 0 && ((unsigned char)kaynak[n] & 0xC0) == 0x80) n--; /* UTF-8 sınırında kes */
    }
    memcpy(hedef, kaynak, n);
    hedef[n] = 0;
    return (unsigned int)n;
}

unsigned int GetPrivateProfileString(const char *bolum, const char *anahtar, const char *varsayilan,
                                     char *tampon, int boyut, const char *dosya)
{
    char satir[8192], deger[8192], *s, *e;
    int bolumde = 0;
    FILE *f = dosya && bolum && anahtar ? fopen(dosya, "r") : NULL;
    char vars[8192];
    snprintf(vars, sizeof vars, "%s", varsayilan ? varsayilan : "");
    if (f) {
        while (fgets(satir, sizeof satir, f)) {
            s = satir;
            if (!strncmp(s, "\xEF\xBB\xBF", 3)) s += 3;
            s = kirp(s);
            if (*s == ';' || *s == '#' || !*s) continue;
            if (*s == '[') {
                e = strchr(s, ']');
                if (e) *e = 0;
                bolumde = !strcasecmp(kirp(s + 1), bolum);
                continue;
            }
            if (!bolumde || !(e = strchr(s, '='))) continue;
            *e = 0;
            if (strcasecmp(kirp(s), anahtar)) continue;
            snprintf(deger, sizeof deger, "%s", kirp(e + 1));
            s = deger;
            e = s + strlen(s);
            if (e - s >= 2 && (*s == '"' || *s == '\'') && e[-1] == *s) { e[-1] = 0; s++; }
            fclose(f);
            return kopyala(tampon, boyut, s);
        }
        fclose(f);
    }
    return kopyala(tampon, boyut, kirp(vars));
}
