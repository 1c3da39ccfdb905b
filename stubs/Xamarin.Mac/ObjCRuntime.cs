// Stand-in for the macOS API (Xamarin.Mac), written from the project's calls: object handles
// and Objective-C style message dispatch to [Export]/[Action] methods. No native runtime.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Foundation;

namespace ObjCRuntime
{
    public class Selector
    {
        public Selector(string name)
        {
            Name = name;
        }

        public string Name { get; }
    }

    public static class Runtime
    {
        static readonly Dictionary<IntPtr, NSObject> objects = new Dictionary<IntPtr, NSObject>();
        static long lastHandle;

        internal static IntPtr Register(NSObject obj)
        {
            var handle = new IntPtr(++lastHandle);
            objects[handle] = obj;
            return handle;
        }

        public static NSObject GetNSObject(IntPtr handle)
        {
            return objects.TryGetValue(handle, out var obj) ? obj : null;
        }
    }

    /// <summary>
    /// Sends a selector to an object: the method whose [Export] or [Action] selector matches is
    /// called, as the Objective-C runtime does for exported managed methods.
    /// </summary>
    static class Messaging
    {
        internal static MethodInfo Find(object target, string selector)
        {
            if (target == null || selector == null)
                return null;
            for (var type = target.GetType(); type != null; type = type.BaseType)
            {
                foreach (var method in type.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    var export = method.GetCustomAttribute<ExportAttribute>();
                    if (export != null && export.Selector == selector)
                        return method;
                }
            }
            return null;
        }

        internal static bool RespondsTo(object target, string selector)
        {
            return Find(target, selector) != null;
        }

        internal static object Send(object target, string selector, params object[] args)
        {
            var method = Find(target, selector);
            if (method == null)
                return null;
            var parameters = method.GetParameters();
            try
            {
                return method.Invoke(target, args.Take(parameters.Length).ToArray());
            }
            catch (TargetInvocationException e) when (e.InnerException != null)
            {
                System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(e.InnerException).Throw();
                throw;
            }
        }
    }
}
