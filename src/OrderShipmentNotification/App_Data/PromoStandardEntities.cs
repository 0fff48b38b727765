/*
 * Database-first Entity Framework context for the service's data. It exposes the log and
 * tbl_Promostandard entity sets and wraps the usp_OrderShipmentNotification stored procedure as a
 * typed method. The constructor takes its connection from the named entry in configuration. The
 * service calls the procedure and then adds a log row through the same instance.
 */
namespace OrderShipmentNotification.App_Data
{
    using System;
    using System.Data.Entity;
    using System.Data.Entity.Infrastructure;

    public partial class PromoStandardEntities : DbContext
    {
        public PromoStandardEntities()
            : base("name=PromoStandardEntities")
        {
        }

        protected override void OnModelCreating(DbModelBuilder modelBuilder)
        {
            // The model comes from the designer mapping, so any attempt to build it by Code First
            // convention stops here with this exception.
            throw new UnintentionalCodeFirstException();
        }
    
        public virtual DbSet<tbl_zLogs> tbl_zLogs { get; set; }
        public virtual DbSet<tbl_Promostandard> tbl_Promostandard { get; set; }

        public virtual System.Data.Entity.Core.Objects.ObjectResult<usp_OrderShipmentNotification_Result> usp_OrderShipmentNotification(string referenceNumber, Nullable<System.DateTime> shipmentDateTimeStamp, string queryType, string custNo)
        {
            // Each null argument is still sent as a parameter typed string or DateTime, so the
            // procedure always receives all four parameters, with a database null where a value is
            // missing.
            var referenceNumberParameter = referenceNumber != null ?
                new System.Data.Entity.Core.Objects.ObjectParameter("referenceNumber", referenceNumber) :
                new System.Data.Entity.Core.Objects.ObjectParameter("referenceNumber", typeof(string));

            var shipmentDateTimeStampParameter = shipmentDateTimeStamp.HasValue ?
                new System.Data.Entity.Core.Objects.ObjectParameter("shipmentDateTimeStamp", shipmentDateTimeStamp) :
                new System.Data.Entity.Core.Objects.ObjectParameter("shipmentDateTimeStamp", typeof(System.DateTime));

            var queryTypeParameter = queryType != null ?
                new System.Data.Entity.Core.Objects.ObjectParameter("queryType", queryType) :
                new System.Data.Entity.Core.Objects.ObjectParameter("queryType", typeof(string));

            var custNoParameter = custNo != null ?
                new System.Data.Entity.Core.Objects.ObjectParameter("custNo", custNo) :
                new System.Data.Entity.Core.Objects.ObjectParameter("custNo", typeof(string));

            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction<usp_OrderShipmentNotification_Result>("usp_OrderShipmentNotification", referenceNumberParameter, shipmentDateTimeStampParameter, queryTypeParameter, custNoParameter);
        }
    }
}
