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

CREATE TABLE IF NOT EXISTS MES_SUPPLIER (
    Id serial PRIMARY KEY,
    SuppCode varchar(100) NOT NULL,
    SuppName varchar(100)
);

CREATE TABLE IF NOT EXISTS MES_CUSTOMER (
    Id serial PRIMARY KEY,
    CustCode varchar(100) NOT NULL,
    CustName varchar(100)
);

CREATE TABLE IF NOT EXISTS MES_DEPOTS (
    Id serial PRIMARY KEY,
    DepotCode varchar(100) NOT NULL,
    DepotName varchar(100)
);

CREATE TABLE IF NOT EXISTS MES_POSITION (
    Id serial PRIMARY KEY,
    PositionCode varchar(100) NOT NULL,
    PositionName varchar(100)
);

CREATE TABLE IF NOT EXISTS MES_ROHIN (
    Id serial PRIMARY KEY,
    BillNo varchar(100) NOT NULL,
    ItemNo varchar(100),
    Quantity numeric(18,4)
);

CREATE TABLE IF NOT EXISTS MES_ITEM_TYPE (
    Id serial PRIMARY KEY,
    TypeCode varchar(100) NOT NULL,
    TypeName varchar(100)
);

CREATE TABLE IF NOT EXISTS SYS_DEPARTMENT (
    Id serial PRIMARY KEY,
    DeptCode varchar(100) NOT NULL,
    DeptName varchar(100)
);

CREATE TABLE IF NOT EXISTS WOMCAA (
    Id serial PRIMARY KEY,
    Caa001 varchar(100) NOT NULL,
    Caa002 varchar(100)
);

CREATE TABLE IF NOT EXISTS MES_ROHIN_DATA (
    Id serial PRIMARY KEY,
    Pid int,
    ItemNo varchar(100),
    Quantity numeric(18,4)
);

CREATE TABLE IF NOT EXISTS WOMCAB (
    Id serial PRIMARY KEY,
    Cab001 varchar(100),
    Cab002 varchar(100)
);

CREATE TABLE IF NOT EXISTS WOMDAA (
    Id serial PRIMARY KEY,
    Daa001 varchar(100),
    Daa002 varchar(100),
    Daa008 numeric(18,4),
    Daa015 varchar(100),
    Daa020 varchar(100)
);

CREATE TABLE IF NOT EXISTS SALES_ORDER (
    Id serial PRIMARY KEY,
    BillNo varchar(100),
    CustCode varchar(100)
);

CREATE TABLE IF NOT EXISTS SALES_ORDER_DETAIL (
    Id serial PRIMARY KEY,
    Pid int,
    ItemNo varchar(100),
    Quantity numeric(18,4)
);

CREATE TABLE IF NOT EXISTS SALES_RETURN_NOTICE (
    Id serial PRIMARY KEY,
    BillNo varchar(100),
    CustCode varchar(100)
);

CREATE TABLE IF NOT EXISTS SALES_RETURN_NOTICE_DETAIL (
    Id serial PRIMARY KEY,
    Pid int,
    ItemNo varchar(100),
    Quantity numeric(18,4)
);

CREATE TABLE IF NOT EXISTS SHIPMENT_NOTICE (
    Id serial PRIMARY KEY,
    BillNo varchar(100),
    CustCode varchar(100)
);

CREATE TABLE IF NOT EXISTS SHIPMENT_DETAIL (
    Id serial PRIMARY KEY,
    Pid int,
    ItemNo varchar(100),
    Quantity numeric(18,4)
);

CREATE TABLE IF NOT EXISTS PURDHB (
    Id serial PRIMARY KEY,
    Dhb001 varchar(100),
    Dhb002 varchar(100)
);

CREATE TABLE IF NOT EXISTS PURDKA (
    Id serial PRIMARY KEY,
    Dka001 varchar(100),
    Dka002 varchar(100)
);

CREATE TABLE IF NOT EXISTS PURDKB (
    Id serial PRIMARY KEY,
    Dkb001 varchar(100),
    Dkb002 varchar(100)
);

CREATE TABLE IF NOT EXISTS MES_QA_ITEMS_DETECT_01 (
    Id serial PRIMARY KEY,
    ItemNo varchar(100),
    ProjName varchar(100),
    Standard varchar(100),
    MaxValue numeric(18,4),
    MinValue numeric(18,4),
    SampleQty numeric(18,4)
);

CREATE TABLE IF NOT EXISTS MES_LINE_USER (
    Id serial PRIMARY KEY,
    LineNo varchar(100),
    Account varchar(100)
);

CREATE TABLE IF NOT EXISTS MES_INV_ITEM_ARN (
    Id serial PRIMARY KEY,
    BillNo varchar(100),
    SuppCode varchar(100),
    ArnDate timestamp
);

