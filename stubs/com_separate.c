/* Stand-in for the LAN search library (com_separate.dll) and the printers on the LAN that
   answer it. The printers come from the text file that STUB_LAN_PRINTERS names, one a line:
   IP, MAC and machine name, separated by blanks. */
#include <stdio.h>
#include <stdlib.h>
#include <string.h>

/* three fields of 16 UTF-16 units each, which the search library fills with ASCII text */
typedef struct {
	char ipAddr[32];
	char macAddr[32];
	char machineName[32];
} FTFPCPINFO;

int FtStartup(void *instance)
{
	return 1;
}

int FtCleanup(void)
{
	return 1;
}

void *FtOpenSearch(void)
{
	return (void *)1;
}

int FtCloseSearch(void *search)
{
	return search != NULL;
}

int FtSendSearch(void *search, FTFPCPINFO *found, unsigned int cbBuf, unsigned int timeout,
		 unsigned int retry, unsigned int *searched)
{
	const char *list = getenv("STUB_LAN_PRINTERS");
	FILE *f = list ? fopen(list, "r") : NULL;
	char line[256];
	unsigned int n = 0;

	while (f && n < cbBuf && fgets(line, sizeof line, f)) {
		memset(&found[n], 0, sizeof found[n]);
		if (sscanf(line, "%31s %31s %31s", found[n].ipAddr, found[n].macAddr, found[n].machineName) >= 2)
			n++;
	}
	if (f)
		fclose(f);
	*searched = n;
	return 1;
}
