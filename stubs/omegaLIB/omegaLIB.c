/*
 * Stand-in for the native Omega library (omegaLIB.dll) that Omega's DllInterface calls; the real
 * library can't be had here. It keeps each relation's variables and formula tree and hands the
 * arithmetic to isl: the formula is written in isl's notation and read back as an isl_map, and
 * union, intersection, composition, simplification, printing, the conjuncts and the variable
 * bounds are isl's. A set of n variables is kept as a map from no inputs to n outputs.
 * Every handle is an index into one table of objects; 0 is no object.
 */
#include <limits.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <isl/ctx.h>
#include <isl/map.h>
#include <isl/set.h>
#include <isl/ilp.h>
#include <isl/val.h>
#include <isl/printer.h>

enum kind { RELATION, AND, OR, NOT, EQ, GEQ, VARIABLE, GLOBAL, LOCAL, CONJUNCT };

struct object {
	enum kind kind;
	/* RELATION: a set or a relation, its variables' handles and names, its formula (an AND),
	   and once built, its isl_map. */
	int is_set, n_in, n_out, *variables, formula;
	char **names;
	isl_map *map;
	/* AND, OR, NOT: the child nodes; EQ, GEQ: the terms and the constant. */
	int *children, n_children;
	int *terms, *coefficients, n_terms, constant;
	/* VARIABLE: its relation and its input or output position; LOCAL: its relation and global. */
	int relation, position, output, global;
	/* GLOBAL: its name. */
	char *name;
	/* CONJUNCT: the input and output variables as the dimensions of a set. */
	isl_set *set;
};

static struct object **objects;
static int n_objects;
static isl_ctx *ctx;

static int add_object(enum kind kind)
{
	if (!ctx)
		ctx = isl_ctx_alloc();
	objects = realloc(objects, (n_objects + 2) * sizeof(struct object *));
	if (n_objects == 0)
		objects[n_objects++] = NULL;
	objects[n_objects] = calloc(1, sizeof(struct object));
	objects[n_objects]->kind = kind;
	return n_objects++;
}

static int add_child(int parent, enum kind kind)
{
	int h = add_object(kind);
	struct object *p = objects[parent];
	p->children = realloc(p->children, (p->n_children + 1) * sizeof(int));
	p->children[p->n_children++] = h;
	return h;
}

static int create(int is_set, int n_in, int n_out)
{
	int h = add_object(RELATION), i;
	struct object *r = objects[h];
	r->is_set = is_set;
	r->n_in = n_in;
	r->n_out = n_out;
	r->variables = malloc((n_in + n_out) * sizeof(int));
	r->names = calloc(n_in + n_out, sizeof(char *));
	for (i = 0; i < n_in + n_out; i++) {
		int v = add_object(VARIABLE);
		objects[v]->relation = h;
		objects[v]->output = i >= n_in;
		objects[v]->position = i >= n_in ? i - n_in : i;
		r->variables[i] = v;
	}
	return h;
}

int Relation_Create1(int s) { return create(1, 0, s); }
int Relation_Create2(int i, int o) { return create(0, i, o); }

static void name(int h, int i, const char *n)
{
	free(objects[h]->names[i]);
	objects[h]->names[i] = strdup(n);
}

void Relation_NameSetVariable(int h, int i, const char *n) { name(h, i - 1, n); }
void Relation_NameInputVariable(int h, int i, const char *n) { name(h, i - 1, n); }
void Relation_NameOutputVariable(int h, int i, const char *n) { name(h, objects[h]->n_in + i - 1, n); }
int Relation_GetSetVariable(int h, int i) { return objects[h]->variables[i - 1]; }
int Relation_GetInputVariable(int h, int i) { return objects[h]->variables[i - 1]; }
int Relation_GetOutputVariable(int h, int i) { return objects[h]->variables[objects[h]->n_in + i - 1]; }
int Relation_GetSetCount(int h) { return objects[h]->n_out; }
int Relation_GetInputCount(int h) { return objects[h]->n_in; }
int Relation_GetOutputCount(int h) { return objects[h]->n_out; }

int Relation_AddAnd(int h)
{
	int f = add_object(AND);
	objects[h]->formula = f;
	return f;
}

int Formula_AddAnd(int h) { return add_child(h, AND); }
int Formula_AddOr(int h) { return add_child(h, OR); }
int Formula_AddNot(int h) { return add_child(h, NOT); }
int FAnd_AddEQ(int h) { return add_child(h, EQ); }
int FAnd_AddGEQ(int h) { return add_child(h, GEQ); }
void Constraint_DeleteHandle(int h) { (void) h; }
void Constraint_UpdateConstant(int h, int c) { objects[h]->constant += c; }

