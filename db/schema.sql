-- MESApplication 表结构（PostgreSQL），重复执行无害
CREATE TABLE IF NOT EXISTS MESSAGE_CENTER (
    Id serial PRIMARY KEY,
    Pid int,
    TableName varchar(100),
    Url varchar(500),
    Method varchar(20),
    Data text,
    Status int,
    Result int,
    ResultData text,
    DealWith int,
    CreateBy varchar(50),
    CreateDate timestamp
);

CREATE TABLE IF NOT EXISTS MES_UNIT (
    Id serial PRIMARY KEY,
    UnitCode varchar(50) NOT NULL,
    UnitName varchar(100)
);

CREATE TABLE IF NOT EXISTS MES_STAFF (
    Id serial PRIMARY KEY,
    StaffCode varchar(50) NOT NULL,
    StaffName varchar(100),
    DeptCode varchar(50)
);

CREATE TABLE IF NOT EXISTS MES_ITEMS (
    Id serial PRIMARY KEY,
    ItemNo varchar(50) NOT NULL,
    ItemName varchar(200),
    ItemSpec varchar(200),
    ItemUnit varchar(50)
);
