/*
 * Registers services and MediatR handlers with a lifetime read from configuration. The static
 * constructor reads the "lifeStyleDef" setting once, and AddInstall and GetConfiguration use it
 * whenever no lifetime is passed. Both map an unrecognised value to singleton. AddInstall checks
 * the implementation type, drops an earlier registration of the same interface, then adds the new
 * one.
 */
using MediatR;
using Microsoft.Extensions.DependencyInjection;
using DRADANOR.LibDomain.Utils;
using System;
using System.Collections.Generic;
using System.Linq;

namespace DRADANOR.LibDomain.Extensions
{
    public static class LifeStyleExtensions
    {
        private static readonly LifeStyleType _lifeStyleTypeDef;

        static LifeStyleExtensions()
        {
            var lifeStyleStr = ConfigUtil.GetConfigValue("lifeStyleDef");
            // A missing setting leaves the enum's default value.
            _lifeStyleTypeDef = lifeStyleStr?.ToValueType<LifeStyleType>() ?? default;
        }

        public static IServiceCollection AddInstall<IClass, TClass>(this IServiceCollection service, LifeStyleType? lifeStyle = default)
        where TClass : class, IClass
        {
            return service.AddInstall(typeof(IClass), typeof(TClass), lifeStyle);
        }

        public static IServiceCollection AddInstall(this IServiceCollection service, Type iClass, Type tClass, LifeStyleType? lifeStyle = default)
        {
            #region Validation

            // The check throws before anything is removed, so a rejected pair leaves the
            // collection unchanged.
            if (!tClass.ImplementsInterface(iClass))
                throw new LifeStyleException(iClass, tClass);

            #endregion

            #region Set LifeStyle Type

            if (lifeStyle == null) lifeStyle = _lifeStyleTypeDef;

            #endregion

            #region Remove Service Duplication 

            // Only the first earlier descriptor for this interface is removed, so a single prior
            // registration is replaced rather than duplicated.
            var descriptorRemove = service.FirstOrDefault(descriptor => descriptor.ServiceType.Equals(iClass));
            if (descriptorRemove != default)
                service.Remove(descriptorRemove);

            #endregion

            #region Set LifeStyle

            switch (lifeStyle)
            {
                case LifeStyleType.Singleton: return service.AddSingleton(iClass, tClass);
                case LifeStyleType.PerScoped: return service.AddScoped(iClass, tClass);
                case LifeStyleType.Transient: return service.AddTransient(iClass, tClass);

                default: return service.AddSingleton(iClass, tClass);
            }
            #endregion

        }

        public static Action<MediatRServiceConfiguration> GetConfiguration(LifeStyleType? lifeStyle = default)
        {
            if (lifeStyle == null) lifeStyle = _lifeStyleTypeDef;

            switch (lifeStyle)
            {
                // Uses the same lifetime mapping as AddInstall, applied to the handlers that
                // MediatR registers.
                case LifeStyleType.Singleton: return c => c.AsSingleton();
                case LifeStyleType.PerScoped: return c => c.AsScoped();
                case LifeStyleType.Transient: return c => c.AsTransient();

                default: return c => c.AsSingleton();
            }
        }
    }
}
