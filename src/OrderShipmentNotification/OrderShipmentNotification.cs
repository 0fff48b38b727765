/*
 * Serves the order shipment notification operation. It authenticates the caller against customer
 * records, then calls a stored procedure through the entity context for matching shipment rows.
 * For each row it runs three more stored procedures over plain ADO.NET to gather ship-from
 * addresses, line items and packages, and builds one notification holding one sales order with one
 * shipment location. Every validation failure sets an error code and throws, so a single catch
 * records the outcome; afterwards a log row is written and the context is disposed. The classes at
 * the end carry the rows the ADO.NET helpers read.
 */
using OrderShipmentNotification.App_Data;
using PromoStandards.InventoryService.Contract.v1;

using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Data.SqlClient;
using System.Data;
using System.Configuration;

namespace OrderShipmentNotification
{
    /// <summary>
    /// Implements the contract's one operation; the instance's entity context is disposed by that
    /// operation before it returns.
    /// </summary>
    public class OrderShipmentNotif : OrderShipmentNotificationService
    {
        /// <summary>
        /// Used both for the shipment stored procedure and for InsertLogs, so logging has to happen
        /// before the Dispose at the end of getOrderShipmentNotification.
        /// </summary>
        PromoStandardEntities db = new PromoStandardEntities();
        /// <summary>
        /// Its tbl_Customer set is searched by Email to find the caller's account, password and
        /// CustomerNumber.
        /// </summary>
        CustomerHandler customerDb = new CustomerHandler();

