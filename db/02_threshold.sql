-- Static and dynamic (baseline) threshold tables.
SET sql_mode='ORACLE';
SET NAMES utf8mb4;

-- Static thresholds; obj_id NULL = type level. Levels are text: the code writes '' for a blank level.
CREATE TABLE perf_conf_threshold (
  resid      VARCHAR2(20),
  obj_id     VARCHAR2(200),
  para_name  VARCHAR2(50),
  value1     VARCHAR2(30),
  value2     VARCHAR2(30),
  value3     VARCHAR2(30),
  value4     VARCHAR2(30),
  tend_up    NUMBER(1)
);

-- Dynamic threshold tolerances; column 4 must be fmode (read by index). obj_id NULL = type level.
CREATE TABLE perf_conf_active_threshold (
  resid             VARCHAR2(20),
  obj_id            VARCHAR2(200),
  para_name         VARCHAR2(50),
  fmode             NUMBER(1),
  high_severity     NUMBER(10,2),
  high_primary      NUMBER(10,2),
  high_minor        NUMBER(10,2),
  high_info         NUMBER(10,2),
  low_info          NUMBER(10,2),
  low_minor         NUMBER(10,2),
  low_primary       NUMBER(10,2),
  low_severity      NUMBER(10,2),
  high_severity_per NUMBER(10,2),
  high_primary_per  NUMBER(10,2),
  high_minor_per    NUMBER(10,2),
  high_info_per     NUMBER(10,2),
  low_info_per      NUMBER(10,2),
  low_minor_per     NUMBER(10,2),
  low_primary_per   NUMBER(10,2),
  low_severity_per  NUMBER(10,2),
  valid             NUMBER(1) DEFAULT 1
);

-- Computed baselines (working days / holidays); inserted without a column list, keep this order.
CREATE TABLE perf_conf_active_threshold_fun (
  resid          VARCHAR2(20),
  obj_id         VARCHAR2(200),
  para_name      VARCHAR2(50),
  curr_high_base NUMBER(16,3),
  curr_low_base  NUMBER(16,3),
  start_time     DATE
);

CREATE TABLE perf_conf_active_threshold_hld LIKE perf_conf_active_threshold_fun;

-- Days left out of the baselines (name spelled as the code spells it)
CREATE TABLE perf_conf_acitve_date_config (
  vmonth NUMBER(2),
  vday   DATE
);

-- Half-hour samples for the baseline: MINUTE_0 .. MINUTE_1410
CREATE TABLE perf_active_threshold_common (
  resid      VARCHAR2(20),
  obj_id     VARCHAR2(200),
  para_name  VARCHAR2(50),
  minute_0 NUMBER(16,4), minute_30 NUMBER(16,4), minute_60 NUMBER(16,4), minute_90 NUMBER(16,4), minute_120 NUMBER(16,4), minute_150 NUMBER(16,4),
  minute_180 NUMBER(16,4), minute_210 NUMBER(16,4), minute_240 NUMBER(16,4), minute_270 NUMBER(16,4), minute_300 NUMBER(16,4), minute_330 NUMBER(16,4),
  minute_360 NUMBER(16,4), minute_390 NUMBER(16,4), minute_420 NUMBER(16,4), minute_450 NUMBER(16,4), minute_480 NUMBER(16,4), minute_510 NUMBER(16,4),
  minute_540 NUMBER(16,4), minute_570 NUMBER(16,4), minute_600 NUMBER(16,4), minute_630 NUMBER(16,4), minute_660 NUMBER(16,4), minute_690 NUMBER(16,4),
  minute_720 NUMBER(16,4), minute_750 NUMBER(16,4), minute_780 NUMBER(16,4), minute_810 NUMBER(16,4), minute_840 NUMBER(16,4), minute_870 NUMBER(16,4),
  minute_900 NUMBER(16,4), minute_930 NUMBER(16,4), minute_960 NUMBER(16,4), minute_990 NUMBER(16,4), minute_1020 NUMBER(16,4), minute_1050 NUMBER(16,4),
  minute_1080 NUMBER(16,4), minute_1110 NUMBER(16,4), minute_1140 NUMBER(16,4), minute_1170 NUMBER(16,4), minute_1200 NUMBER(16,4), minute_1230 NUMBER(16,4),
  minute_1260 NUMBER(16,4), minute_1290 NUMBER(16,4), minute_1320 NUMBER(16,4), minute_1350 NUMBER(16,4), minute_1380 NUMBER(16,4), minute_1410 NUMBER(16,4)
);
