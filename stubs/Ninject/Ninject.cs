// A small stand-in for the Ninject dependency injection library, written for SharpCrossSection.
// It holds only what Options/Bindings.cs and Options/CompositionRoot.cs use: modules that bind a
// service type to an implementation, and a kernel that creates a new instance on every Get.
using System;
using System.Collections.Generic;
using Ninject.Modules;

namespace Ninject
{
    public interface IKernel
    {
        T Get<T>();
    }

    public class StandardKernel : IKernel
    {
        private readonly Dictionary<Type, Type> _bindings = new Dictionary<Type, Type>();

        public StandardKernel(params NinjectModule[] modules)
        {
            foreach (NinjectModule module in modules)
            {
                module.Load();
                foreach (KeyValuePair<Type, Type> binding in module.Bindings)
                    _bindings[binding.Key] = binding.Value;
            }
        }

        /// <summary>
        /// No scope: every call creates a new instance of the bound type.
        /// </summary>
        public T Get<T>()
        {
            Type implementation;
            if (!_bindings.TryGetValue(typeof(T), out implementation))
                throw new InvalidOperationException("No binding for " + typeof(T).FullName);
            return (T)Activator.CreateInstance(implementation);
        }
    }
}

namespace Ninject.Modules
{
    public abstract class NinjectModule
    {
        internal readonly Dictionary<Type, Type> Bindings = new Dictionary<Type, Type>();

        public abstract void Load();

        protected BindingTo<TService> Bind<TService>()
        {
            return new BindingTo<TService>(this);
        }

        public class BindingTo<TService>
        {
            private readonly NinjectModule _module;

            internal BindingTo(NinjectModule module)
            {
                _module = module;
            }

            public void To<TImplementation>() where TImplementation : TService
            {
                _module.Bindings[typeof(TService)] = typeof(TImplementation);
            }
        }
    }
}