        /// <summary>
        /// Always returns a response wrapper. On success OrderShipmentNotificationArray is filled
        /// and errorMessage is left unset; on failure errorMessage carries a code and description
        /// and the array stays unset.
        /// </summary>
        public getOrderShipmentNotificationResponse1 getOrderShipmentNotification(getOrderShipmentNotificationRequest1 request)
        {
            GetOrderShipmentNotificationResponse results = new GetOrderShipmentNotificationResponse();
            // Stays null until the row count is known, because its length equals the number of
            // stored procedure rows.
            GetOrderShipmentNotificationResponseOrderShipmentNotification[] ordershipmentArray = null;
            GetOrderShipmentNotificationResponseOrderShipmentNotificationSalesOrder[] salesOrderArray;
            GetOrderShipmentNotificationResponseOrderShipmentNotificationSalesOrderShipmentLocation[] shipmentLocationArray;
            // error.code starts at 0, and the catch uses that to tell a deliberate validation
            // failure from an unexpected exception.
            errorMessage error = new errorMessage();
            // Only the package loop sets this, so its parse error text can be appended to the
            // general error description.
            string logE = "";
            List<tbl_Customer> acc = null;
            // Replaced by the exception message on any failure and written to the log row's Logs
            // column.
            string logResult = "Success";

            GetOrderShipmentNotificationRequestQueryType query = request.GetOrderShipmentNotificationRequest.queryType; 
            DateTime dateShipment;

            // An omitted timestamp stays default(DateTime), 0001-01-01, whose Date equals
            // DateTime.MinValue; in that case the current local time is used instead.
            if(request.GetOrderShipmentNotificationRequest.shipmentDateTimeStamp.Date == DateTime.MinValue)
                dateShipment = DateTime.Now;
            else
                dateShipment = request.GetOrderShipmentNotificationRequest.shipmentDateTimeStamp;

            // Built before validation so the log row records the request even when it fails; the
            // password is not included.
            string strRequest = string.Format("wsVersion: {0} | ID: {1} | Reference Number: {2} | Shipdate: {3} | QueryType: {4}", request.GetOrderShipmentNotificationRequest.wsVersion,
                                                        request.GetOrderShipmentNotificationRequest.id,
                                                        request.GetOrderShipmentNotificationRequest.referenceNumber,
                                                        dateShipment,
                                                        query.ToString());

            try
            {
                // Only the exact string 1.0.0 passes. Because error.code is already 115 when the
                // exception reaches the catch, that description is kept.
                if (request.GetOrderShipmentNotificationRequest.wsVersion != "1.0.0")
                {
                    error.code = 115;
                    error.description = "wsVersion not found";
                    results.errorMessage = error;
                    throw new Exception(error.description);
                }

                // check ID
                if (request.GetOrderShipmentNotificationRequest.id != null)
                {
                    // Every customer with a matching Email is loaded, but only the first, acc[0],
                    // is used for the password check and the customer number.
                    acc = customerDb.tbl_Customer.Where(c => c.Email == request.GetOrderShipmentNotificationRequest.id).ToList();
                    if (acc.Count == 0)
                    {
                        error.code = 100;
                        error.description = "ID " + request.GetOrderShipmentNotificationRequest.id + " not found.";
                        results.errorMessage = error;
                        throw new Exception(error.description);
                    }

                    // The stored and given passwords are compared as text by PasswordEquals, where
                    // two nulls count as equal.
                    if (!PasswordEquals(acc[0].Password, request.GetOrderShipmentNotificationRequest.password))
                    {
                        error.code = 105;
                        error.description = "Authentication Credentials failed";
                        results.errorMessage = error;
                        throw new Exception(error.description);
                    }
                }
                else
                {
                    // A missing id is rejected before any password check, so acc is always filled
                    // past this point.
                    error.code = 110;
                    error.description = "Authentication Credential Required";
                    results.errorMessage = error;
                    throw new Exception(error.description);
                }

                // Item4 is the value sent as 4 in the XML; rejecting it here means only 1, 2 and 3
                // reach the stored procedure.
                if (request.GetOrderShipmentNotificationRequest.queryType == GetOrderShipmentNotificationRequestQueryType.Item4)
                {
                    error.code = 300;
                    error.description = "queryType not found";
                    results.errorMessage = error;
                    throw new Exception(error.description);
                }

                int count = 0;
                string acctno = acc[0].CustomerNumber;
                string reference = request.GetOrderShipmentNotificationRequest.referenceNumber;
                // query.ToString() passes the enum member name, such as Item2, not its XML value
                // 2. ToList runs the procedure once and loads every row before the loop.
                List<usp_OrderShipmentNotification_Result> orderedItems = db.usp_OrderShipmentNotification(reference, dateShipment, query.ToString(), acctno).ToList();

                // No rows for this reference, date, query type and customer number give code 301.
                if (orderedItems.Count == 0)
                {
                    error.code = 301;
                    error.description = "reference number not found";
                    results.errorMessage = error;
                    throw new Exception(error.description);
                }

                // These arrays are sized to the row count and filled at index count, one slot per
                // row.
                ordershipmentArray = new GetOrderShipmentNotificationResponseOrderShipmentNotification[orderedItems.Count];
                salesOrderArray = new GetOrderShipmentNotificationResponseOrderShipmentNotificationSalesOrder[orderedItems.Count];
                shipmentLocationArray = new GetOrderShipmentNotificationResponseOrderShipmentNotificationSalesOrderShipmentLocation[orderedItems.Count];

                // Kept across rows, but each location gets a fresh one-element array holding only
                // its own entry.
                GetOrderShipmentNotificationResponseOrderShipmentNotificationSalesOrderShipmentLocationShipToAddress[] shipToAddressArray =
                    new GetOrderShipmentNotificationResponseOrderShipmentNotificationSalesOrderShipmentLocationShipToAddress[orderedItems.Count];

               

                foreach (var orderitem in orderedItems)
                {
                    // Each helper opens its own connection, so every row costs three more stored
                    // procedure calls: ship-from, items and packages.
                    var fobData = getFOB(orderitem.SalesOrderArray, orderitem.purchaseOrderNumber, acc[0].CustomerNumber);

                    // Sized from the FOB rows; when there are none it is replaced by the
                    // one-element fallback below.
                    GetOrderShipmentNotificationResponseOrderShipmentNotificationSalesOrderShipmentLocationShipFromAddress[] shipFromAddressArray = 
                        new GetOrderShipmentNotificationResponseOrderShipmentNotificationSalesOrderShipmentLocationShipFromAddress[fobData.Count];
                    if (fobData.Count > 0)
                    {
                        int n =0 ;
                        foreach (var fd in fobData)
                        {
                             // Emptiness is judged after removing every space, so a value like
                             // three spaces becomes "-", while a non-blank value keeps its spaces.
                             // The fields come from reader ToString calls, so a database null
                             // arrives as an empty string and also becomes "-".
                             shipFromAddressArray[n] = new GetOrderShipmentNotificationResponseOrderShipmentNotificationSalesOrderShipmentLocationShipFromAddress()
                                    {
                                        address1 = fd.address1.Replace(" ", "") == "" ? "-" : fd.address1,
                                        address2 = fd.address2.Replace(" ", "") == "" ? "-" : fd.address2,
                                        address3 = fd.address3.Replace(" ", "") == "" ? "-" : fd.address3,
                                        address4 = fd.address4.Replace(" ", "") == "" ? "-" : fd.address4,
                                        city = fd.city.Replace(" ", "") == "" ? "-" : fd.city,
                                        country = fd.country.Replace(" ", "") == "" ? "-" : fd.country,
                                        postalCode = fd.postalcode.Replace(" ", "") == "" ? "-" : fd.postalcode,
                                        region = fd.region.Replace(" ", "") == "" ? "-" : fd.region
                                    };
                            n++;
                        }
                    }
                    else
                    {
                         // This falls back to the shipment row's own ship-from columns. Here only
                         // an exact empty string becomes N\A, address4 is always N\A, and a null
                         // column passes through as null.
                         shipFromAddressArray = new GetOrderShipmentNotificationResponseOrderShipmentNotificationSalesOrderShipmentLocationShipFromAddress[1];
                         shipFromAddressArray[0] = new GetOrderShipmentNotificationResponseOrderShipmentNotificationSalesOrderShipmentLocationShipFromAddress()
                            {
                                address1 = orderitem.shipFromAddress1 == "" ? "N\\A" : orderitem.shipFromAddress1,
                                address2 = orderitem.shipFromAddress2 == "" ? "N\\A" : orderitem.shipFromAddress2,
                                address3 = orderitem.shipFromAddress3 == "" ? "N\\A" : orderitem.shipFromAddress3,
                                address4 = "N\\A",
                                city = orderitem.shipFromCity == "" ? "N\\A" : orderitem.shipFromCity,
                                country = orderitem.shipFromCountry == "" ? "N\\A" : orderitem.shipFromCountry,
                                postalCode = orderitem.shipFromPostalCode == "" ? "N\\A" : orderitem.shipFromPostalCode,
                                region = orderitem.shipFromRegion == "" ? "N\\A" : orderitem.shipFromRegion
                            };
                    }

                    // Items are looked up by sales order and purchase order only, without the
                    // customer number.
                    var items = getItemName(orderitem.SalesOrderArray, orderitem.purchaseOrderNumber);
                    GetOrderShipmentNotificationResponseOrderShipmentNotificationSalesOrderShipmentLocationPackageItem[] itemarray = 
                        new GetOrderShipmentNotificationResponseOrderShipmentNotificationSalesOrderShipmentLocationPackageItem[items.Count];
                    if (items.Count > 0)
                    {
                        int l = 0;
                        foreach (var item in items)
                        {
                            // Only the distributor ids and quantity reach the response; the
                            // supplier ids and line number read by getItemName are not copied.
                            itemarray[l] = new GetOrderShipmentNotificationResponseOrderShipmentNotificationSalesOrderShipmentLocationPackageItem()
                                {
                                    distributorProductId = item.distributorProductId,
                                    distributorPartId = item.distributorPartId,
                                    quantity = item.quantity,
                                };
                            l++;
                        }
                    }
                    else
                    {
                        // With no items, ItemArray is null on every package of this row.
                        itemarray = null;
                    }


                    var packages = getPackage(orderitem.SalesOrderArray, orderitem.purchaseOrderNumber, acc[0].CustomerNumber);
                    GetOrderShipmentNotificationResponseOrderShipmentNotificationSalesOrderShipmentLocationPackage[] packageArray = 
                        new GetOrderShipmentNotificationResponseOrderShipmentNotificationSalesOrderShipmentLocationPackage[packages.Count];
                   
                    if (packages.Count > 0)
                    {
                        // Parse or conversion failures are recorded in logE and then rethrown, so
                        // the outer catch reports code 999 with that text appended.
                        try
                        {

                            int p = 0;
                            foreach (var pack in packages)
                            {
                                // Every package of the row shares the same itemarray instance. The
                                // units are fixed to Inches and Pounds whatever the dimUOM and
                                // weightUOM columns hold. DateTime.Parse and Convert.ToDecimal use
                                // the current culture, and an empty string from a database null
                                // makes them throw.
                                packageArray[p] = new GetOrderShipmentNotificationResponseOrderShipmentNotificationSalesOrderShipmentLocationPackage()
                                    {
                                        trackingNumber = pack.trackNumber,
                                        shipmentDate = DateTime.Parse(pack.shipmentdate),
                                        dimUOM = dimUOMType.Inches,
                                        length = Convert.ToDecimal(pack.length),
                                        width = Convert.ToDecimal(pack.width),
                                        height = Convert.ToDecimal(pack.height),
                                        weightUOM = weightUOMType.Pounds,
                                        weight = Convert.ToDecimal(pack.weight),
                                        carrier =  pack.carrier,
                                        shipmentMethod = pack.shipmentMethod,
                                        ItemArray = itemarray,
                                    };

                                p++;
                            }
                        }
                        catch (Exception ex)
                        {
                           logE =  "Shipment Package Error : " + ex.Message;
                            packageArray = null;
                            throw;
                        }
                    }
                    else
                    {
                        
                        // With no packages, PackageArray is null for this location.
                        packageArray = null;
                    }

                    // Unlike the ship-from fallback, both an empty string and a single space
                    // become N\A here; two or more spaces are kept as they are.
                    shipToAddressArray[count] = new GetOrderShipmentNotificationResponseOrderShipmentNotificationSalesOrderShipmentLocationShipToAddress()
                    {
                        address1 = orderitem.shipToAddress1 == "" ? "N\\A" : (orderitem.shipToAddress1 == " " ? "N\\A" : orderitem.shipToAddress1),
                        address2 = orderitem.shipToAddress2 == "" ? "N\\A" : (orderitem.shipToAddress2 == " " ? "N\\A" : orderitem.shipToAddress2),
                        address3 = orderitem.shipToAddress3 == "" ? "N\\A" : (orderitem.shipToAddress3 == " " ? "N\\A" : orderitem.shipToAddress3),
                        address4 = "N\\A",
                        city = orderitem.shipToCity == "" ? "N\\A" : (orderitem.shipToCity == " " ? "N\\A" : orderitem.shipToCity),
                        country = orderitem.shipToCountry == "" ? "N\\A" : (orderitem.shipToCountry == " " ? "N\\A" : orderitem.shipToCountry),
                        postalCode = orderitem.shipToPostalCode == "" ? "N\\A" : (orderitem.shipToPostalCode == " " ? "N\\A" : orderitem.shipToPostalCode),
                        region = orderitem.shipToRegion == "" ? "N\\A" : (orderitem.shipToRegion == " " ? "N\\A" : orderitem.shipToRegion)
                    };


                    // complete is fixed to true and the destination type to Commercial, whatever
                    // the row holds.
                    shipmentLocationArray[count] = new GetOrderShipmentNotificationResponseOrderShipmentNotificationSalesOrderShipmentLocation()
                        {
                            complete = true,
                            ShipFromAddress = shipFromAddressArray,
                            ShipToAddress = new GetOrderShipmentNotificationResponseOrderShipmentNotificationSalesOrderShipmentLocationShipToAddress[] { shipToAddressArray[count] },
                            shipmentDestinationType = shipmentDestinationTypeType.Commercial,
                            PackageArray = packageArray
                        };

                    // Convert.ToBoolean boxes the nullable Completed, so null becomes false and
                    // true stays true.
                    salesOrderArray[count] = new GetOrderShipmentNotificationResponseOrderShipmentNotificationSalesOrder()
                    {
                        salesOrderNumber = orderitem.SalesOrderArray,
                        complete = Convert.ToBoolean(orderitem.Completed),
                        ShipmentLocationArray = new GetOrderShipmentNotificationResponseOrderShipmentNotificationSalesOrderShipmentLocation[] { shipmentLocationArray[count] } 
                    };

                    // Each procedure row yields its own notification, so two rows with the same
                    // purchase order number give two separate entries.
                    ordershipmentArray[count] = new GetOrderShipmentNotificationResponseOrderShipmentNotification()
                    {
                        SalesOrderArray = new GetOrderShipmentNotificationResponseOrderShipmentNotificationSalesOrder[] { salesOrderArray[count] },
                        purchaseOrderNumber = orderitem.purchaseOrderNumber,
                        complete = Convert.ToBoolean(orderitem.Completed)
                    };

                    // count indexes all the parallel arrays and advances once per row.
                    count++;
                }

                // Assigned only after every row succeeds, so any exception leaves the array unset
                // in the response.
                results.OrderShipmentNotificationArray = ordershipmentArray;
            }
            catch (Exception ex)
            {
                // A nonzero code means a validation branch already set errorMessage. Only
                // unexpected exceptions get 999, carrying the exception message and any logE text.
                if (error.code == 0)
                {
                    error.code = 999;
                    error.description = "General Error —— Contact the System Service Provider |||| " + ex.Message + " ||| " + logE;
                    results.errorMessage = error;
                }

                // Validation failures and unexpected failures both put their message into the log
                // row.
                logResult = ex.Message;
            }

            // This runs after the try/catch so both outcomes are logged. It uses db, so it must
            // come before the Dispose, and since it is outside the try, an exception from it
            // leaves the operation.
            InsertLogs("Order Shipment Notification [1.0.0]", logResult, strRequest, request.GetOrderShipmentNotificationRequest.id);

            // Anything that uses db in this operation must run before this line.
            db.Dispose();

            getOrderShipmentNotificationResponse1 message = new getOrderShipmentNotificationResponse1(results);

            return message;

        }

