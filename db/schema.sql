-- Tables, stored procedures and seed rows of the site (T-SQL for Microsoft SQL Server).
-- Batches are separated by GO lines.

-- Registered customers of final.aspx and confirm.aspx; EmailValidate turns 0 into 1 on confirmation.
CREATE TABLE ValtanorCoInfCustomer (
    ValtanorCoInfCustomerID NVARCHAR(100) NOT NULL PRIMARY KEY,
    ValtanorCoInfCustomerEmail NVARCHAR(200) NULL,
    ValtanorCoInfCustomerEmailValidate NVARCHAR(1) NOT NULL DEFAULT '0'
);
GO

INSERT INTO ValtanorCoInfCustomer (ValtanorCoInfCustomerID, ValtanorCoInfCustomerEmail) VALUES (N'C-1001', N'owner@shop.example');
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
-- Providers of the admin form step2.aspx, their log, and the franchises the print filter names.
CREATE TABLE ValtanorProvider (
    ValtanorProviderId INT IDENTITY(1,1) PRIMARY KEY,
    ValtanorProviderNationalCode NVARCHAR(500) NULL,
    ValtanorProviderFirstName NVARCHAR(500) NULL,
    ValtanorProviderLastName NVARCHAR(500) NULL,
    ValtanorProviderEconomicalCode NVARCHAR(500) NULL,
    ValtanorProviderCardexNumber NVARCHAR(500) NULL,
    ValtanorProviderSexId INT NULL,
    ValtanorProviderBirthDate DATETIME NULL,
    ValtanorProviderMaritalStatus INT NULL,
    ValtanorProviderChildCount INT NULL,
    ValtanorProviderFatherCredit INT NULL,
    ValtanorProviderFatherName NVARCHAR(500) NULL,
    ValtanorProviderFirstnameEN NVARCHAR(500) NULL,
    ValtanorProviderLastnameEN NVARCHAR(500) NULL,
    ValtanorProviderFatherNameEN NVARCHAR(500) NULL,
    ValtanorProviderReagentId INT NULL,
    ValtanorProviderCardexOwner INT NULL,
    ValtanorProviderGroupId NVARCHAR(500) NULL,
    ValtanorProviderAbout NVARCHAR(500) NULL,
    ValtanorProviderServices NVARCHAR(500) NULL,
    ValtanorProviderShortAbout NVARCHAR(500) NULL,
    ValtanorProviderAddress NVARCHAR(500) NULL,
    ValtanorProviderCompanyAddress NVARCHAR(500) NULL,
    ValtanorProviderMobileNumber NVARCHAR(500) NULL,
    ValtanorProviderTel NVARCHAR(500) NULL,
    ValtanorProviderAddressEn NVARCHAR(500) NULL,
    ValtanorProviderCompanyAddressen NVARCHAR(500) NULL,
    ValtanorProviderFax NVARCHAR(500) NULL,
    ValtanorProviderUrl NVARCHAR(500) NULL,
    ValtanorProviderEmail NVARCHAR(500) NULL,
    ValtanorProviderBank NVARCHAR(500) NULL,
    ValtanorProviderShaba NVARCHAR(500) NULL,
    ValtanorProviderAccountNumber NVARCHAR(500) NULL,
    ValtanorProviderBankBranch NVARCHAR(500) NULL,
    ValtanorProviderCardNumber NVARCHAR(500) NULL,
    ValtanorProviderAgencyNumber NVARCHAR(500) NULL,
    ValtanorProviderCvc2number NVARCHAR(500) NULL,
    ValtanorProviderCo2exp NVARCHAR(500) NULL,
    ValtanorProviderCardexnumberImg NVARCHAR(500) NULL,
    ValtanorProviderApprove NVARCHAR(500) NULL,
    ValtanorProviderCardex NVARCHAR(500) NULL,
    ValtanorProviderCounty NVARCHAR(500) NULL,
    ValtanorProviderMainLand NVARCHAR(500) NULL,
    ValtanorProviderCity NVARCHAR(500) NULL,
    ValtanorProviderSkill NVARCHAR(500) NULL,
    ValtanorProviderApproveDate DATETIME NULL,
    ValtanorProviderImage NVARCHAR(500) NULL,
    ValtanorProviderSign NVARCHAR(500) NULL,
    ValtanorProviderHoghogi INT NULL,
    ValtanorProviderEmpId INT NULL,
    ValtanorProviderLastPerson NVARCHAR(500) NULL,
    ValtanorProviderLastRegardDate NVARCHAR(500) NULL,
    ValtanorProviderRegisterUserNo NVARCHAR(500) NULL,
    ValtanorProviderInfoConfirm INT NULL,
    ValtanorRecivedPoint INT NULL,
    ValtanorDamagedPoint INT NULL,
    ValtanorExpertPoint INT NULL,
    ValtanorBackPictureHouse NVARCHAR(500) NULL,
    ValtanorPositionLogo NVARCHAR(500) NULL,
    ValtanorProviderPhotographerShare INT NULL,
    ValtanorProviderPrintingShare INT NULL
);
CREATE TABLE ValtanorProviderLog (
    ValtanorProviderLogId INT IDENTITY(1,1) PRIMARY KEY,
    ValtanorProviderLogProviderId INT NULL,
    ValtanorProviderLogCommand NVARCHAR(50) NOT NULL,
    ValtanorProviderLogText NVARCHAR(1000) NULL,
    ValtanorProviderLogUserId NVARCHAR(50) NULL
);
CREATE TABLE ValtanorFranchise (
    ValtanorFranchiseId INT NOT NULL PRIMARY KEY,
    ValtanorFranchiseTitle NVARCHAR(200) NOT NULL
);
GO

