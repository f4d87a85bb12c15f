-- MT2801: the masters and the layaway table it reads and writes, with sample rows.
DROP TABLE IF EXISTS TENPO, TANTO, BUMON, SNAME, TRTZ;
CREATE TABLE TENPO (KAISYA int, CD int, NM varchar(40), PRIMARY KEY (KAISYA, CD));
CREATE TABLE TANTO (KAISYA int, CD int, NM varchar(40), LEVEL int, PASSWORD int DEFAULT 0, PRIMARY KEY (KAISYA, CD));
CREATE TABLE BUMON (KAISYA int, CD int, NM varchar(40), PRIMARY KEY (KAISYA, CD));
CREATE TABLE SNAME (KAISYA int, MAIN int, SUB int, NM varchar(40), PRIMARY KEY (KAISYA, MAIN, SUB));
CREATE TABLE TRTZ (KAISYA int, TENPO int, DDATE date, REGI int, DENP int, GYO int, KUBN int,
	KOKYAKU varchar(40), KYAKUSO varchar(20), TANTO int, BIKO varchar(80), BUMON int, SYOHIN varchar(40),
	SKUBN1 int DEFAULT 0, SKUBN2 int DEFAULT 0, SKUBN3 int DEFAULT 0, SURYO int, KINGAKU int, TAX int, NEBIKI int,
	TNMTNO int, UPD_TANTO int, PGMID varchar(10), UPD_DATE timestamp, PRIMARY KEY (KAISYA, TENPO, DDATE, REGI, DENP, GYO));
INSERT INTO TENPO VALUES (1, 1, '本店'), (1, 2, '駅前店');
INSERT INTO TANTO VALUES (1, 1, '山田', 9, 0), (1, 2, '佐藤', 5, 1234);
INSERT INTO BUMON VALUES (1, 10, '婦人服'), (1, 20, '紳士服'), (1, 30, '雑貨');
INSERT INTO SNAME VALUES (1, 91, 1, '赤'), (1, 91, 2, '紺'), (1, 92, 1, 'M'), (1, 92, 2, 'L'), (1, 93, 1, '綿');
INSERT INTO TRTZ (KAISYA, TENPO, DDATE, REGI, DENP, GYO, KUBN, KOKYAKU, KYAKUSO, TANTO, BIKO, BUMON, SYOHIN, SKUBN1, SKUBN2, SKUBN3, SURYO, KINGAKU, TAX, NEBIKI) VALUES
	(1, 1, '2026-12-01', 1, 101, 1, 1, '鈴木様', '一般', 1, '土曜来店', 10, 'ブラウス', 1, 1, 1, 1, 3000, 300, 0),
	(1, 1, '2026-12-01', 1, 101, 2, 1, '鈴木様', '一般', 1, '土曜来店', 10, 'スカート', 2, 2, 0, 2, 8000, 780, 200),
	(1, 1, '2026-12-01', 1, 101, 3, 1, '鈴木様', '一般', 1, '土曜来店', 30, 'ハンカチ', 0, 0, 0, 3, 1500, 150, 0),
	(1, 1, '2026-12-01', 1, 102, 1, 1, '田中様', '会員', 2, '', 20, 'シャツ', 2, 2, 1, 1, 4000, 400, 0),
	(1, 1, '2026-12-01', 1, 102, 2, 1, '田中様', '会員', 2, '', 20, 'ネクタイ', 1, 0, 0, 1, 2000, 200, 0),
	(1, 2, '2026-12-02', 2, 201, 1, 1, '高橋様', '一般', 1, '電話連絡済', 30, '傘', 1, 0, 0, 1, 2500, 250, 0),
	(1, 2, '2026-12-02', 2, 201, 2, 1, '高橋様', '一般', 1, '電話連絡済', 30, 'タオル', 0, 0, 0, 2, 1000, 100, 0);