        #region IP ADDRESS
        /// <summary>
        /// Prefers the first comma-separated entry of the X-Forwarded-For header, so "a, b" yields
        /// "a". It falls back to REMOTE_ADDR when that header is absent or empty.
        /// </summary>
        protected string GetIPAddress()
        {
            HttpContext context = HttpContext.Current;
            string sIPAddress = context.Request.ServerVariables["HTTP_X_FORWARDED_FOR"];

            if (string.IsNullOrEmpty(sIPAddress))
                return context.Request.ServerVariables["REMOTE_ADDR"];
            else
            {
                string[] ipArray = sIPAddress.Split(new Char[] { ',' });
                return ipArray[0];
            }
        } 
        #endregion


        #region PASSWORD
        // Compares in a time that does not tell where the two first differ.
        static bool PasswordEquals(string stored, string given)
        {
            // Two nulls are equal and one null against a value is not; this is settled before any
            // length is read.
            if (stored == null || given == null)
                return stored == given;

            // Seeding with the XOR of the lengths makes any length difference nonzero without an
            // early return; for stored "ab" and given "abd", diff starts at 2 ^ 3 = 1.
            int diff = stored.Length ^ given.Length;
            // The loop runs over the given length, and positions past the stored end are compared
            // against 0. In the "ab"/"abd" case, 'd' ^ 0 is also nonzero, so the result is false.
            for (int i = 0; i < given.Length; i++)
                diff |= given[i] ^ (i < stored.Length ? stored[i] : 0);
            return diff == 0;
        }
        #endregion