-- Saves a provider: inserts it when @ValtanorProviderId is 0, else updates it; returns its id.
CREATE PROCEDURE Proc_ProviderSave
    @ValtanorProviderId INT,
    @ValtanorProviderNationalCode NVARCHAR(500),
    @ValtanorProviderFirstName NVARCHAR(500),
    @ValtanorProviderLastName NVARCHAR(500),
    @ValtanorProviderEconomicalCode NVARCHAR(500),
    @ValtanorProviderCardexNumber NVARCHAR(500),
    @ValtanorProviderSexId INT,
    @ValtanorProviderBirthDate DATETIME,
    @ValtanorProviderMaritalStatus INT,
    @ValtanorProviderChildCount INT,
    @ValtanorProviderFatherCredit INT,
    @ValtanorProviderFatherName NVARCHAR(500),
    @ValtanorProviderFirstnameEN NVARCHAR(500),
    @ValtanorProviderLastnameEN NVARCHAR(500),
    @ValtanorProviderFatherNameEN NVARCHAR(500),
    @ValtanorProviderReagentId INT,
    @ValtanorProviderCardexOwner INT,
    @ValtanorProviderGroupId NVARCHAR(500),
    @ValtanorProviderAbout NVARCHAR(500),
    @ValtanorProviderServices NVARCHAR(500),
    @ValtanorProviderShortAbout NVARCHAR(500),
    @ValtanorProviderAddress NVARCHAR(500),
    @ValtanorProviderCompanyAddress NVARCHAR(500),
    @ValtanorProviderMobileNumber NVARCHAR(500),
    @ValtanorProviderTel NVARCHAR(500),
    @ValtanorProviderAddressEn NVARCHAR(500),
    @ValtanorProviderCompanyAddressen NVARCHAR(500),
    @ValtanorProviderFax NVARCHAR(500),
    @ValtanorProviderUrl NVARCHAR(500),
    @ValtanorProviderEmail NVARCHAR(500),
    @ValtanorProviderBank NVARCHAR(500),
    @ValtanorProviderShaba NVARCHAR(500),
    @ValtanorProviderAccountNumber NVARCHAR(500),
    @ValtanorProviderBankBranch NVARCHAR(500),
    @ValtanorProviderCardNumber NVARCHAR(500),
    @ValtanorProviderAgencyNumber NVARCHAR(500),
    @ValtanorProviderCvc2number NVARCHAR(500),
    @ValtanorProviderCo2exp NVARCHAR(500),
    @ValtanorProviderCardexnumberImg NVARCHAR(500),
    @ValtanorProviderApprove NVARCHAR(500),
    @ValtanorProviderCardex NVARCHAR(500),
    @ValtanorProviderCounty NVARCHAR(500),
    @ValtanorProviderMainLand NVARCHAR(500),
    @ValtanorProviderCity NVARCHAR(500),
    @ValtanorProviderSkill NVARCHAR(500),
    @ValtanorProviderApproveDate DATETIME,
    @ValtanorProviderImage NVARCHAR(500),
    @ValtanorProviderSign NVARCHAR(500),
    @ValtanorProviderHoghogi INT,
    @ValtanorProviderEmpId INT,
    @ValtanorProviderLastPerson NVARCHAR(500),
    @ValtanorProviderLastRegardDate NVARCHAR(500),
    @ValtanorProviderRegisterUserNo NVARCHAR(500),
    @ValtanorProviderInfoConfirm INT,
    @ValtanorRecivedPoint INT,
    @ValtanorDamagedPoint INT,
    @ValtanorExpertPoint INT,
    @ValtanorBackPictureHouse NVARCHAR(500),
    @ValtanorPositionLogo NVARCHAR(500),
    @ValtanorProviderPhotographerShare INT,
    @ValtanorProviderPrintingShare INT
