// Stand-in for the outside library DynamicTypeDescriptor: puts a type descriptor of its own
// between one object and the PropertyGrid that shows it.
using System;
using System.ComponentModel;

namespace DynamicTypeDescriptor
{
    public static class ProviderInstaller
    {
        /// <summary>
        ///     Registers a provider for this one object and returns the descriptor that it serves.
        /// </summary>
        public static DynamicCustomTypeDescriptor Install(object instance)
        {
            var parent = TypeDescriptor.GetProvider(instance);
            var descriptor = new DynamicCustomTypeDescriptor(parent.GetTypeDescriptor(instance));
            TypeDescriptor.AddProvider(new Provider(parent, descriptor), instance);
            return descriptor;
        }

        private class Provider : TypeDescriptionProvider
        {
            private readonly DynamicCustomTypeDescriptor _descriptor;

            public Provider(TypeDescriptionProvider parent, DynamicCustomTypeDescriptor descriptor) : base(parent)
            {
                _descriptor = descriptor;
            }

            public override ICustomTypeDescriptor GetTypeDescriptor(Type objectType, object instance)
            {
                return _descriptor;
            }
        }
    }

    /// <summary>
    ///     Reads the properties of the object through the descriptor that it was installed over.
    /// </summary>
    public class DynamicCustomTypeDescriptor : CustomTypeDescriptor
    {
        public DynamicCustomTypeDescriptor(ICustomTypeDescriptor parent) : base(parent)
        {
        }
    }
}
