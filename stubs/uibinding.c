/* stand-in for the iOS app's native UI: says which controller is shown, or that the UI is hidden */
#include <stdio.h>

void _activateUIWithController(const char *controllerName) {
	printf("native UI: showing %s\n", controllerName);
	fflush(stdout);
}

void _deactivateUI(void) {
	printf("native UI: hidden\n");
	fflush(stdout);
}