CREATE TABLE IF NOT EXISTS MES_INV_ITEM_ARN_DETAIL (
    Id serial PRIMARY KEY,
    Pid int,
    ItemNo varchar(100),
    Quantity numeric(18,4)
);

CREATE TABLE IF NOT EXISTS SYS_USER (
    Id serial PRIMARY KEY,
    Account varchar(100) NOT NULL,
    UserName varchar(100),
    Password varchar(100)
);

CREATE TABLE IF NOT EXISTS SYS_MENU (
    Id serial PRIMARY KEY,
    MenuName varchar(100),
    MenuUrl varchar(100),
    ParentId int
);

CREATE TABLE IF NOT EXISTS SYS_USER_MENU (
    Id serial PRIMARY KEY,
    Account varchar(100) NOT NULL,
    MenuId int NOT NULL
);

CREATE TABLE IF NOT EXISTS QS_ITEM_IPI_REQ (
    Id serial PRIMARY KEY,
    ReleaseNo varchar(100),
    LineNo varchar(100),
    Daa001 varchar(100),
    ItemNo varchar(100),
    Remarks text,
    CreateBy varchar(100),
    CreateDate timestamp
);

CREATE TABLE IF NOT EXISTS QS_ITEM_IPI_ITEM (
    Id serial PRIMARY KEY,
    Pid int,
    ItemNo varchar(100),
    ProjName varchar(100),
    Standard varchar(100),
    MaxValue numeric(18,4),
    MinValue numeric(18,4),
    SampleQty numeric(18,4),
    Result varchar(100),
    Remarks text
);

CREATE TABLE IF NOT EXISTS QS_ITEM_IPI_ITEM_DETAIL (
    Id serial PRIMARY KEY,
    Pid int,
    Gid int,
    Value numeric(18,4),
    Result varchar(100),
    Remarks text
);

CREATE TABLE IF NOT EXISTS QS_QA_ITEM_XJ (
    Id serial PRIMARY KEY,
    ReleaseNo varchar(100),
    LineNo varchar(100),
    Daa001 varchar(100),
    ItemNo varchar(100),
    Remarks text,
    CreateBy varchar(100),
    CreateDate timestamp,
    Modify1Flag int
);

CREATE TABLE IF NOT EXISTS QS_QA_ITEM_XJ01 (
    Id serial PRIMARY KEY,
    Pid int,
    ItemNo varchar(100),
    ProjName varchar(100),
    Standard varchar(100),
    MaxValue numeric(18,4),
    MinValue numeric(18,4),
    SampleQty numeric(18,4),
    Result varchar(100),
    Remarks text
);

CREATE TABLE IF NOT EXISTS QS_QA_ITEM_XJ02 (
    Id serial PRIMARY KEY,
    Pid int,
    Gid int,
    Value numeric(18,4),
    Result varchar(100),
    Remarks text
);

CREATE TABLE IF NOT EXISTS MES_LINE (
    Id serial PRIMARY KEY,
    LineNo varchar(100),
    LineName varchar(100),
    DeptCode varchar(100)
);

CREATE TABLE IF NOT EXISTS QS_SUSPEND (
    Id serial PRIMARY KEY,
    DeptCode varchar(100),
    LineNo varchar(100),
    Reason varchar(100),
    Status int,
    CreateBy varchar(100),
    CreateDate timestamp
);

CREATE TABLE IF NOT EXISTS QS_ITEM_OQC_REQ (
    Id serial PRIMARY KEY,
    ReleaseNo varchar(100),
    LineNo varchar(100),
    Daa001 varchar(100),
    ItemNo varchar(100),
    Remarks text,
    CreateBy varchar(100),
    CreateDate timestamp,
    Quantity numeric(18,4)
);

CREATE TABLE IF NOT EXISTS QS_ITEM_OQC_ITEM (
    Id serial PRIMARY KEY,
    Pid int,
    ItemNo varchar(100),
    ProjName varchar(100),
    Standard varchar(100),
    MaxValue numeric(18,4),
    MinValue numeric(18,4),
    SampleQty numeric(18,4),
    Result varchar(100),
    Remarks text
);

CREATE TABLE IF NOT EXISTS QS_ITEM_OQC_ITEM_DETAIL (
    Id serial PRIMARY KEY,
    Pid int,
    Gid int,
    Value numeric(18,4),
    Result varchar(100),
    Remarks text
);

CREATE TABLE IF NOT EXISTS QS_IMAGE (
    Id serial PRIMARY KEY,
    Fid int,
    QsType varchar(100),
    ImageUrl varchar(100),
    CreateDate timestamp
);
