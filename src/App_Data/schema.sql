-- Schema of the site (MariaDB). Safe to load again: it creates what is missing,
-- seeds what is missing and drops nothing.

-- ===== Administration: branches, company, users, menus =====
CREATE TABLE IF NOT EXISTS BranchProfile (
  ID INT AUTO_INCREMENT PRIMARY KEY,
  BranchName VARCHAR(150) NOT NULL,
  BranchCode VARCHAR(20) NOT NULL,
  Email VARCHAR(150) NULL,
  ContactNo VARCHAR(50) NULL,
  Address VARCHAR(500) NULL,
  OpeningDate DATETIME NULL,
  Status TINYINT(1) NOT NULL DEFAULT 1,
  CreateBy VARCHAR(50) NULL,
  CreateDate DATETIME NULL,
  UNIQUE KEY UX_BranchProfile_BranchCode (BranchCode)
);

CREATE TABLE IF NOT EXISTS CompanyProfile (
  ID INT AUTO_INCREMENT PRIMARY KEY,
  Name VARCHAR(200) NOT NULL,
  TradeLicense VARCHAR(100) NULL,
  Mobile VARCHAR(50) NULL,
  Email VARCHAR(150) NULL,
  Slogan VARCHAR(300) NULL,
  Address VARCHAR(500) NULL,
  Website VARCHAR(200) NULL,
  OpeningDate DATETIME NULL
);

CREATE TABLE IF NOT EXISTS UserInfo (
  ID INT AUTO_INCREMENT PRIMARY KEY,
  Name VARCHAR(150) NOT NULL,
  UserId VARCHAR(50) NOT NULL,
  Password VARCHAR(200) NOT NULL,
  BranchId INT NOT NULL,
  Mobile VARCHAR(50) NULL,
  Email VARCHAR(150) NULL,
  Status TINYINT(1) NOT NULL DEFAULT 1,
  CreateBy VARCHAR(50) NULL,
  CreateDate DATETIME NULL,
  UNIQUE KEY UX_UserInfo_UserId (UserId)
);

CREATE TABLE IF NOT EXISTS MenuUrl (
  ID INT PRIMARY KEY,
  ParentId INT NULL,
  MenuName VARCHAR(100) NOT NULL,
  Url VARCHAR(200) NULL,
  SortOrder INT NOT NULL DEFAULT 0
);

CREATE TABLE IF NOT EXISTS MenuPermission (
  ID INT AUTO_INCREMENT PRIMARY KEY,
  UId INT NOT NULL,
  MenuIdList VARCHAR(2000) NOT NULL,
  UpdatedBy VARCHAR(50) NULL,
  UpdateDate DATETIME NULL,
  UNIQUE KEY UX_MenuPermission_UId (UId)
);

INSERT IGNORE INTO BranchProfile (ID, BranchName, BranchCode, Address, OpeningDate, Status, CreateBy, CreateDate)
VALUES (1, 'Head Office', 'HO', 'Head Office', NOW(), 1, 'system', NOW());

-- The Admin's password is Admin@123 (stored as UrlEncode(GlobalRepository.Encrypt(password))).
INSERT IGNORE INTO UserInfo (ID, Name, UserId, Password, BranchId, Status, CreateBy, CreateDate)
VALUES (1, 'Administrator', 'Admin', '6G94qKPK8LYNjnTllCqm2G3BUM08AzOK7yW30tfjrMc%3d', 1, 1, 'system', NOW());

