// Stand-in for the host's plug-in attributes; the host stand-in creates the plug-in directly and
// does not look for them.
using System;

namespace Nokia.RD.PlugIn.Attributes
{
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class PlugInAttribute : Attribute
    {
    }

    [AttributeUsage(AttributeTargets.Class)]
    public sealed class FeatureImplementationAttribute : Attribute
    {
        public FeatureImplementationAttribute(string productAdaptation)
        {
        }
    }

    [AttributeUsage(AttributeTargets.Class)]
    public sealed class FeatureAttribute : Attribute
    {
        public FeatureAttribute(string name, Type resourceType, string displayNameResource, string group)
        {
        }
    }
}
