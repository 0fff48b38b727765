using System;
using System.Data.SqlClient;
using System.Linq;
using System.ServiceModel;
using PromoStandards.InventoryService.Contract.v1;
using Xunit;

namespace OrderShipmentNotification.Tests
{
    // Clients of the real endpoint, served by stubs/host.sh on src/OrderShipmentNotification/App_Data/PromoStandard.sql and TestData.sql.
    public class OrderShipmentNotificationTests
    {
        static readonly OrderShipmentNotificationService Service = new ChannelFactory<OrderShipmentNotificationService>(
            new BasicHttpBinding(), "http://127.0.0.1:8080/OrderShipmentNotification.svc").CreateChannel();

        const string Database = "Data Source=127.0.0.1;User ID=promo;Password=promo";

        static GetOrderShipmentNotificationResponse Call(GetOrderShipmentNotificationRequestQueryType queryType, string reference,
            DateTime date = default(DateTime), string id = "buyer@example.com", string password = "secret", string wsVersion = "1.0.0")
        {
            return Service.getOrderShipmentNotification(new getOrderShipmentNotificationRequest1
            {
                GetOrderShipmentNotificationRequest = new GetOrderShipmentNotificationRequest
                {
                    wsVersion = wsVersion, id = id, password = password, queryType = queryType, referenceNumber = reference, shipmentDateTimeStamp = date
                }
            }).GetOrderShipmentNotificationResponse;
        }

        [Fact]
        public void PurchaseOrderNumber_ReturnsItsShipmentWithShipFromFacilityPackagesAndItems()
        {
            var response = Call(GetOrderShipmentNotificationRequestQueryType.Item1, "PO-500");

            Assert.Null(response.errorMessage);
            var order = Assert.Single(response.OrderShipmentNotificationArray);
            Assert.Equal("PO-500", order.purchaseOrderNumber);
            Assert.True(order.complete);
            var salesOrder = Assert.Single(order.SalesOrderArray);
            Assert.Equal("SO1001", salesOrder.salesOrderNumber);
            var location = Assert.Single(salesOrder.ShipmentLocationArray);
            var shipTo = Assert.Single(location.ShipToAddress);
            Assert.Equal(new[] { "100 Main St", "Suite 5", "N\\A", "Chicago", "IL", "60601", "US" },
                new[] { shipTo.address1, shipTo.address2, shipTo.address3, shipTo.city, shipTo.region, shipTo.postalCode, shipTo.country });
            var shipFrom = Assert.Single(location.ShipFromAddress);
            Assert.Equal(new[] { "1 Warehouse Way", "Dock 4", "-", "-", "Dallas", "TX", "75201", "US" },
                new[] { shipFrom.address1, shipFrom.address2, shipFrom.address3, shipFrom.address4, shipFrom.city, shipFrom.region, shipFrom.postalCode, shipFrom.country });
            Assert.Equal(new[] { "1Z001", "1Z002" }, location.PackageArray.Select(p => p.trackingNumber));
            var package = location.PackageArray[0];
            Assert.Equal(new DateTime(2026, 3, 2, 10, 0, 0), package.shipmentDate);
            Assert.Equal(new[] { 12m, 10m, 8.5m, 14.25m }, new[] { package.length, package.width, package.height, package.weight });
            Assert.Equal("UPS", package.carrier);
            Assert.Equal("Ground", package.shipmentMethod);
            Assert.Equal(new[] { "D-MUG/D-MUG-BLU/250", "D-PEN/D-PEN-BLK/500" },
                package.ItemArray.Select(i => i.distributorProductId + "/" + i.distributorPartId + "/" + i.quantity));
        }

        [Fact]
        public void SalesOrderNumber_ReturnsThatOrder()
        {
            var order = Assert.Single(Call(GetOrderShipmentNotificationRequestQueryType.Item2, "SO1002").OrderShipmentNotificationArray);

            Assert.Equal("PO-501", order.purchaseOrderNumber);
            Assert.False(order.complete);
            Assert.Equal("SO1002", Assert.Single(order.SalesOrderArray).salesOrderNumber);
        }

