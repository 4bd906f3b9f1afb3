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

-- Works and project comments

-- The where text that ExD_WorksInfoDBO builds is written in the original server's dialect;
-- GetD_WorksInfoCollectionAny maps its isnull, getdate and datediff to MariaDB's ifnull, NOW and
-- these two: datediff(D, a, b) counts the day boundaries and datediff(MM, a, b) the month
-- boundaries between a and b.
DROP FUNCTION IF EXISTS DateDiffDay //
CREATE FUNCTION DateDiffDay(StartDate DATETIME, EndDate DATETIME) RETURNS INT DETERMINISTIC
    RETURN DATEDIFF(EndDate, StartDate) //

DROP FUNCTION IF EXISTS DateDiffMonth //
CREATE FUNCTION DateDiffMonth(StartDate DATETIME, EndDate DATETIME) RETURNS INT DETERMINISTIC
    RETURN (YEAR(EndDate) * 12 + MONTH(EndDate)) - (YEAR(StartDate) * 12 + MONTH(StartDate)) //

-- The works that match the where text, sorted by the order text; uid > 0: only that user's.
-- pageindex and pagesize > 0: that page; else the first scount works (all when scount is 0).
DROP PROCEDURE IF EXISTS GetD_WorksInfoCollectionAny //
CREATE PROCEDURE GetD_WorksInfoCollectionAny(IN uid INT, IN opuserid INT, IN pageindex INT, IN pagesize INT,
    IN scount INT, IN `where` TEXT, IN `order` TEXT, OUT RecordCount INT, OUT PageCount INT)
BEGIN
    DECLARE filter TEXT DEFAULT CONCAT('(', REPLACE(REPLACE(REPLACE(REPLACE(`where`, 'isnull(', 'ifnull('),
        'getdate()', 'NOW()'), 'datediff(D,', 'DateDiffDay('), 'datediff(MM,', 'DateDiffMonth('), ') AND (? <= 0 OR Uid = ?)');
    DECLARE skip INT DEFAULT 0;
    DECLARE take INT DEFAULT 2147483647;
    IF pageindex > 0 AND pagesize > 0 THEN
        SET skip = (pageindex - 1) * pagesize, take = pagesize;
    ELSEIF scount > 0 THEN
        SET take = scount;
    END IF;
    PREPARE counter FROM CONCAT('SELECT COUNT(*) INTO @RecordCount FROM D_WorksInfo WHERE ', filter);
    EXECUTE counter USING uid, uid;
    DEALLOCATE PREPARE counter;
    SET RecordCount = @RecordCount, PageCount = IF(pagesize > 0, CEIL(@RecordCount / pagesize), 0);
    PREPARE reader FROM CONCAT('SELECT * FROM D_WorksInfo WHERE ', filter, ' ORDER BY ', `order`, ', WorksID DESC LIMIT ?, ?');
    EXECUTE reader USING uid, uid, skip, take;
    DEALLOCATE PREPARE reader;
END //

DROP PROCEDURE IF EXISTS GetD_ProjectCommentCollectionByParentID //
CREATE PROCEDURE GetD_ProjectCommentCollectionByParentID(IN ParentID INT)
BEGIN
    SELECT c.* FROM D_ProjectComment c WHERE c.ParentID = ParentID ORDER BY c.CreateTime, c.CommentID;
END //

DROP PROCEDURE IF EXISTS GetD_ProjectCommentCollectionForPaging //
CREATE PROCEDURE GetD_ProjectCommentCollectionForPaging(IN PageIndex INT, IN PageSize INT, IN WorkID INT,
    OUT RecordCount INT, OUT PageCount INT)
BEGIN
    DECLARE skip INT DEFAULT (PageIndex - 1) * PageSize;
    SELECT COUNT(*) INTO RecordCount FROM D_ProjectComment c WHERE c.ParentID = 0 AND (WorkID IS NULL OR c.WorkID = WorkID);
    SET PageCount = CEIL(RecordCount / PageSize);
    SELECT c.* FROM D_ProjectComment c WHERE c.ParentID = 0 AND (WorkID IS NULL OR c.WorkID = WorkID)
    ORDER BY c.CreateTime DESC, c.CommentID DESC LIMIT skip, PageSize;
END //

DROP PROCEDURE IF EXISTS GetD_ProjectCommentCollectionByWorkID //
CREATE PROCEDURE GetD_ProjectCommentCollectionByWorkID(IN WorkID INT, IN pageindex INT, IN pagesize INT,
    OUT pagecount INT, OUT recordcount INT)
BEGIN
    DECLARE skip INT DEFAULT (pageindex - 1) * pagesize;
    SELECT COUNT(*) INTO recordcount FROM D_ProjectComment c WHERE c.ParentID = 0 AND c.WorkID = WorkID;
    SET pagecount = CEIL(recordcount / pagesize);
    SELECT c.* FROM D_ProjectComment c WHERE c.ParentID = 0 AND c.WorkID = WorkID
    ORDER BY c.CreateTime DESC, c.CommentID DESC LIMIT skip, pagesize;
END //

-- Customers, ads, fund changes and payouts

DROP PROCEDURE IF EXISTS GetA_AdsInfoCollectionSortForPaging //
CREATE PROCEDURE GetA_AdsInfoCollectionSortForPaging(IN PageIndex INT, IN PageSize INT,
    OUT RecordCount INT, OUT PageCount INT)
