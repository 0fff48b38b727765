// Stand-in for IIS's ASP.NET compatibility mode (not the service's code). Mono's WCF ignores aspNetCompatibilityEnabled
// and runs an operation where HttpContext.Current is null; this service behaviour, named in Web.config, sets it to the
// request's own HttpContext for the length of each call, as IIS does; and Mono keeps one service instance for all calls
// on a binding without sessions, where .NET makes one a call.
using System;
using System.Collections.ObjectModel;
using System.Reflection;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.ServiceModel.Configuration;
using System.ServiceModel.Description;
using System.ServiceModel.Dispatcher;
using System.Web;

namespace IISHost
{
    public class HttpContextBehavior : BehaviorExtensionElement, IServiceBehavior, ICallContextInitializer
    {
        public override Type BehaviorType => typeof(HttpContextBehavior);

        protected override object CreateBehavior() => new HttpContextBehavior();

        public void AddBindingParameters(ServiceDescription description, ServiceHostBase host, Collection<ServiceEndpoint> endpoints, BindingParameterCollection parameters) { }

        public void Validate(ServiceDescription description, ServiceHostBase host) { }

        public void ApplyDispatchBehavior(ServiceDescription description, ServiceHostBase host)
        {
            foreach (ChannelDispatcher channel in host.ChannelDispatchers)
                foreach (var endpoint in channel.Endpoints)
                {
                    // one service instance a call, as .NET gives on a binding without sessions (Mono shares one)
                    endpoint.DispatchRuntime.InstanceContextProvider = null;
                    foreach (var operation in endpoint.DispatchRuntime.Operations)
                        operation.CallContextInitializers.Add(this);
                }
        }

        public object BeforeInvoke(InstanceContext instanceContext, IClientChannel channel, Message message)
        {
            // Mono's internal HttpRequestContext → its Context (AspNetHttpContextInfo) → Source, the request's HttpContext
            var request = OperationContext.Current.RequestContext;
            var info = request.GetType().GetProperty("Context", BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).GetValue(request, null);
            HttpContext.Current = (HttpContext)info.GetType().GetProperty("Source").GetValue(info, null);
            return null;
        }

        public void AfterInvoke(object correlationState)
        {
            HttpContext.Current = null;
        }
    }
}
