// Stand-in for the host's service location: only what the add-on and the example call.
using Microsoft.Extensions.DependencyInjection;

namespace EPiServer.ServiceLocation
{
    public static class ServiceLocator
    {
        public static IServiceProvider Current { get; set; }

        public static IEnumerable<T> GetAllInstances<T>(this IServiceProvider services) => services.GetServices<T>();
    }

    public struct Injected<T>
    {
        public T Service => ServiceLocator.Current.GetRequiredService<T>();
    }

    [AttributeUsage(AttributeTargets.Class)]
    public class ServiceConfigurationAttribute(Type serviceType) : Attribute
    {
        public Type ServiceType { get; } = serviceType;
    }
}
