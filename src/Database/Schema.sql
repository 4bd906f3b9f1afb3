-- Schema of the business layer's database, for MariaDB: the tables and the stored procedures
-- that the DBOs call. Loaded with the mysql client (scripts/setup.sh); loading it again starts
-- from empty tables.

DROP TABLE IF EXISTS A_AdsInfo, E_CustomerInfo, E_AttentionInfo, D_OrderInfo, D_OrderEvaluation,
    D_RefundApply, D_WorksInfo, D_ProjectComment, F_FundChangeInfo, F_PayOutList;

CREATE TABLE A_AdsInfo (
    AdsID INT AUTO_INCREMENT PRIMARY KEY,
    Title VARCHAR(200),
    ImageUrl VARCHAR(500),
    LinkUrl VARCHAR(500),
    Sort INT NOT NULL DEFAULT 0,
    CreateTime DATETIME NOT NULL DEFAULT CURRENT_TIMESTAMP,
    Remark VARCHAR(500)
);

CREATE TABLE E_CustomerInfo (
    CustomerID INT AUTO_INCREMENT PRIMARY KEY,
    UserName VARCHAR(100),
    RealName VARCHAR(100),
    UserType INT NOT NULL DEFAULT 0,
    Balance DECIMAL(18,2) NOT NULL DEFAULT 0,
    CreateTime DATETIME NOT NULL DEFAULT CURRENT_TIMESTAMP,
    Remark VARCHAR(500)
);

-- Uid follows AttentionUid.
CREATE TABLE E_AttentionInfo (
    Uid INT NOT NULL,
    AttentionUid INT NOT NULL,
    PRIMARY KEY (Uid, AttentionUid)
);

CREATE TABLE D_OrderInfo (
    OrderID INT AUTO_INCREMENT PRIMARY KEY,
    OrderNo VARCHAR(50),
    Uid INT,
    ProjectName VARCHAR(200),
    State INT NOT NULL DEFAULT 0,
    Fee DECIMAL(18,2) NOT NULL DEFAULT 0,
    Layout VARCHAR(100),
    PaymentTime DATETIME NULL,
    CreateTime DATETIME NOT NULL DEFAULT CURRENT_TIMESTAMP,
    Remark VARCHAR(500)
);

CREATE TABLE D_OrderEvaluation (
    EvaluationID INT AUTO_INCREMENT PRIMARY KEY,
    OrderID INT,
    Uid INT,
    Score INT NOT NULL DEFAULT 0,
    Content VARCHAR(2000),
    CreateTime DATETIME NOT NULL DEFAULT CURRENT_TIMESTAMP
);

CREATE TABLE D_RefundApply (
    RefundID INT AUTO_INCREMENT PRIMARY KEY,
    OrderID INT,
    Uid INT,
    RefundFee DECIMAL(18,2) NOT NULL DEFAULT 0,
    Reason VARCHAR(2000),
    State INT NOT NULL DEFAULT 0,
    CreateTime DATETIME NOT NULL DEFAULT CURRENT_TIMESTAMP,
    Remark VARCHAR(500)
);

CREATE TABLE D_WorksInfo (
    WorksID INT AUTO_INCREMENT PRIMARY KEY,
    Uid INT,
    ProjectName VARCHAR(200),
    IndustryType INT,
    DesignStyle INT,
    DiquID INT,
    TotalArea DECIMAL(18,2),
    IsRec INT,
    IsDeleted INT,
    CollectCount INT NOT NULL DEFAULT 0,
    ViewCount INT NOT NULL DEFAULT 0,
    CommentCount INT NOT NULL DEFAULT 0,
    CreateTime DATETIME NOT NULL DEFAULT CURRENT_TIMESTAMP
);

CREATE TABLE D_ProjectComment (
    CommentID INT AUTO_INCREMENT PRIMARY KEY,
    WorkID INT,
    UserID INT,
    ParentID INT NOT NULL DEFAULT 0,
    Content VARCHAR(2000),
    CreateTime DATETIME NOT NULL DEFAULT CURRENT_TIMESTAMP,
    Remark VARCHAR(500)
);

CREATE TABLE F_FundChangeInfo (
    FundChangeID INT AUTO_INCREMENT PRIMARY KEY,
    Uid INT,
    Oid INT,
    FMType INT NOT NULL DEFAULT 0,
    FMSum DECIMAL(18,2) NOT NULL DEFAULT 0,
    FMInComeSum DECIMAL(18,2) NOT NULL DEFAULT 0,
    FMPurpose VARCHAR(500),
    FMState INT NOT NULL DEFAULT 0,
    CreateTime DATETIME NOT NULL DEFAULT CURRENT_TIMESTAMP,
    Remark VARCHAR(500)
);

CREATE TABLE F_PayOutList (
    PayOutID INT AUTO_INCREMENT PRIMARY KEY,
    Uid INT,
    PayOutSum DECIMAL(18,2) NOT NULL DEFAULT 0,
    BankCard VARCHAR(50),
    State INT NOT NULL DEFAULT 0,
    CreateTime DATETIME NOT NULL DEFAULT CURRENT_TIMESTAMP,
    Remark VARCHAR(500)
);