INSERT IGNORE INTO MenuUrl (ID, ParentId, MenuName, Url, SortOrder) VALUES
(1, NULL, 'Setup', NULL, 1),
(11, 1, 'Brand Setup', '~/Setup/BrandSetup.aspx', 1),
(12, 1, 'Group Setup', '~/Setup/GroupSetup_.aspx', 2),
(13, 1, 'Supplier Setup', '~/Setup/SupplierSetup.aspx', 3),
(14, 1, 'Customer Setup', '~/Setup/CustomerSetup.aspx', 4),
(15, 1, 'Product Setup', '~/Setup/ProductSetup_.aspx', 5),
(2, NULL, 'Configaration', NULL, 2),
(21, 2, 'Branch Configaration', '~/Configaration/BranchConfigaration.aspx', 1),
(22, 2, 'Company Configaration', '~/Configaration/CompanyConfigaration.aspx', 2),
(23, 2, 'SMS API Configaration', '~/Configaration/SmsApiConfigaration.aspx', 3),
(24, 2, 'SMS Template Configaration', '~/Configaration/SmsTemplateConfigaration.aspx', 4),
(3, NULL, 'Administration', NULL, 3),
(31, 3, 'User Profile', '~/Admin/UserProfile.aspx', 1),
(32, 3, 'Password Change', '~/Admin/PasswordChange.aspx', 2),
(33, 3, 'Menu Distribution', '~/Admin/MenuDistribution.aspx', 3),
(4, NULL, 'Function', NULL, 4),
(41, 4, 'Purchase Posting', '~/Function/PurchasePosting.aspx', 1),
(42, 4, 'Purchase Approve', '~/Function/PurchaseApprove.aspx', 2),
(43, 4, 'Delivery To Branch', '~/Function/DeliveryToBranch.aspx', 3),
(44, 4, 'Branch Return Receive', '~/Function/BranchReturnReceive.aspx', 4),
(5, NULL, 'Outlet', NULL, 5),
(51, 5, 'Sale Posting', '~/Outlet/SalePosting.aspx', 1),
(52, 5, 'Installment Create', '~/Outlet/InstallmentCreate.aspx', 2),
(53, 5, 'Installment Collection', '~/Outlet/InstallmentCollection.aspx', 3),
(54, 5, 'Complain Enroll', '~/Outlet/ComplainEnroll.aspx', 4),
(55, 5, 'Outlet Receive', '~/Outlet/OutletReceive.aspx', 5),
(56, 5, 'Outlet Return', '~/Outlet/OutletReturn.aspx', 6),
(57, 5, 'Outlet Transfer', '~/Outlet/OutletTransfer.aspx', 7),
(6, NULL, 'Enquiry', NULL, 6),
(61, 6, 'Enquiry Alert', '~/Enquiry/EnquiryAlert.aspx', 1),
(7, NULL, 'Report', NULL, 7),
(71, 7, 'Branch Wise Sale', '~/Report/Controller/BranchWiseSale.aspx', 1),
(72, 7, 'Central Stock Report', '~/Report/Controller/CentralStockReport.aspx', 2),
(73, 7, 'Delivery Chalan', '~/Report/Controller/DeliveryChalan.aspx', 3),
(74, 7, 'Purchase Report', '~/Report/Controller/PurchaseReport.aspx', 4),
(75, 7, 'SMS Register Detail', '~/Report/Controller/SmsRegisterDetail.aspx', 5);

INSERT IGNORE INTO MenuPermission (UId, MenuIdList, UpdatedBy, UpdateDate)
VALUES (1, '-1,11,12,13,14,15,21,22,23,24,31,32,33,41,42,43,44,51,52,53,54,55,56,57,61,71,72,73,74,75', 'system', NOW());

-- ===== Setup: brands, groups, suppliers, customers, products =====
CREATE TABLE IF NOT EXISTS BrandInfo (
  ID INT AUTO_INCREMENT PRIMARY KEY,
  BrandName VARCHAR(150) NOT NULL,
  Status TINYINT(1) NOT NULL DEFAULT 1,
  CreateBy VARCHAR(50) NULL,
  CreateDate DATETIME NULL
);

CREATE TABLE IF NOT EXISTS GroupInfo (
  ID INT AUTO_INCREMENT PRIMARY KEY,
  GroupName VARCHAR(150) NOT NULL,
  GroupCode VARCHAR(20) NULL,
  DiscountPercent DOUBLE NOT NULL DEFAULT 0,
  Status TINYINT(1) NOT NULL DEFAULT 1,
  CreateBy VARCHAR(50) NULL,
  CreateDate DATETIME NULL,
  ModifyBy VARCHAR(50) NULL,
  ModifyDate DATETIME NULL
);

