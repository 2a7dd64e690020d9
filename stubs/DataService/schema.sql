-- Stand-in schema for the order data service: the five tables the SQL of 015 names,
-- with the columns that SQL and the models (Order, User) use.
CREATE TABLE IF NOT EXISTS U_ManuFacturer (
  ID INT AUTO_INCREMENT PRIMARY KEY,
  LoginName NVARCHAR(50),
  Name NVARCHAR(100)
);
CREATE TABLE IF NOT EXISTS D_Dealer (
  Id INT AUTO_INCREMENT PRIMARY KEY,
  DealerNo NVARCHAR(50),
  Name NVARCHAR(100),
  SerialCode NVARCHAR(100),
  ManuFacturerId INT
);
CREATE TABLE IF NOT EXISTS U_DealerUser (
  Id INT AUTO_INCREMENT PRIMARY KEY,
  Dealerid INT,
  LoginName NVARCHAR(50),
  Password NVARCHAR(100),
  UserName NVARCHAR(50),
  Phone NVARCHAR(50),
  StaffType NVARCHAR(50),
  State NVARCHAR(20),
  ServiceEnd DATE
);
CREATE TABLE IF NOT EXISTS U_CrmCustomer (
  ID INT AUTO_INCREMENT PRIMARY KEY,
  DealerID NVARCHAR(50),
  DealerShopId NVARCHAR(50),
  Code NVARCHAR(50),
  Name NVARCHAR(100),
  Phone NVARCHAR(50),
  Address NVARCHAR(200),
  Remark NVARCHAR(500),
  ManuFacturerId INT,
  Status INT,
  Password NVARCHAR(100)
);
CREATE TABLE IF NOT EXISTS O_Orders (
  Id INT AUTO_INCREMENT PRIMARY KEY,
  ContractNo NVARCHAR(50),
  OrderNo NVARCHAR(50),
  OriginalOrderNo NVARCHAR(50),
  IsUrgent NVARCHAR(10),
  OrderState NVARCHAR(10),
  OrderType NVARCHAR(10),
  PicType NVARCHAR(10),
  PrductNameId INT,
  PrductTypeId INT,
  CreatedBy NVARCHAR(50),
  CreatedDateTime DATETIME,
  CustomId INT,
  CustomName NVARCHAR(100),
  CustomPhone NVARCHAR(50),
  CustomAddress NVARCHAR(200),
  OrderDemo NVARCHAR(500),
  DealerId INT,
  DealerShopId INT,
  Desgin NVARCHAR(50),
  DesginPhone NVARCHAR(50),
  ShipmentDatePromise NVARCHAR(50),
  BreakOrder NVARCHAR(10),
  OrderForm NVARCHAR(10),
  SplitBOMType NVARCHAR(10),
  FileName NVARCHAR(200),
  FilePath NVARCHAR(500),
  FileTime NVARCHAR(50),
  Uploader NVARCHAR(50),
  IsAloneShipments NVARCHAR(10),
  OrderTwo NVARCHAR(50),
  OrderOne NVARCHAR(50),
  IsProjectList NVARCHAR(10),
  ProjectListCount NVARCHAR(10)
);
