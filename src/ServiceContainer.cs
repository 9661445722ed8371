/*
 * Minimal IServiceProvider that maps each registered type to a single service object.
 */
using System;
using System.Collections.Generic;

namespace FrameEditorTool
{
    public class ServiceContainer : IServiceProvider
    {
        Dictionary<Type, object> services = new Dictionary<Type, object>();
        public void AddService<T>(T service)
        {
            // Dictionary.Add throws if the same type is registered twice.
            services.Add(typeof(T), service);
        }
        public object GetService(Type serviceType)
        {
            object value;
            // Unregistered types return null.
            services.TryGetValue(serviceType, out value);
            return value;
        }
    }
}