AS
IF @ValtanorProviderId = 0
BEGIN
    INSERT INTO ValtanorProvider (ValtanorProviderNationalCode, ValtanorProviderFirstName, ValtanorProviderLastName, ValtanorProviderEconomicalCode, ValtanorProviderCardexNumber, ValtanorProviderSexId, ValtanorProviderBirthDate, ValtanorProviderMaritalStatus, ValtanorProviderChildCount, ValtanorProviderFatherCredit, ValtanorProviderFatherName, ValtanorProviderFirstnameEN, ValtanorProviderLastnameEN, ValtanorProviderFatherNameEN, ValtanorProviderReagentId, ValtanorProviderCardexOwner, ValtanorProviderGroupId, ValtanorProviderAbout, ValtanorProviderServices, ValtanorProviderShortAbout, ValtanorProviderAddress, ValtanorProviderCompanyAddress, ValtanorProviderMobileNumber, ValtanorProviderTel, ValtanorProviderAddressEn, ValtanorProviderCompanyAddressen, ValtanorProviderFax, ValtanorProviderUrl, ValtanorProviderEmail, ValtanorProviderBank, ValtanorProviderShaba, ValtanorProviderAccountNumber, ValtanorProviderBankBranch, ValtanorProviderCardNumber, ValtanorProviderAgencyNumber, ValtanorProviderCvc2number, ValtanorProviderCo2exp, ValtanorProviderCardexnumberImg, ValtanorProviderApprove, ValtanorProviderCardex, ValtanorProviderCounty, ValtanorProviderMainLand, ValtanorProviderCity, ValtanorProviderSkill, ValtanorProviderApproveDate, ValtanorProviderImage, ValtanorProviderSign, ValtanorProviderHoghogi, ValtanorProviderEmpId, ValtanorProviderLastPerson, ValtanorProviderLastRegardDate, ValtanorProviderRegisterUserNo, ValtanorProviderInfoConfirm, ValtanorRecivedPoint, ValtanorDamagedPoint, ValtanorExpertPoint, ValtanorBackPictureHouse, ValtanorPositionLogo, ValtanorProviderPhotographerShare, ValtanorProviderPrintingShare)
    VALUES (@ValtanorProviderNationalCode, @ValtanorProviderFirstName, @ValtanorProviderLastName, @ValtanorProviderEconomicalCode, @ValtanorProviderCardexNumber, @ValtanorProviderSexId, @ValtanorProviderBirthDate, @ValtanorProviderMaritalStatus, @ValtanorProviderChildCount, @ValtanorProviderFatherCredit, @ValtanorProviderFatherName, @ValtanorProviderFirstnameEN, @ValtanorProviderLastnameEN, @ValtanorProviderFatherNameEN, @ValtanorProviderReagentId, @ValtanorProviderCardexOwner, @ValtanorProviderGroupId, @ValtanorProviderAbout, @ValtanorProviderServices, @ValtanorProviderShortAbout, @ValtanorProviderAddress, @ValtanorProviderCompanyAddress, @ValtanorProviderMobileNumber, @ValtanorProviderTel, @ValtanorProviderAddressEn, @ValtanorProviderCompanyAddressen, @ValtanorProviderFax, @ValtanorProviderUrl, @ValtanorProviderEmail, @ValtanorProviderBank, @ValtanorProviderShaba, @ValtanorProviderAccountNumber, @ValtanorProviderBankBranch, @ValtanorProviderCardNumber, @ValtanorProviderAgencyNumber, @ValtanorProviderCvc2number, @ValtanorProviderCo2exp, @ValtanorProviderCardexnumberImg, @ValtanorProviderApprove, @ValtanorProviderCardex, @ValtanorProviderCounty, @ValtanorProviderMainLand, @ValtanorProviderCity, @ValtanorProviderSkill, @ValtanorProviderApproveDate, @ValtanorProviderImage, @ValtanorProviderSign, @ValtanorProviderHoghogi, @ValtanorProviderEmpId, @ValtanorProviderLastPerson, @ValtanorProviderLastRegardDate, @ValtanorProviderRegisterUserNo, @ValtanorProviderInfoConfirm, @ValtanorRecivedPoint, @ValtanorDamagedPoint, @ValtanorExpertPoint, @ValtanorBackPictureHouse, @ValtanorPositionLogo, @ValtanorProviderPhotographerShare, @ValtanorProviderPrintingShare);
    SELECT SCOPE_IDENTITY() AS ValtanorProviderId;
