/*
 * Stand-in for the Windows shlwapi function StrCmpLogicalW, built for Linux so that the
 * program's [DllImport("shlwapi.dll")] finds it (as shlwapi.dll.so beside the assemblies).
 * Windows has the real one.
 *
 * StrCmpLogicalW compares two NUL-terminated UTF-16 strings in natural order: runs of digits
 * compare by their numeric value ("2" < "10"), other characters compare without regard to case,
 * and a digit sorts before any other character. Returns -1, 0 or 1.
 */
#include <stdint.h>
#include <wctype.h>

static int is_digit(uint16_t c) { return c >= '0' && c <= '9'; }

static uint16_t fold(uint16_t c)
{
    if (c >= 'A' && c <= 'Z')
        return (uint16_t)(c - 'A' + 'a');
    return c < 0x80 ? c : (uint16_t)towlower(c);
}

/* Compares the digit runs at *a and *b by value (any length, leading zeros ignored) and moves
 * both pointers past their runs. */
static int compare_numbers(const uint16_t **a, const uint16_t **b)
{
    const uint16_t *x = *a, *y = *b;
    while (*x == '0' && is_digit(x[1])) x++;
    while (*y == '0' && is_digit(y[1])) y++;

    const uint16_t *xs = x, *ys = y;
    while (is_digit(*x)) x++;
    while (is_digit(*y)) y++;
    *a = x;
    *b = y;

    if (x - xs != y - ys)
        return x - xs < y - ys ? -1 : 1;
    for (; xs < x; xs++, ys++)
        if (*xs != *ys)
            return *xs < *ys ? -1 : 1;
    return 0;
}

int StrCmpLogicalW(const uint16_t *a, const uint16_t *b)
{
    if (!a || !b)
        return a == b ? 0 : (a ? 1 : -1);

    while (*a && *b) {
        if (is_digit(*a) && is_digit(*b)) {
            int r = compare_numbers(&a, &b);
            if (r)
                return r;
            continue;
        }
        if (is_digit(*a) != is_digit(*b))
            return is_digit(*a) ? -1 : 1;

        uint16_t x = fold(*a++), y = fold(*b++);
        if (x != y)
            return x < y ? -1 : 1;
    }
    return *a ? 1 : (*b ? -1 : 0);
}
