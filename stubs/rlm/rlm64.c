/* Stand-in for the native RLM licence library (rlm64.dll) that TELBEZO.Licensing.Client and
 * TELBEZO.RET.AppLicensing call through platform invoke. It exports the entry points the wrappers
 * import. There is no licence server behind it: a session opens, but every checkout,
 * activation and demo request is refused, and the refusal is reported through the status and
 * error-text calls the way the wrappers read them. No licence key is read or made.
 * Build: gcc -shared -fPIC -o stubs/rlm/bin/librlm64.so stubs/rlm/rlm64.c */
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <unistd.h>

#define RLM_EL_NOPRODUCT -1   /* no licence for the product on any server */
#define RLM_EH_NOSERVER  -110 /* no licence server could be reached */
#define BUF_LEN 512           /* the wrappers hand in 512-byte buffers */

typedef struct { char path[1024]; char app[256]; char user[128]; char host[128]; char isv[128];
                 char password[128]; int keep_conn, logging, stat; } rlm_handle;
typedef struct { rlm_handle *h; char product[128]; char ver[64]; int count, stat; } rlm_license;
typedef struct { int unused; } rlm_products_list;

static char env_setting[1024];

static void copy(char *to, const char *from, size_t n) { snprintf(to, n, "%s", from ? from : ""); }

static const char *errtext(int err)
{
    switch (err) {
    case 0: return "";
    case RLM_EL_NOPRODUCT: return "No license for product";
    case RLM_EH_NOSERVER: return "No license server available";
    default: return "License request refused";
    }
}

int rlm_putenv(const char *s) { copy(env_setting, s, sizeof env_setting); return 0; }

void *rlm_init(const char *path, const char *app, const char *license)
{
    rlm_handle *h = calloc(1, sizeof *h);
    copy(h->path, path ? path : env_setting, sizeof h->path);
    copy(h->app, app, sizeof h->app);
    h->stat = 0; /* the session itself opens; only licence requests are refused */
    return h;
}

int rlm_stat(void *h) { return h ? ((rlm_handle *)h)->stat : RLM_EH_NOSERVER; }

void *rlm_checkout(void *h, const char *product, const char *ver, int count)
{
    rlm_license *l = calloc(1, sizeof *l);
    l->h = h;
    copy(l->product, product, sizeof l->product);
    copy(l->ver, ver, sizeof l->ver);
    l->count = count;
    l->stat = RLM_EL_NOPRODUCT;
    return l;
}

int rlm_license_stat(void *l) { return l ? ((rlm_license *)l)->stat : RLM_EL_NOPRODUCT; }
void rlm_checkin(void *l) { free(l); }
void rlm_close(void *h) { free(h); }

char *rlm_errstring(void *lic, void *h, char *buf)
{
    rlm_license *l = lic;
    int err = l ? l->stat : rlm_stat(h);
    if (l && err)
        snprintf(buf, BUF_LEN, "%s %s v%s (%d)", errtext(err), l->product, l->ver, err);
    else
        snprintf(buf, BUF_LEN, "%s", errtext(err));
    return buf;
}

char *rlm_errstring_num(int err, char *buf) { snprintf(buf, BUF_LEN, "%s (%d)", errtext(err), err); return buf; }

void rlm_forget_isv_down(void *h) {}
void rlm_skip_isv_down(void *h) {}
int rlm_get_attr_health(void *l) { return rlm_license_stat(l); }
char *rlm_get_attr_lfpath(void *h) { return h ? ((rlm_handle *)h)->path : ""; }

char *rlm_hostid(void *h, int type, char *buf)
{
    char name[256] = "";
    gethostname(name, sizeof name - 1);
    snprintf(buf, BUF_LEN, "host=%s", name);
    return buf;
}

int rlm_log(void *l, const char *text) { return 0; }
int rlm_dlog(void *l, const char *text) { return 0; }
int rlm_detached_demo(void *h, int days, const char *license) { return RLM_EL_NOPRODUCT; }
int rlm_detached_demox(void *h, const char *product, const char *ver) { return RLM_EL_NOPRODUCT; }

