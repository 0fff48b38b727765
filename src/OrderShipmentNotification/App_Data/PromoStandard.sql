-- PromoStandard database: the tables and procedures the service reads and writes (SQL Server; batches split by GO).
CREATE TABLE tbl_zLogs (
    id int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    Web_Service varchar(100) NULL,
    Logs nvarchar(max) NULL,
    Parameters nvarchar(max) NULL,
    CustomerEmail varchar(100) NULL,
    IP_Source varchar(50) NULL,
    Date_Created datetime NOT NULL
)
GO
CREATE TABLE tbl_Promostandard (
    ID int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    YEAR int NULL,
    DatabaseName varchar(50) NULL,
    ServerName varchar(50) NULL,
    isdefault tinyint NULL,
    facility varchar(20) NULL
)
GO
CREATE TABLE tbl_Customer (
    id int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    Email nvarchar(max) NULL,
    Password nvarchar(max) NULL,
    CompanyName nvarchar(max) NULL,
    Phone nvarchar(max) NULL,
    CustomerNumber nvarchar(max) NULL,
    CustomerName nvarchar(max) NULL,
    DateCreated datetime NOT NULL
)
GO
CREATE TABLE Facilities (
    facility varchar(20) NOT NULL PRIMARY KEY,
    address1 varchar(100) NULL,
    address2 varchar(100) NULL,
    address3 varchar(100) NULL,
    address4 varchar(100) NULL,
    city varchar(50) NULL,
    region varchar(50) NULL,
    postalcode varchar(20) NULL,
    country varchar(50) NULL
)
GO
CREATE TABLE SalesOrders (
    sono varchar(20) NOT NULL PRIMARY KEY,
    pono varchar(50) NOT NULL,
    custno varchar(20) NOT NULL,
    completed bit NOT NULL,
    shipdate datetime NULL,
    trackno varchar(50) NULL,
    shipmethod varchar(50) NULL,
    facility varchar(20) NULL,
    address1 varchar(100) NULL,
    address2 varchar(100) NULL,
    address3 varchar(100) NULL,
    city varchar(50) NULL,
    region varchar(50) NULL,
    postalcode varchar(20) NULL,
    country varchar(50) NULL
)
GO
CREATE TABLE Packages (
    sono varchar(20) NOT NULL,
    trackno varchar(50) NOT NULL,
    shipdate datetime NOT NULL,
    length decimal(10,2) NULL,
    width decimal(10,2) NULL,
    height decimal(10,2) NULL,
    weight decimal(10,2) NULL,
    carrier varchar(50) NULL,
    shipmethod varchar(50) NULL
)
GO
CREATE TABLE OrderLines (
    sono varchar(20) NOT NULL,
    line_no int NOT NULL,
    supplierProductId varchar(50) NULL,
    supplierPartId varchar(50) NULL,
    distributorProductId varchar(50) NULL,
    distributorPartId varchar(50) NULL,
    quantity decimal(10,2) NOT NULL
)
GO
-- @queryType is the request's queryType name: Item1 a PO number, Item2 a sales-order number, Item3 shipped on or after a date
CREATE PROCEDURE usp_OrderShipmentNotification @referenceNumber varchar(50), @shipmentDateTimeStamp datetime, @queryType varchar(10), @custNo varchar(20)
AS
SELECT o.pono AS purchaseOrderNumber, o.sono AS SalesOrderArray, o.completed AS Completed, 'Commercial' AS shipmentDestinationType,
    COALESCE(f.address1, '') AS shipFromAddress1, COALESCE(f.address2, '') AS shipFromAddress2, COALESCE(f.address3, '') AS shipFromAddress3,
    COALESCE(f.city, '') AS shipFromCity, COALESCE(f.region, '') AS shipFromRegion, COALESCE(f.postalcode, '') AS shipFromPostalCode,
    COALESCE(f.country, '') AS shipFromCountry, o.address1 AS shipToAddress1, o.address2 AS shipToAddress2, o.address3 AS shipToAddress3,
    o.city AS shipToCity, o.region AS shipToRegion, o.postalcode AS shipToPostalCode, o.country AS shipToCountry,
    o.trackno AS trackNo, o.shipdate AS shipDate, o.shipmethod AS shipmethod
FROM SalesOrders o LEFT JOIN Facilities f ON f.facility = o.facility
WHERE o.custno = @custNo
    AND ((@queryType = 'Item1' AND o.pono = @referenceNumber) OR (@queryType = 'Item2' AND o.sono = @referenceNumber)
        OR (@queryType = 'Item3' AND o.shipdate >= @shipmentDateTimeStamp))
ORDER BY o.sono
GO
CREATE PROCEDURE sproc_OSN_getFOBShipmentFrom_Address @sono varchar(20), @pono varchar(50), @custno varchar(20)
AS
SELECT f.address1, f.address2, f.address3, f.address4, f.city, f.region, f.postalcode, f.country
FROM SalesOrders o JOIN Facilities f ON f.facility = o.facility
WHERE o.sono = @sono AND o.pono = @pono AND o.custno = @custno AND f.address1 <> ''
GO
CREATE PROCEDURE sproc_OSN_GetPackageObject_SELECTbyPONO @sono varchar(20), @pono varchar(50), @custno varchar(20)
AS
SELECT p.trackno AS trackNumber, p.shipdate AS shipmentdate, 'Inches' AS dimUOM, p.length, p.width, p.height,
    'Pounds' AS weightUOM, p.weight, p.carrier, p.shipmethod AS shipmentMethod, '' AS shippingAccount, '' AS shipmentTerms
FROM Packages p JOIN SalesOrders o ON o.sono = p.sono
WHERE p.sono = @sono AND o.pono = @pono AND o.custno = @custno
ORDER BY p.trackno
GO
CREATE PROCEDURE sproc_OSN_GetItemArray @sono varchar(20), @pono varchar(50)
AS
SELECT l.supplierProductId, l.supplierPartId, l.distributorProductId, l.distributorPartId, l.line_no AS purchaseOrderLineNumber, l.quantity
FROM OrderLines l JOIN SalesOrders o ON o.sono = l.sono
WHERE l.sono = @sono AND o.pono = @pono
ORDER BY l.line_no
GO