CREATE TABLE IF NOT EXISTS SupplierInfo (
  ID INT AUTO_INCREMENT PRIMARY KEY,
  Name VARCHAR(150) NOT NULL,
  Mobile VARCHAR(50) NULL,
  Email VARCHAR(150) NULL,
  Address VARCHAR(500) NULL,
  Status TINYINT(1) NOT NULL DEFAULT 1,
  CreateBy VARCHAR(50) NULL,
  CreateDate DATETIME NULL,
  UpdateBy VARCHAR(50) NULL,
  UpdateDate DATETIME NULL
);

CREATE TABLE IF NOT EXISTS CustomerInfo (
  ID INT AUTO_INCREMENT PRIMARY KEY,
  Name VARCHAR(150) NOT NULL,
  Gurdian VARCHAR(150) NULL,
  Mobile VARCHAR(20) NOT NULL,
  NID VARCHAR(50) NULL,
  Email VARCHAR(150) NULL,
  Address VARCHAR(500) NULL,
  Photo MEDIUMBLOB NULL,
  Status TINYINT(1) NOT NULL DEFAULT 1,
  CreateBy VARCHAR(50) NULL,
  CreateDate DATETIME NULL,
  ModifyBy VARCHAR(50) NULL,
  ModifyDate DATETIME NULL,
  KEY IX_CustomerInfo_Mobile (Mobile)
);

CREATE TABLE IF NOT EXISTS ProductInfo (
  ID INT AUTO_INCREMENT PRIMARY KEY,
  ProductName VARCHAR(200) NOT NULL,
  BarCode VARCHAR(50) NULL,
  ModelNo VARCHAR(100) NULL,
  GroupId INT NOT NULL,
  BrandId INT NOT NULL,
  SupplierId INT NOT NULL,
  Discount DECIMAL(18,2) NOT NULL DEFAULT 0,
  CPU DECIMAL(18,2) NOT NULL DEFAULT 0,
  RPU DECIMAL(18,2) NOT NULL DEFAULT 0,
  Photo VARCHAR(200) NULL,
  Status TINYINT(1) NOT NULL DEFAULT 1,
  CreateBy VARCHAR(50) NULL,
  CreateDate DATETIME NULL,
  ModifyBy VARCHAR(50) NULL,
  ModifyDate DATETIME NULL,
  KEY IX_ProductInfo_BarCode (BarCode),
  KEY IX_ProductInfo_ModelNo (ModelNo)
);

-- ===== Configuration: SMS API and templates =====
CREATE TABLE IF NOT EXISTS ApiConfigaration (
  ID INT AUTO_INCREMENT PRIMARY KEY,
  ApiUrl VARCHAR(500) NOT NULL,
  ApiKey VARCHAR(200) NULL,
  SenderId VARCHAR(50) NULL,
  Type VARCHAR(50) NULL,
  Status TINYINT(1) NOT NULL DEFAULT 1,
  CreateBy VARCHAR(50) NULL,
  CreateDate DATETIME NULL
);

CREATE TABLE IF NOT EXISTS SmsTemplate (
  ID INT AUTO_INCREMENT PRIMARY KEY,
  Funtion VARCHAR(100) NOT NULL,
  Parameter INT NOT NULL DEFAULT 0,
  ParameterName VARCHAR(300) NULL,
  Message VARCHAR(1000) NOT NULL,
  Status INT NOT NULL DEFAULT 1,
  CreateBy VARCHAR(50) NULL,
  CreateDate DATETIME NULL,
  LastModifyBy VARCHAR(50) NULL,
  LastModifyDate DATETIME NULL
);

-- The SMS log: the register report reads it; nothing in the site writes it.
CREATE TABLE IF NOT EXISTS SmsRegister (
  ID INT AUTO_INCREMENT PRIMARY KEY,
  BranchId INT NULL,
  MobileNo VARCHAR(20) NOT NULL,
  Message VARCHAR(1000) NOT NULL,
  Funtion VARCHAR(100) NULL,
  SendStatus VARCHAR(50) NULL,
  SendDate DATETIME NOT NULL,
  CreateBy VARCHAR(50) NULL
);

-- ===== Stock: purchase, delivery, return, transfer =====
-- Every unit stands in one place: CentralStock, one BranchStock row, or one pending chalan's detail.
CREATE TABLE IF NOT EXISTS CentralStock (
  ProductId INT PRIMARY KEY,
  BalanceQty INT NOT NULL DEFAULT 0,
  CPU DECIMAL(18,2) NOT NULL DEFAULT 0,
  RPU DECIMAL(18,2) NOT NULL DEFAULT 0,
  LastUpdate DATETIME NULL
);

