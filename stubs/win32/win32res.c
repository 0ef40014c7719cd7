/* Stand-in for the Windows resource API of kernel32/user32/gdi32, reading and rewriting real PE files. */
#include <dlfcn.h>
#include <errno.h>
#include <stdint.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <sys/stat.h>
#include <unistd.h>

/* A resource key is either an integer id (s is NULL) or a NUL-terminated UTF-16 name. */
typedef struct { uint16_t *s; uint16_t id; } ResId;

/* One resource: its type, name and language keys, and its bytes, which it owns when owned is set. */
typedef struct { ResId k[3]; uint8_t *data; uint32_t size; int owned; } Entry;

/* A PE file read whole into memory with its flattened resource tree: the handle of LoadLibraryEx and,
   with the path set, of BeginUpdateResource. */
typedef struct { char *path; uint8_t *buf; size_t size; Entry *e; int n, cap; } Module;

/* Offsets of the optional header, its data directories and the section table. */
typedef struct { uint32_t opt, dd, sec; int nsec; } Pe;

enum { ERR_FILE_NOT_FOUND = 2, ERR_ACCESS_DENIED = 5, ERR_INVALID_HANDLE = 6, ERR_INVALID_DATA = 13,
       ERR_WRITE_FAULT = 29, ERR_NOT_SUPPORTED = 50, ERR_BAD_EXE_FORMAT = 193,
       ERR_TYPE_NOT_FOUND = 1813, ERR_NAME_NOT_FOUND = 1814 };

static uint32_t u16(const uint8_t *p) { return p[0] | p[1] << 8; }
static uint32_t u32(const uint8_t *p) { return p[0] | p[1] << 8 | p[2] << 16 | (uint32_t)p[3] << 24; }
static void w16(uint8_t *p, uint32_t v) { p[0] = v; p[1] = v >> 8; }
static void w32(uint8_t *p, uint32_t v) { w16(p, v); w16(p + 2, v >> 16); }
static uint32_t align(uint32_t v, uint32_t a) { return a ? (v + a - 1) / a * a : v; }
static int fold(int c) { return (c >= 'a' && c <= 'z') || (c >= 0xe0 && c <= 0xfe && c != 0xf7) ? c - 32 : c; }

/* Sets errno to a Win32 error code and returns NULL. */
static void *fail(int code) { errno = code; return NULL; }

static int win_error(int e)
{
    return e == ENOENT || e == ENOTDIR ? ERR_FILE_NOT_FOUND : e == EACCES || e == EPERM || e == EROFS ? ERR_ACCESS_DENIED : ERR_WRITE_FAULT;
}

/* Converts UTF-8 to NUL-terminated UTF-16, upper-cased as Windows stores names (ASCII and Latin-1 letters). */
static uint16_t *from_utf8(const char *str)
{
    const unsigned char *p = (const unsigned char *)str;
    uint16_t *w = malloc(2 * strlen(str) + 2), *q = w;
    while (*p) {
        uint32_t c = *p++;
        int more = c >= 0xf0 ? 3 : c >= 0xe0 ? 2 : c >= 0xc0 ? 1 : 0;
        if (more)
            c &= 0x3f >> more;
        while (more-- && (*p & 0xc0) == 0x80)
            c = c << 6 | (*p++ & 0x3f);
        if (c >= 0x10000) {
            c -= 0x10000;
            *q++ = 0xd800 | c >> 10;
            c = 0xdc00 | (c & 0x3ff);
        }
        *q++ = fold(c);
    }
    *q = 0;
    return w;
}