END
ELSE
BEGIN
    UPDATE ValtanorProvider SET ValtanorProviderNationalCode = @ValtanorProviderNationalCode, ValtanorProviderFirstName = @ValtanorProviderFirstName, ValtanorProviderLastName = @ValtanorProviderLastName, ValtanorProviderEconomicalCode = @ValtanorProviderEconomicalCode, ValtanorProviderCardexNumber = @ValtanorProviderCardexNumber, ValtanorProviderSexId = @ValtanorProviderSexId, ValtanorProviderBirthDate = @ValtanorProviderBirthDate, ValtanorProviderMaritalStatus = @ValtanorProviderMaritalStatus, ValtanorProviderChildCount = @ValtanorProviderChildCount, ValtanorProviderFatherCredit = @ValtanorProviderFatherCredit, ValtanorProviderFatherName = @ValtanorProviderFatherName, ValtanorProviderFirstnameEN = @ValtanorProviderFirstnameEN, ValtanorProviderLastnameEN = @ValtanorProviderLastnameEN, ValtanorProviderFatherNameEN = @ValtanorProviderFatherNameEN, ValtanorProviderReagentId = @ValtanorProviderReagentId, ValtanorProviderCardexOwner = @ValtanorProviderCardexOwner, ValtanorProviderGroupId = @ValtanorProviderGroupId, ValtanorProviderAbout = @ValtanorProviderAbout, ValtanorProviderServices = @ValtanorProviderServices, ValtanorProviderShortAbout = @ValtanorProviderShortAbout, ValtanorProviderAddress = @ValtanorProviderAddress, ValtanorProviderCompanyAddress = @ValtanorProviderCompanyAddress, ValtanorProviderMobileNumber = @ValtanorProviderMobileNumber, ValtanorProviderTel = @ValtanorProviderTel, ValtanorProviderAddressEn = @ValtanorProviderAddressEn, ValtanorProviderCompanyAddressen = @ValtanorProviderCompanyAddressen, ValtanorProviderFax = @ValtanorProviderFax, ValtanorProviderUrl = @ValtanorProviderUrl, ValtanorProviderEmail = @ValtanorProviderEmail, ValtanorProviderBank = @ValtanorProviderBank, ValtanorProviderShaba = @ValtanorProviderShaba, ValtanorProviderAccountNumber = @ValtanorProviderAccountNumber, ValtanorProviderBankBranch = @ValtanorProviderBankBranch, ValtanorProviderCardNumber = @ValtanorProviderCardNumber, ValtanorProviderAgencyNumber = @ValtanorProviderAgencyNumber, ValtanorProviderCvc2number = @ValtanorProviderCvc2number, ValtanorProviderCo2exp = @ValtanorProviderCo2exp, ValtanorProviderCardexnumberImg = @ValtanorProviderCardexnumberImg, ValtanorProviderApprove = @ValtanorProviderApprove, ValtanorProviderCardex = @ValtanorProviderCardex, ValtanorProviderCounty = @ValtanorProviderCounty, ValtanorProviderMainLand = @ValtanorProviderMainLand, ValtanorProviderCity = @ValtanorProviderCity, ValtanorProviderSkill = @ValtanorProviderSkill, ValtanorProviderApproveDate = @ValtanorProviderApproveDate, ValtanorProviderImage = @ValtanorProviderImage, ValtanorProviderSign = @ValtanorProviderSign, ValtanorProviderHoghogi = @ValtanorProviderHoghogi, ValtanorProviderEmpId = @ValtanorProviderEmpId, ValtanorProviderLastPerson = @ValtanorProviderLastPerson, ValtanorProviderLastRegardDate = @ValtanorProviderLastRegardDate, ValtanorProviderRegisterUserNo = @ValtanorProviderRegisterUserNo, ValtanorProviderInfoConfirm = @ValtanorProviderInfoConfirm, ValtanorRecivedPoint = @ValtanorRecivedPoint, ValtanorDamagedPoint = @ValtanorDamagedPoint, ValtanorExpertPoint = @ValtanorExpertPoint, ValtanorBackPictureHouse = @ValtanorBackPictureHouse, ValtanorPositionLogo = @ValtanorPositionLogo, ValtanorProviderPhotographerShare = @ValtanorProviderPhotographerShare, ValtanorProviderPrintingShare = @ValtanorProviderPrintingShare
    WHERE ValtanorProviderId = @ValtanorProviderId;
    SELECT @ValtanorProviderId AS ValtanorProviderId;
