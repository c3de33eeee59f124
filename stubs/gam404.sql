-- Stand-in GAM 4.0.4 database: only the tables and columns that the reorganization and the redundancy procedures
-- touch, with a few rows. Run into the SQLite file that the Informix stand-in attaches as owner gam.
CREATE TABLE Repository (RepId INTEGER NOT NULL PRIMARY KEY, RepGUID CHAR(40) NOT NULL, RepName VARCHAR(254) NOT NULL,
   RepUserSessionCacheTimeout SMALLINT, RepUserTimeToUnblock SMALLINT, RepUserRecPwdKeyTimeOut SMALLINT, RepUserActTimeOut SMALLINT);
CREATE TABLE Session (SesToken VARCHAR(254) NOT NULL PRIMARY KEY, RepId INTEGER NOT NULL, UserGUID CHAR(40) NOT NULL,
   OpeSysId CHAR(40), SesSts SMALLINT, SesType CHAR(1), SesAppId INTEGER, SesExtToken VARCHAR(254),
   SesRefreshToken VARCHAR(254), SesAutTypeName VARCHAR(60), SesDate DATETIME);
CREATE INDEX ISESSION ON Session (UserGUID);
CREATE INDEX ISESSION1 ON Session (OpeSysId);
CREATE TABLE SecurityPolicy (RepId INTEGER NOT NULL, SecPolId INTEGER NOT NULL, SecPolName VARCHAR(254),
   SecPolFrecMinChangePwd SMALLINT, SecPolSesTimeOut SMALLINT, PRIMARY KEY (RepId, SecPolId));
CREATE TABLE SessionHistory (SesHisToken VARCHAR(254) NOT NULL PRIMARY KEY, RepId INTEGER NOT NULL, UserGUID CHAR(40), SesHisDate DATETIME);
CREATE TABLE User (UserGUID CHAR(40) NOT NULL, RepId INTEGER NOT NULL, UserName VARCHAR(100), PRIMARY KEY (UserGUID, RepId));
CREATE TABLE EventSuscription (EveSusId CHAR(40) NOT NULL PRIMARY KEY, RepId INTEGER NOT NULL, EveSusEntity VARCHAR(60),
   EveSusStatus CHAR(1), EveSusDsc VARCHAR(254));
CREATE UNIQUE INDEX UEVENTSUSCRIPTION ON EventSuscription (RepId, EveSusEntity, EveSusDsc);
CREATE TABLE AppPermission (RepId INTEGER NOT NULL, AppId BIGINT NOT NULL, AppPrmGUID CHAR(40) NOT NULL, AppPrmName VARCHAR(254),
   PRIMARY KEY (RepId, AppId, AppPrmGUID));
CREATE TABLE UserAppPrm (RepId INTEGER NOT NULL, UserGUID CHAR(40) NOT NULL, AppId BIGINT NOT NULL, AppPrmGUID CHAR(40) NOT NULL,
   UserAppPrmToken VARCHAR(254) NOT NULL, AppPrmName VARCHAR(254), PRIMARY KEY (RepId, UserGUID, AppId, AppPrmGUID, UserAppPrmToken));
CREATE TABLE RoleAppPrm (RepId INTEGER NOT NULL, RoleId BIGINT NOT NULL, AppId BIGINT NOT NULL, AppPrmGUID CHAR(40) NOT NULL,
   RoleAppPrmToken CHAR(254) NOT NULL, AppPrmName VARCHAR(254), PRIMARY KEY (RepId, RoleId, AppId, AppPrmGUID, RoleAppPrmToken));

INSERT INTO Repository VALUES (1, 'rep-1', 'Main', 30, 600, 1440, 2880), (2, 'rep-2', 'Partners', 15, 300, 720, 1440);
INSERT INTO Session (SesToken, RepId, UserGUID, OpeSysId, SesSts, SesType, SesAppId, SesDate) VALUES
   ('tok-1', 1, 'user-1', 'linux', 1, 'W', 10, '2026-12-01 10:00:00'), ('tok-2', 1, 'user-2', 'windows', 1, 'W', 10, '2026-12-01 11:00:00'),
   ('tok-3', 2, 'user-3', 'linux', 2, 'A', 20, '2026-12-02 09:30:00');
INSERT INTO SecurityPolicy VALUES (1, 1, 'Default', 1, 30), (2, 1, 'Default', 2, 60);
INSERT INTO SessionHistory VALUES ('his-1', 1, 'user-1', '2026-11-30 08:00:00');
INSERT INTO User VALUES ('user-1', 1, 'admin'), ('user-2', 1, 'ana'), ('user-3', 2, 'bo'), ('user-4', 2, 'carla');
INSERT INTO EventSuscription VALUES ('eve-1', 1, 'User', 'A', 'Audit users'), ('eve-2', 2, 'Session', 'A', 'Audit sessions');
INSERT INTO AppPermission VALUES (1, 10, 'prm-a', 'Read'), (1, 10, 'prm-b', 'Write'), (1, 11, 'prm-a', 'Report'),
   (2, 20, 'prm-c', 'Admin');
INSERT INTO UserAppPrm VALUES (1, 'user-1', 10, 'prm-a', 'ut-1', ''), (1, 'user-1', 10, 'prm-b', 'ut-2', 'Old write'),
   (1, 'user-2', 11, 'prm-a', 'ut-3', NULL), (2, 'user-3', 20, 'prm-c', 'ut-4', 'Old admin');
INSERT INTO RoleAppPrm VALUES (1, 1, 10, 'prm-a', 'rt-1', NULL), (1, 2, 10, 'prm-b', 'rt-2', 'Old write'),
   (1, 2, 11, 'prm-a', 'rt-3', ''), (2, 3, 20, 'prm-c', 'rt-4', 'Old admin');
