-- Tables, stored procedures and seed rows of the site (T-SQL for Microsoft SQL Server).
-- Batches are separated by GO lines.

-- Registered customers of final.aspx and confirm.aspx; EmailValidate turns 0 into 1 on confirmation.
CREATE TABLE ValtanorCoInfCustomer (
    ValtanorCoInfCustomerID NVARCHAR(100) NOT NULL PRIMARY KEY,
    ValtanorCoInfCustomerEmail NVARCHAR(200) NULL,
    ValtanorCoInfCustomerEmailValidate NVARCHAR(1) NOT NULL DEFAULT '0'
);
GO

-- Places: mainland > country > city.
CREATE TABLE Valtanormainland (
    ValtanormainlandID INT NOT NULL PRIMARY KEY,
    ValtanormainlandName NVARCHAR(100) NOT NULL,
    ValtanormainlandIndex INT NOT NULL DEFAULT 0
);
CREATE TABLE Valtanorcountry (
    ValtanorcountryID INT NOT NULL PRIMARY KEY,
    ValtanorcountryName NVARCHAR(100) NOT NULL,
    ValtanormainlandID INT NOT NULL,
    ValtanorcountryIndex INT NOT NULL DEFAULT 0
);
CREATE TABLE ValtanorCity (
    ValtanorCityID INT NOT NULL PRIMARY KEY,
    ValtanorCityName NVARCHAR(100) NOT NULL,
    ValtanorcountryID INT NOT NULL
);
-- Business groups and their keywords.
CREATE TABLE Valtanorgroup (
    ValtanorgroupID INT NOT NULL PRIMARY KEY,
    ValtanorgroupName NVARCHAR(100) NOT NULL,
    ValtanorgroupIndex INT NOT NULL DEFAULT 0
);
CREATE TABLE ValtanorKeyword (
    ValtanorKeywordID INT NOT NULL PRIMARY KEY,
    ValtanorKeywordName NVARCHAR(100) NOT NULL,
    ValtanorgroupID INT NOT NULL
);
-- Companies entered through inputFile.aspx, with their images, social links, statistics,
-- keywords and day times.
CREATE TABLE ValtanorCompanyInf (
    CompanyInfID NVARCHAR(50) NOT NULL PRIMARY KEY,
    CompanyInfMainLandID NVARCHAR(50) NULL,
    CompanyInfCountryID NVARCHAR(50) NULL,
    CompanyInfGroupID NVARCHAR(50) NULL,
    CompanyInfUserID NVARCHAR(50) NULL,
    CompanyInfName NVARCHAR(200) NULL,
    CompanyInfCode INT NOT NULL,
    CompanyInfAbout NTEXT NULL,
    CompanyInfServices NTEXT NULL,
    CompanyInfShortAbout NVARCHAR(500) NULL,
    CompanyInfCityID NVARCHAR(50) NULL,
    CompanyInfTel NVARCHAR(50) NULL,
    CompanyInfFax NVARCHAR(50) NULL,
    CompanyInfAddress NVARCHAR(500) NULL,
    CompanyInfAddressen NVARCHAR(500) NULL,
    CompanyInfEmail NVARCHAR(200) NULL,
    CompanyInfUrl NVARCHAR(200) NULL,
    CompanyInfVideo NVARCHAR(500) NULL,
    CompanyInfKeyword NVARCHAR(500) NULL,
    CompanyInfDesc NVARCHAR(500) NULL,
    CompanyInfGoogle NVARCHAR(1000) NULL,
    CompanyInfRegDate DATE NULL,
    CompanyInfUpDate DATE NULL,
    CompanyInfShow NCHAR(1) NULL,
    CompanyInfRating INT NULL
);
CREATE TABLE ValtanorCompanyInfImage (
    ValtanorCompanyInfImageID NVARCHAR(60) NOT NULL PRIMARY KEY,
    ValtanorCompanyInfID NVARCHAR(50) NOT NULL,
    ValtanorCompanyInfImageFile NVARCHAR(200) NOT NULL,
    ValtanorCompanyInfImageFileType NVARCHAR(10) NOT NULL,
    ValtanorCompanyInfImageHint NVARCHAR(200) NULL,
    ValtanorCompanyInfImageType NVARCHAR(2) NOT NULL
);
CREATE TABLE ValtanorCompanyInfSocial (
    ValtanorCompanyInfSocialID NVARCHAR(60) NOT NULL PRIMARY KEY,
    ValtanorCompanyInfID NVARCHAR(50) NOT NULL,
    ValtanorCompanyInfSocialAddress NVARCHAR(200) NOT NULL,
    ValtanorCompanyInfSocialType NVARCHAR(2) NOT NULL
);
CREATE TABLE ValtanorCompanyInfstatistics (
    statisticsID NVARCHAR(60) NOT NULL PRIMARY KEY,
    ValtanorCompanyInfID NVARCHAR(50) NOT NULL,
    statisticsType NCHAR(1) NOT NULL,
    statisticsCount INT NOT NULL
);
CREATE TABLE ValtanorKeywordCoInf (
    ValtanorKeywordCoInfID NVARCHAR(60) NOT NULL PRIMARY KEY,
    ValtanorKeywordNameID NVARCHAR(50) NOT NULL,
    ValtanorKeywordCoID NVARCHAR(50) NOT NULL
);
CREATE TABLE ValtanorCoInfDayTime (
    CoInfDayTimeID NVARCHAR(60) NOT NULL PRIMARY KEY,
    CoInfDayTimeCoID NVARCHAR(50) NOT NULL,
    CoInfDayTime NVARCHAR(2) NOT NULL,
    CoInfDayTimeStart NVARCHAR(10) NULL,
    CoInfDayTimeEnd NVARCHAR(10) NULL
);
GO

INSERT INTO Valtanormainland (ValtanormainlandID, ValtanormainlandName, ValtanormainlandIndex) VALUES (1, N'آسیا', 1), (2, N'اروپا', 2);
INSERT INTO Valtanorcountry (ValtanorcountryID, ValtanorcountryName, ValtanormainlandID, ValtanorcountryIndex) VALUES (1, N'ایران', 1, 1), (2, N'ترکیه', 1, 2), (3, N'آلمان', 2, 1);
INSERT INTO ValtanorCity (ValtanorCityID, ValtanorCityName, ValtanorcountryID) VALUES (1, N'تهران', 1), (2, N'اصفهان', 1), (3, N'استانبول', 2), (4, N'برلین', 3);
INSERT INTO Valtanorgroup (ValtanorgroupID, ValtanorgroupName, ValtanorgroupIndex) VALUES (1, N'رستوران', 1), (2, N'هتل', 2);
INSERT INTO ValtanorKeyword (ValtanorKeywordID, ValtanorKeywordName, ValtanorgroupID) VALUES (1, N'غذای ایرانی', 1), (2, N'فست فود', 1), (3, N'کافه', 1), (4, N'هتل آپارتمان', 2), (5, N'هتل پنج ستاره', 2);
GO