/* Writes n UTF-16 units to out as UTF-8, at most max - 1 bytes and a NUL, and returns the units written. */
static int to_utf8(const uint16_t *s, int n, char *out, int max)
{
    static const uint8_t lead[] = { 0, 0, 0xc0, 0xe0, 0xf0 };
    int i = 0, len = 0;
    while (i < n) {
        uint32_t c = s[i];
        int k = 1;
        if (c >= 0xd800 && c < 0xdc00 && i + 1 < n && s[i + 1] >= 0xdc00 && s[i + 1] < 0xe000) {
            c = 0x10000 + ((c - 0xd800) << 10) + (s[i + 1] - 0xdc00);
            k = 2;
        }
        int b = c < 0x80 ? 1 : c < 0x800 ? 2 : c < 0x10000 ? 3 : 4;
        if (len + b > max - 1)
            break;
        out[len] = lead[b] | c >> 6 * (b - 1);
        for (int j = 1; j < b; j++)
            out[len + j] = 0x80 | (c >> 6 * (b - 1 - j) & 0x3f);
        len += b;
        i += k;
    }
    out[len] = 0;
    return i;
}

/* Turns an API argument into a key: small values are integer ids, "#123" is id 123, anything else a name. */
static ResId make_id(const void *p)
{
    if ((uintptr_t)p >> 16 == 0)
        return (ResId){ NULL, (uint16_t)(uintptr_t)p };
    return *(const char *)p == '#' ? (ResId){ NULL, (uint16_t)atoi((const char *)p + 1) } : (ResId){ from_utf8(p), 0 };
}

/* Orders keys as a resource directory does: names first, compared case-insensitively, then ids. */
static int key_cmp(const ResId *a, const ResId *b)
{
    if (!a->s != !b->s)
        return a->s ? -1 : 1;
    if (!a->s)
        return (int)a->id - (int)b->id;
    for (int i = 0;; i++) {
        int x = fold(a->s[i]), y = fold(b->s[i]);
        if (x != y || !x)
            return x - y;
    }
}

static int entry_cmp(const void *a, const void *b)
{
    const Entry *x = a, *y = b;
    int c = key_cmp(&x->k[0], &y->k[0]);
    if (!c)
        c = key_cmp(&x->k[1], &y->k[1]);
    return c ? c : key_cmp(&x->k[2], &y->k[2]);
}

static uint32_t len16(const uint16_t *s)
{
    uint32_t n = 0;
    while (s[n])
        n++;
    return n;
}

static void free_entry(Entry *e)
{
    for (int i = 0; i < 3; i++)
        free(e->k[i].s);
    if (e->owned)
        free(e->data);
}

static void add_entry(Module *m, const ResId *k, uint8_t *data, uint32_t size, int owned)
{
    if (m->n == m->cap)
        m->e = realloc(m->e, (m->cap = m->cap * 2 + 16) * sizeof(Entry));
    Entry *e = &m->e[m->n++];
    for (int i = 0; i < 3; i++)
        e->k[i] = (ResId){ k[i].s ? memcpy(calloc(len16(k[i].s) + 1, 2), k[i].s, 2 * len16(k[i].s)) : NULL, k[i].id };
    e->data = data;
    e->size = size;
    e->owned = owned;
}

static void free_module(Module *m)
{
    for (int i = 0; i < m->n; i++)
        free_entry(&m->e[i]);
    free(m->e);
    free(m->buf);
    free(m->path);
    free(m);
}

/* Finds the PE headers, accepting PE32 and PE32+ images that have a resource data directory. */
static int pe_parse(const uint8_t *b, size_t n, Pe *p)
{
    if (n < 64 || b[0] != 'M' || b[1] != 'Z')
        return 0;
    uint32_t pe = u32(b + 60);
    if ((uint64_t)pe + 26 > n || memcmp(b + pe, "PE\0\0", 4))
        return 0;
    p->nsec = u16(b + pe + 6);
    p->opt = pe + 24;
    p->sec = p->opt + u16(b + pe + 20);
    uint32_t magic = u16(b + p->opt);
    p->dd = p->opt + (magic == 0x20b ? 112 : 96);
    return (magic == 0x10b || magic == 0x20b) && p->dd + 24 <= p->sec && (uint64_t)p->sec + 40 * p->nsec <= n
        && u32(b + p->dd - 4) > 2;
}

