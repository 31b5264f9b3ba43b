// Stand-in for Ninject.Core (the Ninject 1.x API that the program was written against: StandardKernel,
// StandardModule, Bind/To/ToConstant/ForMembersOf, [Inject] fields and properties, [Singleton]).
// The container work is handed on to Ninject 3.3.6; only the members that the program calls.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Ninject.Activation;
using Ninject.Activation.Strategies;
using Ninject.Planning.Targets;
using Ninject.Components;
using Ninject.Infrastructure;
using Ninject.Planning.Bindings.Resolvers;
using N3 = Ninject;

namespace Ninject.Core
{
    /// <summary>Marks a field, property or constructor for injection.</summary>
    [AttributeUsage(AttributeTargets.Field | AttributeTargets.Property | AttributeTargets.Constructor | AttributeTargets.Method)]
    public class InjectAttribute : Attribute { }

    /// <summary>A class marked so is made once per kernel.</summary>
    [AttributeUsage(AttributeTargets.Class)]
    public class SingletonAttribute : Attribute { }

    public interface IModule
    {
        void Load();
        void Unload();
        IKernel Kernel { get; set; }
    }

    public interface IKernel : IDisposable
    {
        T Get<T>();
        object Get(Type type);
        void Load(params IModule[] modules);
        void Unload(params IModule[] modules);
    }

    public interface IBindingTargetSyntax
    {
        IBindingConditionSyntax To<TImplementation>();
        IBindingConditionSyntax ToConstant(object value);
    }

    public interface IBindingConditionSyntax
    {
        void ForMembersOf<T>();
    }

    /// <summary>A module: Load declares its bindings with Bind.</summary>
    public abstract class StandardModule : IModule
    {
        readonly List<N3.Planning.Bindings.IBinding> m_bindings = new List<N3.Planning.Bindings.IBinding>();

        public IKernel Kernel { get; set; }

        public abstract void Load();

        public virtual void Unload()
        {
            var inner = ((StandardKernel)Kernel).Inner;
            foreach (var binding in m_bindings)
                inner.RemoveBinding(binding);
            m_bindings.Clear();
        }

        protected IBindingTargetSyntax Bind<T>()
        {
            return new BindingSyntax(this, typeof(T));
        }

        sealed class BindingSyntax : IBindingTargetSyntax, IBindingConditionSyntax
        {
            readonly StandardModule m_module;
            readonly Type m_service;
            N3.Planning.Bindings.IBinding m_binding;

            public BindingSyntax(StandardModule module, Type service)
            {
                m_module = module;
                m_service = service;
            }

            public IBindingConditionSyntax To<TImplementation>()
            {
                var inner = ((StandardKernel)m_module.Kernel).Inner;
                // A [Singleton] class is made once per kernel: a service bound to it is handed the
                // instance that the class's own (singleton) binding makes, also to Get<TImplementation>().
                if (typeof(TImplementation) != m_service && typeof(TImplementation).IsDefined(typeof(SingletonAttribute), true))
                    return Keep(inner.Bind(m_service).ToMethod(context => N3.ResolutionExtensions.Get(context.Kernel, typeof(TImplementation))).BindingConfiguration);
                var syntax = inner.Bind(m_service).To(typeof(TImplementation));
                if (typeof(TImplementation).IsDefined(typeof(SingletonAttribute), true))
                    syntax.InSingletonScope();
                return Keep(syntax.BindingConfiguration);
            }

            public IBindingConditionSyntax ToConstant(object value)
            {
                var syntax = ((StandardKernel)m_module.Kernel).Inner.Bind(m_service).ToConstant(value);
                return Keep(syntax.BindingConfiguration);
            }

            IBindingConditionSyntax Keep(N3.Planning.Bindings.IBindingConfiguration configuration)
            {
                m_binding = ((StandardKernel)m_module.Kernel).Inner.GetBindings(m_service).Last(b => b.BindingConfiguration == configuration);
                m_module.m_bindings.Add(m_binding);
                return this;
            }

            public void ForMembersOf<T>()
            {
                m_binding.Condition = request => request.Target != null && typeof(T).IsAssignableFrom(request.Target.Member.ReflectedType);
            }
        }
    }

    /// <summary>The kernel: resolves services from the loaded modules' bindings.</summary>
    public class StandardKernel : IKernel
    {
        internal readonly N3.StandardKernel Inner;

        public StandardKernel(params IModule[] modules)
        {
            var settings = new N3.NinjectSettings { InjectAttribute = typeof(InjectAttribute), InjectNonPublic = true, LoadExtensions = false };
            Inner = new N3.StandardKernel(settings);
            Inner.Components.Add<IActivationStrategy, FieldInjectionStrategy>();
            Inner.Components.Remove<IMissingBindingResolver, SelfBindingResolver>();
            Inner.Components.Add<IMissingBindingResolver, SingletonAwareSelfBindingResolver>();
            Load(modules ?? new IModule[0]);
        }

        public T Get<T>()
        {
            return (T)Get(typeof(T));
        }

        public object Get(Type type)
        {
            return N3.ResolutionExtensions.Get(Inner, type);
        }

        public void Load(params IModule[] modules)
        {
            foreach (var module in modules)
            {
                module.Kernel = this;
                module.Load();
            }
        }

        public void Unload(params IModule[] modules)
        {
            foreach (var module in modules)
            {
                module.Unload();
                module.Kernel = null;
            }
        }

        public void Dispose()
        {
            Inner.Dispose();
        }
    }

    /// <summary>Ninject 1 made a class marked [Singleton] once per kernel also when it was bound only
    /// implicitly (injected as itself without a binding); Ninject 3's self binding is transient, so
    /// this resolver gives such self bindings the singleton scope.</summary>
    sealed class SingletonAwareSelfBindingResolver : NinjectComponent, IMissingBindingResolver
    {
        readonly SelfBindingResolver m_Inner = new SelfBindingResolver();

        public IEnumerable<N3.Planning.Bindings.IBinding> Resolve(Multimap<Type, N3.Planning.Bindings.IBinding> bindings, IRequest request)
        {
            var result = m_Inner.Resolve(bindings, request).ToList();
            if (request.Service.IsDefined(typeof(SingletonAttribute), true))
            {
                foreach (var binding in result)
                    binding.BindingConfiguration.ScopeCallback = StandardScopeCallbacks.Singleton;
            }
            return result;
        }
    }

    /// <summary>Ninject 1 injected [Inject] fields; Ninject 3 does not, so this strategy does.</summary>
    sealed class FieldInjectionStrategy : ActivationStrategy
    {
        public override void Activate(IContext context, InstanceReference reference)
        {
            for (Type type = reference.Instance.GetType(); type != null && type != typeof(object); type = type.BaseType)
            {
                foreach (FieldInfo field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (field.IsDefined(typeof(InjectAttribute), false))
                        field.SetValue(reference.Instance, new FieldTarget(field).ResolveWithin(context));
                }
            }
        }

        sealed class FieldTarget : Target<FieldInfo>
        {
            public FieldTarget(FieldInfo field) : base(field, field) { }
            public override string Name { get { return Site.Name; } }
            public override Type Type { get { return Site.FieldType; } }
        }
    }
}
