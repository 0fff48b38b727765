-- Sample data for PromoStandard.sql: customer buyer@example.com (password secret) with three orders.
INSERT INTO tbl_Customer (Email, Password, CompanyName, Phone, CustomerNumber, CustomerName, DateCreated)
VALUES ('buyer@example.com', 'secret', 'Example Promotions', '555-0100', 'C100', 'Example Buyer', '2025-01-01 00:00:00')
GO
INSERT INTO Facilities (facility, address1, address2, address3, address4, city, region, postalcode, country)
VALUES ('DAL', '1 Warehouse Way', 'Dock 4', '', '', 'Dallas', 'TX', '75201', 'US'),
    ('RNO', '', '', '', '', 'Reno', 'NV', '89501', 'US')
GO
INSERT INTO SalesOrders (sono, pono, custno, completed, shipdate, trackno, shipmethod, facility, address1, address2, address3, city, region, postalcode, country)
VALUES ('SO1001', 'PO-500', 'C100', 1, '2026-03-02 10:00:00', '1Z001', 'Ground', 'DAL', '100 Main St', 'Suite 5', '', 'Chicago', 'IL', '60601', 'US'),
    ('SO1002', 'PO-501', 'C100', 0, '2026-03-05 09:30:00', '1Z003', 'Air', 'RNO', '200 Oak Ave', '', '', 'Denver', 'CO', '80202', 'US'),
    ('SO0900', 'PO-400', 'C100', 1, '2025-11-01 08:00:00', '1Z000', 'Ground', 'DAL', '9 Old Rd', '', '', 'Austin', 'TX', '73301', 'US'),
    ('SO2001', 'PO-900', 'C200', 1, '2026-03-03 12:00:00', '1Z900', 'Ground', 'DAL', '7 Other St', '', '', 'Boston', 'MA', '02101', 'US')
GO
INSERT INTO Packages (sono, trackno, shipdate, length, width, height, weight, carrier, shipmethod)
VALUES ('SO1001', '1Z001', '2026-03-02 10:00:00', 12, 10, 8.5, 14.25, 'UPS', 'Ground'),
    ('SO1001', '1Z002', '2026-03-02 10:00:00', 6, 6, 6, 3, 'UPS', 'Ground'),
    ('SO1002', '1Z003', '2026-03-05 09:30:00', 20, 15, 10, 30, 'FedEx', 'Air')
GO
INSERT INTO OrderLines (sono, line_no, supplierProductId, supplierPartId, distributorProductId, distributorPartId, quantity)
VALUES ('SO1001', 1, 'MUG-1', 'MUG-1-BLU', 'D-MUG', 'D-MUG-BLU', 250),
    ('SO1001', 2, 'PEN-2', 'PEN-2-BLK', 'D-PEN', 'D-PEN-BLK', 500),
    ('SO1002', 1, 'CAP-3', 'CAP-3-RED', 'D-CAP', 'D-CAP-RED', 100)
GO