CREATE TABLE IF NOT EXISTS BranchStock (
  BranchId INT NOT NULL,
  ProductId INT NOT NULL,
  BalanceQty INT NOT NULL DEFAULT 0,
  CPU DECIMAL(18,2) NOT NULL DEFAULT 0,
  RPU DECIMAL(18,2) NOT NULL DEFAULT 0,
  LastUpdate DATETIME NULL,
  PRIMARY KEY (BranchId, ProductId)
);

CREATE TABLE IF NOT EXISTS PurchaseTemp (
  ID INT AUTO_INCREMENT PRIMARY KEY,
  UserId VARCHAR(50) NOT NULL,
  ProductId INT NOT NULL,
  ProductName VARCHAR(200) NULL,
  Quantity INT NOT NULL,
  UnitPrice DECIMAL(18,2) NOT NULL
);

CREATE TABLE IF NOT EXISTS PurchaseMaster (
  ID INT AUTO_INCREMENT PRIMARY KEY,
  ChalanNo VARCHAR(50) NOT NULL,
  SupplierId INT NOT NULL,
  PurchaseDate DATETIME NOT NULL,
  PurchaseTotal DECIMAL(18,2) NOT NULL DEFAULT 0,
  Narration VARCHAR(500) NULL,
  Status CHAR(1) NOT NULL DEFAULT 'P',
  CreateBy VARCHAR(50) NULL,
  CreateDate DATETIME NULL,
  ApproveBy VARCHAR(50) NULL,
  ApproveDate DATETIME NULL
);

CREATE TABLE IF NOT EXISTS PurchaseDetail (
  ID INT AUTO_INCREMENT PRIMARY KEY,
  PurchaseId INT NOT NULL,
  ProductId INT NOT NULL,
  Quantity INT NOT NULL,
  UnitPrice DECIMAL(18,2) NOT NULL,
  KEY IX_PurchaseDetail_PurchaseId (PurchaseId)
);

CREATE TABLE IF NOT EXISTS DeliveryTemp (
  ID INT AUTO_INCREMENT PRIMARY KEY,
  UserId VARCHAR(50) NOT NULL,
  ProductId INT NOT NULL,
  ProductName VARCHAR(200) NULL,
  Quantity INT NOT NULL,
  CPU DECIMAL(18,2) NOT NULL,
  RPU DECIMAL(18,2) NOT NULL
);

CREATE TABLE IF NOT EXISTS DeliveryMaster (
  ID INT AUTO_INCREMENT PRIMARY KEY,
  ChalanNo VARCHAR(50) NOT NULL,
  BranchId INT NOT NULL,
  DeliveryDate DATETIME NOT NULL,
  Narration VARCHAR(500) NULL,
  Status CHAR(1) NOT NULL DEFAULT 'P',
  CreateBy VARCHAR(50) NULL,
  CreateDate DATETIME NULL,
  ReceiveBy VARCHAR(50) NULL,
  ReceiveDate DATETIME NULL
);

CREATE TABLE IF NOT EXISTS DeliveryDetail (
  ID INT AUTO_INCREMENT PRIMARY KEY,
  DeliveryId INT NOT NULL,
  ProductId INT NOT NULL,
  Quantity INT NOT NULL,
  CPU DECIMAL(18,2) NOT NULL,
  RPU DECIMAL(18,2) NOT NULL,
  KEY IX_DeliveryDetail_DeliveryId (DeliveryId)
);

CREATE TABLE IF NOT EXISTS ShopReturnTemp (
  ID INT AUTO_INCREMENT PRIMARY KEY,
  UserId VARCHAR(50) NOT NULL,
  BranchId INT NOT NULL,
  ProductId INT NOT NULL,
  ProductName VARCHAR(200) NULL,
  ModelNo VARCHAR(100) NULL,
  Quantity INT NOT NULL,
  CPU DECIMAL(18,2) NOT NULL
);

