using System;
using System.Collections.Generic;
using ContractOne.DependencyInjection.Modules;
using Microsoft.Extensions.DependencyInjection;
using ContractOne.Integration.Sbo;

namespace ContractOne.DependencyInjection
{
    public static class AppContractOneKernel
    {
        private static IServiceProvider _provider;

        //Lock for thread safe
        private static readonly object Lock = new();

        //Dictionary registered for rebind
        private static readonly Dictionary<Type, Action<IServiceCollection>> SessionOverrides = new();

        private static IServiceProvider Instance
        {
            get
            {
                // Fast path reads without locking once a provider exists.
                if (_provider is not null) return _provider;
                lock (Lock)
                {
                    // Rechecked under the lock so racing first callers build only one provider.
                    _provider ??= BuildProvider();
                }
                return _provider;
            }
        }

        //Get resolve service
        public static T Resolve<T>(this object anyClass)
        {
            var scope = Instance.CreateScope();
            var instance = scope.ServiceProvider.GetRequiredService<T>();
            // The scope is left open so neither the instance nor the scoped and transient
            // disposables it was built with are disposed under the caller; disposing a disposable
            // result is the caller's job.
            return instance;
        }

        //Set resolve service
        public static void Rebind<TInterface>(this object anyClass, Action<IServiceCollection> configure)
        {
            lock (Lock)
            {
                // One entry per interface type: rebinding the same type replaces its earlier
                // action.
                SessionOverrides[typeof(TInterface)] = configure;
                // Every override is replayed into a fresh container, so earlier rebinds survive;
                // the previous provider is replaced, not disposed.
                _provider = BuildProvider();
            }
        }

        private static IServiceProvider BuildProvider()
        {
            var services = new ServiceCollection();
            services.AddServiceModule();
            services.AddRepositoryModule();
            services.AddDomainModule();
            services.AddLinq2DbModule();
            services.AddServiceLayerModule();

            // Overrides run after the modules so their registrations come last and win
            // single-service resolution.
            foreach (var action in SessionOverrides.Values)
                action(services);

            return services.BuildServiceProvider();
        }
    }
}
