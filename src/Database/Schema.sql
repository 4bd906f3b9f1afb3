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