CREATE TABLE IF NOT EXISTS ShopReturnMaster (
  ID INT AUTO_INCREMENT PRIMARY KEY,
  ChalanNo VARCHAR(50) NOT NULL,
  BranchId INT NOT NULL,
  ReturnDate DATETIME NOT NULL,
  Narration VARCHAR(500) NULL,
  Status CHAR(1) NOT NULL DEFAULT 'P',
  CreateBy VARCHAR(50) NULL,
  CreateDate DATETIME NULL,
  ReceiveBy VARCHAR(50) NULL,
  ReceiveDate DATETIME NULL
);

CREATE TABLE IF NOT EXISTS ShopReturnDetail (
  ID INT AUTO_INCREMENT PRIMARY KEY,
  ReturnId INT NOT NULL,
  ProductId INT NOT NULL,
  Quantity INT NOT NULL,
  CPU DECIMAL(18,2) NOT NULL,
  KEY IX_ShopReturnDetail_ReturnId (ReturnId)
);

CREATE TABLE IF NOT EXISTS TransferTemp (
  ID INT AUTO_INCREMENT PRIMARY KEY,
  UserId VARCHAR(50) NOT NULL,
  BranchId INT NOT NULL,
  ProductId INT NOT NULL,
  ProductName VARCHAR(200) NULL,
  ModelNo VARCHAR(100) NULL,
  Quantity INT NOT NULL,
  CPU DECIMAL(18,2) NOT NULL
);

CREATE TABLE IF NOT EXISTS TransferMaster (
  ID INT AUTO_INCREMENT PRIMARY KEY,
  VoucherNo VARCHAR(50) NOT NULL,
  TransferFrom INT NOT NULL,
  TransferTo INT NOT NULL,
  TransferDate DATETIME NOT NULL,
  Narration VARCHAR(500) NULL,
  Status CHAR(1) NOT NULL DEFAULT 'P',
  CreateBy VARCHAR(50) NULL,
  CreateDate DATETIME NULL,
  ReceiveBy VARCHAR(50) NULL,
  ReceiveDate DATETIME NULL
);

CREATE TABLE IF NOT EXISTS TransferDetail (
  ID INT AUTO_INCREMENT PRIMARY KEY,
  TransferId INT NOT NULL,
  ProductId INT NOT NULL,
  Quantity INT NOT NULL,
  CPU DECIMAL(18,2) NOT NULL,
  KEY IX_TransferDetail_TransferId (TransferId)
);

-- ===== Sales and customer care =====
CREATE TABLE IF NOT EXISTS SaleTemp (
  ID INT AUTO_INCREMENT PRIMARY KEY,
  BranchId INT NOT NULL,
  UserId VARCHAR(50) NOT NULL,
  ProductId INT NOT NULL,
  ProductName VARCHAR(200) NULL,
  ModelNo VARCHAR(100) NULL,
  Quantity INT NOT NULL,
  CPU DECIMAL(18,2) NOT NULL,
  RPU DECIMAL(18,2) NOT NULL
);

CREATE TABLE IF NOT EXISTS SaleMaster (
  ID INT AUTO_INCREMENT PRIMARY KEY,
  InvoiceNo VARCHAR(50) NOT NULL,
  BranchId INT NOT NULL,
  CustomerId INT NOT NULL DEFAULT 0,
  MobileNo VARCHAR(20) NULL,
  SaleDate DATETIME NOT NULL,
  TotalCostAmount DECIMAL(18,2) NOT NULL DEFAULT 0,
  TotalSaleAmount DECIMAL(18,2) NOT NULL DEFAULT 0,
  TotalDiscAmount DECIMAL(18,2) NOT NULL DEFAULT 0,
  DiscPercent DECIMAL(18,4) NOT NULL DEFAULT 0,
  NetAmount DECIMAL(18,2) NOT NULL DEFAULT 0,
  PaidAmount DECIMAL(18,2) NOT NULL DEFAULT 0,
  CreditAmount DECIMAL(18,2) NOT NULL DEFAULT 0,
  PaymentStatus INT NOT NULL DEFAULT 0,
  MOP VARCHAR(50) NULL,
  Narration VARCHAR(500) NULL,
  CreateBy VARCHAR(50) NULL,
  CreateDate DATETIME NULL,
  UNIQUE KEY UX_SaleMaster_InvoiceNo (InvoiceNo)
);

