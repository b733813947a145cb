-- Database of the purchase-request voucher screen (system id PORequest2, voucher type RQ2).
-- Plain SQL for psql, loaded by db/load.sh into an empty database owned by the login role.
-- Conventions:
--   record keys stt_rec varchar(20); voucher numbers so_ct varchar(12) in every table (the
--   search pads numbers to the length read from the view "columns");
--   dates (ngay_*) are date and may be NULL; stamps (date0/date2/time0/time2, gio_gh) timestamp;
--   amounts, prices, quantities, rates numeric(19,4) NOT NULL DEFAULT 0;
--   codes and texts varchar NOT NULL DEFAULT '', flags smallint NOT NULL DEFAULT 0;
--   line numbers ln smallint (steps of 256 from -32768); status char(1).
--   Primary keys: headers (stt_rec), lines (stt_rec, ln), catalogs by code. No foreign keys.

-----------------------------------------------------------------------------------------------
-- System tables (read by the framework)
-----------------------------------------------------------------------------------------------

CREATE TABLE options (
    name varchar(32) PRIMARY KEY,
    val  varchar(256) NOT NULL DEFAULT ''
);

CREATE TABLE messages (
    sysid  varchar(32),
    id     varchar(8),
    text_v varchar(512),
    text_e varchar(512),
    PRIMARY KEY (sysid, id)
);

CREATE TABLE users (
    user_id     int PRIMARY KEY,
    user_name   varchar(32) UNIQUE NOT NULL,
    password    varchar(64) NOT NULL,
    full_name   varchar(64),
    is_admin    smallint DEFAULT 0,
    ma_dvcs     varchar(8) DEFAULT '',
    dvcs_rights varchar(256) DEFAULT ''
);

CREATE TABLE user_rights (
    user_id    int,
    sysid      varchar(32),
    right_name varchar(16),
    PRIMARY KEY (user_id, sysid, right_name)
);

CREATE TABLE menu (
    sysid    varchar(32),
    stt      int,
    parent   int DEFAULT 0,
    text_v   varchar(64),
    text_e   varchar(64),
    method   varchar(64) DEFAULT '',
    shortcut int DEFAULT 0,
    PRIMARY KEY (sysid, stt)
);

CREATE TABLE griddef (
    grid_id   varchar(32),
    stt       int,
    field     varchar(32),
    caption_v varchar(64),
    caption_e varchar(64),
    width     int DEFAULT 80,
    style     varchar(16) DEFAULT '',
    editable  smallint DEFAULT 1,
    PRIMARY KEY (grid_id, stt)
);

CREATE TABLE lookupdef (
    code        varchar(32) PRIMARY KEY,
    table_name  varchar(32),
    key_field   varchar(32),
    name_field  varchar(32),
    name_field2 varchar(32),
    fields      varchar(256),
    caption_v   varchar(64),
    caption_e   varchar(64)
);

CREATE TABLE dmct (
    ma_ct       varchar(8) PRIMARY KEY,
    ten_ct      varchar(64),
    ten_ct2     varchar(64),
    tieu_de_ct  varchar(128),
    tieu_de_ct2 varchar(128),
    so_lien     int DEFAULT 1,
    so_ct       varchar(12) DEFAULT '',
    m_sl_ct0    int DEFAULT 20,
    m_ngay_ct   smallint DEFAULT 1,
    m_ct        varchar(16),
    m_ph        varchar(16),
    ma_nt       varchar(3),
    ma_ck       varchar(16) DEFAULT ''
);

CREATE TABLE dmttct (
    ma_ct       varchar(8),
    status      char(1),
    statusname  varchar(64),
    statusname2 varchar(64),
    PRIMARY KEY (ma_ct, status)
);

CREATE TABLE dmxlct (
    ma_ct       varchar(8),
    stt         int,
    actionname  varchar(64),
    actionname2 varchar(64),
    status      char(1),
    PRIMARY KEY (ma_ct, stt)
);

CREATE TABLE dmreport (
    sysid    varchar(32),
    stt      int,
    rep_file varchar(64),
    title_v  varchar(128),
    title_e  varchar(128),
    PRIMARY KEY (sysid, stt)
);

-----------------------------------------------------------------------------------------------
-- Catalogs
-----------------------------------------------------------------------------------------------

