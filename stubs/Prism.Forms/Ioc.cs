// Stand-in for Prism.Forms (container): only the members MinuteApp calls, handing on to Unity.
using System;
using System.Collections.Generic;
using Unity;

namespace Prism.Ioc
{
    public interface IContainerProvider
    {
        T Resolve<T>();
    }

    public interface IContainerRegistry
    {
        IContainerRegistry Register<TFrom, TTo>() where TTo : TFrom;

        IContainerRegistry RegisterSingleton<TFrom, TTo>() where TTo : TFrom;

        IContainerRegistry RegisterInstance<T>(T instance);

        /// <summary>
        /// Registers a page under a navigation name, without a view model.
        /// </summary>
        IContainerRegistry RegisterForNavigation<TView>(string name);

        /// <summary>
        /// Registers a page under its type's name, and the view model that becomes its BindingContext when it
        /// is navigated to.
        /// </summary>
        IContainerRegistry RegisterForNavigation<TView, TViewModel>();
    }

    /// <summary>
    /// Both container faces over one Unity container: Unity resolves unregistered concrete classes and
    /// injects through the constructor it can satisfy with the most parameters.
    /// </summary>
    internal class UnityContainerExtension : IContainerRegistry, IContainerProvider
    {
        private readonly IUnityContainer _container = new UnityContainer();

        /// <summary>Navigation name to page type and view model type (null when the page has none).</summary>
        internal Dictionary<string, (Type View, Type ViewModel)> Pages { get; } = new Dictionary<string, (Type View, Type ViewModel)>();

        public T Resolve<T>() => _container.Resolve<T>();

        public object Resolve(Type type) => _container.Resolve(type);

        public IContainerRegistry Register<TFrom, TTo>() where TTo : TFrom
        {
            _container.RegisterType<TFrom, TTo>();
            return this;
        }

        public IContainerRegistry RegisterSingleton<TFrom, TTo>() where TTo : TFrom
        {
            _container.RegisterSingleton<TFrom, TTo>();
            return this;
        }

        public IContainerRegistry RegisterInstance<T>(T instance)
        {
            _container.RegisterInstance(instance);
            return this;
        }

        public IContainerRegistry RegisterForNavigation<TView>(string name)
        {
            Pages[name] = (typeof(TView), null);
            return this;
        }

        public IContainerRegistry RegisterForNavigation<TView, TViewModel>()
        {
            Pages[typeof(TView).Name] = (typeof(TView), typeof(TViewModel));
            return this;
        }
    }
}
