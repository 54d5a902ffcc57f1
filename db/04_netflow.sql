-- NetFlow tables and routines. Flow records live in one table set per day:
-- nf_ip_YYYYMMDD, nf_port_YYYYMMDD, nf_ipport_YYYYMMDD (src_ip/dst_ip as 32-character 0/1 strings).
-- nf_create_table creates today's set and adds the routers/ports seen in it to netflow_router_resource;
-- nf_list_table(date, router) returns the existing set of that date as 'ip$port$ipport'.
SET sql_mode='ORACLE';
SET NAMES utf8mb4;

CREATE TABLE netflow_router_resource (
  router_id          VARCHAR2(64),
  netflow_input_port NUMBER(10)
);

-- White list; ip holds a quoted SQL literal (pasted into "src_ip not in (...)"), 'no' = none
CREATE TABLE netflow_white (
  ip_address  VARCHAR2(64),
  mac_address VARCHAR2(64),
  staff_name  VARCHAR2(100),
  ip          VARCHAR2(100)
);

-- ip: comma-separated dotted ips; issrcip: comma-separated '0' (source) / '1' (destination)
CREATE TABLE netflow_important_app (
  department  VARCHAR2(100),
  system_name VARCHAR2(100),
  ip          VARCHAR2(1000),
  issrcip     VARCHAR2(200)
);

CREATE TABLE ip_assign_person (
  ip_user   VARCHAR2(100),
  ipaddress VARCHAR2(64),
  switch_id VARCHAR2(100),
  mac_id    VARCHAR2(64)
);

CREATE TABLE ip_assign_dept (
  node_id  VARCHAR2(100),
  start_ip VARCHAR2(64),
  end_ip   VARCHAR2(64)
);

-- begin_ip_int/end_ip_int pack a.b.c.d as a*10^9+b*10^6+c*10^3+d
CREATE TABLE ip_ascription (
  ascription   VARCHAR2(200),
  begin_ip     VARCHAR2(64),
  end_ip       VARCHAR2(64),
  begin_ip_int NUMBER(12),
  end_ip_int   NUMBER(12)
);

CREATE TABLE view_netflow_compressbynexthop (
  router_id  VARCHAR2(64),
  ifin       NUMBER(10),
  next_hop   VARCHAR2(32),
  in_bytes   NUMBER(20),
  start_time DATE
);

CREATE TABLE view_netflow_compressbyifindex (
  router_id  VARCHAR2(64),
  ifin       NUMBER(10),
  ifout      NUMBER(10),
  in_bytes   NUMBER(20),
  start_time DATE,
  end_time   DATE
);

DELIMITER $$

CREATE OR REPLACE FUNCTION ip_toint(p_ip VARCHAR2) RETURN NUMBER DETERMINISTIC AS
BEGIN
  RETURN INET_ATON(p_ip);
END;
$$

CREATE OR REPLACE PROCEDURE nf_create_table(pFlag IN VARCHAR2) AS
  v_day  VARCHAR2(8) := TO_CHAR(SYSDATE, 'YYYYMMDD');
  v_cols VARCHAR2(500) := ' (router_id VARCHAR2(64), src_ip VARCHAR2(32), dst_ip VARCHAR2(32),'
    || ' src_port NUMBER(10), dst_port NUMBER(10), protocol NUMBER(5), in_bytes NUMBER(20),'
    || ' start_time DATE, end_time DATE, input_port NUMBER(10), output_port NUMBER(10))';
BEGIN
  EXECUTE IMMEDIATE 'CREATE TABLE IF NOT EXISTS nf_ip_' || v_day || v_cols;
  EXECUTE IMMEDIATE 'CREATE TABLE IF NOT EXISTS nf_port_' || v_day || v_cols;
  EXECUTE IMMEDIATE 'CREATE TABLE IF NOT EXISTS nf_ipport_' || v_day || v_cols;
  EXECUTE IMMEDIATE 'INSERT INTO netflow_router_resource (router_id, netflow_input_port)'
    || ' SELECT DISTINCT f.router_id, f.input_port FROM nf_ip_' || v_day || ' f WHERE f.input_port IS NOT NULL'
    || ' AND NOT EXISTS (SELECT 1 FROM netflow_router_resource r'
    || ' WHERE r.router_id = f.router_id AND r.netflow_input_port = f.input_port)';
END;
$$

-- Names in the order ip, port, ipport (shortest first): the caller takes the first name containing 'port_'.
CREATE OR REPLACE FUNCTION nf_list_table(p_date DATE, p_router VARCHAR2) RETURN VARCHAR2 AS
  v_day  VARCHAR2(8) := TO_CHAR(p_date, 'YYYYMMDD');
  v_list VARCHAR2(200);
BEGIN
  SELECT GROUP_CONCAT(table_name ORDER BY LENGTH(table_name) SEPARATOR '$') INTO v_list
    FROM information_schema.tables
   WHERE table_schema = DATABASE()
     AND table_name IN ('nf_ip_' || v_day, 'nf_port_' || v_day, 'nf_ipport_' || v_day);
  RETURN v_list;
END;
$$

DELIMITER ;
