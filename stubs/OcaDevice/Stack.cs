// Stand-in device: reaches the stack's own device-side classes (director, control-object models, engine),
// which the Oca assembly keeps internal, by name.
using System;
using System.Linq;
using System.Reflection;

namespace OcaDevice
{
    internal static class Stack
    {
        private const BindingFlags All = BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic;
        private static readonly Assembly s_oca = typeof(Oca.Ocf.OcaDirector).Assembly;

        internal static Type T(string name) { return s_oca.GetType(name, true); }

        internal static object New(string type, params object[] args)
        {
            return T(type).GetConstructors(All).First(c => !c.IsStatic && Fits(c.GetParameters(), args)).Invoke(args);
        }

        /// <summary>Calls a method (static when target is a Type); out/ref arguments come back in args.</summary>
        internal static object Call(object target, string method, params object[] args)
        {
            Type t = target as Type ?? target.GetType();
            MethodInfo m = t.GetMethods(All).First(x => x.Name == method && Fits(x.GetParameters(), args));
            return m.Invoke(target is Type ? null : target, args);
        }

        private static bool Fits(ParameterInfo[] p, object[] a)
        {
            return p.Length == a.Length && p.Select((x, i) => a[i] == null ? !x.ParameterType.IsValueType
                                                                         : (x.ParameterType.IsByRef ? x.ParameterType.GetElementType() : x.ParameterType).IsInstanceOfType(a[i])).All(b => b);
        }

        internal static object Get(object target, string name)
        {
            Type t = target as Type ?? target.GetType();
            object o = target is Type ? null : target;
            FieldInfo f = t.GetField(name, All);
            return f != null ? f.GetValue(o) : t.GetProperty(name, All).GetValue(o);
        }

        internal static void Set(object target, string name, object value)
        {
            (target.GetType().GetField(name, All) ?? throw new MissingFieldException(name)).SetValue(target, value);
        }

        /// <summary>Adds a handler to an internal event.</summary>
        internal static void On(object target, string name, Delegate handler)
        {
            target.GetType().GetEvent(name, All).GetAddMethod(true).Invoke(target, new object[] { handler });
        }

        /// <summary>A delegate of an internal delegate type bound to a method of the stand-in.</summary>
        internal static Delegate Bind(string delegateType, object target, string method)
        {
            return Delegate.CreateDelegate(T(delegateType), target, target.GetType().GetMethod(method, All));
        }
    }
}
