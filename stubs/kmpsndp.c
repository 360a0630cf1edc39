/* Stand-in for the Windows-only KMPSNDP.DLL: reads the printers registered in dirpath from its
   file "printers" (format in README.md). */
#include <stdio.h>
#include <string.h>

int BdcGetDpPrinter(int index, char *devicename, char *printeraddress, char *productname, char *username, int *shared, const char *dirpath)
{
	char path[4096], line[1300], owner[256];
	int flag, i = 0;
	FILE *f;

	snprintf(path, sizeof path, "%s/printers", dirpath);
	if (!(f = fopen(path, "r")))	return 0;
	while (fgets(line, sizeof line, f)) {
		if (i++ < index || sscanf(line, "%255[^\t]\t%255[^\t]\t%255[^\t]\t%255[^\t]\t%d", devicename, printeraddress, productname, owner, &flag) != 5)	continue;
		if (strcmp(owner, username) == 0 || (flag && *shared)) {
			strcpy(username, owner);
			*shared = flag;
			fclose(f);
			return i;
		}
	}
	fclose(f);
	return 0;
}