        #region EMAIL
        public void SendErrors(Exception ex, string param)
        {
        }
      
        #endregion

        #region LOGS

        /// <summary>
        /// Adds one tbl_zLogs row and saves it at once, along with anything else pending in db.
        /// Date_Created is the server's local time and IP_Source comes from GetIPAddress.
        /// </summary>
        public void InsertLogs(string webservice, string logs, string param, string email)
        {

            var logsTable = db.Set<tbl_zLogs>();

            logsTable.Add(new tbl_zLogs()
            {
                Web_Service = webservice,
                Logs = logs,
                Parameters = param,
                CustomerEmail = email,
                IP_Source = GetIPAddress(),
                Date_Created = DateTime.Now,
            });

            db.SaveChanges();
        }

        #endregion



        #region FOB
        /// <summary>
        /// Returns one FOB per procedure row in reader order, or an empty list when there are none;
        /// an empty list makes the caller use the shipment row's own ship-from columns. Each call
        /// opens and closes its own connection.
        /// </summary>
        public List<FOB> getFOB(string sono, string pono, string custno)
        {
            List<FOB> result = new List<FOB>();

            // The connection string is read from application configuration on every call.
            SqlConnection con = new SqlConnection(ConfigurationManager.ConnectionStrings["GALVADORWebPromostandard"].ToString());
            SqlCommand cmd = new SqlCommand("sproc_OSN_getFOBShipmentFrom_Address", con);

            try
            {
                con.Open();
                cmd.CommandType = CommandType.StoredProcedure;

                // Each argument is trimmed before matching, so none may be null; a null throws
                // inside the try, and the finally still closes the connection.
                cmd.Parameters.Add("@sono", SqlDbType.VarChar).Value = sono.Trim();
                cmd.Parameters.Add("@pono", SqlDbType.VarChar).Value = pono.Trim();
                cmd.Parameters.Add("@custno", SqlDbType.VarChar).Value = custno.Trim();

                SqlDataReader reader = cmd.ExecuteReader();

                if (reader.HasRows)
                {
                    while (reader.Read())
                    {
                        FOB f = new FOB();

                        // Indexing by name throws if the procedure lacks that column, and a
                        // database null becomes an empty string through ToString.
                        f.address1 = reader["address1"].ToString();
                        f.address2 = reader["address2"].ToString();
                        f.address3 = reader["address3"].ToString();
                        f.address4 = reader["address4"].ToString();
                        f.city = reader["city"].ToString();
                        f.region = reader["region"].ToString();
                        f.postalcode = reader["postalcode"].ToString();
                        f.country = reader["country"].ToString();

                        result.Add(f);
                    }
                }
            }
            finally
            {
                // Runs on both success and failure, so the connection is closed even when a read
                // throws.
                cmd.Dispose();
                con.Close();
            }

            return result;
        }
        #endregion