/* Maps an RVA range to memory through the section table, or NULL when it lies outside the file. */
static uint8_t *at(Module *m, const Pe *p, uint32_t rva, uint32_t len)
{
    for (int i = 0; i < p->nsec; i++) {
        const uint8_t *s = m->buf + p->sec + 40 * i;
        uint32_t va = u32(s + 12), raw = u32(s + 16), off = u32(s + 20);
        if (rva >= va && rva - va < raw && len <= raw - (rva - va) && (uint64_t)off + (rva - va) + len <= m->size)
            return m->buf + off + (rva - va);
    }
    return NULL;
}

/* Reads one directory of the resource tree at offset off; level 0 holds types, 1 names, 2 languages. */
static int walk(Module *m, const Pe *p, uint32_t root, uint32_t off, int level, ResId *k)
{
    uint8_t *d = at(m, p, root + off, 16);
    if (!d)
        return 0;
    int count = u16(d + 12) + u16(d + 14);
    for (int i = 0; i < count; i++) {
        uint8_t *en = at(m, p, root + off + 16 + 8 * i, 8), *s, *de;
        if (!en)
            return 0;
        uint32_t name = u32(en), child = u32(en + 4), len;
        k[level] = (ResId){ NULL, name & 0xffff };
        if (name >> 31) {
            uint32_t str = root + (name & 0x7fffffff);
            if (!(s = at(m, p, str, 2)) || !(s = at(m, p, str, 2 + 2 * (len = u16(s)))))
                return 0;
            k[level].s = calloc(len + 1, 2);
            memcpy(k[level].s, s + 2, 2 * len);
        }
        int ok = level < 2 ? child >> 31 && walk(m, p, root, child & 0x7fffffff, level + 1, k)
               : !(child >> 31) && (de = at(m, p, root + child, 16)) && (s = at(m, p, u32(de), u32(de + 4)));
        if (ok && level == 2)
            add_entry(m, k, s, u32(de + 4), 0);
        free(k[level].s);
        if (!ok)
            return 0;
    }
    return 1;
}

/* Reads a PE file and its resources; on failure errno holds a Win32 error code. */
static Module *load(const char *file)
{
    FILE *f = fopen(file, "rb");
    struct stat st;
    if (!f || fstat(fileno(f), &st) || !S_ISREG(st.st_mode)) {
        int err = f ? ERR_ACCESS_DENIED : win_error(errno);
        if (f)
            fclose(f);
        return fail(err);
    }
    Module *m = calloc(1, sizeof(Module));
    m->buf = malloc((m->size = st.st_size) + 1);
    int bad = fread(m->buf, 1, m->size, f) != m->size;
    fclose(f);
    Pe p;
    ResId k[3];
    if (bad || !pe_parse(m->buf, m->size, &p) || (u32(m->buf + p.dd + 20) && !walk(m, &p, u32(m->buf + p.dd + 16), 0, 0, k))) {
        free_module(m);
        return fail(ERR_BAD_EXE_FORMAT);
    }
    errno = 0;
    return m;
}

/* Finds the first entry (any language) of a type and name; this owns and frees the two keys. */
static Entry *find(Module *m, ResId type, ResId name)
{
    Entry *found = NULL;
    int type_seen = 0;
    for (int i = 0; m && i < m->n && !found; i++)
        if (!key_cmp(&m->e[i].k[0], &type)) {
            type_seen = 1;
            if (!key_cmp(&m->e[i].k[1], &name))
                found = &m->e[i];
        }
    free(type.s);
    free(name.s);
    errno = found ? 0 : !m ? ERR_INVALID_HANDLE : type_seen ? ERR_NAME_NOT_FOUND : ERR_TYPE_NOT_FOUND;
    return found;
}

void *LoadLibraryEx(const char *file, void *reserved, uint32_t flags)
{
    return file ? load(file) : fail(ERR_FILE_NOT_FOUND);
}

