namespace PromoStandards.InventoryService.Contract.v1
{
    #pragma warning disable 1591
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class getOrderShipmentNotificationRequest1
    {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.promostandards.org/WSDL/OrderShipmentNotificationService/1.0.0/", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(Namespace="http://www.promostandards.org/WSDL/OrderShipmentNotificationService/1.0.0/")]
        public GetOrderShipmentNotificationRequest GetOrderShipmentNotificationRequest;
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class getOrderShipmentNotificationResponse1
    {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.promostandards.org/WSDL/OrderShipmentNotificationService/1.0.0/", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(Namespace="http://www.promostandards.org/WSDL/OrderShipmentNotificationService/1.0.0/")]
        public GetOrderShipmentNotificationResponse GetOrderShipmentNotificationResponse;
        
        public getOrderShipmentNotificationResponse1()
        {
        }
        
        public getOrderShipmentNotificationResponse1(GetOrderShipmentNotificationResponse GetOrderShipmentNotificationResponse)
        {
            this.GetOrderShipmentNotificationResponse = GetOrderShipmentNotificationResponse;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "3.0.4506.2152")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.promostandards.org/WSDL/OrderShipmentNotificationService/1.0.0/")]
    public partial class GetOrderShipmentNotificationRequest
    {
        public string wsVersion { get; set; }
        public string id { get; set; }
        public string password { get; set; }
        public GetOrderShipmentNotificationRequestQueryType queryType { get; set; }
        public string referenceNumber { get; set; }
        public System.DateTime shipmentDateTimeStamp { get; set; }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "3.0.4506.2152")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.promostandards.org/WSDL/OrderShipmentNotificationService/1.0.0/")]
    public partial class GetOrderShipmentNotificationResponse
    {
        [System.Xml.Serialization.XmlArrayItemAttribute("OrderShipmentNotification", IsNullable=false)]
        public GetOrderShipmentNotificationResponseOrderShipmentNotification[] OrderShipmentNotificationArray { get; set; }
        public errorMessage errorMessage { get; set; }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "3.0.4506.2152")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.promostandards.org/WSDL/OrderShipmentNotificationService/1.0.0/")]
    public partial class errorMessage
    {
        public int code { get; set; }
        public string description { get; set; }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "3.0.4506.2152")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.promostandards.org/WSDL/OrderShipmentNotificationService/1.0.0/")]
    public partial class GetOrderShipmentNotificationResponseOrderShipmentNotification
    {
        public string purchaseOrderNumber { get; set; }
        public bool complete { get; set; }
        [System.Xml.Serialization.XmlArrayItemAttribute("SalesOrder", IsNullable=false)]
        public GetOrderShipmentNotificationResponseOrderShipmentNotificationSalesOrder[] SalesOrderArray { get; set; }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "3.0.4506.2152")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.promostandards.org/WSDL/OrderShipmentNotificationService/1.0.0/")]
    public partial class GetOrderShipmentNotificationResponseOrderShipmentNotificationSalesOrder
    {
        public string salesOrderNumber { get; set; }
        public bool complete { get; set; }
        [System.Xml.Serialization.XmlArrayItemAttribute("ShipmentLocation", IsNullable=false)]
        public GetOrderShipmentNotificationResponseOrderShipmentNotificationSalesOrderShipmentLocation[] ShipmentLocationArray { get; set; }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "3.0.4506.2152")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.promostandards.org/WSDL/OrderShipmentNotificationService/1.0.0/")]
    public partial class GetOrderShipmentNotificationResponseOrderShipmentNotificationSalesOrderShipmentLocation
    {
        public bool complete { get; set; }
        [System.Xml.Serialization.XmlElementAttribute("ShipFromAddress")]
        public GetOrderShipmentNotificationResponseOrderShipmentNotificationSalesOrderShipmentLocationShipFromAddress[] ShipFromAddress { get; set; }
        [System.Xml.Serialization.XmlElementAttribute("ShipToAddress")]
        public GetOrderShipmentNotificationResponseOrderShipmentNotificationSalesOrderShipmentLocationShipToAddress[] ShipToAddress { get; set; }
        public shipmentDestinationTypeType shipmentDestinationType { get; set; }
        [System.Xml.Serialization.XmlArrayItemAttribute("Package", IsNullable=false)]
        public GetOrderShipmentNotificationResponseOrderShipmentNotificationSalesOrderShipmentLocationPackage[] PackageArray { get; set; }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "3.0.4506.2152")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.promostandards.org/WSDL/OrderShipmentNotificationService/1.0.0/")]
    public partial class GetOrderShipmentNotificationResponseOrderShipmentNotificationSalesOrderShipmentLocationShipFromAddress
    {
        public string address1 { get; set; }
        public string address2 { get; set; }
        public string address3 { get; set; }
        public string address4 { get; set; }
        public string city { get; set; }
        public string region { get; set; }
        public string postalCode { get; set; }
        public string country { get; set; }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "3.0.4506.2152")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.promostandards.org/WSDL/OrderShipmentNotificationService/1.0.0/")]
    public partial class GetOrderShipmentNotificationResponseOrderShipmentNotificationSalesOrderShipmentLocationShipToAddress
    {
        public string address1 { get; set; }
        public string address2 { get; set; }
        public string address3 { get; set; }
        public string address4 { get; set; }
        public string city { get; set; }
        public string region { get; set; }
        public string postalCode { get; set; }
        public string country { get; set; }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "3.0.4506.2152")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.promostandards.org/WSDL/OrderShipmentNotificationService/1.0.0/")]
    public partial class GetOrderShipmentNotificationResponseOrderShipmentNotificationSalesOrderShipmentLocationPackage
    {
        public string trackingNumber { get; set; }
        public System.DateTime shipmentDate { get; set; }
        public dimUOMType dimUOM { get; set; }
        public decimal length { get; set; }
        public decimal width { get; set; }
        public decimal height { get; set; }
        public weightUOMType weightUOM { get; set; }
        public decimal weight { get; set; }
        public string carrier { get; set; }
        public string shipmentMethod { get; set; }
        [System.Xml.Serialization.XmlArrayItemAttribute("Item", IsNullable=false)]
        public GetOrderShipmentNotificationResponseOrderShipmentNotificationSalesOrderShipmentLocationPackageItem[] ItemArray { get; set; }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "3.0.4506.2152")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.promostandards.org/WSDL/OrderShipmentNotificationService/1.0.0/")]
    public partial class GetOrderShipmentNotificationResponseOrderShipmentNotificationSalesOrderShipmentLocationPackageItem
    {
        public string distributorProductId { get; set; }
        public string distributorPartId { get; set; }
        public decimal quantity { get; set; }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "3.0.4506.2152")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.promostandards.org/WSDL/OrderShipmentNotificationService/1.0.0/")]
    public enum shipmentDestinationTypeType {
        
        Commercial,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "3.0.4506.2152")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.promostandards.org/WSDL/OrderShipmentNotificationService/1.0.0/")]
    public enum weightUOMType {
        
        Pounds,
    }
}