CREATE TABLE IF NOT EXISTS SaleDetail (
  ID INT AUTO_INCREMENT PRIMARY KEY,
  SaleId INT NOT NULL,
  ProductId INT NOT NULL,
  Quantity INT NOT NULL,
  CPU DECIMAL(18,2) NOT NULL,
  RPU DECIMAL(18,2) NOT NULL,
  KEY IX_SaleDetail_SaleId (SaleId)
);

CREATE TABLE IF NOT EXISTS InstallmentMaster (
  ID INT AUTO_INCREMENT PRIMARY KEY,
  InvoiceNo VARCHAR(50) NOT NULL,
  BranchId INT NOT NULL,
  CustomerId INT NOT NULL,
  BillAmount DECIMAL(18,2) NOT NULL,
  InstallmentSize INT NOT NULL,
  InstallmentAmount DECIMAL(18,2) NOT NULL,
  TotalPaidAmount DECIMAL(18,2) NOT NULL DEFAULT 0,
  PaymentCount INT NOT NULL DEFAULT 0,
  InstallmentOpeningDate DATETIME NULL,
  InstallmentMatureDate DATETIME NULL,
  LastPaymentDate DATETIME NULL,
  Status TINYINT(1) NOT NULL DEFAULT 1,
  CloseReason VARCHAR(500) NULL,
  CreateBy VARCHAR(50) NULL,
  CreateDate DATETIME NULL,
  UNIQUE KEY UX_InstallmentMaster_InvoiceNo (InvoiceNo)
);

CREATE TABLE IF NOT EXISTS InstallmentDetail (
  ID INT AUTO_INCREMENT PRIMARY KEY,
  InstallmentId INT NOT NULL,
  InstallmentAmount DECIMAL(18,2) NOT NULL,
  PaymentDate DATETIME NOT NULL,
  CreateBy VARCHAR(50) NULL,
  CreateDate DATETIME NULL,
  KEY IX_InstallmentDetail_InstallmentId (InstallmentId)
);

CREATE TABLE IF NOT EXISTS ComplainRegister (
  ID CHAR(36) PRIMARY KEY,
  ComplainNo VARCHAR(50) NOT NULL,
  BranchId INT NOT NULL,
  CustomerId INT NOT NULL DEFAULT 0,
  Invoice VARCHAR(50) NULL,
  InvoiceDate DATETIME NULL,
  ProductDetail VARCHAR(500) NULL,
  Quantity INT NOT NULL DEFAULT 0,
  Price DECIMAL(18,2) NOT NULL DEFAULT 0,
  Problem VARCHAR(1000) NULL,
  Remarks VARCHAR(1000) NULL,
  Solution VARCHAR(1000) NULL,
  Status INT NOT NULL DEFAULT 0,
  ComplainDate DATETIME NOT NULL,
  CreateBy VARCHAR(50) NULL,
  CreateDate DATETIME NULL,
  LastModifyBy VARCHAR(50) NULL,
  LastModifyDate DATETIME NULL,
  UNIQUE KEY UX_ComplainRegister_ComplainNo (ComplainNo)
);

CREATE TABLE IF NOT EXISTS EnquiryRegister (
  ID INT AUTO_INCREMENT PRIMARY KEY,
  CustomerId INT NOT NULL,
  ExecutiveId INT NOT NULL,
  EnquiryDate DATETIME NOT NULL,
  AlertDate DATETIME NULL,
  Product VARCHAR(300) NULL,
  Status TINYINT(1) NOT NULL DEFAULT 1,
  CreateBy VARCHAR(50) NULL,
  CreateDate DATETIME NULL,
  LastModifyBy VARCHAR(50) NULL,
  LastModifyDate DATETIME NULL
);

-- Each enquiry's conversation history.
CREATE TABLE IF NOT EXISTS EnquirySpeech (
  ID INT AUTO_INCREMENT PRIMARY KEY,
  EnquiryId INT NOT NULL,
  Conversation VARCHAR(2000) NOT NULL,
  CreateBy VARCHAR(50) NULL,
  CreateDate DATETIME NULL,
  KEY IX_EnquirySpeech_EnquiryId (EnquiryId)
);