int FreeLibrary(void *h)
{
    if (h)
        free_module(h);
    errno = h ? 0 : ERR_INVALID_HANDLE;
    return h != NULL;
}

void *FindResource(void *h, const void *name, const void *type)
{
    return find(h, make_id(type), make_id(name));
}

void *LoadResource(void *h, void *res)
{
    errno = res ? 0 : ERR_INVALID_HANDLE;
    return res ? ((Entry *)res)->data : NULL;
}

void *LockResource(void *data)
{
    return data;
}

uint32_t SizeofResource(void *h, void *res)
{
    errno = res ? 0 : ERR_INVALID_HANDLE;
    return res ? ((Entry *)res)->size : 0;
}

/* Calls back once per name of the type, with string names as UTF-8 that lives for the call only. */
int EnumResourceNames(void *h, const void *type, int (*callback)(void *, const void *, void *, intptr_t), intptr_t param)
{
    Module *m = h;
    ResId t = make_id(type);
    Entry *prev = NULL;
    for (int i = 0; m && i < m->n; i++) {
        Entry *e = &m->e[i];
        if (key_cmp(&e->k[0], &t) || (prev && !key_cmp(&e->k[1], &prev->k[1])))
            continue;
        prev = e;
        int n = e->k[1].s ? len16(e->k[1].s) : 0;
        char *s = e->k[1].s ? malloc(3 * n + 1) : NULL;
        if (s)
            to_utf8(e->k[1].s, n, s, 3 * n + 1);
        int go = callback(m, type, s ? (void *)s : (void *)(uintptr_t)e->k[1].id, param);
        free(s);
        if (!go)
            break;
    }
    free(t.s);
    errno = prev ? 0 : ERR_TYPE_NOT_FOUND;
    return prev != NULL;
}

/* Reads slot id % 16 of string table block id / 16 + 1 into buffer as UTF-8 and returns its length in characters. */
int LoadString(void *h, uint32_t id, char *buffer, int max)
{
    if (!buffer || max <= 0) {
        errno = ERR_INVALID_DATA;
        return 0;
    }
    Entry *e = find(h, (ResId){ NULL, 6 }, (ResId){ NULL, (uint16_t)((id >> 4) + 1) });
    const uint8_t *p = NULL;
    uint32_t len = 0;
    for (uint32_t pos = 0, i = 0; e && i <= (id & 15) && pos + 2 <= e->size; i++, pos += 2 + 2 * len) {
        len = u16(e->data + pos);
        p = i == (id & 15) && pos + 2 + 2 * len <= e->size ? e->data + pos + 2 : NULL;
    }
    len = p ? len : 0;
    uint16_t *s = malloc(2 * len + 2);
    for (uint32_t i = 0; i < len; i++)
        s[i] = u16(p + 2 * i);
    int n = to_utf8(s, len, buffer, max);
    free(s);
    errno = n ? 0 : ERR_NAME_NOT_FOUND;
    return n;
}

/* Looks a flat API function up in libgdiplus, the library behind Mono's System.Drawing. */
static void *gdip(const char *fn)
{
    static void *lib;
    if (!lib)
        lib = dlopen("libgdiplus.so.0", RTLD_NOW);
    return lib ? dlsym(lib, fn) : NULL;
}

