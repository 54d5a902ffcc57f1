-- Dictionary tables of the plug-in (resource tree, object sources, indicators) and their base rows.
SET sql_mode='ORACLE';
SET NAMES utf8mb4;

-- Resource tree: treeid = <SystemCode>_perf_tree; parentfield = column of the child source holding the parent id
CREATE TABLE dic_resrelation (
  treeid       VARCHAR2(50),
  noderesid    VARCHAR2(20),
  nodelabel    VARCHAR2(100),
  nodeserial   NUMBER(10),
  nodelevel    VARCHAR2(2),
  parentresid  VARCHAR2(20),
  parentfield  VARCHAR2(50)
);

-- Object source of a resource type: viewsource (table/view), viewfield (label column), conditionstr (SQL filter)
CREATE TABLE dic_resinfo (
  resid        VARCHAR2(20),
  viewinfo     VARCHAR2(100),
  viewsource   VARCHAR2(100),
  viewfield    VARCHAR2(50),
  conditionstr VARCHAR2(500)
);

-- Fields of an object source; iskey='Y' marks the id column
CREATE TABLE dic_resdictionary (
  resid           VARCHAR2(20),
  physicalenfield VARCHAR2(50),
  iskey           CHAR(1)
);

-- Indicators of a resource type; enfield = physicalenfield = column of the sample table <tablename>
CREATE TABLE dic_resperfindex (
  resid           VARCHAR2(20),
  physicalenfield VARCHAR2(50),
  enfield         VARCHAR2(50),
  chfield         VARCHAR2(100),
  perfdimension   VARCHAR2(20),
  datatype        VARCHAR2(10),
  tablename       VARCHAR2(100),
  iskpi           NUMBER(1),
  serial          NUMBER(10)
);

-- Resource types of a system (host cache DtDicSysIncRes)
CREATE TABLE dic_sysincres (
  system_code  VARCHAR2(20),
  resid        VARCHAR2(20),
  isperfmence  CHAR(1)
);

-- Trend of a static threshold; read without ORDER BY, the key keeps rows in id order (0, 1)
CREATE TABLE perf_conf_threshold_trend (
  tend_up_id   NUMBER(1) PRIMARY KEY,
  tend_up_name VARCHAR2(50)
);

INSERT INTO dic_resrelation VALUES ('NMS_perf_tree', '0101', '路由器', 1, '1', NULL, NULL);
INSERT INTO dic_resrelation VALUES ('NMS_perf_tree', '0102', '端口', 2, '2', '0101', 'element_id');

INSERT INTO dic_resinfo VALUES ('0101', '路由器', 'conf_ne_router', 'user_label', NULL);
INSERT INTO dic_resinfo VALUES ('0102', '端口', 'conf_ne_port', 'user_label', NULL);

INSERT INTO dic_resdictionary VALUES ('0101', 'id', 'Y');
INSERT INTO dic_resdictionary VALUES ('0102', 'id', 'Y');

INSERT INTO dic_resperfindex VALUES ('0101', 'cpu_usage', 'cpu_usage', 'CPU利用率', '%', 'num', 'perf_router', 1, 1);
INSERT INTO dic_resperfindex VALUES ('0101', 'mem_usage', 'mem_usage', '内存利用率', '%', 'num', 'perf_router', 1, 2);
INSERT INTO dic_resperfindex VALUES ('0102', 'in_flow', 'in_flow', '流入速率', 'kbps', 'num', 'perf_port', 1, 1);
INSERT INTO dic_resperfindex VALUES ('0102', 'out_flow', 'out_flow', '流出速率', 'kbps', 'num', 'perf_port', 1, 2);
INSERT INTO dic_resperfindex VALUES ('0102', 'port_usage', 'port_usage', '端口利用率', '%', 'num', 'perf_port', 0, 3);

INSERT INTO dic_sysincres VALUES ('NMS', '0101', 'Y');
INSERT INTO dic_sysincres VALUES ('NMS', '0102', 'Y');

INSERT INTO perf_conf_threshold_trend VALUES (0, '值越小告警越严重');
INSERT INTO perf_conf_threshold_trend VALUES (1, '值越大告警越严重');
