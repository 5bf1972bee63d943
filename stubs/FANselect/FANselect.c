/* Stand-in for FANselect.dll, the 32-bit name of the same library: see FANselect64.c. */
#include "FANselect64.c"
