-- 网盘数据库：Model 的四张表，由 SQLite 载入（sqlite3 NetDisk.db < NetDisk.sql）
CREATE TABLE adminreg (name TEXT NOT NULL PRIMARY KEY, password TEXT, phone TEXT, address TEXT, email TEXT, sex TEXT, homepage TEXT, realname TEXT, qq TEXT);
CREATE TABLE Userreg (name TEXT NOT NULL PRIMARY KEY, password TEXT, phone TEXT, address TEXT, email TEXT, sex TEXT, homepage TEXT, jihuo TEXT, realname TEXT, userlevel TEXT, spacesize TEXT);
CREATE TABLE Level (name TEXT NOT NULL PRIMARY KEY);
CREATE TABLE Filemanage (id INTEGER PRIMARY KEY, name TEXT);