void Constraint_UpdateCoefficient(int h, int v, int c)
{
	struct object *k = objects[h];
	int i;
	for (i = 0; i < k->n_terms; i++)
		if (k->terms[i] == v) {
			k->coefficients[i] += c;
			return;
		}
	k->terms = realloc(k->terms, (k->n_terms + 1) * sizeof(int));
	k->coefficients = realloc(k->coefficients, (k->n_terms + 1) * sizeof(int));
	k->terms[k->n_terms] = v;
	k->coefficients[k->n_terms++] = c;
}

int Global_Create(const char *n)
{
	int h = add_object(GLOBAL);
	objects[h]->name = strdup(n);
	return h;
}

void Global_Delete(int h) { (void) h; }

int Relation_GetLocal(int h, int v)
{
	int l = add_object(LOCAL);
	objects[l]->relation = h;
	objects[l]->global = v;
	return l;
}

/* A variable's name for isl: i<n> or o<n> inside the relation, a global's own name. */
static void term_name(char *buf, int v)
{
	struct object *x = objects[v];
	if (x->kind == LOCAL)
		sprintf(buf, "%s", objects[x->global]->name);
	else if (x->kind == GLOBAL)
		sprintf(buf, "%s", x->name);
	else
		sprintf(buf, "%c%d", x->output ? 'o' : 'i', x->position + 1);
}

/* Appends text to the growing string *s of capacity *size. */
static void append(char **s, size_t *size, const char *text)
{
	size_t n = strlen(*s) + strlen(text) + 1;
	if (n > *size)
		*s = realloc(*s, *size = 2 * n);
	strcat(*s, text);
}

/* Appends the formula h in isl's notation to *s, and the globals it names to *params. */
static void formula(char **s, size_t *size, int h, char **params, size_t *psize)
{
	struct object *f = objects[h];
	char buf[320], name[256], listed[260];
	int i;
	if (f->kind == EQ || f->kind == GEQ) {
		append(s, size, "(");
		for (i = 0; i < f->n_terms; i++) {
			term_name(name, f->terms[i]);
			sprintf(listed, ",%s,", name);
			if (objects[f->terms[i]]->kind != VARIABLE && !strstr(*params, listed)) {
				append(params, psize, listed + 1);
			}
			sprintf(buf, "%s%d*%s", i ? " + " : "", f->coefficients[i], name);
			append(s, size, buf);
		}
		sprintf(buf, "%s%d %s 0)", f->n_terms ? " + " : "", f->constant, f->kind == EQ ? "=" : ">=");
		append(s, size, buf);
	} else if (f->n_children == 0)
		append(s, size, f->kind == OR ? "(1 = 0)" : "(0 = 0)");
	else {
		append(s, size, f->kind == NOT ? "(not " : "(");
		for (i = 0; i < f->n_children; i++) {
			if (i) append(s, size, f->kind == OR ? " or " : " and ");
			formula(s, size, f->children[i], params, psize);
		}
		append(s, size, ")");
	}
}

/* The relation's isl_map, read from its formula the first time. */
static isl_map *map(int h)
{
	struct object *r = objects[h];
	if (!r->map) {
		size_t size = 256, psize = 64, tsize = 256;
		char *text = calloc(tsize, 1), *f = calloc(size, 1), *params = calloc(psize, 1), name[256];
		int i;
		/* The globals are listed as ",N,M," while the formula is written. */
		append(&params, &psize, ",");
		if (r->formula) formula(&f, &size, r->formula, &params, &psize);
		else append(&f, &size, "(0 = 0)");
		params[strlen(params) - 1] = 0;
		append(&text, &tsize, "[");
		append(&text, &tsize, params + 1);
		append(&text, &tsize, "] -> { [");
		for (i = 0; i < r->n_in + r->n_out; i++) {
			if (i == r->n_in) append(&text, &tsize, "] -> [");
			else if (i) append(&text, &tsize, ", ");
			term_name(name, r->variables[i]);
			append(&text, &tsize, name);
		}
		if (r->n_out == 0) append(&text, &tsize, "] -> [");
		append(&text, &tsize, "] : ");
		append(&text, &tsize, f);
		append(&text, &tsize, " }");
		r->map = isl_map_read_from_str(ctx, text);
		free(f);
		free(params);
		free(text);
	}
	return r->map;
}

void Relation_Finalize(int h) { map(h); }

void Relation_Simplify(int h, int p1, int p2)
{
	(void) p1; (void) p2;
	objects[h]->map = isl_map_coalesce(isl_map_remove_redundancies(isl_map_detect_equalities(map(h))));
}

void Relation_Delete(int h)
{
	isl_map_free(objects[h]->map);
	objects[h]->map = NULL;
}