        #region ShipmentPackage
        /// <summary>
        /// Follows the same pattern as getFOB for the package procedure. Every column is kept as
        /// text, and the caller parses the date and measurements.
        /// </summary>
        public List<shipmentPackage> getPackage(string sono, string pono, string custno)
        {
            List<shipmentPackage> res = new List<shipmentPackage>();
            SqlConnection con = new SqlConnection(ConfigurationManager.ConnectionStrings["GALVADORWebPromostandard"].ToString());
            SqlCommand cmd = new SqlCommand("sproc_OSN_GetPackageObject_SELECTbyPONO", con);

            try
            {
                con.Open();
                cmd.CommandType = CommandType.StoredProcedure;

                cmd.Parameters.Add("@sono", SqlDbType.VarChar).Value = sono.Trim();
                cmd.Parameters.Add("@pono", SqlDbType.VarChar).Value = pono.Trim();
                cmd.Parameters.Add("@custno", SqlDbType.VarChar).Value = custno.Trim();

                SqlDataReader reader = cmd.ExecuteReader();


                if (reader.HasRows)
                {
                    while (reader.Read())
                    {
                        shipmentPackage ship = new shipmentPackage();

                        ship.trackNumber = reader["trackNumber"].ToString();
                        ship.shipmentdate = reader["shipmentdate"].ToString();
                        // dimUOM and weightUOM are read, but the caller sets fixed units instead
                        // of using them.
                        ship.dimUOM = reader["dimUOM"].ToString();
                        ship.length = reader["length"].ToString();
                        ship.width = reader["width"].ToString();
                        ship.height = reader["height"].ToString();
                        ship.weightUOM = reader["weightUOM"].ToString();
                        ship.weight = reader["weight"].ToString();
                        ship.carrier = reader["carrier"].ToString();
                        ship.shipmentMethod = reader["shipmentMethod"].ToString();
                        ship.shippingAccount = reader["shippingAccount"].ToString();
                        ship.shipmentTerms = reader["shipmentTerms"].ToString();


                        res.Add(ship);
                    }
                }
            }
            catch (Exception ex)
            {
              // The message is written to the console, and throw; rethrows with the original stack
              // so the caller's catch still sees the exception.
              Console.WriteLine("error : " + ex.Message);
              throw;
            }
            finally
            {
                cmd.Dispose();
                con.Close();
            }

            return res;
        }
        #endregion