END
GO

-- Admin users of the sign-in (in-admin); a user whose ParentID is 0 heads the others.
CREATE TABLE ValtanorUserTbl (
    ValtanorUserID INT NOT NULL PRIMARY KEY,
    ValtanorUserName NVARCHAR(50) NOT NULL,
    ValtanorUserPassword NVARCHAR(50) NOT NULL,
    ValtanorUserFullName NVARCHAR(100) NOT NULL,
    ValtanorUserParentID INT NOT NULL DEFAULT 0,
    ValtanorUserEmployeeID INT NULL
);
CREATE TABLE ValtanorEmployeeInf (
    ValtanorEmployeeInfId INT NOT NULL PRIMARY KEY,
    ValtanorEmployeeInfLangId INT NOT NULL DEFAULT 0,
    ValtanorEmployerName NVARCHAR(100) NOT NULL
);
CREATE TABLE ValtanorCompanyInfTbl (
    ValtanorCompanyInfId INT NOT NULL PRIMARY KEY,
    ValtanorCompanyInfLangId INT NOT NULL DEFAULT 0,
    ValtanorCompanyInfName NVARCHAR(200) NOT NULL,
    ValtanorCompanyInfTel NVARCHAR(50) NULL,
    ValtanorCompanyInfEmpId INT NULL
);
-- Customers; Approve X marks one whose licence is not active yet.
CREATE TABLE ValtanorCustomerInf (
    ValtanorCustomerInfId NVARCHAR(20) NOT NULL PRIMARY KEY,
    ValtanorCustomerInfLangId INT NOT NULL DEFAULT 0,
    ValtanorCustomerInfName NVARCHAR(100) NOT NULL,
    ValtanorCustomerInfLastName NVARCHAR(100) NOT NULL,
    ValtanorCustomerInfCellNumber NVARCHAR(20) NULL,
    ValtanorCustomerInfApprove NVARCHAR(1) NOT NULL,
    ValtanorCustomerInfcountryID NVARCHAR(20) NULL,
    ValtanorCustomerInfmainlandID NVARCHAR(20) NULL,
    ValtanorCustomerInfCityID NVARCHAR(20) NULL
);
CREATE TABLE ValtanorLicenKey (
    ValtanorLicenKeyId INT NOT NULL PRIMARY KEY,
    ValtanorLicenKeyCustomerInfId NVARCHAR(20) NOT NULL,
    ValtanorLicenKeyCode NVARCHAR(50) NOT NULL,
    ValtanorLicenKeyApprove NVARCHAR(1) NOT NULL
);
-- Logos and web backgrounds uploaded in step2.aspx; the Log tables hand out their file numbers.
CREATE TABLE ValtanorCompanyInfLogo (
    ValtanorCompanyInfLogoId INT IDENTITY(1,1) PRIMARY KEY,
    ValtanorCompanyInfLogoImageSrc NVARCHAR(200) NOT NULL,
    ValtanorCompanyInfLogoCheck NVARCHAR(1) NOT NULL
);
CREATE TABLE ValtanorCompanyInfLogoLog (
    ValtanorCompanyInfLogoLogId INT IDENTITY(1,1) PRIMARY KEY,
    ValtanorCompanyInfLogoLogDate DATETIME NULL
);
CREATE TABLE ValtanorCompanyInfBackgroundWeb (
    ValtanorCompanyInfBackgroundWebId INT IDENTITY(1,1) PRIMARY KEY,
    ValtanorCompanyInfBackgroundWebImageSrc NVARCHAR(200) NOT NULL,
    ValtanorCompanyInfBackgroundWebCustomerCommentId INT NULL,
    ValtanorCompanyInfBackgroundWebCheck NVARCHAR(1) NOT NULL,
    ValtanorCompanyInfBackgroundWebType NVARCHAR(1) NOT NULL,
    ValtanorCompanyInfBackgroundWebHeight NVARCHAR(10) NULL,
    ValtanorCompanyInfBackgroundWebWidth NVARCHAR(10) NULL
);
CREATE TABLE ValtanorCompanyInfBackgroundWebLog (
    ValtanorCompanyInfBackgroundWebLogId INT IDENTITY(1,1) PRIMARY KEY,
    ValtanorCompanyInfBackgroundWebLogDate DATETIME NULL
);
GO

