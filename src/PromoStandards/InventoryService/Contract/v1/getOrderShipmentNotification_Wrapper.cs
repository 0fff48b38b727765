namespace PromoStandards.InventoryService.Contract.v1
{
    #pragma warning disable 1591
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "3.0.4506.2152")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.promostandards.org/WSDL/OrderShipmentNotificationService/1.0.0/")]
    public enum GetOrderShipmentNotificationRequestQueryType {
        
        [System.Xml.Serialization.XmlEnumAttribute("1")]
        Item1,
        
        [System.Xml.Serialization.XmlEnumAttribute("2")]
        Item2,
        
        [System.Xml.Serialization.XmlEnumAttribute("3")]
        Item3,
        
        [System.Xml.Serialization.XmlEnumAttribute("4")]
        Item4,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "3.0.4506.2152")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.promostandards.org/WSDL/OrderShipmentNotificationService/1.0.0/")]
    public enum dimUOMType {
        
        Inches,
        
        Feet,
        
        mm,
        
        cm,
        
        Meters,
        
        NULL,
    }
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(Namespace="http://www.promostandards.org/WSDL/OrderShipmentNotificationService/1.0.0/", ConfigurationName="PromoStandards.InventoryService.Contract.v1.OrderShipmentNotificationService")]
    public interface OrderShipmentNotificationService
    {
        
        [System.ServiceModel.OperationContractAttribute(Action="getOrderShipmentNotification")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        getOrderShipmentNotificationResponse1 getOrderShipmentNotification(getOrderShipmentNotificationRequest1 request);
    }
}
