-- Managed objects, collection tasks, performance samples and the operation log.
SET sql_mode='ORACLE';
SET NAMES utf8mb4;

-- Object sources named by dic_resinfo.viewsource (key column id, label user_label)
CREATE TABLE conf_ne_router (
  id         VARCHAR2(100),
  user_label VARCHAR2(200),
  ip         VARCHAR2(64)
);

-- Port id: $SUBNET=-1$ROUTER=<router ip>$PORT=<port_index>; element_id = router id
CREATE TABLE conf_ne_port (
  id         VARCHAR2(200),
  user_label VARCHAR2(200),
  port_index NUMBER(10),
  element_id VARCHAR2(100)
);

-- VoIP gateways (model 'IPOffice', resid 01020221) and phones ('IPPhone', 01020223)
CREATE TABLE conf_voip_vogateway (
  id            VARCHAR2(100),
  user_label    VARCHAR2(200),
  subnetwork_id VARCHAR2(100),
  ip            VARCHAR2(64),
  model         VARCHAR2(50)
);

-- Router ip -> network element
CREATE TABLE conf_ne_ip2port (
  ip         VARCHAR2(64),
  element_id VARCHAR2(100)
);

CREATE TABLE view_conf_network_link (
  id           VARCHAR2(200),
  user_label   VARCHAR2(200),
  a_element_id VARCHAR2(200),
  z_element_id VARCHAR2(200)
);

CREATE TABLE topo_net_node (
  node_id    VARCHAR2(100),
  user_label VARCHAR2(200)
);

-- All managed objects; obj_class = dictionary resid
CREATE VIEW view_global_obj AS
  SELECT id AS obj_id, '0101' AS obj_class, user_label AS obj_user_label, ip FROM conf_ne_router
  UNION ALL
  SELECT id, '0102', user_label, NULL FROM conf_ne_port
  UNION ALL
  SELECT id, DECODE(model, 'IPOffice', '01020221', '01020223'), user_label, ip FROM conf_voip_vogateway;

-- Network elements
CREATE VIEW view_global_ne AS
  SELECT id AS obj_id, user_label AS obj_user_label, ip FROM conf_ne_router;

-- Collection servers (ne_belong '1'/'2')
CREATE TABLE conf_pc_server (
  ip        VARCHAR2(64),
  ne_belong VARCHAR2(2)
);

CREATE TABLE conf_unix_server (
  ip        VARCHAR2(64),
  ne_belong VARCHAR2(2)
);

-- Collection tasks: isTemplet '0' by type / '1' by object; isvalid 0 = enabled; period_unit 分钟/小时/天
CREATE TABLE perf_task (
  task_id      NUMBER(10),
  task_name    VARCHAR2(100),
  collect_mode VARCHAR2(20),
  collect_port VARCHAR2(20),
  period       NUMBER(10),
  period_unit  VARCHAR2(10),
  resid        VARCHAR2(20),
  istemplet    VARCHAR2(1),
  isvalid      NUMBER(1) DEFAULT 0,
  server_ip    VARCHAR2(64)
);

CREATE TABLE perf_task_info (
  task_id NUMBER(10),
  obj_id  VARCHAR2(200),
  resid   VARCHAR2(20)
);

CREATE TABLE perf_conf_collect_mission (
  ne_id  VARCHAR2(100),
  period NUMBER(10)
);

-- Performance samples named by dic_resperfindex.tablename, and the live <tablename>_real tables
CREATE TABLE perf_router (
  obj_id     VARCHAR2(200),
  start_time DATE,
  stop_time  DATE,
  cpu_usage  NUMBER(16,4),
  mem_usage  NUMBER(16,4)
);

CREATE TABLE perf_router_real (
  obj_id     VARCHAR2(200),
  start_time DATE,
  cpu_usage  NUMBER(16,4),
  mem_usage  NUMBER(16,4)
);

CREATE TABLE perf_port (
  obj_id     VARCHAR2(200),
  start_time DATE,
  stop_time  DATE,
  in_flow    NUMBER(16,4),
  out_flow   NUMBER(16,4),
  port_usage NUMBER(16,4)
);

CREATE TABLE perf_port_real (
  obj_id     VARCHAR2(200),
  start_time DATE,
  in_flow    NUMBER(16,4),
  out_flow   NUMBER(16,4),
  port_usage NUMBER(16,4)
);

-- Operation log written by ClsCommonFun.AddOperationLog(user, op_type, module_name, op_content, op_result)
CREATE TABLE sys_operation_log (
  log_time    DATE DEFAULT CURRENT_TIMESTAMP,
  user_name   VARCHAR2(100),
  op_type     VARCHAR2(10),
  module_name VARCHAR2(100),
  op_content  VARCHAR2(1000),
  op_result   VARCHAR2(10)
);