/* Wraps 32-bit BGRX pixels in a GpBitmap that owns a copy of them, which is what an HBITMAP is to Mono. */
static void *to_gdip(uint32_t *px, int w, int h)
{
    int (*create)(int, int, int, int, void *, void **) = gdip("GdipCreateBitmapFromScan0");
    int (*clone)(void *, void **) = gdip("GdipCloneImage");
    int (*dispose)(void *) = gdip("GdipDisposeImage");
    int (*startup)(uintptr_t *, const void *, void *) = gdip("GdiplusStartup");
    if (!create || !clone || !dispose || !startup)
        return fail(ERR_NOT_SUPPORTED);
    void *wrap = NULL, *bmp = NULL;
    int status = create(w, h, 4 * w, 0x22009, px, &wrap);
    if (status == 18) {
        /* GDI+ is not started yet: start it with version 1 and no output, then try again. */
        struct { uint32_t version; void *debug; int no_thread, no_codecs; } input = { 1, NULL, 0, 0 };
        uintptr_t token;
        startup(&token, &input, NULL);
        status = create(w, h, 4 * w, 0x22009, px, &wrap);
    }
    if (!status) {
        status = clone(wrap, &bmp);
        dispose(wrap);
    }
    errno = status ? ERR_INVALID_DATA : 0;
    return status ? NULL : bmp;
}

/* Scales the bits of v under mask to 0..255. */
static uint32_t channel(uint32_t v, uint32_t mask)
{
    if (!mask)
        return 0;
    int shift = __builtin_ctz(mask);
    return (((v & mask) >> shift) * 255 + (mask >> shift) / 2) / (mask >> shift);
}

/* Decodes an RT_BITMAP resource, a DIB without its file header: 1, 4 and 8 bits with a palette,
   16, 24 and 32 bits plain or with bit-field masks, stored bottom-up or top-down. */
void *LoadBitmap(void *h, const void *name)
{
    Entry *e = find(h, (ResId){ NULL, 2 }, make_id(name));
    if (!e)
        return NULL;
    const uint8_t *d = e->data;
    uint32_t hs = e->size >= 40 ? u32(d) : 0;
    if (hs < 40 || hs > e->size)
        return fail(ERR_INVALID_DATA);
    int32_t w = u32(d + 4), ht = u32(d + 8);
    uint32_t bpp = u16(d + 14), comp = u32(d + 16), used = u32(d + 32), top = ht < 0;
    uint32_t masked = comp == 3 || comp == 6, pal = hs + (hs >= 52 || !masked ? 0 : comp == 3 ? 12 : 16);
    uint32_t colors = bpp <= 8 && !used ? 1u << bpp : used, stride = (w * bpp + 31) / 32 * 4;
    uint64_t bits = pal + 4ull * colors;
    ht = top ? -ht : ht;
    if ((comp && !masked) || w <= 0 || ht <= 0 || w > 0x8000 || ht > 0x8000
        || (bpp != 1 && bpp != 4 && bpp != 8 && bpp != 16 && bpp != 24 && bpp != 32)
        || bits + (uint64_t)stride * ht > e->size)
        return fail(ERR_INVALID_DATA);
    /* Without masks 16 bits are 5-5-5, else 8-8-8; masks follow a 40-byte header or lie in a larger one. */
    uint32_t mask[3] = { bpp == 16 ? 0x7c00 : 0xff0000, bpp == 16 ? 0x3e0 : 0xff00, bpp == 16 ? 0x1f : 0xff };
    for (int i = 0; masked && i < 3; i++)
        mask[i] = u32(d + 40 + 4 * i);
    uint32_t *px = malloc(4ull * w * ht);
    for (int y = 0; y < ht; y++) {
        const uint8_t *row = d + bits + (size_t)stride * (top ? y : ht - 1 - y);
        for (int x = 0; x < w; x++) {
            uint32_t v = 0, bit = x * bpp;
            if (bpp <= 8) {
                uint32_t i = row[bit / 8] >> (8 - bpp - bit % 8) & ((1u << bpp) - 1);
                v = i < colors ? u32(d + pal + 4 * i) & 0xffffff : 0;
            } else {
                for (uint32_t b = 0; b < bpp / 8; b++)
                    v |= (uint32_t)row[bit / 8 + b] << 8 * b;
                v = channel(v, mask[0]) << 16 | channel(v, mask[1]) << 8 | channel(v, mask[2]);
            }
            px[(size_t)y * w + x] = 0xff000000 | v;
        }
    }
    void *bmp = to_gdip(px, w, ht);
    free(px);
    return bmp;
}

