/* Stand-in for ThePos.dll's DiskID32 (a device: the disk's serial number).
   Fills the 31-byte serial buffer from this machine's /etc/machine-id and returns 1;
   returns 0 when that can't be read. The sys buffer is left as given. */
#include <stdio.h>
#include <string.h>

long long DiskID32(unsigned char *sys, unsigned char *serial)
{
    char id[64];
    FILE *f = fopen("/etc/machine-id", "r");
    if (f == NULL)
        return 0;
    if (fgets(id, sizeof id, f) == NULL)
    {
        fclose(f);
        return 0;
    }
    fclose(f);
    id[strcspn(id, "\r\n")] = '\0';
    if (id[0] == '\0')
        return 0;
    memset(serial, 0, 31);
    memcpy(serial, id, strlen(id) < 31 ? strlen(id) : 31);
    return 1;
}