-- Customers, suppliers and staff (cc_yn = supplier, nv_yn = staff member).
CREATE TABLE dmkh (
    ma_kh      varchar(32) PRIMARY KEY,
    ten_kh     varchar(128) NOT NULL DEFAULT '',
    ten_kh2    varchar(128) NOT NULL DEFAULT '',
    dia_chi    varchar(256) NOT NULL DEFAULT '',
    ong_ba     varchar(64)  NOT NULL DEFAULT '',
    ma_so_thue varchar(32)  NOT NULL DEFAULT '',
    cc_yn      smallint     NOT NULL DEFAULT 0,
    nv_yn      smallint     NOT NULL DEFAULT 0,
    status     char(1)      NOT NULL DEFAULT '1'
);

-- Items.
CREATE TABLE dmvt (
    ma_vt     varchar(32) PRIMARY KEY,
    ten_vt    varchar(128)  NOT NULL DEFAULT '',
    ten_vt2   varchar(128)  NOT NULL DEFAULT '',
    dvt       varchar(16)   NOT NULL DEFAULT '',
    tk_vt     varchar(16)   NOT NULL DEFAULT '',
    tk_ck     varchar(16)   NOT NULL DEFAULT '',
    ma_kho    varchar(16)   NOT NULL DEFAULT '',
    gia_ton   smallint      NOT NULL DEFAULT 0,
    sua_tk_vt smallint      NOT NULL DEFAULT 0,
    weight    numeric(19,4) NOT NULL DEFAULT 0,
    volume    numeric(19,4) NOT NULL DEFAULT 0,
    lo_yn     smallint      NOT NULL DEFAULT 0,
    status    char(1)       NOT NULL DEFAULT '1'
);

-- Unit conversions of an item.
CREATE TABLE dmqddvt (
    ma_vt varchar(32),
    dvt   varchar(16),
    he_so numeric(19,4) NOT NULL DEFAULT 1,
    PRIMARY KEY (ma_vt, dvt)
);

-- Transaction types of a voucher type.
CREATE TABLE dmmagd (
    ma_ct   varchar(8),
    ma_gd   varchar(8),
    ten_gd  varchar(128) NOT NULL DEFAULT '',
    ten_gd2 varchar(128) NOT NULL DEFAULT '',
    PRIMARY KEY (ma_ct, ma_gd)
);

-- Discounts.
CREATE TABLE dmmack (
    ma_ck    varchar(8) PRIMARY KEY,
    ten_ck   varchar(128)  NOT NULL DEFAULT '',
    ten_ck2  varchar(128)  NOT NULL DEFAULT '',
    pt_ck    numeric(19,4) NOT NULL DEFAULT 0,
    tk_ck_no varchar(16)   NOT NULL DEFAULT '',
    status   char(1)       NOT NULL DEFAULT '1'
);

-- Tax rates.
CREATE TABLE dmthue (
    ma_thue    varchar(8) PRIMARY KEY,
    ten_thue   varchar(128)  NOT NULL DEFAULT '',
    ten_thue2  varchar(128)  NOT NULL DEFAULT '',
    thue_suat  numeric(19,4) NOT NULL DEFAULT 0,
    tk_thue_co varchar(16)   NOT NULL DEFAULT '',
    status     char(1)       NOT NULL DEFAULT '1'
);

-- Transport types.
CREATE TABLE dmloaivc (
    ma_loai   varchar(8) PRIMARY KEY,
    ten_loai  varchar(128) NOT NULL DEFAULT '',
    ten_loai2 varchar(128) NOT NULL DEFAULT '',
    status    char(1)      NOT NULL DEFAULT '1'
);

-- Provinces.
CREATE TABLE dmtinh (
    ma_tinh   varchar(16) PRIMARY KEY,
    ten_tinh  varchar(128) NOT NULL DEFAULT '',
    ten_tinh2 varchar(128) NOT NULL DEFAULT '',
    status    char(1)      NOT NULL DEFAULT '1'
);