int DeleteObject(void *obj)
{
    int (*dispose)(void *) = gdip("GdipDisposeImage");
    if (obj && dispose)
        dispose(obj);
    errno = 0;
    return 1;
}

void *BeginUpdateResource(const char *file, int delete_existing)
{
    if (!file || access(file, W_OK))
        return fail(file ? win_error(errno) : ERR_FILE_NOT_FOUND);
    Module *m = load(file);
    if (!m)
        return NULL;
    while (delete_existing && m->n)
        free_entry(&m->e[--m->n]);
    m->path = strdup(file);
    return m;
}

/* Adds or replaces the (type, name, language) resource with a copy of data; NULL data deletes it. */
int UpdateResource(void *h, const void *type, const void *name, uint16_t lang, const void *data, uint32_t size)
{
    Module *m = h;
    if (!m || !m->path || (size && !data)) {
        errno = m && m->path ? ERR_INVALID_DATA : ERR_INVALID_HANDLE;
        return 0;
    }
    Entry key = { { make_id(type), make_id(name), { NULL, lang } } };
    for (int i = 0; i < m->n; i++)
        if (!entry_cmp(&m->e[i], &key)) {
            free_entry(&m->e[i]);
            m->e[i--] = m->e[--m->n];
        }
    if (data)
        add_entry(m, key.k, memcpy(malloc(size + 1), data, size), size, 1);
    free(key.k[0].s);
    free(key.k[1].s);
    errno = 0;
    return 1;
}

/* The output cursors while a resource section is written: directories, data entries, strings and data. */
typedef struct { uint8_t *o; uint32_t dir, de, str, dat, base; } Out;

/* Writes a directory entry's name: an id, or the offset of a length-prefixed string with the top bit set. */
static uint32_t put_name(Out *w, const ResId *k)
{
    if (!k->s)
        return k->id;
    uint32_t at = w->str, n = len16(k->s);
    w16(w->o + at, n);
    for (uint32_t i = 0; i < n; i++)
        w16(w->o + at + 2 + 2 * i, k->s[i]);
    w->str += 2 + 2 * n;
    return at | 0x80000000;
}

/* Writes the directory of level lv for the sorted entries e[0..n), which share all keys above lv,
   followed depth first by its subdirectories, and returns its offset. */
static uint32_t put_dir(Out *w, Entry *e, int n, int lv)
{
    uint32_t at = w->dir, groups = 0, named = 0;
    for (int i = 0; i < n; i++)
        if (!i || key_cmp(&e[i].k[lv], &e[i - 1].k[lv])) {
            groups++;
            named += e[i].k[lv].s != NULL;
        }
    w16(w->o + at + 12, named);
    w16(w->o + at + 14, groups - named);
    w->dir += 16 + 8 * groups;
    for (int i = 0, j, g = 0; i < n; i = j, g++) {
        for (j = i + 1; j < n && !key_cmp(&e[j].k[lv], &e[i].k[lv]); j++)
            ;
        uint8_t *en = w->o + at + 16 + 8 * g;
        w32(en, put_name(w, &e[i].k[lv]));
        if (lv < 2) {
            w32(en + 4, 0x80000000 | put_dir(w, e + i, j - i, lv + 1));
            continue;
        }
        w32(en + 4, w->de);
        w32(w->o + w->de, w->base + w->dat);
        w32(w->o + w->de + 4, e[i].size);
        w->de += 16;
        memcpy(w->o + w->dat, e[i].data, e[i].size);
        w->dat = align(w->dat + e[i].size, 8);
    }
    return at;
}

/* The PE checksum: 16-bit words summed with end-around carry, skipping the checksum field, plus the length. */
static uint32_t checksum(const uint8_t *b, size_t n, uint32_t field)
{
    uint32_t sum = 0;
    for (size_t i = 0; i < n; i += 2)
        if (i - field >= 4) {
            sum += i + 1 < n ? u16(b + i) : b[i];
            sum = (sum & 0xffff) + (sum >> 16);
        }
    return sum + n;
}