-- Stored procedures. Paging procedures take PageIndex (from 1) and PageSize, return that page and
-- set RecordCount (all matching rows) and PageCount (RecordCount / PageSize, rounded up). Table
-- columns are qualified, since a parameter hides a column of the same name.

DELIMITER //

-- Orders, evaluations and refunds

DROP PROCEDURE IF EXISTS GetD_OrderInfoCollectionByOrderNoForPaging //
CREATE PROCEDURE GetD_OrderInfoCollectionByOrderNoForPaging(IN PageIndex INT, IN PageSize INT,
    IN OrderNo VARCHAR(50), OUT RecordCount INT, OUT PageCount INT)
BEGIN
    DECLARE skip INT DEFAULT (PageIndex - 1) * PageSize;
    SELECT COUNT(*) INTO RecordCount FROM D_OrderInfo o WHERE INSTR(o.OrderNo, OrderNo) > 0;
    SET PageCount = CEIL(RecordCount / PageSize);
    SELECT o.* FROM D_OrderInfo o WHERE INSTR(o.OrderNo, OrderNo) > 0
    ORDER BY o.CreateTime DESC, o.OrderID DESC LIMIT skip, PageSize;
END //

DROP PROCEDURE IF EXISTS GetD_OrderInfoForPaging //
CREATE PROCEDURE GetD_OrderInfoForPaging(IN PageIndex INT, IN PageSize INT, IN Uid INT, IN State INT,
    OUT RecordCount INT, OUT PageCount INT)
BEGIN
    DECLARE skip INT DEFAULT (PageIndex - 1) * PageSize;
    SELECT COUNT(*) INTO RecordCount FROM D_OrderInfo o
    WHERE (Uid IS NULL OR o.Uid = Uid) AND (State IS NULL OR o.State = State);
    SET PageCount = CEIL(RecordCount / PageSize);
    SELECT o.* FROM D_OrderInfo o
    WHERE (Uid IS NULL OR o.Uid = Uid) AND (State IS NULL OR o.State = State)
    ORDER BY o.CreateTime DESC, o.OrderID DESC LIMIT skip, PageSize;
END //

DROP PROCEDURE IF EXISTS GetD_OrderInfoForHomeIndex //
CREATE PROCEDURE GetD_OrderInfoForHomeIndex(IN Uid INT)
BEGIN
    SELECT o.* FROM D_OrderInfo o WHERE Uid IS NULL OR o.Uid = Uid
    ORDER BY o.CreateTime DESC, o.OrderID DESC LIMIT 10;
END //

DROP PROCEDURE IF EXISTS GetExD_OrderInfoByEntityByOrderID //
CREATE PROCEDURE GetExD_OrderInfoByEntityByOrderID(IN OrderID INT)
BEGIN
    SELECT o.* FROM D_OrderInfo o WHERE o.OrderID = OrderID;
END //

DROP PROCEDURE IF EXISTS GetD_OrderEvaluationForPaging //
CREATE PROCEDURE GetD_OrderEvaluationForPaging(IN PageIndex INT, IN PageSize INT, IN OrderID INT,
    OUT RecordCount INT, OUT PageCount INT)
BEGIN
    DECLARE skip INT DEFAULT (PageIndex - 1) * PageSize;
    SELECT COUNT(*) INTO RecordCount FROM D_OrderEvaluation e WHERE OrderID IS NULL OR e.OrderID = OrderID;
    SET PageCount = CEIL(RecordCount / PageSize);
    SELECT e.* FROM D_OrderEvaluation e WHERE OrderID IS NULL OR e.OrderID = OrderID
    ORDER BY e.CreateTime DESC, e.EvaluationID DESC LIMIT skip, PageSize;
END //

DROP PROCEDURE IF EXISTS GetD_RefundApplyCollectionDetails //
CREATE PROCEDURE GetD_RefundApplyCollectionDetails(IN Details INT)
BEGIN
    SELECT r.*, o.OrderNo, o.ProjectName FROM D_RefundApply r LEFT JOIN D_OrderInfo o ON o.OrderID = r.OrderID
    WHERE r.RefundID = Details;
END //

DROP PROCEDURE IF EXISTS GetD_RefundApplyCollectionForPaging //
CREATE PROCEDURE GetD_RefundApplyCollectionForPaging(IN PageIndex INT, IN PageSize INT, IN State INT,
    OUT RecordCount INT, OUT PageCount INT)
BEGIN
    DECLARE skip INT DEFAULT (PageIndex - 1) * PageSize;
    SELECT COUNT(*) INTO RecordCount FROM D_RefundApply r WHERE State IS NULL OR r.State = State;
    SET PageCount = CEIL(RecordCount / PageSize);
    SELECT r.*, o.OrderNo, o.ProjectName FROM D_RefundApply r LEFT JOIN D_OrderInfo o ON o.OrderID = r.OrderID
    WHERE State IS NULL OR r.State = State
    ORDER BY r.CreateTime DESC, r.RefundID DESC LIMIT skip, PageSize;
END //

DELIMITER ;