-- Districts (so_km: distance used as the voucher's default).
CREATE TABLE dmhuyen (
    ma_huyen   varchar(16) PRIMARY KEY,
    ten_huyen  varchar(128)  NOT NULL DEFAULT '',
    ten_huyen2 varchar(128)  NOT NULL DEFAULT '',
    ma_tinh    varchar(16)   NOT NULL DEFAULT '',
    so_km      numeric(19,4) NOT NULL DEFAULT 0,
    status     char(1)       NOT NULL DEFAULT '1'
);

-- Units (branches).
CREATE TABLE dmdvcs (
    ma_dvcs   varchar(8) PRIMARY KEY,
    ten_dvcs  varchar(128) NOT NULL DEFAULT '',
    ten_dvcs2 varchar(128) NOT NULL DEFAULT '',
    status    char(1)      NOT NULL DEFAULT '1'
);

-- Currencies.
CREATE TABLE dmnt (
    ma_nt   varchar(3) PRIMARY KEY,
    ten_nt  varchar(128) NOT NULL DEFAULT '',
    ten_nt2 varchar(128) NOT NULL DEFAULT '',
    status  char(1)      NOT NULL DEFAULT '1'
);

-- Warehouses.
CREATE TABLE dmkho (
    ma_kho   varchar(16) PRIMARY KEY,
    ten_kho  varchar(128) NOT NULL DEFAULT '',
    ten_kho2 varchar(128) NOT NULL DEFAULT '',
    ma_dvcs  varchar(8)   NOT NULL DEFAULT '',
    status   char(1)      NOT NULL DEFAULT '1'
);

-----------------------------------------------------------------------------------------------
-- Purchase request (voucher type RQ2): header ph67, lines ct67
-----------------------------------------------------------------------------------------------

-- Names (ten_kh, ten_nvduyet, ten_nvyc, ten_gd) are joined from dmkh / dmmagd when read.
CREATE TABLE ph67 (
    stt_rec     varchar(20) PRIMARY KEY,
    ma_ct       varchar(8)    NOT NULL DEFAULT '',
    ma_dvcs     varchar(8)    NOT NULL DEFAULT '',
    so_ct       varchar(12)   NOT NULL DEFAULT '',
    ngay_ct     date,
    ngay_lct    date,
    ma_gd       varchar(8)    NOT NULL DEFAULT '',
    ma_kh       varchar(32)   NOT NULL DEFAULT '',
    dia_chi     varchar(256)  NOT NULL DEFAULT '',
    ong_ba      varchar(64)   NOT NULL DEFAULT '',
    dien_giai   varchar(256)  NOT NULL DEFAULT '',
    ma_nvyc     varchar(32)   NOT NULL DEFAULT '',
    ma_nv_duyet varchar(32)   NOT NULL DEFAULT '',
    ma_nt       varchar(3)    NOT NULL DEFAULT '',
    ty_gia      numeric(19,4) NOT NULL DEFAULT 0,
    status      char(1)       NOT NULL DEFAULT '0',
    stt_rec_dh  varchar(20)   NOT NULL DEFAULT '',
    so_dh       varchar(12)   NOT NULL DEFAULT '',
    so_seri     varchar(16)   NOT NULL DEFAULT '',
    ma_kh2      varchar(32)   NOT NULL DEFAULT '',
    ten_kh2     varchar(128)  NOT NULL DEFAULT '',
    dia_chi2    varchar(256)  NOT NULL DEFAULT '',
    dia_chi3    varchar(256)  NOT NULL DEFAULT '',
    t_so_luong  numeric(19,4) NOT NULL DEFAULT 0,
    t_so_luong1 numeric(19,4) NOT NULL DEFAULT 0,
    t_tien0     numeric(19,4) NOT NULL DEFAULT 0,
    t_tien_nt0  numeric(19,4) NOT NULL DEFAULT 0,
    t_ck        numeric(19,4) NOT NULL DEFAULT 0,
    t_ck_nt     numeric(19,4) NOT NULL DEFAULT 0,
    t_thue      numeric(19,4) NOT NULL DEFAULT 0,
    t_thue_nt   numeric(19,4) NOT NULL DEFAULT 0,
    t_tt        numeric(19,4) NOT NULL DEFAULT 0,
    t_tt_nt     numeric(19,4) NOT NULL DEFAULT 0,
    t_tien2     numeric(19,4) NOT NULL DEFAULT 0,
    ma_tinh     varchar(16)   NOT NULL DEFAULT '',
    ma_huyen    varchar(16)   NOT NULL DEFAULT '',
    so_km       numeric(19,4) NOT NULL DEFAULT 0,
    vc_yn       smallint      NOT NULL DEFAULT 0,
    ngay_gh     date,
    gio_gh      timestamp,
    ma_loai_vc  varchar(8)    NOT NULL DEFAULT '',
    so_chuyen   numeric(19,4) NOT NULL DEFAULT 0,
    user_id0    int           NOT NULL DEFAULT 0,
    date0       timestamp,
    time0       timestamp,
    user_id2    int           NOT NULL DEFAULT 0,
    date2       timestamp,
    time2       timestamp
);

-- ten_vt, gia_ton, sua_tk_vt, weight, volume, lo_yn are joined from dmvt when read.
-- ma_ct, ma_dvcs, so_ct, ngay_ct, status are copied from the header by postrq2().
CREATE TABLE ct67 (
    stt_rec       varchar(20),
    ln            smallint,
    ma_ct         varchar(8)    NOT NULL DEFAULT '',
    ma_dvcs       varchar(8)    NOT NULL DEFAULT '',
    so_ct         varchar(12)   NOT NULL DEFAULT '',
    ngay_ct       date,
    status        char(1)       NOT NULL DEFAULT '0',
    ma_vt         varchar(32)   NOT NULL DEFAULT '',
    dvt           varchar(16)   NOT NULL DEFAULT '',
    he_so         numeric(19,4) NOT NULL DEFAULT 1,
    ma_kho        varchar(16)   NOT NULL DEFAULT '',
    ma_lo         varchar(32)   NOT NULL DEFAULT '',
    so_luong      numeric(19,4) NOT NULL DEFAULT 0,
    so_luong1     numeric(19,4) NOT NULL DEFAULT 0,
    so_luong_mua  numeric(19,4) NOT NULL DEFAULT 0,
    so_luong_yc   numeric(19,4) NOT NULL DEFAULT 0,
    so_luong_ban  numeric(19,4) NOT NULL DEFAULT 0,
    sl_duyet      numeric(19,4) NOT NULL DEFAULT 0,
    app_yn_i      smallint      NOT NULL DEFAULT 0,
    gia_nt0       numeric(19,4) NOT NULL DEFAULT 0,
    gia0          numeric(19,4) NOT NULL DEFAULT 0,
    tien_nt0      numeric(19,4) NOT NULL DEFAULT 0,
    tien0         numeric(19,4) NOT NULL DEFAULT 0,
    gia_nt        numeric(19,4) NOT NULL DEFAULT 0,
    gia           numeric(19,4) NOT NULL DEFAULT 0,
    tien_nt       numeric(19,4) NOT NULL DEFAULT 0,
    tien          numeric(19,4) NOT NULL DEFAULT 0,
    ma_ck         varchar(8)    NOT NULL DEFAULT '',
    pt_ck         numeric(19,4) NOT NULL DEFAULT 0,
    ck_nt         numeric(19,4) NOT NULL DEFAULT 0,
    ck            numeric(19,4) NOT NULL DEFAULT 0,
    tk_ck         varchar(16)   NOT NULL DEFAULT '',
    ma_thue       varchar(8)    NOT NULL DEFAULT '',
    thue_suat     numeric(19,4) NOT NULL DEFAULT 0,
    thue_nt       numeric(19,4) NOT NULL DEFAULT 0,
    thue          numeric(19,4) NOT NULL DEFAULT 0,
    tk_thue       varchar(16)   NOT NULL DEFAULT '',
    tk_vt         varchar(16)   NOT NULL DEFAULT '',
    tk_gv         varchar(16)   NOT NULL DEFAULT '',
    tk_dt         varchar(16)   NOT NULL DEFAULT '',
    ma_vv         varchar(16)   NOT NULL DEFAULT '',
    ngay_tra_hang date,
    po_khsx       varchar(32)   NOT NULL DEFAULT '',
    dau_tuan      varchar(16)   NOT NULL DEFAULT '',
    so_ct_pr1     varchar(12)   NOT NULL DEFAULT '',
    stt_rec_pr1   varchar(20)   NOT NULL DEFAULT '',
    ln_pr1        smallint      NOT NULL DEFAULT 0,
    stt_rec_qc1   varchar(20)   NOT NULL DEFAULT '',
    so_ct_qc1     varchar(12)   NOT NULL DEFAULT '',
    ln_qc1        smallint      NOT NULL DEFAULT 0,
    stt_rec_dh    varchar(20)   NOT NULL DEFAULT '',
    so_dh         varchar(12)   NOT NULL DEFAULT '',
    ln_dh         smallint      NOT NULL DEFAULT 0,
    stt_rec_px    varchar(20)   NOT NULL DEFAULT '',
    loai_vt_xuat  varchar(8)    NOT NULL DEFAULT '',
    gia_ban       numeric(19,4) NOT NULL DEFAULT 0,
    gia_ban_nt    numeric(19,4) NOT NULL DEFAULT 0,
    tien_ban      numeric(19,4) NOT NULL DEFAULT 0,
    tien_ban_nt   numeric(19,4) NOT NULL DEFAULT 0,
    gia2          numeric(19,4) NOT NULL DEFAULT 0,
    gia_nt2       numeric(19,4) NOT NULL DEFAULT 0,
    tien2         numeric(19,4) NOT NULL DEFAULT 0,
    tien_nt2      numeric(19,4) NOT NULL DEFAULT 0,
    PRIMARY KEY (stt_rec, ln)
);

-----------------------------------------------------------------------------------------------
-- Earlier purchase request "PR1" (import source): ph77 / ct77
-----------------------------------------------------------------------------------------------

-- No ten_kh here: the import joins it from dmkh.
CREATE TABLE ph77 (
    stt_rec   varchar(20) PRIMARY KEY,
    ma_ct     varchar(8)    NOT NULL DEFAULT '',
    ma_dvcs   varchar(8)    NOT NULL DEFAULT '',
    so_ct     varchar(12)   NOT NULL DEFAULT '',
    ngay_ct   date,
    ma_kh     varchar(32)   NOT NULL DEFAULT '',
    dia_chi   varchar(256)  NOT NULL DEFAULT '',
    ma_nt     varchar(3)    NOT NULL DEFAULT '',
    ty_gia    numeric(19,4) NOT NULL DEFAULT 0,
    status    char(1)       NOT NULL DEFAULT '0',
    dien_giai varchar(256)  NOT NULL DEFAULT ''
);

CREATE TABLE ct77 (
    stt_rec      varchar(20),
    ln           smallint,
    so_ct        varchar(12)   NOT NULL DEFAULT '',
    ngay_ct      date,
    ma_vt        varchar(32)   NOT NULL DEFAULT '',
    dvt          varchar(16)   NOT NULL DEFAULT '',
    he_so        numeric(19,4) NOT NULL DEFAULT 1,
    ma_kho       varchar(16)   NOT NULL DEFAULT '',
    so_luong     numeric(19,4) NOT NULL DEFAULT 0,
    gia_mua_nt   numeric(19,4) NOT NULL DEFAULT 0,
    gia_mua      numeric(19,4) NOT NULL DEFAULT 0,
    gia_nt0      numeric(19,4) NOT NULL DEFAULT 0,
    gia0         numeric(19,4) NOT NULL DEFAULT 0,
    gia          numeric(19,4) NOT NULL DEFAULT 0,
    ma_thue      varchar(8)    NOT NULL DEFAULT '',
    thue_suat    numeric(19,4) NOT NULL DEFAULT 0,
    thue_nt      numeric(19,4) NOT NULL DEFAULT 0,
    thue         numeric(19,4) NOT NULL DEFAULT 0,
    ma_ck        varchar(8)    NOT NULL DEFAULT '',
    pt_ck        numeric(19,4) NOT NULL DEFAULT 0,
    ck_nt        numeric(19,4) NOT NULL DEFAULT 0,
    ck           numeric(19,4) NOT NULL DEFAULT 0,
    po_khsx      varchar(32)   NOT NULL DEFAULT '',
    dau_tuan     varchar(16)   NOT NULL DEFAULT '',
    loai_vt_xuat varchar(8)    NOT NULL DEFAULT '',
    tk_vt        varchar(16)   NOT NULL DEFAULT '',
    PRIMARY KEY (stt_rec, ln)
);

-----------------------------------------------------------------------------------------------
-- Quality check "QC1" (import source): phqc / ctqc
-----------------------------------------------------------------------------------------------

CREATE TABLE phqc (
    stt_rec varchar(20) PRIMARY KEY,
    ma_dvcs varchar(8)   NOT NULL DEFAULT '',
    so_ct   varchar(12)  NOT NULL DEFAULT '',
    ngay_ct date,
    ma_kh   varchar(32)  NOT NULL DEFAULT '',
    ten_kh  varchar(128) NOT NULL DEFAULT '',
    dia_chi varchar(256) NOT NULL DEFAULT '',
    ma_bp   varchar(16)  NOT NULL DEFAULT '',
    status  char(1)      NOT NULL DEFAULT '0'
);

CREATE TABLE ctqc (
    stt_rec      varchar(20),
    ln           smallint,
    so_ct        varchar(12)   NOT NULL DEFAULT '',
    ngay_ct      date,
    ma_vt        varchar(32)   NOT NULL DEFAULT '',
    dvt          varchar(16)   NOT NULL DEFAULT '',
    he_so        numeric(19,4) NOT NULL DEFAULT 1,
    ma_kho       varchar(16)   NOT NULL DEFAULT '',
    sl_tra       numeric(19,4) NOT NULL DEFAULT 0,
    loai_vt_xuat varchar(8)    NOT NULL DEFAULT '',
    po_khsx      varchar(32)   NOT NULL DEFAULT '',
    dau_tuan     varchar(16)   NOT NULL DEFAULT '',
    stt_rec_pr1  varchar(20)   NOT NULL DEFAULT '',
    ln_pr1       smallint      NOT NULL DEFAULT 0,
    stt_rec_dh   varchar(20)   NOT NULL DEFAULT '',
    so_dh        varchar(12)   NOT NULL DEFAULT '',
    ln_dh        smallint      NOT NULL DEFAULT 0,
    PRIMARY KEY (stt_rec, ln)
);

-----------------------------------------------------------------------------------------------
-- Receipts A (ph71 / ct71) and B (ph72 / ct72), same shape (import sources)
-----------------------------------------------------------------------------------------------

CREATE TABLE ph71 (
    stt_rec varchar(20) PRIMARY KEY,
    so_ct   varchar(12)   NOT NULL DEFAULT '',
    ngay_ct date,
    ma_kh   varchar(32)   NOT NULL DEFAULT '',
    ten_kh  varchar(128)  NOT NULL DEFAULT '',
    dia_chi varchar(256)  NOT NULL DEFAULT '',
    ong_ba  varchar(64)   NOT NULL DEFAULT '',
    ma_nt   varchar(3)    NOT NULL DEFAULT '',
    ty_gia  numeric(19,4) NOT NULL DEFAULT 0,
    status  char(1)       NOT NULL DEFAULT '0'
);

CREATE TABLE ct71 (
    stt_rec     varchar(20),
    ln          smallint,
    so_ct       varchar(12)   NOT NULL DEFAULT '',
    ngay_ct     date,
    ma_vt       varchar(32)   NOT NULL DEFAULT '',
    dvt         varchar(16)   NOT NULL DEFAULT '',
    he_so       numeric(19,4) NOT NULL DEFAULT 1,
    ma_ck       varchar(8)    NOT NULL DEFAULT '',
    pt_ck       numeric(19,4) NOT NULL DEFAULT 0,
    ma_thue     varchar(8)    NOT NULL DEFAULT '',
    thue_suat   numeric(19,4) NOT NULL DEFAULT 0,
    so_luong    numeric(19,4) NOT NULL DEFAULT 0,
    gia_nt      numeric(19,4) NOT NULL DEFAULT 0,
    gia         numeric(19,4) NOT NULL DEFAULT 0,
    tien_nt     numeric(19,4) NOT NULL DEFAULT 0,
    tien        numeric(19,4) NOT NULL DEFAULT 0,
    gia_nt0     numeric(19,4) NOT NULL DEFAULT 0,
    gia0        numeric(19,4) NOT NULL DEFAULT 0,
    tien_nt0    numeric(19,4) NOT NULL DEFAULT 0,
    tien0       numeric(19,4) NOT NULL DEFAULT 0,
    tk_vt       varchar(16)   NOT NULL DEFAULT '',
    stt_rec_pr1 varchar(20)   NOT NULL DEFAULT '',
    ln_pr1      smallint      NOT NULL DEFAULT 0,
    PRIMARY KEY (stt_rec, ln)
);

CREATE TABLE ph72 (
    stt_rec varchar(20) PRIMARY KEY,
    so_ct   varchar(12)   NOT NULL DEFAULT '',
    ngay_ct date,
    ma_kh   varchar(32)   NOT NULL DEFAULT '',
    ten_kh  varchar(128)  NOT NULL DEFAULT '',
    dia_chi varchar(256)  NOT NULL DEFAULT '',
    ong_ba  varchar(64)   NOT NULL DEFAULT '',
    ma_nt   varchar(3)    NOT NULL DEFAULT '',
    ty_gia  numeric(19,4) NOT NULL DEFAULT 0,
    status  char(1)       NOT NULL DEFAULT '0'
);

CREATE TABLE ct72 (
    stt_rec     varchar(20),
    ln          smallint,
    so_ct       varchar(12)   NOT NULL DEFAULT '',
    ngay_ct     date,
    ma_vt       varchar(32)   NOT NULL DEFAULT '',
    dvt         varchar(16)   NOT NULL DEFAULT '',
    he_so       numeric(19,4) NOT NULL DEFAULT 1,
    ma_ck       varchar(8)    NOT NULL DEFAULT '',
    pt_ck       numeric(19,4) NOT NULL DEFAULT 0,
    ma_thue     varchar(8)    NOT NULL DEFAULT '',
    thue_suat   numeric(19,4) NOT NULL DEFAULT 0,
    so_luong    numeric(19,4) NOT NULL DEFAULT 0,
    gia_nt      numeric(19,4) NOT NULL DEFAULT 0,
    gia         numeric(19,4) NOT NULL DEFAULT 0,
    tien_nt     numeric(19,4) NOT NULL DEFAULT 0,
    tien        numeric(19,4) NOT NULL DEFAULT 0,
    gia_nt0     numeric(19,4) NOT NULL DEFAULT 0,
    gia0        numeric(19,4) NOT NULL DEFAULT 0,
    tien_nt0    numeric(19,4) NOT NULL DEFAULT 0,
    tien0       numeric(19,4) NOT NULL DEFAULT 0,
    tk_vt       varchar(16)   NOT NULL DEFAULT '',
    stt_rec_pr1 varchar(20)   NOT NULL DEFAULT '',
    ln_pr1      smallint      NOT NULL DEFAULT 0,
    PRIMARY KEY (stt_rec, ln)
);

-----------------------------------------------------------------------------------------------
-- Retail sales (ph83 / ct83) and exchange/return issue lines (ct66)
-----------------------------------------------------------------------------------------------

CREATE TABLE ph83 (
    stt_rec varchar(20) PRIMARY KEY,
    so_ct   varchar(12) NOT NULL DEFAULT '',
    ngay_ct date,
    ma_kh   varchar(32) NOT NULL DEFAULT '',
    ma_dvcs varchar(8)  NOT NULL DEFAULT '',
    status  char(1)     NOT NULL DEFAULT '0',
    so_dh   varchar(12) NOT NULL DEFAULT ''
);

CREATE TABLE ct83 (
    stt_rec     varchar(20),
    ln          smallint,
    ngay_ct     date,
    so_ct       varchar(12)   NOT NULL DEFAULT '',
    so_dh       varchar(12)   NOT NULL DEFAULT '',
    ma_vt       varchar(32)   NOT NULL DEFAULT '',
    dvt         varchar(16)   NOT NULL DEFAULT '',
    ma_kho      varchar(16)   NOT NULL DEFAULT '',
    so_luong    numeric(19,4) NOT NULL DEFAULT 0,
    he_so       numeric(19,4) NOT NULL DEFAULT 1,
    ma_vv       varchar(16)   NOT NULL DEFAULT '',
    tk_vt       varchar(16)   NOT NULL DEFAULT '',
    tk_gv       varchar(16)   NOT NULL DEFAULT '',
    tk_dt       varchar(16)   NOT NULL DEFAULT '',
    tk_ck       varchar(16)   NOT NULL DEFAULT '',
    tk_thue     varchar(16)   NOT NULL DEFAULT '',
    gia_ban     numeric(19,4) NOT NULL DEFAULT 0,
    gia_ban_nt  numeric(19,4) NOT NULL DEFAULT 0,
    tien_ban    numeric(19,4) NOT NULL DEFAULT 0,
    tien_ban_nt numeric(19,4) NOT NULL DEFAULT 0,
    gia2        numeric(19,4) NOT NULL DEFAULT 0,
    gia_nt2     numeric(19,4) NOT NULL DEFAULT 0,
    tien2       numeric(19,4) NOT NULL DEFAULT 0,
    tien_nt2    numeric(19,4) NOT NULL DEFAULT 0,
    ma_ck       varchar(8)    NOT NULL DEFAULT '',
    ck_nt       numeric(19,4) NOT NULL DEFAULT 0,
    ck          numeric(19,4) NOT NULL DEFAULT 0,
    ma_thue     varchar(8)    NOT NULL DEFAULT '',
    thue_suat   numeric(19,4) NOT NULL DEFAULT 0,
    thue_nt     numeric(19,4) NOT NULL DEFAULT 0,
    thue        numeric(19,4) NOT NULL DEFAULT 0,
    PRIMARY KEY (stt_rec, ln)
);

-- stt_rec: the request (ph67) the issue belongs to; stt_rec_px: the retail sale it returns.
CREATE TABLE ct66 (
    stt_rec    varchar(20),
    ln         smallint,
    stt_rec_px varchar(20)   NOT NULL DEFAULT '',
    so_dh      varchar(12)   NOT NULL DEFAULT '',
    ma_vt      varchar(32)   NOT NULL DEFAULT '',
    so_luong   numeric(19,4) NOT NULL DEFAULT 0,
    PRIMARY KEY (stt_rec, ln)
);

-----------------------------------------------------------------------------------------------
-- Follow-up documents of a request (their presence refuses edit/delete);
-- stt_rec_rq is the request's stt_rec.
-----------------------------------------------------------------------------------------------

-- Return-to-supplier issue lines.
CREATE TABLE ctpxt (
    stt_rec    varchar(20),
    ln         smallint,
    ma_vt      varchar(32)   NOT NULL DEFAULT '',
    so_luong   numeric(19,4) NOT NULL DEFAULT 0,
    stt_rec_rq varchar(20)   NOT NULL DEFAULT '',
    PRIMARY KEY (stt_rec, ln)
);

-- Transport order lines.
CREATE TABLE ctlvc (
    stt_rec    varchar(20),
    ln         smallint,
    stt_rec_rq varchar(20) NOT NULL DEFAULT '',
    PRIMARY KEY (stt_rec, ln)
);

-----------------------------------------------------------------------------------------------
-- Functions and view
-----------------------------------------------------------------------------------------------

-- True when value (trimmed) is one of the comma-separated items of list (items trimmed).
-- Declared (text, text): varchar and char(1) arguments reach it by implicit cast,
-- e.g. inlist(ma_dvcs, 'A,B') and inlist(status, '1').
CREATE FUNCTION inlist(value text, list text) RETURNS boolean
LANGUAGE sql IMMUTABLE
AS $$
    SELECT coalesce(trim(value) = ANY (SELECT trim(item) FROM unnest(string_to_array(list, ',')) AS item), false)
$$;

-- Posts a saved request: its lines get the header's number, date, voucher type, unit and status.
CREATE FUNCTION postrq2(p_stt_rec varchar) RETURNS void
LANGUAGE plpgsql
AS $$
BEGIN
    UPDATE ct67 AS c
       SET so_ct = h.so_ct,
           ngay_ct = h.ngay_ct,
           ma_ct = h.ma_ct,
           ma_dvcs = h.ma_dvcs,
           status = h.status
      FROM ph67 AS h
     WHERE h.stt_rec = p_stt_rec
       AND c.stt_rec = h.stt_rec;
END;
$$;

-- Declared character length of each column of the public schema.
CREATE VIEW columns AS
SELECT c.table_name::varchar(64)             AS table_name,
       c.column_name::varchar(64)            AS column_name,
       c.character_maximum_length::int       AS length
  FROM information_schema.columns AS c
 WHERE c.table_schema = 'public'
 ORDER BY c.table_name, c.ordinal_position;