        #region ItemPackage
        /// <summary>
        /// Returns one itemName per row, converting the numeric columns as it reads. A bad value
        /// fails the whole request: the exception is rethrown, skips the package catch, and reaches
        /// the outer catch as code 999.
        /// </summary>
        public List<itemName> getItemName(string sono, string pono)
        {
            List<itemName> res = new List<itemName>();
            SqlConnection con = new SqlConnection(ConfigurationManager.ConnectionStrings["GALVADORWebPromostandard"].ToString());
            SqlCommand cmd = new SqlCommand("sproc_OSN_GetItemArray", con);

            try
            {
                con.Open();
                cmd.CommandType = CommandType.StoredProcedure;

                cmd.Parameters.Add("@sono", SqlDbType.VarChar).Value = sono.Trim();
                cmd.Parameters.Add("@pono", SqlDbType.VarChar).Value = pono.Trim();

                SqlDataReader reader = cmd.ExecuteReader();


                if (reader.HasRows)
                {
                    while (reader.Read())
                    {
                        itemName itemN = new itemName();
                        itemN.supplierProductId = reader["supplierProductId"].ToString();
                        itemN.supplierPartId = reader["supplierPartId"].ToString();
                        itemN.distributorProductId = reader["distributorProductId"].ToString();
                        itemN.distributorPartId = reader["distributorPartId"].ToString();
                        // Converted through ToString, so a null column becomes an empty string and
                        // Convert.ToInt32 throws FormatException.
                        itemN.purchaseOrderLineNumber = Convert.ToInt32(reader["purchaseOrderLineNumber"].ToString());
                        // Parsed with the current culture, and an empty string from a null also
                        // throws here.
                        itemN.quantity = Convert.ToDecimal(reader["quantity"].ToString());
                        res.Add(itemN);
                    }
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("error : " + ex.Message);
                throw;
            }
            finally
            {
                cmd.Dispose();
                con.Close();
            }

            return res;
        }
        #endregion
   }


