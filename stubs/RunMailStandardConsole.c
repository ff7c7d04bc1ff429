/* Stand-in for the separate sender program: sends nothing, only stays up about three seconds as a sender does while it works. */
#include <unistd.h>

int main(void)
{
    sleep(3);
    return 0;
}