/* A new relation holding m, its variables named after those of the given relations. */
static int result(isl_map *m, int is_set, int in_names, int out_names)
{
	int h = create(is_set, isl_map_dim(m, isl_dim_in), isl_map_dim(m, isl_dim_out)), i;
	struct object *r = objects[h];
	r->map = m;
	for (i = 0; i < r->n_in; i++)
		if (objects[in_names]->names[i])
			r->names[i] = strdup(objects[in_names]->names[i]);
	for (i = 0; i < r->n_out; i++)
		if (objects[out_names]->names[objects[out_names]->n_in + i])
			r->names[r->n_in + i] = strdup(objects[out_names]->names[objects[out_names]->n_in + i]);
	return h;
}

int Relation_Union(int h1, int h2)
{
	return result(isl_map_union(isl_map_copy(map(h1)), isl_map_copy(map(h2))), objects[h1]->is_set, h1, h1);
}

int Relation_Intersection(int h1, int h2)
{
	return result(isl_map_intersect(isl_map_copy(map(h1)), isl_map_copy(map(h2))), objects[h1]->is_set, h1, h1);
}

/* r1[r2]: r2 first, then r1; a set r2 gives the set of r1's images of its points. */
int Relation_Composition(int h1, int h2)
{
	return result(isl_map_apply_range(isl_map_copy(map(h2)), isl_map_copy(map(h1))), objects[h2]->is_set, h2, h1);
}

/* The relation's map with its variables' own names, or i<n> and o<n>, as isl prints them. */
static isl_map *named(int h)
{
	struct object *r = objects[h];
	isl_map *m = isl_map_copy(map(h));
	char buf[64];
	int i;
	for (i = 0; i < r->n_in + r->n_out; i++) {
		if (!r->names[i]) term_name(buf, r->variables[i]);
		m = isl_map_set_dim_name(m, i < r->n_in ? isl_dim_in : isl_dim_out, i < r->n_in ? i : i - r->n_in,
			r->names[i] ? r->names[i] : buf);
	}
	return m;
}

void Relation_Print(int h)
{
	isl_printer *p = isl_printer_to_file(ctx, stdout);
	if (objects[h]->is_set) {
		isl_set *s = isl_map_range(named(h));
		p = isl_printer_print_set(p, s);
		isl_set_free(s);
	} else {
		isl_map *m = named(h);
		p = isl_printer_print_map(p, m);
		isl_map_free(m);
	}
	p = isl_printer_end_line(p);
	isl_printer_free(p);
	fflush(stdout);
}

char *Variable_GetName(int h)
{
	struct object *v = objects[h];
	char buf[256];
	if (v->kind == VARIABLE) {
		struct object *r = objects[v->relation];
		int i = v->output ? r->n_in + v->position : v->position;
		if (r->names[i]) return strdup(r->names[i]);
	}
	term_name(buf, h);
	return strdup(buf);
}

static int *conjuncts;
static int n_conjuncts;

static isl_stat add_conjunct(__isl_take isl_basic_map *b, void *user)
{
	int h = add_object(CONJUNCT);
	(void) user;
	objects[h]->set = isl_set_flatten(isl_map_wrap(isl_map_from_basic_map(b)));
	conjuncts = realloc(conjuncts, (n_conjuncts + 2) * sizeof(int));
	conjuncts[++n_conjuncts] = h;
	return isl_stat_ok;
}

/* The disjuncts of the relation: a count, then their handles. */
int *Relation_GetConjuncts(int h)
{
	conjuncts = malloc(sizeof(int));
	n_conjuncts = 0;
	isl_map_foreach_basic_map(map(h), &add_conjunct, NULL);
	conjuncts[0] = n_conjuncts;
	return conjuncts;
}

/* The least or greatest value of a tuple variable over the conjunct, whatever the globals;
   an unbounded side is int's minimum or maximum. */
static int bound(int c, int v, int upper)
{
	struct object *x = objects[v];
	isl_set *s = isl_set_copy(objects[c]->set);
	isl_val *b;
	int r;
	if (x->kind != VARIABLE) {
		isl_set_free(s);
		return upper ? INT_MAX : INT_MIN;
	}
	s = isl_set_project_out(s, isl_dim_param, 0, isl_set_dim(s, isl_dim_param));
	b = upper ? isl_set_dim_max_val(s, x->output ? objects[x->relation]->n_in + x->position : x->position)
		: isl_set_dim_min_val(s, x->output ? objects[x->relation]->n_in + x->position : x->position);
	if (isl_val_is_int(b)) r = isl_val_get_num_si(b);
	else r = isl_val_is_neginfty(b) ? INT_MIN : INT_MAX;
	isl_val_free(b);
	return r;
}

int Conjunct_QueryVariableLowerBound(int c, int v) { return bound(c, v, 0); }
int Conjunct_QueryVariableUpperBound(int c, int v) { return bound(c, v, 1); }