/* Attributes of a refused licence: its product and version, nothing else granted. */
char *rlm_license_product(void *l) { return l ? ((rlm_license *)l)->product : ""; }
char *rlm_license_ver(void *l) { return l ? ((rlm_license *)l)->ver : ""; }
char *rlm_license_contract(void *l) { return ""; }
char *rlm_license_customer(void *l) { return ""; }
char *rlm_license_exp(void *l) { return ""; }
char *rlm_license_host_based(void *l) { return ""; }
char *rlm_license_hostid(void *l) { return ""; }
char *rlm_license_line_item(void *l) { return ""; }
char *rlm_license_issued(void *l) { return ""; }
char *rlm_license_issuer(void *l) { return ""; }
char *rlm_license_options(void *l) { return ""; }
char *rlm_license_platforms(void *l) { return ""; }
char *rlm_license_server(void *l) { return ""; }
char *rlm_license_start(void *l) { return ""; }
char *rlm_license_user_based(void *l) { return ""; }
int rlm_license_detached_demo(void *l) { return 0; }
int rlm_license_exp_days(void *l) { return 0; }
int rlm_license_goodonce(void *l) { return 0; }
int rlm_license_hold(void *l) { return 0; }
int rlm_license_max_roam(void *l) { return 0; }
int rlm_license_max_roam_count(void *l) { return 0; }
int rlm_license_max_share(void *l) { return 0; }
int rlm_license_min_checkout(void *l) { return 0; }
int rlm_license_min_remove(void *l) { return 0; }
int rlm_license_min_timeout(void *l) { return 0; }
int rlm_license_named_user_count(void *l) { return 0; }
int rlm_license_named_user_min_hours(void *l) { return 0; }
int rlm_license_roaming(void *l) { return 0; }
int rlm_license_share(void *l) { return 0; }
int rlm_license_soft_limit(void *l) { return 0; }
int rlm_license_type(void *l) { return 0; }
int rlm_license_tz(void *l) { return 0; }

/* The product list of a server that grants nothing is empty. */
void *rlm_products(void *h, const char *product, const char *ver) { return calloc(1, sizeof(rlm_products_list)); }
void rlm_products_free(void *p) { free(p); }
void rlm_product_first(void *p) {}
int rlm_product_next(void *p) { return 0; }
char *rlm_product_name(void *p) { return ""; }
char *rlm_product_exp(void *p) { return ""; }
char *rlm_product_ver(void *p) { return ""; }
char *rlm_product_options(void *p) { return ""; }
int rlm_product_count(void *p) { return 0; }
int rlm_product_current_inuse(void *p) { return 0; }
int rlm_product_current_resuse(void *p) { return 0; }
int rlm_product_hbased(void *p) { return 0; }
int rlm_product_hold(void *p) { return 0; }
int rlm_product_max_roam(void *p) { return 0; }
int rlm_product_max_share(void *p) { return 0; }
int rlm_product_max_roam_count(void *p) { return 0; }
int rlm_product_min_remove(void *p) { return 0; }
int rlm_product_min_checkout(void *p) { return 0; }
int rlm_product_min_timeout(void *p) { return 0; }
int rlm_product_nres(void *p) { return 0; }
int rlm_product_num_roam_allowed(void *p) { return 0; }
int rlm_product_roaming(void *p) { return 0; }
int rlm_product_share(void *p) { return 0; }
int rlm_product_soft_limit(void *p) { return 0; }
int rlm_product_thisroam(void *p) { return 0; }
int rlm_product_timeout(void *p) { return 0; }
int rlm_product_tz(void *p) { return 0; }
int rlm_product_tokens(void *p) { return 0; }
int rlm_product_type(void *p) { return 0; }
int rlm_product_ubased(void *p) { return 0; }

void rlm_set_active(void *l) {}
void rlm_set_attr_keep_conn(void *h, int v) { if (h) ((rlm_handle *)h)->keep_conn = v; }
void rlm_set_attr_logging(void *h, int v) { if (h) ((rlm_handle *)h)->logging = v; }
void rlm_set_attr_password(void *h, const char *p) { if (h) copy(((rlm_handle *)h)->password, p, 128); }
void rlm_set_environ(void *vh, const char *user, const char *host, const char *isv)
{
    rlm_handle *h = vh;
    if (!h) return;
    copy(h->user, user, sizeof h->user);
    copy(h->host, host, sizeof h->host);
    copy(h->isv, isv, sizeof h->isv);
}

/* Activation needs the vendor's activation server: refused, and no licence text is written. */
int rlm_act_request(void *h, const char *url, const char *isv, const char *key, const char *hostids,
                    const char *hostname, int count, const char *extra, char *license)
{
    if (license) license[0] = 0;
    return RLM_EH_NOSERVER;
}
int rlm_activate(void *h, const char *url, const char *key, int count, char *license, void *act)
{
    if (license) license[0] = 0;
    return RLM_EH_NOSERVER;
}
void *rlm_act_new_handle(void *h) { return calloc(1, 16); }
void *rlm_act_destroy_handle(void *a) { free(a); return NULL; }
void *rlm_act_set_handle(void *a, int param, void *value) { return a; }
void *rlm_act_revoke(void *h, const char *url, const char *product) { return NULL; }