CREATE PROCEDURE Proc_CustomerInfRead @ValtanorCustomerInfId INT, @ValtanorCustomerInfLangId INT, @Search NVARCHAR(200)
AS
SELECT * FROM ValtanorCustomerInf
WHERE (@ValtanorCustomerInfId = 0 OR ValtanorCustomerInfId = @ValtanorCustomerInfId)
    AND ValtanorCustomerInfLangId = @ValtanorCustomerInfLangId
    AND CONCAT(ValtanorCustomerInfName, ' ', ValtanorCustomerInfLastName, '****', ValtanorCustomerInfId) LIKE CONCAT('%', @Search, '%')
ORDER BY ValtanorCustomerInfId;
GO

CREATE PROCEDURE Proc_EmployeeInfRead @ValtanorEmployeeInfId INT, @ValtanorEmployeeInfLangId INT, @Search NVARCHAR(200)
AS
SELECT * FROM ValtanorEmployeeInf
WHERE (@ValtanorEmployeeInfId = 0 OR ValtanorEmployeeInfId = @ValtanorEmployeeInfId)
    AND ValtanorEmployeeInfLangId = @ValtanorEmployeeInfLangId
    AND ValtanorEmployerName LIKE CONCAT('%', @Search, '%');
GO

CREATE PROCEDURE Proc_CompanyInfRead @ValtanorComInfID INT, @ValtanorComInfLangID INT, @ValtanorComInfEmpID INT, @Search NVARCHAR(200)
AS
SELECT c.*, e.ValtanorEmployerName
FROM ValtanorCompanyInfTbl c LEFT JOIN ValtanorEmployeeInf e ON e.ValtanorEmployeeInfId = c.ValtanorCompanyInfEmpId
WHERE (@ValtanorComInfID = 0 OR c.ValtanorCompanyInfId = @ValtanorComInfID)
    AND c.ValtanorCompanyInfLangId = @ValtanorComInfLangID
    AND (@ValtanorComInfEmpID = 0 OR c.ValtanorCompanyInfEmpId = @ValtanorComInfEmpID)
    AND c.ValtanorCompanyInfName LIKE CONCAT('%', @Search, '%');
GO

-- The mainlands of a country, and the cities of a mainland.
CREATE PROCEDURE Proc_ValtanormainlandRead @ValtanormainlandId INT, @ValtanormainlandLangId INT, @ValtanormainlandCountryId INT, @Search NVARCHAR(200)
AS
SELECT m.ValtanormainlandID AS ValtanormainlandId, m.ValtanormainlandName
FROM Valtanormainland m JOIN Valtanorcountry c ON c.ValtanormainlandID = m.ValtanormainlandID
WHERE c.ValtanorcountryID = @ValtanormainlandCountryId
    AND (@ValtanormainlandId = 0 OR m.ValtanormainlandID = @ValtanormainlandId)
    AND m.ValtanormainlandName LIKE CONCAT('%', LTRIM(RTRIM(@Search)), '%');
GO

CREATE PROCEDURE Proc_ValtanorCityRead @ValtanorCityId INT, @ValtanorCityLangId INT, @ValtanorCityMainlandId INT, @Search NVARCHAR(200)
AS
SELECT ci.ValtanorCityID AS ValtanorCityId, ci.ValtanorCityName
FROM ValtanorCity ci JOIN Valtanorcountry c ON c.ValtanorcountryID = ci.ValtanorcountryID
WHERE c.ValtanormainlandID = @ValtanorCityMainlandId
    AND (@ValtanorCityId = 0 OR ci.ValtanorCityID = @ValtanorCityId)
    AND ci.ValtanorCityName LIKE CONCAT('%', LTRIM(RTRIM(@Search)), '%');
GO