BEGIN
    DECLARE skip INT DEFAULT (PageIndex - 1) * PageSize;
    SELECT COUNT(*) INTO RecordCount FROM A_AdsInfo;
    SET PageCount = CEIL(RecordCount / PageSize);
    SELECT a.* FROM A_AdsInfo a ORDER BY a.Sort, a.AdsID LIMIT skip, PageSize;
END //

DROP PROCEDURE IF EXISTS GetE_CustomerInfoCollectionForPaging //
CREATE PROCEDURE GetE_CustomerInfoCollectionForPaging(IN PageIndex INT, IN PageSize INT,
    OUT RecordCount INT, OUT PageCount INT)
BEGIN
    DECLARE skip INT DEFAULT (PageIndex - 1) * PageSize;
    SELECT COUNT(*) INTO RecordCount FROM E_CustomerInfo;
    SET PageCount = CEIL(RecordCount / PageSize);
    SELECT c.* FROM E_CustomerInfo c ORDER BY c.CreateTime DESC, c.CustomerID DESC LIMIT skip, PageSize;
END //

DROP PROCEDURE IF EXISTS GetE_CustomerInfoAcountMageForPaging //
CREATE PROCEDURE GetE_CustomerInfoAcountMageForPaging(IN PageIndex INT, IN PageSize INT,
    OUT RecordCount INT, OUT PageCount INT)
BEGIN
    DECLARE skip INT DEFAULT (PageIndex - 1) * PageSize;
    SELECT COUNT(*) INTO RecordCount FROM E_CustomerInfo;
    SET PageCount = CEIL(RecordCount / PageSize);
    SELECT c.* FROM E_CustomerInfo c ORDER BY c.Balance DESC, c.CustomerID LIMIT skip, PageSize;
END //

-- The customers other than Uid whom Uid does not follow.
DROP PROCEDURE IF EXISTS GetE_CustomerInfo_NoAttention //
CREATE PROCEDURE GetE_CustomerInfo_NoAttention(IN Uid INT)
BEGIN
    SELECT c.* FROM E_CustomerInfo c
    WHERE c.CustomerID <> Uid
        AND NOT EXISTS (SELECT 1 FROM E_AttentionInfo a WHERE a.Uid = Uid AND a.AttentionUid = c.CustomerID)
    ORDER BY c.CustomerID;
END //

DROP PROCEDURE IF EXISTS GetAccountMageDetailed //
CREATE PROCEDURE GetAccountMageDetailed(IN CID INT)
BEGIN
    SELECT f.* FROM F_FundChangeInfo f WHERE f.Uid = CID ORDER BY f.CreateTime DESC, f.FundChangeID DESC;
END //

DROP PROCEDURE IF EXISTS GetF_FundChangeInfoCollectionForPaging //
CREATE PROCEDURE GetF_FundChangeInfoCollectionForPaging(IN PageIndex INT, IN PageSize INT, IN Uid INT,
    OUT RecordCount INT, OUT PageCount INT)
BEGIN
    DECLARE skip INT DEFAULT (PageIndex - 1) * PageSize;
    SELECT COUNT(*) INTO RecordCount FROM F_FundChangeInfo f WHERE Uid IS NULL OR f.Uid = Uid;
    SET PageCount = CEIL(RecordCount / PageSize);
    SELECT f.* FROM F_FundChangeInfo f WHERE Uid IS NULL OR f.Uid = Uid
    ORDER BY f.CreateTime DESC, f.FundChangeID DESC LIMIT skip, PageSize;
END //

DROP PROCEDURE IF EXISTS GetF_FundChangeInfoCollectionAny //
CREATE PROCEDURE GetF_FundChangeInfoCollectionAny(IN PageIndex INT, IN PageSize INT, IN Uid INT, IN FMType INT,
    OUT RecordCount INT, OUT PageCount INT, OUT FullSum DECIMAL(18,2), OUT GrossCharge DECIMAL(18,2))
BEGIN
    DECLARE skip INT DEFAULT (PageIndex - 1) * PageSize;
    SELECT COUNT(*), IFNULL(SUM(f.FMSum), 0), IFNULL(SUM(f.FMInComeSum), 0) INTO RecordCount, FullSum, GrossCharge
    FROM F_FundChangeInfo f WHERE (Uid IS NULL OR f.Uid = Uid) AND (FMType IS NULL OR f.FMType = FMType);
    SET PageCount = CEIL(RecordCount / PageSize);
    SELECT f.* FROM F_FundChangeInfo f WHERE (Uid IS NULL OR f.Uid = Uid) AND (FMType IS NULL OR f.FMType = FMType)
    ORDER BY f.CreateTime DESC, f.FundChangeID DESC LIMIT skip, PageSize;
END //

DROP PROCEDURE IF EXISTS GetF_PayOutListForPaging //
CREATE PROCEDURE GetF_PayOutListForPaging(IN PageIndex INT, IN PageSize INT, IN Uid INT, IN State INT,
    OUT RecordCount INT, OUT PageCount INT)
BEGIN
    DECLARE skip INT DEFAULT (PageIndex - 1) * PageSize;
    SELECT COUNT(*) INTO RecordCount FROM F_PayOutList p WHERE (Uid IS NULL OR p.Uid = Uid) AND (State IS NULL OR p.State = State);
    SET PageCount = CEIL(RecordCount / PageSize);
    SELECT p.* FROM F_PayOutList p WHERE (Uid IS NULL OR p.Uid = Uid) AND (State IS NULL OR p.State = State)
    ORDER BY p.CreateTime DESC, p.PayOutID DESC LIMIT skip, PageSize;
END //

DELIMITER ;
