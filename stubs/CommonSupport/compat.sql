-- Oracle functions that MariaDB 10.11's Oracle mode lacks and the plug-in's SQL uses.
-- Loaded by db/start.sh after db/*.sql (default sql_mode).

-- TO_DATE(text, format): reads year, month, day, hour, minute, second in that order, whatever the separators
-- ('2026-12-14 09:05:03', zh-CN DateTime.ToString() '2026/12/14 9:05:03', '2026-12-14'); the format is not read;
-- '' and NULL give NULL, as in Oracle.
DROP FUNCTION IF EXISTS to_date;
CREATE FUNCTION to_date(s VARCHAR(100), fmt VARCHAR(100)) RETURNS DATETIME DETERMINISTIC
RETURN IF(TRIM(s) = '', NULL,
  STR_TO_DATE(SUBSTRING_INDEX(CONCAT(TRIM(BOTH '-' FROM REGEXP_REPLACE(s, '[^0-9]+', '-')), '-0-0-0'), '-', 6), '%Y-%c-%e-%k-%i-%s'));

