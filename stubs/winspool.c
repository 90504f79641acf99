/* Stand-in for the print spooler (winspool.drv), with EnumPrinters at level 2 only. Its data
   is the plain text store that STUB_SPOOLER names, one record a line, fields split by tabs:
     printer <name> <port> <driver>
     port <name> <IP> <protocol> <destination port> <queue>
   The port tool and change tool stand-ins write the same store. */
#include <stdio.h>
#include <stdlib.h>
#include <string.h>

#define MAX_PRINTERS 256

typedef struct {
	char *pServerName, *pPrinterName, *pShareName, *pPortName, *pDriverName, *pComment, *pLocation;
	void *pDevMode;
	char *pSepFile, *pPrintProcessor, *pDatatype, *pParameters;
	void *pSecurityDescriptor;
	unsigned int Attributes, Priority, DefaultPriority, StartTime, UntilTime, Status, cJobs, AveragePPM;
} PRINTER_INFO_2;

/* copies s to *strings, the text part of the caller's buffer */
static char *put(char **strings, const char *s)
{
	char *at = strcpy(*strings, s);
	*strings += strlen(s) + 1;
	return at;
}

int EnumPrinters(unsigned int flags, const char *name, unsigned int level, unsigned char *buf,
		 unsigned int cbBuf, unsigned int *needed, unsigned int *returned)
{
	static char lines[MAX_PRINTERS][1024];
	char *field[MAX_PRINTERS][3], *kind, *save, *strings;
	const char *store = getenv("STUB_SPOOLER");
	FILE *f;
	unsigned int count = 0, size = 0, i, j;
	PRINTER_INFO_2 *info = (PRINTER_INFO_2 *)buf;

	*returned = 0;
	if (level != 2)
		return 0;
	f = store ? fopen(store, "r") : NULL;
	while (f && count < MAX_PRINTERS && fgets(lines[count], sizeof lines[count], f)) {
		kind = strtok_r(lines[count], "\t\n", &save);
		if (kind == NULL || strcmp(kind, "printer") != 0)
			continue;
		for (j = 0; j < 3; j++)
			field[count][j] = strtok_r(NULL, "\t\n", &save);
		if (!field[count][0] || !field[count][1] || !field[count][2])
			continue;
		size += sizeof(PRINTER_INFO_2);
		for (j = 0; j < 3; j++)
			size += strlen(field[count][j]) + 1;
		count++;
	}
	if (f)
		fclose(f);

	*needed = size;
	if (buf == NULL || cbBuf < size)
		return 0;
	memset(buf, 0, size);
	strings = (char *)(info + count);
	for (i = 0; i < count; i++) {
		info[i].pPrinterName = put(&strings, field[i][0]);
		info[i].pPortName = put(&strings, field[i][1]);
		info[i].pDriverName = put(&strings, field[i][2]);
	}
	*returned = count;
	return 1;
}
