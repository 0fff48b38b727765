/*
 * Holds one log row, which InsertLogs fills with service name, outcome text, request parameters,
 * caller ID, source IP and local time.
 */
namespace OrderShipmentNotification.App_Data
{
    using System;
    
    public partial class tbl_zLogs
    {
        public int id { get; set; }
        public string Web_Service { get; set; }
        public string Logs { get; set; }
        public string Parameters { get; set; }
        public string CustomerEmail { get; set; }
        public string IP_Source { get; set; }
        public System.DateTime Date_Created { get; set; }
    }
}
