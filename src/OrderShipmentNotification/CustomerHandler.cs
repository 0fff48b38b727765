namespace OrderShipmentNotification
{
    using System.Data.Entity;

    public class CustomerHandler : DbContext
    {
        public CustomerHandler()
            : base("name=CustomerHandler")
        {
        }

        public virtual DbSet<tbl_Customer> tbl_Customer { get; set; }
    }
}
