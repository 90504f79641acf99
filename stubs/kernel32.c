/* Stand-in for Windows' library loader (kernel32.dll: LoadLibrary, GetProcAddress,
   FreeLibrary) over dlopen. Handles are small numbers that fit an int, 0 on failure; a name
   with no folder is looked for beside the program, as Windows does. */
#define _GNU_SOURCE
#include <dlfcn.h>
#include <limits.h>
#include <stdio.h>
#include <string.h>

#define MAX_MODULES 64

static void *modules[MAX_MODULES];

int LoadLibrary(const char *name)
{
	char path[PATH_MAX];
	Dl_info self;
	int i;

	if (strchr(name, '/') == NULL && dladdr((void *)LoadLibrary, &self) && strrchr(self.dli_fname, '/'))
		snprintf(path, sizeof path, "%.*s/%s", (int)(strrchr(self.dli_fname, '/') - self.dli_fname), self.dli_fname, name);
	else
		snprintf(path, sizeof path, "%s", name);

	for (i = 0; i < MAX_MODULES; i++) {
		if (modules[i] == NULL) {
			modules[i] = dlopen(path, RTLD_NOW);
			return modules[i] ? i + 1 : 0;
		}
	}
	return 0;
}

static void *module(int handle)
{
	return handle > 0 && handle <= MAX_MODULES ? modules[handle - 1] : NULL;
}

void *GetProcAddress(int handle, const char *procName)
{
	return module(handle) ? dlsym(module(handle), procName) : NULL;
}

int FreeLibrary(int handle)
{
	if (!module(handle) || dlclose(module(handle)) != 0)
		return 0;
	modules[handle - 1] = NULL;
	return 1;
}