    #region CLASSES
    /// <summary>
    /// One ship-from address row from getFOB; every field it sets is a non-null string, possibly
    /// empty.
    /// </summary>
    public class FOB
    {
        public string bnum { get; set; }
        public string address1 { get; set; }
        public string address2 { get; set; }
        public string address3 { get; set; }
        public string address4 { get; set; }
        public string city { get; set; }
        public string region { get; set; }
        public string postalcode { get; set; }
        public string country { get; set; }
    }

    /// <summary>
    /// All values stay strings as read; the caller parses the date, the three dimensions and the
    /// weight.
    /// </summary>
    public class shipmentPackage
    {
        public string trackNumber { get; set; }
        public string shipmentdate { get; set; }
        public string dimUOM { get; set; }
        public string length { get; set; }
        public string width { get; set; }
        public string height { get; set; }
        public string weightUOM { get; set; }
        public string weight { get; set; }
        public string carrier { get; set; }
        public string shipmentMethod { get; set; }
        public string shippingAccount { get; set; }
        public string shipmentTerms { get; set; }
    }

    /// <summary>
    /// One line item from getItemName, with line number and quantity already converted to numbers.
    /// </summary>
    public class itemName
    {
        public string supplierProductId { get; set; }
        public string supplierPartId { get; set; }
        public string distributorProductId { get; set; }
        public string distributorPartId { get; set; }
        public int purchaseOrderLineNumber { get; set; }
        public decimal quantity { get; set; }
    }

    /// <summary>
    /// Account row matched by Email against the request id. Password is compared with the request
    /// password, and CustomerNumber is passed to the shipment procedure and to getFOB and
    /// getPackage.
    /// </summary>
    public class tbl_Customer
    {
        public int id { get; set; }
        public string Email { get; set; }
        public string Password { get; set; }
        public string CompanyName { get; set; }
        public string Phone { get; set; }
        public string CustomerNumber { get; set; }
        public string CustomerName { get; set; }
        public DateTime DateCreated { get; set; }
    }
    #endregion
}
