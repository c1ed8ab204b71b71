using System;
using System.Collections.Concurrent;
using Encore.BL.Validation;
using Encore.Exception;

namespace Encore.DI
{
    /// <summary>
    /// Hands out objects by name. The library registers the validators it resolves by name; the
    /// program registers the rest, such as the data access, before it validates.
    /// </summary>
    public static class DIContext
    {
        private static readonly ConcurrentDictionary<string, Func<object[], object>> _factories =
            new ConcurrentDictionary<string, Func<object[], object>>();

        static DIContext()
        {
            Register("InteractionValidator", args => new InteractionValidator());
            Register("UserFieldDefinitionValidator", args => new UserFieldDefinitionValidator());
            Register("SerialNumberValidator", args => new SerialNumberValidator((string)args[0]));
            Register("OfficeDetailValidator", args => new OfficeDetailValidator());
            Register("FollowUpFormValidator", args => new FollowUpFormValidator());
        }

        /// <summary>
        /// Registers, or replaces, what builds the object of that name from the arguments that
        /// GetObject is given.
        /// </summary>
        public static void Register(string name, Func<object[], object> factory)
        {
            _factories[name] = factory;
        }

        /// <summary>
        /// The object registered under the name, built with the arguments.
        /// </summary>
        public static object GetObject(string name, params object[] args)
        {
            Func<object[], object> factory;
            if (!_factories.TryGetValue(name, out factory))
            {
                throw new EncoreNetException("No object is registered under the name " + name + ".");
            }

            return factory(args);
        }
    }
}