-- Style read: the licence records of the named customer, with the customer's own fields.
CREATE PROCEDURE proc_licenkey @Style NVARCHAR(20), @FromDate NVARCHAR(20), @ToDate NVARCHAR(20), @Approve NVARCHAR(1),
    @CustomerInfName NVARCHAR(100), @CustomerInfLastName NVARCHAR(100), @licenkey NVARCHAR(50), @CountServices NVARCHAR(20),
    @EmployeeName NVARCHAR(100), @Country NVARCHAR(20), @MainLand NVARCHAR(20), @City NVARCHAR(20), @Homeki NVARCHAR(20),
    @txtsearch NVARCHAR(200), @AddedCV NVARCHAR(20), @aparteman NVARCHAR(20), @meterage NVARCHAR(20), @OtagName NVARCHAR(100),
    @Style_Paid NVARCHAR(20), @BalanceTickets NVARCHAR(20), @Type NVARCHAR(20), @PriceCountService NVARCHAR(20),
    @PriceCountvisit NVARCHAR(20), @PriceApprove NVARCHAR(20)
AS
IF @Style = 'read'
BEGIN
    SELECT c.*, l.ValtanorLicenKeyId, l.ValtanorLicenKeyCode, l.ValtanorLicenKeyApprove
    FROM ValtanorLicenKey l JOIN ValtanorCustomerInf c ON c.ValtanorCustomerInfId = l.ValtanorLicenKeyCustomerInfId
    WHERE c.ValtanorCustomerInfName = @CustomerInfName AND c.ValtanorCustomerInfLastName = @CustomerInfLastName;
END
GO

-- Style readfilterprint: the providers that the filter picks, with the columns txtcommand names.
-- Style final: LogProviderSave logs the provider that filter names as it stands;
-- LogProviderSaveLog logs the filter text of a finished update. Both return the log row's id.
CREATE PROCEDURE proc_Provider @constr NVARCHAR(50), @style NVARCHAR(50), @subsystem NVARCHAR(50), @txtcommand NVARCHAR(1000),
    @filter NVARCHAR(2000), @userid NVARCHAR(50), @langid INT
AS
IF @style = 'readfilterprint'
    EXEC ('SELECT ' + @txtcommand + ' FROM ValtanorProvider LEFT JOIN ValtanorFranchise ON ValtanorFranchiseId = ValtanorProviderGroupId WHERE ' + @filter);
IF @style = 'final' AND @txtcommand = 'LogProviderSave'
BEGIN
    INSERT INTO ValtanorProviderLog (ValtanorProviderLogProviderId, ValtanorProviderLogCommand, ValtanorProviderLogText, ValtanorProviderLogUserId)
    SELECT ValtanorProviderId, @txtcommand, CONCAT(ValtanorProviderFirstName, ' | ', ValtanorProviderTel, ' | ', ValtanorProviderAddress), @userid
    FROM ValtanorProvider WHERE ValtanorProviderId = @filter;
    SELECT SCOPE_IDENTITY() AS ValtanorProviderLogId;
END
IF @style = 'final' AND @txtcommand = 'LogProviderSaveLog'
BEGIN
    INSERT INTO ValtanorProviderLog (ValtanorProviderLogCommand, ValtanorProviderLogText, ValtanorProviderLogUserId)
    VALUES (@txtcommand, @filter, @userid);
    SELECT SCOPE_IDENTITY() AS ValtanorProviderLogId;
END
GO

-- Store an uploaded logo or web background and return its row.
CREATE PROCEDURE Proc_CompanyInfLogoSave @ValtanorCompanyInfLogoId INT, @ValtanorCompanyInfLogoImageSrc NVARCHAR(200), @ValtanorCompanyInfLogoCheck NVARCHAR(1)
AS
INSERT INTO ValtanorCompanyInfLogo (ValtanorCompanyInfLogoImageSrc, ValtanorCompanyInfLogoCheck)
VALUES (@ValtanorCompanyInfLogoImageSrc, @ValtanorCompanyInfLogoCheck);
SELECT * FROM ValtanorCompanyInfLogo WHERE ValtanorCompanyInfLogoId = SCOPE_IDENTITY();
GO

CREATE PROCEDURE Proc_CompanyInfBackgroundWebSave @ValtanorCompanyInfBackgroundWebId INT, @ValtanorCompanyInfBackgroundWebImageSrc NVARCHAR(200),
    @ValtanorCompanyInfBackgroundWebCustomerCommentId INT, @ValtanorCompanyInfBackgroundWebCheck NVARCHAR(1), @ValtanorCompanyInfBackgroundWebType NVARCHAR(1),
    @ValtanorCompanyInfBackgroundWebHeight NVARCHAR(10), @ValtanorCompanyInfBackgroundWebWidth NVARCHAR(10)
