/* A small C99 program */
typedef int T;
typedef struct point { int x; int y; } point_t;
typedef union u { int i; double d; } number;
enum color { RED, GREEN = 2, BLUE } paint = GREEN;
static int counter;
extern double scale;
unsigned long long big = 18446744073709551615ULL;
int (*handler)(int, char *);
int table[3] = { 1, 2, 3 };
point_t origin = { .x = 0, .y = 0 };
int grid[2][2] = { [0][1] = 1, [1][0] = 2 };
struct point corners[2] = { [1].x = 5 };
struct outer { struct point p; } nest = { .p.x = 1 };
struct pair;
struct pair { int a; int b; };
enum side { LEFT, RIGHT };
struct pair pairs[3] = { [1] = { .b = 4 }, [0].a = 3 };
float f = 2.0f;
double h = 1 / 2.0;
int first(int v[], int *[3]);
void vla(int, int[*]);
unsigned long ul = 10lu;
long wide = 3000000000l;
unsigned hex = 0x1Fu;
const char *quote = "say \"hi\"?";
void rows(int n, int (*m)[*]);

// adds two numbers
static int add(int a, int b)
{
	return a + b;
}

int apply(int (*f)(int, int), int v)
{
	return f(v, v);
}

int main(void)
{
	T n = 10;
	T * p = &n;
	int i, s = 0;
	char c = 'a';
	const char *name = "hello";
	enum color e = BLUE;
	union u w;
	point_t pt;
	w.i = 0x1F;
	pt.x = sizeof(point_t);
	pt.y = (int)scale + 1.5f;
	if (n > 5)
		s = s + 1;
	else if (n < 0)
		s = -s;
	else
		s = 0;
	while (s < 100)
		s = s * 2 + 1;
	do {
		s--;
	} while (s > 50);
	for (int k = 0; k < 3; k++)
		s += table[k];
	switch (c) {
	case 'a':
		s++;
		break;
	default:
		s = 0;
	}
	goto end;
end:
	i = apply(add, *p);
	s = sizeof(int (*)[10]) + i + (int)sizeof s;
	{
		struct local { int z; };
		s += (int)sizeof(int[4]) + (int[]){ 7, RIGHT }[1];
	}
	return s ? s : pt.x - (e - RED);
}