/* Rewrites the file with a .rsrc section built from the entries; returns 0 or a Win32 error code. */
static int commit(Module *m)
{
    Pe p;
    uint8_t *b = m->buf, *rs = NULL;
    pe_parse(b, m->size, &p);
    for (int i = 0; i < p.nsec; i++)
        if (!memcmp(b + p.sec + 40 * i, ".rsrc\0\0", 8))
            rs = b + p.sec + 40 * i;
    if (!rs)
        return ERR_NOT_SUPPORTED;
    /* Only a .rsrc that is last in memory and in the file, with nothing after it, can change size safely. */
    uint32_t va = u32(rs + 12), old = u32(rs + 16), off = u32(rs + 20);
    for (int i = 0; i < p.nsec; i++) {
        uint8_t *s = b + p.sec + 40 * i;
        if (s != rs && (u32(s + 12) > va || (uint64_t)u32(s + 20) + u32(s + 16) > off))
            return ERR_NOT_SUPPORTED;
    }
    if (m->size != (uint64_t)off + old || off < p.sec + 40 * p.nsec)
        return ERR_NOT_SUPPORTED;

    /* Sorts and drops duplicate keys, then sizes each part: every change of key opens a directory
       entry at that level and below, and a new subdirectory at the type and name levels. */
    qsort(m->e, m->n, sizeof(Entry), entry_cmp);
    uint32_t dirs = 1, ents = 0, strs = 0, data = 0;
    int n = 0;
    for (int i = 0; i < m->n; i++) {
        int lv = 0;
        while (n && lv < 3 && !key_cmp(&m->e[i].k[lv], &m->e[n - 1].k[lv]))
            lv++;
        if (lv == 3) {
            free_entry(&m->e[i]);
            continue;
        }
        for (; lv < 3; lv++, ents++) {
            dirs += lv < 2;
            strs += m->e[i].k[lv].s ? 2 + 2 * len16(m->e[i].k[lv].s) : 0;
        }
        data += align(m->e[i].size, 8);
        m->e[n++] = m->e[i];
    }
    m->n = n;
    uint32_t dsize = 16 * dirs + 8 * ents, start = align(dsize + 16 * n + strs, 8), total = start + data;
    uint32_t raw = align(total, u32(b + p.opt + 36)), size = off + raw;
    uint8_t *o = calloc(size, 1), *h = o + (rs - b);
    memcpy(o, b, off);
    Out w = { o + off, 0, dsize, dsize + 16 * n, start, va };
    put_dir(&w, m->e, n, 0);

    /* The section sizes, SizeOfInitializedData, SizeOfImage, the resource directory and the checksum follow. */
    w32(h + 8, total);
    w32(h + 16, raw);
    w32(o + p.opt + 8, u32(o + p.opt + 8) + raw - old);
    w32(o + p.opt + 56, align(va + total, u32(b + p.opt + 32)));
    w32(o + p.dd + 16, va);
    w32(o + p.dd + 20, total);
    if (u32(o + p.opt + 64))
        w32(o + p.opt + 64, checksum(o, size, p.opt + 64));
    FILE *f = fopen(m->path, "wb");
    int err = !f ? win_error(errno) : (fwrite(o, 1, size, f) != size) | (fclose(f) != 0) ? ERR_WRITE_FAULT : 0;
    free(o);
    return err;
}

/* Commits or discards the update. The handle is freed unless committing failed, so that the caller
   can still discard it as Skin.Apply does after an error. */
int EndUpdateResource(void *h, int discard)
{
    Module *m = h;
    int err = !m || !m->path ? ERR_INVALID_HANDLE : discard ? 0 : commit(m);
    if (m && m->path && !err)
        free_module(m);
    errno = err;
    return !err;
}