AS
INSERT INTO ValtanorCompanyInfBackgroundWeb (ValtanorCompanyInfBackgroundWebImageSrc, ValtanorCompanyInfBackgroundWebCustomerCommentId, ValtanorCompanyInfBackgroundWebCheck,
    ValtanorCompanyInfBackgroundWebType, ValtanorCompanyInfBackgroundWebHeight, ValtanorCompanyInfBackgroundWebWidth)
VALUES (@ValtanorCompanyInfBackgroundWebImageSrc, @ValtanorCompanyInfBackgroundWebCustomerCommentId, @ValtanorCompanyInfBackgroundWebCheck,
    @ValtanorCompanyInfBackgroundWebType, @ValtanorCompanyInfBackgroundWebHeight, @ValtanorCompanyInfBackgroundWebWidth);
SELECT * FROM ValtanorCompanyInfBackgroundWeb WHERE ValtanorCompanyInfBackgroundWebId = SCOPE_IDENTITY();
GO

INSERT INTO ValtanorEmployeeInf (ValtanorEmployeeInfId, ValtanorEmployeeInfLangId, ValtanorEmployerName) VALUES (1, 0, N'مریم کریمی');
INSERT INTO ValtanorUserTbl (ValtanorUserID, ValtanorUserName, ValtanorUserPassword, ValtanorUserFullName, ValtanorUserParentID, ValtanorUserEmployeeID)
VALUES (1, N'admin', N'admin', N'مدیر سایت', 0, 1);
INSERT INTO ValtanorCompanyInfTbl (ValtanorCompanyInfId, ValtanorCompanyInfLangId, ValtanorCompanyInfName, ValtanorCompanyInfTel, ValtanorCompanyInfEmpId)
VALUES (1, 0, N'شرکت نمونه', N'021-88000000', 1);
INSERT INTO ValtanorCustomerInf (ValtanorCustomerInfId, ValtanorCustomerInfLangId, ValtanorCustomerInfName, ValtanorCustomerInfLastName, ValtanorCustomerInfCellNumber,
    ValtanorCustomerInfApprove, ValtanorCustomerInfcountryID, ValtanorCustomerInfmainlandID, ValtanorCustomerInfCityID)
VALUES (N'1', 0, N'سارا', N'احمدی', N'09120000001', N'A', N'1', N'1', N'1'),
    (N'2', 0, N'علی', N'رضایی', N'09120000002', N'X', N'2', N'1', N'3');
INSERT INTO ValtanorLicenKey (ValtanorLicenKeyId, ValtanorLicenKeyCustomerInfId, ValtanorLicenKeyCode, ValtanorLicenKeyApprove) VALUES (1, N'2', N'LK-1002', N'X');
INSERT INTO ValtanorFranchise (ValtanorFranchiseId, ValtanorFranchiseTitle) VALUES (1, N'شعبه مرکزی');
GO

-- The second site (blog/): blog review requests confirmed from a mailed link, and accounts
-- activated from one.
CREATE TABLE ValtanorBlogReview (
    ValtanorBlogReviewId INT IDENTITY(1,1) PRIMARY KEY,
    ValtanorBlogReviewMail NVARCHAR(200) NOT NULL,
    ValtanorBlogReviewCode NVARCHAR(50) NOT NULL,
    ValtanorBlogReviewWebSite NVARCHAR(200) NOT NULL,
    ValtanorBlogReviewConfirm INT NOT NULL DEFAULT 0
);
CREATE TABLE ValtanorAccount (
    ValtanorAccountId INT IDENTITY(1,1) PRIMARY KEY,
    ValtanorAccountMail NVARCHAR(200) NOT NULL,
    ValtanorAccountCode NVARCHAR(50) NOT NULL,
    ValtanorAccountActive INT NOT NULL DEFAULT 0
);
GO

INSERT INTO ValtanorBlogReview (ValtanorBlogReviewMail, ValtanorBlogReviewCode, ValtanorBlogReviewWebSite) VALUES (N'writer@blog.example', N'R-1001', N'blog.example/writer');
INSERT INTO ValtanorAccount (ValtanorAccountMail, ValtanorAccountCode) VALUES (N'writer@blog.example', N'A-1001');
GO
