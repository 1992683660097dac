-- Tables, stored procedures and seed rows of the site (T-SQL for Microsoft SQL Server).
-- Batches are separated by GO lines.

-- Registered customers of final.aspx and confirm.aspx; EmailValidate turns 0 into 1 on confirmation.
CREATE TABLE ValtanorCoInfCustomer (
    ValtanorCoInfCustomerID NVARCHAR(100) NOT NULL PRIMARY KEY,
    ValtanorCoInfCustomerEmail NVARCHAR(200) NULL,
    ValtanorCoInfCustomerEmailValidate NVARCHAR(1) NOT NULL DEFAULT '0'
);
GO