        [Fact]
        public void ShipmentDate_ReturnsTheCustomersOrdersShippedSince_EachWithItsOwnShipTo()
        {
            var orders = Call(GetOrderShipmentNotificationRequestQueryType.Item3, null, new DateTime(2026, 3, 1)).OrderShipmentNotificationArray;

            Assert.Equal(new[] { "PO-500", "PO-501" }, orders.Select(o => o.purchaseOrderNumber));
            Assert.Equal(new[] { "100 Main St", "200 Oak Ave" },
                orders.Select(o => Assert.Single(o.SalesOrderArray[0].ShipmentLocationArray[0].ShipToAddress).address1));
        }

        [Fact]
        public void ShipFrom_FallsBackOnTheOrdersColumns_WhenTheFacilityHasNoAddress()
        {
            var location = Call(GetOrderShipmentNotificationRequestQueryType.Item1, "PO-501").OrderShipmentNotificationArray[0].SalesOrderArray[0].ShipmentLocationArray[0];

            var shipFrom = Assert.Single(location.ShipFromAddress);
            Assert.Equal(new[] { "N\\A", "N\\A", "Reno", "NV", "89501" }, new[] { shipFrom.address1, shipFrom.address4, shipFrom.city, shipFrom.region, shipFrom.postalCode });
        }

        [Fact]
        public void PackageQueryFailure_GivesAGeneralError()
        {
            Execute("ALTER TABLE Packages RENAME COLUMN carrier TO carrierMissing");
            try
            {
                var response = Call(GetOrderShipmentNotificationRequestQueryType.Item1, "PO-500");

                Assert.Equal(999, response.errorMessage.code);
                Assert.Null(response.OrderShipmentNotificationArray);
            }
            finally
            {
                Execute("ALTER TABLE Packages RENAME COLUMN carrierMissing TO carrier");
            }
        }

        [Theory]
        [InlineData("2.0.0", "buyer@example.com", "secret", GetOrderShipmentNotificationRequestQueryType.Item1, "PO-500", 115)]
        [InlineData("1.0.0", null, "secret", GetOrderShipmentNotificationRequestQueryType.Item1, "PO-500", 110)]
        [InlineData("1.0.0", "nobody@example.com", "secret", GetOrderShipmentNotificationRequestQueryType.Item1, "PO-500", 100)]
        [InlineData("1.0.0", "buyer@example.com", "Secret", GetOrderShipmentNotificationRequestQueryType.Item1, "PO-500", 105)]
        [InlineData("1.0.0", "buyer@example.com", "secret", GetOrderShipmentNotificationRequestQueryType.Item4, "PO-500", 300)]
        [InlineData("1.0.0", "buyer@example.com", "secret", GetOrderShipmentNotificationRequestQueryType.Item1, "PO-900", 301)]
        public void Rejections_GiveTheirErrorCode(string wsVersion, string id, string password, GetOrderShipmentNotificationRequestQueryType queryType, string reference, int code)
        {
            var response = Call(queryType, reference, id: id, password: password, wsVersion: wsVersion);

            Assert.Equal(code, response.errorMessage.code);
            Assert.Null(response.OrderShipmentNotificationArray);
        }

        [Fact]
        public void EveryCall_IsLoggedWithItsResult()
        {
            Call(GetOrderShipmentNotificationRequestQueryType.Item1, "PO-500");
            Assert.Equal(new[] { "Order Shipment Notification [1.0.0]", "Success", "buyer@example.com", "127.0.0.1" }, LastLog());
            Call(GetOrderShipmentNotificationRequestQueryType.Item1, "PO-500", password: "wrong");
            Assert.Equal(new[] { "Order Shipment Notification [1.0.0]", "Authentication Credentials failed", "buyer@example.com", "127.0.0.1" }, LastLog());
        }

        static void Execute(string sql)
        {
            using (var connection = new SqlConnection(Database))
            using (var command = new SqlCommand(sql, connection))
            {
                connection.Open();
                command.ExecuteNonQuery();
            }
        }

        static string[] LastLog()
        {
            using (var connection = new SqlConnection(Database))
            using (var command = new SqlCommand("SELECT Web_Service, Logs, Parameters, CustomerEmail, IP_Source FROM tbl_zLogs ORDER BY id DESC", connection))
            {
                connection.Open();
                using (var reader = command.ExecuteReader())
                {
                    Assert.True(reader.Read());
                    Assert.Contains("Reference Number: PO-500 | ", reader.GetString(2));
                    return new[] { reader.GetString(0), reader.GetString(1), reader.GetString(3), reader.GetString(4) };
                }
            }
        }
    }
}
